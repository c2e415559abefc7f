/*
 * Handles pausing: Escape toggles pause while canPause is set, freezing time, pausing audio,
 * unlocking the cursor and showing the pause menu, and the next press undoes it. Resume, Options,
 * Quit and MEnter are public entry points for the menu.
 */
using UnityEngine;

// Requires a character controller to be attached to the same game object
[RequireComponent (typeof(CharacterController))]
public class CrouchnUI : MonoBehaviour {
public Transform camera;
public Transform cameraHolster;
public float crouchSpeed = 5.0f;
public float crouchHeight = 0.75f;
public Transform pauseMenu;
public Transform optionsMenu;
public bool pause;
public bool canPause;
public AudioSource menuNoises;
public AudioClip[] cuteNoises;

	void Start () {
	
		Screen.lockCursor = true;
		// menuNoises keeps playing while AudioListener.pause silences other audio, so menu sounds
		// still work when paused.
		menuNoises.ignoreListenerPause = true;
		
	}
	
	void Update () {		
	
		if(canPause == true){
		
		
	if (Input.GetKeyDown(KeyCode.Escape))
			{
					
					// Mouse look takes the value pause had before it flips, so it turns off when
					// pausing and back on when resuming.
					camera.GetComponent<SmoothMouseLook>().enabled = pause;
					gameObject.GetComponent<SmoothMouseLook>().enabled = pause;
					pause = !pause;
					AudioListener.pause = pause;
			if( pause == false) {
				
					optionsMenu.active = false;
					pauseMenu.active = false;
					Screen.lockCursor = true;
					Time.timeScale = 1;
					
			}
			if( pause == true) {
					
					pauseMenu.active = true;
					Screen.lockCursor = false;
					Time.timeScale = 0;
					
			}
			}
		}
					
		
	
	
	}
	public void MEnter () {
	
	audio.clip = cuteNoises[Random.Range(0,cuteNoises.Length)];
	audio.Play();
	
	}

	public void Resume () {
		
		// Flipping pause here gives false only when Resume is called while paused.
		pause = !pause;
		pauseMenu.active = false;
		optionsMenu.active = false;
		Screen.lockCursor = true;
		Time.timeScale = 1;
		
		camera.GetComponent<SmoothMouseLook>().enabled = true;
		gameObject.GetComponent<SmoothMouseLook>().enabled = true;
		
		AudioListener.pause = false;
					
		
	}
	
	public void Options () {
		
		optionsMenu.active = true;
		
	}
	
	public void Quit () {
	
	Application.Quit();
	
	
	}
	
}
