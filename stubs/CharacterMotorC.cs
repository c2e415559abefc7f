// Stands in for the outside CharacterMotorC script: while canControl holds, WASD walks the object's
// CharacterController along its facing.
using UnityEngine;

public class CharacterMotorC : MonoBehaviour {
	public bool canControl = true;
	public float walkSpeed = 3;

	void Update () {
		if (canControl) {
			Vector3 input = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			GetComponent<CharacterController>().Move(transform.rotation * input * walkSpeed * Time.deltaTime);
		}
	}
}
