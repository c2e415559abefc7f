/*
 * Pressing Space plays the "HoloSign_Open" clip forward or backward, depending on currentPhase,
 * and after each frame's updates every listed material gets currentPhase as its "_Phase" value.
 */
using UnityEngine;

public class SignAnimationController : MonoBehaviour
{

	public Material[] materials;

	[Range(0f, 1f)] public float currentPhase;
	
    void Update ()
    {
		if (Input.GetKeyDown (KeyCode.Space)) {
			// Between 0.4 and 0.6 neither branch runs, so Play reuses the clip's existing speed
			// and time.
			if (currentPhase > 0.6f) {
				animation ["HoloSign_Open"].speed = -1f;
				animation ["HoloSign_Open"].time = animation ["HoloSign_Open"].length;
			} else if (currentPhase < 0.4f) {
				animation ["HoloSign_Open"].speed = 1f;
				animation ["HoloSign_Open"].time = 0f;
			}

			animation.Play ("HoloSign_Open");
		}
    }

	void LateUpdate () 
	{
		for (int i = 0; i < materials.Length; ++i) 
		{
			materials[i].SetFloat ("_Phase", currentPhase);
		}
	}
}
