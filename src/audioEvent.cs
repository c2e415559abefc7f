/*
 * Plays this object's audio once on trigger entry, then removes the collider and this script; with
 * requireLantern and no lantern yet, the whole object is destroyed.
 */
using UnityEngine;

public class audioEvent : MonoBehaviour {
public bool requireLantern;
public Transform GM;

	void OnTriggerEnter(){
			if(requireLantern == true){
				if(GM.GetComponent<worldControl>().lanternTaken == false){
					Destroy(gameObject);
				} else if (GM.GetComponent<worldControl>().lanternTaken == true){
        		audio.Play();
				Destroy(gameObject.collider);
				Destroy(this);
				}
			} else {
			   audio.Play();
			   Destroy(gameObject.collider);
			   Destroy(this);
			
					}
					
		}
	}
