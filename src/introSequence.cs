/*
 * Entering this trigger starts the manager's Fade toward an opaque screen.
 */
using UnityEngine;

public class introSequence : MonoBehaviour {
public GameObject manager;
	
void OnTriggerEnter(){

manager.GetComponent<Fade>().BeginFade(1);
	Debug.Log("bliggity");
	}
}
