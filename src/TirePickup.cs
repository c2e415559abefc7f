/*
 * Pressing e over this object records the car jack or the wheel as collected on _GM's
 * worldControl, plays the matching clip and hides its collider and mesh.
 */
using UnityEngine;

public class TirePickup : MonoBehaviour {
	public bool isCarJack;
	public AudioClip tireGet;
	public AudioClip jackGet;
	public Transform _GM;
	

	
	void OnMouseOver () {
		if(Input.GetKeyDown("e")){
		if(isCarJack == true){
		_GM.GetComponent<worldControl>().carJackGot = true;
		audio.PlayOneShot(jackGet);
		// Only the collider and mesh are disabled, so the object and its AudioSource remain while
		// the clip plays.
		gameObject.GetComponent<MeshCollider>().enabled = false;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		} else {
		_GM.GetComponent<worldControl>().wheelGot = true;
		audio.PlayOneShot(tireGet);
		gameObject.GetComponent<MeshCollider>().enabled = false;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
		
	}
	}

}
