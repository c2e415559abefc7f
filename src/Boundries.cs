using UnityEngine;
using System.Collections;

public class Boundries : MonoBehaviour {
public Transform player;
public Vector3 teleported;
public bool whoops;
public string[] chatty;
bool gooy;
string texty;
public GUISkin customSkin;

	void OnTriggerEnter(){
	// Translate moves along the player's local axes, so teleported is an offset relative to its
	// facing.
	player.transform.Translate(teleported);
	if(whoops == true){
	// chatty must be non-empty whenever whoops is set.
	texty = chatty[Random.Range(0,chatty.Length)];
	StartCoroutine("text");
	}
	}
	
	void OnGUI(){
	GUI.skin = customSkin;
	if(gooy == true){GUI.Label(new Rect(Screen.width/2-50,Screen.height/2-25,500,350),texty);}
	
	}
	IEnumerator text () {
		
		gooy = true;
		
		// The label shows for 1.4 seconds.
		yield return new WaitForSeconds(1.4f);
		
		gooy = false;
		
    }
}
