/*
 * Drives the view animator from keyboard input each frame and plays footstep sounds that match the
 * surface. Update sets isWalking, isRunning and isCrouching from w/a/s/d, left shift and c, and
 * later checks override earlier ones in the same frame. Releasing c starts a 0.6 second
 * standing-up coroutine, and being airborne clears every movement flag. FootFalls casts a ray
 * downward and picks a random clip for the surface's tag.
 */
using UnityEngine;
using System.Collections;

public class CamAnimation : MonoBehaviour {
public CharacterController playerController;
public Transform player;
public Animator anim;
public AudioClip[] Grass;
public AudioClip[] Concrete;
public AudioClip[] Wood;
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	if(Input.GetKey("w")||Input.GetKey("s")||Input.GetKey("a")||Input.GetKey("d")){
	anim.speed = 1;
	anim.SetBool("isWalking", true);
		}
		
		else if(!Input.GetKey("w")&&(!Input.GetKey("s"))){
	anim.SetBool("isWalking", false);
		}
		
		
		
	 // This runs on every frame that space is held while grounded, not just once per press.
	 if(Input.GetKey("space")&& playerController.isGrounded){
		FootFalls();
		}
		
	 // Running replaces walking only for shift plus w; every other case clears isRunning.
	 if (Input.GetKey("left shift")&&Input.GetKey("w")){
	anim.SetBool("isWalking", false);
	anim.SetBool("isRunning", true);
	}
		else{
	anim.SetBool("isRunning", false);
		} 
		if(Input.GetKey("c")){
	anim.SetBool("isCrouching",true);
	anim.SetBool("isRunning", false);
	anim.SetBool("isWalking", false);
	
		}
		if(Input.GetKeyUp("c")){
		StartCoroutine("AnimPause");
	}
	if(!playerController.isGrounded){
	anim.SetBool("isCrouching", false);
	anim.SetBool("isRunning", false);
	anim.SetBool("isWalking", false);
	}
	}
	IEnumerator AnimPause () {
		anim.SetBool("standingUp",true);
		anim.SetBool("isCrouching", false);
		yield return new WaitForSeconds(0.6f);
		
	anim.SetBool("standingUp", false);
	anim.SetBool("isCrouching", false);
	anim.SetBool("isRunning", false);
	anim.SetBool("isWalking", false);
	anim.speed = 1;
	
	}
	
	public void FootFalls(){
	RaycastHit hit;
		// Only hits within 4 units below this object count; any other tag plays nothing.
		if(Physics.Raycast(transform.position,-Vector3.up, out hit, 4f)){
	if (hit.collider.tag == "Terrain"){
      audio.clip = Grass[Random.Range(0,Grass.Length)];
		audio.Play();
	  				}
		if(hit.collider.tag == "Wood"){
	  audio.clip = Wood[Random.Range(0,Wood.Length)];
		audio.Play();
							}
		if(hit.collider.tag == "Concrete"){
	  audio.clip = Concrete[Random.Range(0,Concrete.Length)];	
		audio.Play();
							}
									}
						}
}
