using UnityEngine;

public class Footsteps : MonoBehaviour {
	
	private bool isWalking;
	AudioSource fSteps;
	
	// Use this for initialization
	void Start () {
		
		fSteps = GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKey (KeyCode.W) ||
		    Input.GetKey (KeyCode.A) ||
		    Input.GetKey (KeyCode.S) || 
		    Input.GetKey (KeyCode.D)) {
			isWalking = true;
		} else {
			isWalking = false;
		}
		
		// Play is called only once the clip has ended, so holding a key keeps the steps going
		// without restarting them each frame.
		if (isWalking && !fSteps.isPlaying) {
			Debug.Log("hola");
			fSteps.Play();
		}else if(!isWalking){
			fSteps.Stop();
		}
		
	} //end of Update
} //end of class
