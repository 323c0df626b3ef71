/*
 * Shows the win screen with a centred banner and a Restart button that plays a click and loads
 * scene 0, re-centring everything to the screen size every frame.
 */
using UnityEngine;

public class GUIWin : MonoBehaviour {
	
	private AudioSource[] sounds;
	private AudioSource BGM;
	private AudioSource button;
	
	public GUISkin skin;
	
	public Rect bg;
	public Texture2D bgTexture;
	
	public Rect yw;
	public Texture2D ywTexture;
	
	public Rect RestartBut;
	
	// Use this for initialization
	void Start () {
		
		// Needs at least two AudioSources: music first, button sound second.
		sounds = GetComponents<AudioSource>();
		BGM = sounds[0];
		button = sounds[1];
		BGM.Play ();
				
		Screen.showCursor = true;
		
		yw = new Rect (0f, 0f, 500f, 100f);
		
		RestartBut = new Rect(0f, 0f, 100f, 30f);
	}
	
	// Update is called once per frame
	void Update () {
		
		Screen.lockCursor = false;
		
		yw.x = Screen.width/2 - yw.width/2;
		yw.y = Screen.height/2 - yw.height/2;
		
		bg.width = Screen.width;
		bg.height = Screen.height;
		
		// The button is centred under the banner, its middle 1.5 banner heights below the banner's
		// top, e.g. on 800x600 the banner is at (150,250) and the button at (350,385).
		RestartBut.x = yw.x + yw.width/2 - RestartBut.width/2;
		RestartBut.y = yw.y + (yw.height*1.5f) - RestartBut.height/2;
		
	} //end of Update
	
	void OnGUI(){
		GUI.skin = skin;
		
		GUI.DrawTexture(bg, bgTexture);
		
		GUI.DrawTexture(yw, ywTexture);
		
		if (GUI.Button(RestartBut, "Restart")) {
			button.Play();
			Application.LoadLevel(0);
		}
	} //end of OnGUI

} //end from class
