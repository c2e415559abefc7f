/*
 * Enables this object's Animator once credits roll; after MusicFade is called, music volume drops
 * 0.01 each frame, and FinishFade destroys the object.
 */
using UnityEngine;

public class PlaytheCreditsbaybay : MonoBehaviour {
public Transform GM;
public Transform music;
public bool fadeMusic;

	
	// Update is called once per frame
	void Update () {
		if(GM.GetComponent<worldControl>().rollCredits == true){
		
			this.GetComponent<Animator>().enabled = true;
		
		}
		
		if(fadeMusic == true){
		
			music.GetComponent<AudioSource>().volume -= 0.01f;
		
		}
	}
	void MusicFade(){
	
		fadeMusic = true;
	
	}
	
	
	void FinishFade(){
	
		Destroy(gameObject);
	
	}
}
