using UnityEngine;

public class DestroyOnCredits : MonoBehaviour {
public Transform _GM;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The object is removed on the first frame rollCredits is true.
		if (_GM.GetComponent<worldControl>().rollCredits == true){
		Destroy(gameObject);
		}	
	}
}
