/*
 * Ends the game from a final interaction: pressing e while the cursor is over this object checks
 * the wheel and car jack flags on _GM's worldControl. With both collected, BeginEndOfTime moves
 * the player to the stored credits pose, sets rollCredits and destroys this object; otherwise one
 * of three clips says what is missing.
 */
using UnityEngine;

public class CreditsEnd : MonoBehaviour {
public Transform _GM;
public Transform player;
public Transform creditsLocation;
public AudioClip dontHaveEither;
public AudioClip missingWheel;
public AudioClip missingJack;
private Vector3 creditsPosition;
private Quaternion creditsRotation;
	// Use this for initialization
	 void Awake () {
	// Position and rotation are structs, so these are fixed copies taken at Awake.
	creditsPosition = creditsLocation.transform.position;
	creditsRotation = creditsLocation.rotation;
	}
	void Start () {

	}
	

	void Update () {
		
		
	}
	
	void OnMouseOver(){
		
		if(Input.GetKeyDown("e")){
	
				// The four checks cover every pairing of the two flags, so exactly one branch runs
				// per press.
				if(_GM.GetComponent<worldControl>().wheelGot == true && _GM.GetComponent<worldControl>().carJackGot == true){
					BeginEndOfTime();
					} 
				if(_GM.GetComponent<worldControl>().wheelGot == false && _GM.GetComponent<worldControl>().carJackGot == false){
	        		audio.PlayOneShot(dontHaveEither);
					} 
				
				if(_GM.GetComponent<worldControl>().wheelGot == true && _GM.GetComponent<worldControl>().carJackGot == false){
	        		audio.PlayOneShot(missingJack);
					} 
				
				if(_GM.GetComponent<worldControl>().wheelGot == false && _GM.GetComponent<worldControl>().carJackGot == true){
	        		audio.PlayOneShot(missingWheel);
					} 
				}
		
				}
	public void BeginEndOfTime(){
	
	player.transform.position = creditsPosition;
	player.transform.rotation = creditsRotation;
	_GM.GetComponent<worldControl>().rollCredits = true;
	Destroy(gameObject);
	
	}
}
