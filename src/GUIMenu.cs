/*
 * Shows the main menu: Update re-centres the title, buttons and instructions panel to the current
 * screen size and keeps the cursor free, and OnGUI draws them and handles clicks. The
 * onInstruction flag switches between the start button and the instructions panel with its back
 * button; Escape quits and StartGame loads scene 1.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour {
	
	private AudioSource[] sounds;
	private AudioSource BGM;
	private AudioSource click;
	
	public GUISkin skin;
	public Rect bg;
	public Texture2D bgTexture;
	
	public Rect title;
	public Texture2D titleTexture;
	
	public Rect instructions;
	public Texture2D instructionsTexture;
	
	public Rect StartButton;
	public Rect InstructionsButton;
	public Rect backButton;
	
	private bool onInstruction;
	
	// Use this for initialization
	void Start () {
		
		// Needs at least two AudioSources: the first is the music, the second the click sound.
		sounds = GetComponents<AudioSource>();
		BGM = sounds[0];
		click = sounds[1];
		BGM.Play ();
		
		Screen.showCursor = true;
		
		title = new Rect (0f, 0f, 500f, 75f);
		
		instructions = new Rect(0f, 0f, 600f, 400f);
		
		InstructionsButton = new Rect(0f, 0f, 100f, 30f);
		StartButton = new Rect(0f, 0f, 100f, 30f);
		backButton = new Rect(0f, 0f, 100f, 30f);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Set every frame because the game scene's Main script locks the cursor each frame.
		Screen.lockCursor = false;
		
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
		}
		
		title.x = Screen.width/2 - title.width/2;
		title.y = title.height;
		
		// Buttons sit centred near the bottom, e.g. on 800x600 Instructions is at (350,525),
		// StartGame above it at (350,495) and back to its right at (450,525).
		InstructionsButton.x = Screen.width/2 - InstructionsButton.width/2;
		InstructionsButton.y = Screen.height - title.height;
		
		StartButton.x = InstructionsButton.x;
		StartButton.y = InstructionsButton.y - InstructionsButton.height;
		
		backButton.x = InstructionsButton.x + InstructionsButton.width;
		backButton.y = InstructionsButton.y;
		
		if (onInstruction) {
			instructions.x = Screen.width/2 - instructions.width/2;
			instructions.y = Screen.height/2 - instructions.height/2;
		}
		
		bg = new Rect(0f, 0f, Screen.width, Screen.height);
		
	} //end of Update
	
	void OnGUI(){
		GUI.skin = skin;
		
		GUI.DrawTexture(bg, bgTexture);
		
		GUI.DrawTexture(title, titleTexture);
		
		if (GUI.Button(InstructionsButton, "instructions")) {
			click.Play();
			onInstruction = true;
		}
		
		if (onInstruction) {
			GUI.DrawTexture(instructions,instructionsTexture);
			
			if (GUI.Button (backButton, "back")){
				click.Play();
				onInstruction = false;
			}				
		}
		
		// Checking onInstruction first skips GUI.Button, so the start button is neither drawn nor
		// clickable while instructions are open.
		if (!onInstruction && GUI.Button(StartButton, "StartGame")) {
			click.Play();
			Application.LoadLevel(1);
		}
		
	} //end of OnGUI
} //end class
