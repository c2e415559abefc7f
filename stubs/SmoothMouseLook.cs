// Stands in for the outside SmoothMouseLook script: it turns its object about the up axis by the mouse's
// sideways move, eased.
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour {
	public float sensitivityX = 1;
	public float smoothing = 10;
	float yaw, targetYaw;

	void Update () {
		targetYaw += Input.GetAxis("Mouse X") * sensitivityX;
		yaw = Mathf.Lerp(yaw, targetYaw, Time.deltaTime * smoothing);
		transform.localRotation = Quaternion.Euler(0, yaw, 0);
	}
}
