/*
 * Sequences the opening: PlayIntro takes control and pausing from the player and mutes the rain,
 * IntroFinish hands them back, shows the rain and starts its volume ramp, and DoneandDone ends the
 * ramp at 0.308 and destroys this object.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
public Transform player;
public Transform rain;
public Transform rainAudio;
public AudioClip forgot;
bool rainVolumeGo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(rainVolumeGo == true){
			
			// The step is per frame, not per second; about 1027 frames reach 0.308.
			rainAudio.GetComponent<AudioSource>().volume += 0.0003f;
				
		}
	}
	
	public void PlayIntro(){
	
	
	player.GetComponent<CharacterMotorC>().canControl = false;
	player.GetComponent<CrouchnUI>().canPause = false;
	rainAudio.GetComponent<AudioSource>().volume = 0.0f;
	
	}
	
	public void IntroFinish(){
	
		player.GetComponent<CharacterMotorC>().canControl = true;
		player.GetComponent<CrouchnUI>().canPause = true;
		rain.gameObject.SetActive(true);
		rainVolumeGo = true;
	
	}
	
	public void Objective(){
		audio.PlayOneShot(forgot);
	}
	
	public void DoneandDone(){
       rainVolumeGo = false;
       rainAudio.GetComponent<AudioSource>().volume = 0.308f;
       Destroy(gameObject);
	
	}
}
