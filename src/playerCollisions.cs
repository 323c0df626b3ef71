using UnityEngine;


public class playerCollisions : MonoBehaviour {
	private AudioSource[] sounds; // collection of character audios
	private AudioSource deadSound;   // 1st audio
	private AudioSource treasureOpen; //2nd audio

	public GameObject T1; // referece to treasureC1
	public GameObject T2; // referece to treasureC2
	public GameObject T3; // referece to treasureC3
	public GameObject T4; // referece to treasureC4
	private float timerDead;  // used to control time played when character is dead
	private bool charDead; // used to control if character is dead
	public static bool mapAvailable; //Implemented to use in GUIGAme.cs

	private bool key1Obtained; 
	private bool key2Obtained;
	private bool key3Obtained;
	private bool key4Obtained;

	public static int keysObtained;
	
	void Start ()
	{
		sounds = GetComponents<AudioSource> ();  // located all the character sounds found
		deadSound = sounds [0];  // 1st audio corresponds to character being dead
		treasureOpen = sounds [1]; // 2nd audio corresponds to treasure opening
		mapAvailable = false; //Initial value, treasure C4 cannot be opened.
		keysObtained = 0;
	}
	
	void Update ()
	{
		if (charDead) {  // if character is dead
			timerDead += Time.deltaTime;  // sart counting seconds
			if(timerDead >= 0.3 ){  // when dead character sound ends.. restart level.
				Application.LoadLevel(0);
			}
		}
	}

	void OnTriggerEnter (Collider c)
	{
		//Start of specific code for each crystall
		if (c.gameObject.name == "treasureC1" && !key1Obtained){
			treasureOpen.Play ();  //treasure opening sound
			Axe.isEnabled = true; // when the character obtains the first item,  the torch 
			key1Obtained = true;
			keysObtained += 1;
			var animator = T1.GetComponent<Animator>(); //Starting animation for box that contain crystall
			animator.SetBool("isOpen", true);
			
		}
		
		if (c.gameObject.name == "treasureC2" && !key2Obtained) {
			treasureOpen.Play ();
			particleBehaviour.isEnabled = true; // when the character obtains the second item, the torch gets a blue fire
			key2Obtained = true;
			keysObtained += 1;
			var animator = T2.GetComponent<Animator>();
			animator.SetBool("isOpen", true);
		}

		if (c.gameObject.name == "treasureC4" && !key4Obtained) {
			treasureOpen.Play ();
			mapAvailable = true; // as it can be seen on GUIGame.cs, if this boolean becomes true, the map will be accesible.
			key4Obtained = true;
			keysObtained += 1;
			var animator = T4.GetComponent<Animator>();
			animator.SetBool("isOpen", true);
		}
		if (c.gameObject.name == "treasureC3" && !key3Obtained) {
			treasureOpen.Play ();
			GUIGame.timer += 60f; // added a minute time
			key3Obtained = true;
			keysObtained += 1;
			var animator = T3.GetComponent<Animator>();
			animator.SetBool("isOpen", true);
		}
		// If the character is killed by monster..
		if (c.gameObject.layer == 12) {
			var animator = c.GetComponent <Animator>();
			if(!animator.GetBool("isDead") && !charDead){
				deadSound.Play();  // start "died" audio
				charDead = true;
			}

		}
		// If the character reaches finish GameObject, and has previously obtained all the crystalls
		if (c.gameObject.name == "finish" && keysObtained == 4) {
			Application.LoadLevel(2);

		}
	}
}
