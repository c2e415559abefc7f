/*
 * Resets the object to its Awake rotation each LateUpdate, cancelling any turning.
 */
using UnityEngine;

public class LockRotation : MonoBehaviour
{
    Quaternion rotation;
    void Awake()
    {
		rotation = transform.rotation;
    }
    void LateUpdate()
    {
		transform.rotation = rotation;
	}
}
