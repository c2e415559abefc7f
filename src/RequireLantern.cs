/*
 * Keeps an object's collider, renderer and optional particles hidden until a worldControl flag on
 * GM is set: lanternTaken for requireLantern, rollCredits for requireCredits. When the flag is
 * true it turns them back on and removes this component. With hideFromLantern, the whole object is
 * destroyed once the lantern is taken.
 */
using UnityEngine;

public class RequireLantern : MonoBehaviour {
	public Transform GM;
	public bool requireLantern;
	public bool hideFromLantern;
	public bool hasParticles;
	public bool requireCredits;
	public bool hasSphereCollider;
	SphereCollider SPcol;
	MeshCollider col;
	Renderer renderer;
	ParticleSystem particles;
	
	// Use this for initialization
	void Start () {
		// The hiding branches need a MeshCollider and MeshRenderer here; particles and the sphere
		// collider are needed only when their flags are set.
		SPcol = gameObject.GetComponent<SphereCollider>();
		col = gameObject.GetComponent<MeshCollider>();
		renderer = gameObject.GetComponent<MeshRenderer>();
		particles = gameObject.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		if(hideFromLantern == true && GM.GetComponent<worldControl>().lanternTaken == true){
	
		Destroy(gameObject);
	
	}
		if(requireLantern){
		if(GM.GetComponent<worldControl>().lanternTaken == false){
		
			col.enabled = false;
			renderer.enabled = false;
			
			
			if ( hasParticles == true){
		
				particles.Stop();
		
		}
		
		} else {col.enabled = true; renderer.enabled = true; 
			// Destroy takes effect after this frame's Update, so the particle restart below still
			// runs.
			Destroy(this);
		
		if ( hasParticles == true){
		
				particles.Play();
		
		}
		}
		
		}
		
		
		if(requireCredits)
		{
		if(GM.GetComponent<worldControl>().rollCredits == false){
		
			col.enabled = false;
			renderer.enabled = false;
			
			if ( hasSphereCollider == true)
			{
		
				SPcol.enabled = false;
		
			}
			if ( hasParticles == true)
			{
		
				particles.Stop();
		
			}
		
		} 
		else 
		{
			
		
			col.enabled = true; 
			renderer.enabled = true; 
			Destroy(this);
		
			if ( hasParticles == true){
		
				particles.Play();
		
			}
			if ( hasSphereCollider == true){
		
				SPcol.enabled = true;
		
			}
		}
		
		}
		
	}
}
