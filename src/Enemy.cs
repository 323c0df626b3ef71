/*
 * Chases the character while it is within 18 units and the animator's isDead bool is false,
 * keeping itself on the terrain surface; the distance is sent to the animator every frame, and
 * HitBoxAxe sets isDead to stop it.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	private Animator anim;
	public GameObject character;
	public float speed = 3f;
	private float alertRadius = 18;
	
	private AudioSource[] sounds;
	private AudioSource footSteps;
	
	// Use this for initialization
	void Start () {
		
		sounds = GetComponents<AudioSource>();
		// Needs at least two AudioSources on this object; the second is the footstep sound
		// Stepping plays.
		footSteps = sounds[1];		
		
		anim = GetComponent<Animator> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 myPos = transform.position;
		float dist = Vector3.Distance (myPos, character.transform.position);
		
		//send it to animator
		anim.SetFloat ("DistanceToChar", dist);
		
		if (!anim.GetBool("isDead") && dist <= alertRadius) {
			
			// Height is snapped to the terrain plus a quarter of the scale, e.g. a scale y of 2
			// puts the pivot 0.5 above ground.
			float yPos = transform.localScale.y/4f;
			
			//bounds
			transform.position = new Vector3(myPos.x, Terrain.activeTerrain.SampleHeight(myPos) + yPos, myPos.z);
			
			// LookAt would tilt toward the character's height; restoring the old pitch keeps
			// movement level along the ground.
			float oldPitch = transform.eulerAngles.x;
			
			transform.LookAt(character.transform.position);
			transform.eulerAngles = new Vector3(oldPitch, transform.eulerAngles.y, transform.eulerAngles.z);
			
			transform.position += transform.forward * speed * Time.deltaTime;
		
		}
	}
	
	public void Stepping(){
		footSteps.Play();
	}
}
