using UnityEngine;

public class lightTorch : MonoBehaviour {
	
	private AudioSource onOff;
	
	public Light torch;
	/// <summary>
	/// Static so GUIGame can read it to drive the battery bar.
	/// </summary>
	public static bool isOn;
	
	private float battery = 20f;

	
	// Use this for initialization
	void Start () {
		
		onOff = GetComponent<AudioSource> ();
		light.enabled = false;
		
		isOn = false;
		battery = 20f;
	
	} //end of Start
	
	// Update is called once per frame
	void Update () {
		
		TurnOn ();
		TorchDie ();

	} //end of Update

	public void TorchDie(){
		if (torch.enabled) {
			isOn = true;
			// A full battery of 20 lasts 20 s while lit; while off it refills at 3 per second,
			// full again in about 7 s.
			battery -= Time.deltaTime;
			if (battery <= 0) {
				onOff.Play ();
				torch.enabled = false;	
			}	
		}
		
		if (!torch.enabled) {
			isOn = false;
			if (battery <= 20) {	
				battery += (Time.deltaTime * 3);
				}		
			}
	} //end of TorchDie

	public void TurnOn(){

		// F toggles the light whatever charge is left.
		if (Input.GetKeyDown ("f")) {
			
			onOff.Play();
			
			if(!torch.enabled){
				torch.enabled = true;
			}else{
				torch.enabled = false;
			}
			
		}
	} //end of TurnOn
}
