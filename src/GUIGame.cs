/*
 * Runs the in-game HUD and round clock: Update counts the static timer down, returns to scene 0
 * when its floor reaches zero, and drains or refills a battery bar according to lightTorch.isOn.
 * OnGUI draws that bar, the map once playerCollisions.mapAvailable is set, the time left and the
 * treasure count. The battery fill is a clipped GUI group whose width equals bateryLifeNumber.
 */
using UnityEngine;

public class GUIGame : MonoBehaviour { 
	
	private AudioSource BGM;
	public GUISkin skin;
	public Rect keys;
	public Rect timerRect;
	public Rect lightInst;
	public Rect mapInst;
	public Rect batBar;
	public Rect batLife;
	public Rect MapSmall;
	public Rect MapBig;
	public Rect groupBattery;
	public Rect groupBatteryLife;
	public float lifeDisplay;
	public bool isBig;
	public float roundTimer;
	
	public Texture2D batBarTex;
	public Texture2D batLifeTex;
	public Texture2D mapSmallTex;
	public Texture2D mapBigTex;
	
	public float bateryLifeNumber = 55.25f;
	
	/// <summary>
	/// Static, so it outlives level loads; Start resets it to 350 each time the scene begins.
	/// </summary>
	public static float timer = 350f;
	
	// Use this for initialization
	void Start () {
		
		BGM = GetComponent<AudioSource>();
		BGM.Play ();
		
		timer = 350f;
		
		isBig = false;
		
		MapSmall = new Rect(0f, 0f, 100f, 100f); //for the map, small version
		mapInst = new Rect (0f, 120f, 180f, 25f);//instructions for map display
		
		MapBig = new Rect(0f, 0f, 0f, 0f); //for the map, big version
		
		batBar = new Rect(0f, 0f, 63.7f, 70.95f); //Bar bar
		batLife = new Rect(0f, 0f, 55.25f, 32f);
		
		// Anchored to the bottom-left corner, e.g. a 600-pixel-tall screen puts the group at y
		// 529.05; the timer and keys boxes stack 20 pixels apart above it.
		groupBattery = new Rect(13.7f, 
		                        Screen.height-batBar.height, 
		                        batBar.width, 
		                        batBar.height); //Battery Bar
		groupBatteryLife = new Rect (4.7f, 16.9f, batLife.width, batLife.height);
		
		lightInst = new Rect(groupBattery.x + 80f, 
		                     groupBattery.y + 23f, 
		                     180f, 25f); //FlashLight Instructions
				
		timerRect = new Rect(0f, groupBattery.y - 20f, 120f, 22.27f); // * Timer Instructions
		
		keys = new Rect (0f, timerRect.y - 20f, 158.6f, 22.27f); // + Keys
	}
	
	// Update is called once per frame
	void Update () {
		
		groupBatteryLife.width = bateryLifeNumber;
		
		// The enlarged map is a square two thirds of the screen height, centred, e.g. 720x720 at
		// (600,180) on a 1920x1080 screen.
		MapBig.height = Screen.height/1.5f;
		MapBig.width = Screen.height/1.5f;
		MapBig.x = Screen.width/2 - MapBig.width/2;
		MapBig.y = Screen.height/2 - MapBig.height/2;
		
		timer -= Time.deltaTime;
		roundTimer = Mathf.Floor(timer); 
		
		if (roundTimer <= 0) {
			Application.LoadLevel(0);
		}
		
		torchOn ();
		
		
	} //end of Update
	
	void OnGUI(){
		
		GUI.skin = skin;
		
		GUI.BeginGroup (groupBattery);

		GUI.DrawTexture (batBar, batBarTex);
		
		// The inner group clips the life texture, so shrinking groupBatteryLife.width hides the
		// bar from the right rather than squashing it.
		GUI.BeginGroup (groupBatteryLife);
		GUI.DrawTexture (batLife, batLifeTex);
		GUI.EndGroup();
		
		GUI.EndGroup();		
		
			
		if ( playerCollisions.mapAvailable == true ){
			if (Input.GetMouseButton(1)) {
				GUI.DrawTexture(MapBig, mapBigTex);
			} else {
				GUI.DrawTexture(MapSmall, mapSmallTex);			
				GUI.Box (mapInst, "Hold Right Click to Enlarge");
			}
		}
			
		GUI.Box (timerRect, "Time Left: " + roundTimer);
		
		GUI.Box (keys, "Treasures: " + playerCollisions.keysObtained + " out of 4.");
		
		GUI.Box (lightInst, "Press F to use the FlashLight");
		
	}//end of onGUI
	
	void torchOn(){
		if (lightTorch.isOn) {
			if( bateryLifeNumber>=0 ){
				// Full charge 55.25 drains at 2.76 per second, about 20 seconds of light, and
				// refills at 8.29 per second, about 6.7 seconds from empty.
				bateryLifeNumber -= 2.76f*Time.deltaTime; //burns 20 second
				groupBatteryLife.width = bateryLifeNumber;
			}
		} else if( bateryLifeNumber <= 55.25 ){
			bateryLifeNumber += 8.29f* Time.deltaTime;
			groupBatteryLife.width = bateryLifeNumber;
		}
	}
	
	
	
} //end of class
