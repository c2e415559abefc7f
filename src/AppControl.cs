using UnityEngine;

public class AppControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
			// Target frame rate is ignored while VSync is on.
			QualitySettings.vSyncCount = 0;  // VSync must be disabled
			Application.targetFrameRate = 240;
	}
	
	// Update is called once per frame
	void Update () {
		
	
		if (Input.GetMouseButton(0))
		{
			Time.timeScale=0.4f;
		}
		else{
			Time.timeScale=1;
		}
		if (Input.GetMouseButton(1))
		{
		targetZoom=30;
		}
		else{
		targetZoom=60;
		}
		// Time.deltaTime shrinks under the 0.4 time scale, so zoom eases slower while left click
		// is held.
		Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView ,targetZoom,Time.deltaTime*8);	


	    if (Input.GetKeyDown(KeyCode.Escape)){	
		    Application.Quit();
			}
	}
float targetZoom=60;
}
