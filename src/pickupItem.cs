/*
 * Works as a pickup that the player takes by holding E while the mouse is over it. Taking it plays
 * a sound, sets lanternTaken on the worldControl, and destroys the object. When credits roll it is
 * also destroyed.
 */
using UnityEngine;

public class pickupItem : MonoBehaviour {

	public Transform hiddenAudio;
	public Transform playerLantern;
	public Transform lizzityLight;
	
	public Transform sphereModel;
	public Transform lanternModel;
	
	public Transform _GM;
	
	public bool canClick;
	public float playerDistance;

	void Awake () {
	}

	// Update is called once per frame
	void Update () {
		if(_GM.GetComponent<worldControl>().rollCredits==true)
		{
			Destroy(gameObject);
		}
	}
	
	void OnMouseOver() {
		if (Input.GetKey (KeyCode.E)) {
				hiddenAudio.GetComponent<AudioSource>().Play();
				_GM.GetComponent<worldControl>().lanternTaken=true;
				Destroy (gameObject);
		}
	}
	/// <summary>
	/// This runs on every destruction, whether by pickup, credits, or scene unload, and turns on
	/// the player's lantern script, its collider, the light and both meshes.
	/// </summary>
	void OnDestroy(){
		playerLantern.GetComponent<lanternControl>().enabled=true;
		playerLantern.GetComponent<BoxCollider>().enabled=true;
		
		lizzityLight.GetComponent<Light>().enabled=true;
		sphereModel.GetComponent<MeshRenderer>().enabled=true;
		lanternModel.GetComponent<MeshRenderer>().enabled=true;
	}
}
