/*
 * Builds a per-instance material from the parent MarkerScript's settings, using the alpha material
 * unless materialType is None, with alpha set to surfaceOpacity.
 */
using UnityEngine;

public class SurfaceScript : MonoBehaviour {

	// Use this for initialization
	void Start () { 
		Material mat;
		if(transform.parent.GetComponent<MarkerScript>().objectScript.materialType == MaterialType.None)
			mat = Instantiate(Resources.Load("surfaceMaterial",typeof(Material)) as Material);
		else
			mat = Instantiate(Resources.Load("surfaceAlphaMaterial",typeof(Material)) as Material);
		
		// Color is a struct, so it is copied, edited and assigned back.
		Color color = mat.color;
		color.a = transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
		mat.color = color;
		gameObject.renderer.sharedMaterial = mat;
	}	
}
