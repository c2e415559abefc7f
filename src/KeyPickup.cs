/*
 * Holding e over this key sets keyGot, plays a sound at its position and destroys it.
 */
using UnityEngine;

public class KeyPickup : MonoBehaviour {
	public Transform GM;
	public AudioClip keyGet;

	void OnMouseOver () {
		if(Input.GetKey("e")){
		GM.GetComponent<worldControl>().keyGot = true;
		AudioSource.PlayClipAtPoint(keyGet,transform.position);
		Destroy(gameObject);

	}
	}
}
