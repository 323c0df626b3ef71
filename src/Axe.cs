/*
 * Plays an axe swing on left click once isEnabled is set from outside: Update starts the sound and
 * animation and raises the static isAttacking flag that HitBoxAxe reads, while EndAttackFrames and
 * EndSwing clear the flag and the animator bool.
 */
using UnityEngine;

public class Axe : MonoBehaviour {
	
	private AudioSource swing;
	private Animator anim;
	public Vector3 axis = new Vector3 (0, -700, 0);
	public float maxRot = 1.0f;
	public static bool isAttacking;
	public static bool isEnabled;
	
	// Use this for initialization
	void Start () {
		
		swing = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		
		isEnabled = false;
		isAttacking = false;
		
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isEnabled){
			renderer.enabled = true;
			// The animator's isSwinging bool blocks a new swing until EndSwing clears it, so extra
			// clicks don't restart the sound.
			if (Input.GetMouseButtonDown (0) && !anim.GetBool ("isSwinging")) {
				swing.Play ();
				isAttacking = true;
				anim.SetBool ("isSwinging", true);
			}
		}
	}
	
	public void EndAttackFrames(){
		isAttacking = false;
	}
	
	public void EndSwing(){
		anim.SetBool ("isSwinging", false);
	}
}
