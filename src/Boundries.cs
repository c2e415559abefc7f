/*
 * When something enters this trigger, the player is shifted by teleported and, if whoops is set, a
 * random line from chatty shows near mid-screen for 1.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class Boundries : MonoBehaviour {
public Transform player;
public Vector3 teleported;
public bool whoops;
public string[] chatty;
bool showLabel;
string labelText;
public GUISkin customSkin;

	void OnTriggerEnter(){
	// Translate defaults to the player's own axes, so teleported is a local offset.
	player.transform.Translate(teleported);
	if(whoops == true){
	labelText = chatty[Random.Range(0,chatty.Length)];
	StartCoroutine("text");
	}
	}
	
	void OnGUI(){
	GUI.skin = customSkin;
	if(showLabel == true){GUI.Label(new Rect(Screen.width/2-50,Screen.height/2-25,500,350),labelText);}
	
	}
	IEnumerator text () {
		
		showLabel = true;
		
		yield return new WaitForSeconds(1.4f);
		
		showLabel = false;
		
    }
}
