using UnityEngine;


// The purpose of this script is to enable/disable the torch´s blue fire
public class particleBehaviour : MonoBehaviour {
	// This public GameObject must have assigned the particles childs from the Torch GameObject
	public GameObject particles;
	// this value becomes true when the character obtains the item located in the treasure c2.
	public static bool isEnabled;

	void Start ()
	{
		// When the levels starts, the particles appear desactivated.
		isEnabled = false;
	}

	void Update()
	{	// if the second treasure has not been opened, torches don´t have blue fire
		if (!isEnabled) {
			particles.particleSystem.enableEmission = false;	
		}
		else { // second treasure has been opened
			if(Axe.isEnabled && isEnabled){ // character has the torch and obtained blue light
				particles.particleSystem.enableEmission = true;
			}
		}
	}
}
