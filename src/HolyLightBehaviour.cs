using UnityEngine;

public class HolyLightBehaviour : MonoBehaviour {

	public GameObject holyLight;
	
	public float buffedRange = 30f;
	public float buffedInt = 0.6f;

	public float Range = 10f;
	public float Intensity = 30f;

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {


		// The buffed values are applied while particleBehaviour.isEnabled is set and stay in place
		// after it clears.
		if(particleBehaviour.isEnabled){
		holyLight.light.range = buffedRange;
		holyLight.light.intensity = buffedInt;
		}
	
	}
}
