/*
 * Acts as the axe's invisible hit volume while Axe.isAttacking is true: each frame it pushes layer
 * 11 bodies within explosionRadius and plays their sound, and a layer 12 collider entering the
 * trigger gets its animator's isDead bool set, which stops Enemy from moving.
 */
using UnityEngine;

public class HitBoxAxe : MonoBehaviour {
	
	private bool isDead;
	
	public float explosionRadius = 2.0f;
	public float explosionForce = 100.0f;
	
	// Use this for initialization
	void Start () {
		
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Axe.isAttacking) {
			attack();
		}
	}
	
	public void attack(){
		
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, explosionRadius);
		
		for (int i=0; i<hitColliders.Length; i++) {
			// Layer 11 objects need an AudioSource and a Rigidbody, and the force is applied every
			// frame the attack lasts.
			if(hitColliders[i].gameObject.layer == 11){
				AudioSource treasureSound = hitColliders[i].GetComponent<AudioSource>();
				if(!treasureSound.isPlaying){
					treasureSound.Play();
				}
				hitColliders[i].rigidbody.AddExplosionForce(explosionForce, 
				                                            transform.position, 
				                                            explosionRadius);
			} 
		}
		
	} //end of axe function
	
	void OnTriggerEnter (Collider c){
		if (c.gameObject.layer == 12 && Axe.isAttacking) { //Enemy
			Animator enemyAnimator = c.GetComponent<Animator>();
			AudioSource[] sounds = c.GetComponents<AudioSource>();
			
			// Reading isDead first means an already dead enemy doesn't replay its first sound.
			isDead = enemyAnimator.GetBool ("isDead");
			
			if(!isDead){
				
				sounds[0].Play();
				enemyAnimator.SetBool("isDead", true);
				isDead = enemyAnimator.GetBool ("isDead");
			}
			
		}
	} //end of hit enemy function
	
} //end of class
