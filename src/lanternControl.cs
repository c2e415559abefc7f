/*
 * Raises and brightens a lantern while the right mouse button is held, and lowers and dims it when
 * the button is released. A single value, lanLight, drives both parts: it sets the bulb's light
 * range and the lantern's position between a fixed low point and an Inspector-set high point. On
 * screen, a hint label is shown that a coroutine hides after four seconds.
 */
using UnityEngine;
using System.Collections;

public class lanternControl : MonoBehaviour {

	public Transform lantern;
	public Transform bulb;
	
	private float lanLight;
	
	public float lanternLiftTime;
	
	private Vector3 lanternUp;
	private Vector3 lanternDown;

	public float lanternX=450;
	public float lanternY;
	public float lanternZ;
	public float lanterndownZ;
	
	private bool isUp;

	private bool showLabel;
	public GUISkin customSkin;
	// Use this for initialization
	void Start () {
		// The range set in the Inspector becomes the starting lanLight, read before the range is
		// forced to 2.
		lanLight = bulb.GetComponent<Light>().range;
		lantern.transform.localPosition = new Vector3(lanternX,-530,-140);
		bulb.GetComponent<Light>().range=2;
		showLabel=true;
	}
	
	// Update is called once per frame
	void Update () {
		lanternUp = new Vector3(lanternX,lanternY,lanternZ);
		lanternDown = new Vector3(lanternX,-530,-140);
		
		if(Input.GetMouseButton(1))
		{
			// The factor uses the value from before this frame's increase.
			lantern.GetComponent<RectTransform>().localPosition = Vector3.Lerp(lanternDown,lanternUp,lanLight/lanternLiftTime);
			isUp=true;
			
			if(isUp==true)
			{
				// The step is per frame, not per second: climbing from 2 to the 4.6 cap takes
				// about 19 frames, which is about 0.08 s at AppControl's 240 fps target.
				lanLight+=0.14f;
				if(lanLight>=4.6f)
				{
					lanLight=4.6f;
				}
				bulb.GetComponent<Light>().range=lanLight;
			}
		}
		else
		{
			lanLight-=0.2f;
			if(lanLight<=2)
			{
				lanLight=2;
			}
			bulb.GetComponent<Light>().range=lanLight;			
			// When lanternLiftTime is 4.6, full light (4.6) maps to lanternUp and range 2 maps to
			// lanternDown.
			lantern.GetComponent<RectTransform>().localPosition = Vector3.Lerp(lanternDown,lanternUp,(lanLight-2)/(lanternLiftTime-2));
		}
		
		if(Input.GetMouseButtonUp(1)) 
		{
			isUp=false; 	
			if(isUp==false)
			{
				lanLight-=0.2f;
				if(lanLight<=2)
				{
					lanLight=2;
				}
				// Lowers with the light, as every released frame does, reaching lanternDown at range 2.
				lantern.GetComponent<RectTransform>().localPosition = Vector3.Lerp(lanternDown,lanternUp,(lanLight-2)/(lanternLiftTime-2));
			}
			bulb.GetComponent<Light>().range=lanLight;	    
		} 
	}
	void OnGUI()
	{
		GUI.skin = customSkin;		
		if(showLabel==true)
		{
		GUI.Label(new Rect(Screen.width/2-50,Screen.height/2-25,500,350),"Lift your burdens, with right click.");
		// OnGUI can run several times per frame, so a coroutine starts on each call while the
		// label shows, and the first to finish hides it.
		StartCoroutine("waitasec");
		}
	}
	IEnumerator waitasec()
	{
		yield return new WaitForSeconds (4);			
		showLabel=false;
	}
}
