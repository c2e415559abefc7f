/*
 * Handles pressing e over a door, window or shed. A locked door without the key only plays a
 * random door noise. Otherwise an ordinary door sets normalInside active to match entering and
 * moves the player to otherSide; shed and window variants only play a noise.
 */
using UnityEngine;

public class Door : MonoBehaviour {
public AudioClip[] doorNoises;
public Transform GM;
public Transform player;
public Transform otherSide;
public Transform normalInside;
public Transform lanternInside;
public bool isLocked;
public bool isShed;
public bool entering;
public bool isWindow;


// Use this for initialization
	void Start () {
		
		
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Recomputed every frame, so the lock follows lanternTaken and overrides any Inspector
		// value.
		if(GM.GetComponent<worldControl>().lanternTaken == true){
		
		isLocked = true;
		
		} else {isLocked = false;}
		
	}
	
	void OnMouseOver(){
		
		
		if(Input.GetKeyDown("e")){
		if(isLocked == true && GM.GetComponent<worldControl>().keyGot == false){
			audio.clip = doorNoises[Random.Range(0,doorNoises.Length)];
			audio.Play();
			} else if(isShed == false && isWindow == false){
					
					normalInside.gameObject.SetActive(entering);
					player.transform.position = otherSide.transform.position;
					
				   }
				   
				   if(isShed == true){
					audio.clip = doorNoises[Random.Range(0,doorNoises.Length)];
					audio.Play();
				   
				   }
				   
				   if(isWindow == true){
					audio.clip = doorNoises[Random.Range(0,doorNoises.Length)];
					audio.Play();
				   
				   }
			// An unlocked shed or window plays a second clip here, replacing the first on the same
			// source.
			if(isLocked == false){
			audio.clip = doorNoises[Random.Range(0,doorNoises.Length)];
			audio.Play();
			
			}
		}
	}
}
