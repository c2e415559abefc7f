// Stands in for the outside road tool's scripts: a marker points at its road object, whose material type
// and surface opacity SurfaceScript reads.
using UnityEngine;

public enum MaterialType { None, Alpha }

public class RoadObject : MonoBehaviour {
	public MaterialType materialType;
	public float surfaceOpacity = 1;
}

public class MarkerScript : MonoBehaviour {
	public RoadObject objectScript;
}
