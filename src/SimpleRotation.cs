using UnityEngine;

public class SimpleRotation : MonoBehaviour {
	public Transform obj;
	public float Speed = 2.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// Degrees per physics step rather than per second, so the spin rate follows the fixed
		// timestep.
		obj.Rotate (new Vector3 (0, Speed, 0));
	}
}
