/*
 * Draws a full-screen texture whose alpha moves toward 0 or 1 at fadeSpeed per second, fading in
 * after each level load.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
public Texture2D fadOutTexture;
public float fadeSpeed = 0.8f;
private int drawDepth = -1000;
private float alpha = 1.0f;
private int fadeDir = -1;


void OnGUI () {
	
	// OnGUI can run more than once per frame, and each call advances alpha.
	alpha += fadeDir * fadeSpeed *Time.deltaTime;
	alpha = Mathf.Clamp01(alpha);
		
	GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alpha);
	GUI.depth = drawDepth;
	GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadOutTexture);
		
}

public float BeginFade(int direction){
	
	fadeDir = direction;
	return(fadeSpeed);
	
}

void OnLevelWasLoaded(){
	
	BeginFade(-1);
	
	
}
}
