using UnityEngine;

public class Main : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Screen.showCursor = false; //it because is in game
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Applied again every frame so the cursor stays locked while playing.
		Screen.lockCursor = true;

		if (Input.GetKeyDown (KeyCode.Escape)) 
			Application.LoadLevel(0);
    
	} //end of Update
} //end of class
