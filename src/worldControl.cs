/*
 * Holds progress flags that other scripts read and set, and at Awake resets the lantern's local
 * position.
 */
using UnityEngine;

public class worldControl : MonoBehaviour
{
		public bool lanternTaken;
		public bool keyGot;
		public bool wheelGot;
		public bool carJackGot;
		public bool rollCredits;
		
		public Transform lantern;
	// Use this for initialization
		void Awake()
		{

		lantern.transform.localPosition = new Vector3 (0, 0, 0);
		}
}
