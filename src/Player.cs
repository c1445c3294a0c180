/*
 * Drives the player body. Input moves and flips it, and it jumps only while the grounded flag set
 * by a ground-checking child is true. Trigger and collision tags change the shared GameManager
 * health and fire timers. Static flags such as attack, face, superpower and won are shared with
 * the attack scripts, and PlayerAttack.stoprunning is read back every physics step to freeze
 * movement. Checkpoints save the position into MyPoz for Awake, and the GameWin trigger raises
 * per-world level locks before showing the win panel.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using UnityStandardAssets.CrossPlatformInput;

public class Player : MonoBehaviour {
	
	private Rigidbody2D rb2d;
	public bool grounded;
	public float maxSpeed = 50f ;
	public float speed = 500f ;
	public float jumppower = 150f ;
	public static bool attack;
	private Animator animations;
	public static bool face;
	public static float bounceForce = 230f;
	public static bool snake;
	
	public GameObject DeadParticalss;
	
	public GameObject StartGame;
	public GameObject PauseGame;
	public GameObject GameOver;
	public GameObject GameWin;
	public static bool superpower;
	public static bool fireballspower;
	private bool Shield;
	private int shieldCount;
	public GameObject ShieldCover;
	//Audio Source
	public AudioClip JumpAudio;
	public AudioClip FruitCollect;
	public AudioClip HealthDownAudio;
	public AudioClip GameOverAudio;
	public AudioClip Pup;
	public AudioClip WinAudio;
	
	public GameObject Blood25Partical;
	public GameObject Blood50Partical;
	public GameObject SuperpowersPartical;
	public GameObject ShieldPartical;
	public GameObject DeadPartical;
	public GameObject FruitPartical;
	public GameObject RocketPartical;

	AudioSource audio;

	public int levellock;
	public static bool springs;
	public static bool won;

	void Awake()
	{
		Debug.Log(MyPoz.playerX + " " + MyPoz.playerY + " " + MyPoz.playerZ);
		// Restores the checkpoint only when respawn was requested and every saved coordinate is
		// non-zero, so a position with any coordinate exactly 0 is not restored. Clearing respawn
		// makes the next plain load start at the scene's own position.
		if (MyPoz.playerX != 0 && MyPoz.playerY != 0 && MyPoz.playerZ != 0 && MyPoz.respawn == true) {
			transform.position = new Vector3(MyPoz.playerX, MyPoz.playerY, MyPoz.playerZ);
			MyPoz.respawn = false;
		} 

	}
	
	void Start () {
		// Static flags outlive the scene, so they are reset on each load; timeScale is restored
		// because the win menu sets it to 0.
		superpower = false;
		won = false;
		attack= false;
		fireballspower=true;
		Time.timeScale = 1;
		 
		rb2d = gameObject.GetComponent<Rigidbody2D>();
		animations = gameObject.GetComponent<Animator>();
		audio = GameObject.Find("SoundSettings").GetComponent<AudioSource>();
		GoogleManager.sendScreen = true;
		GoogleManager.loadAd = true;

	
	}
	
	void LateUpdate () {
		
		animations.SetBool ("Grounded", grounded);
		animations.SetBool ("Attack", attack);
		animations.SetFloat ("Speed" , Mathf.Abs(rb2d.velocity.x));
		
		// The 0.2 dead zone leaves facing unchanged for small stick values; face true means facing
		// left, mirrored by the negative x scale.
		if( CnInputManager.GetAxis ("Horizontal") < -0.2f ){
			face = true;
			transform.localScale = new  Vector3(-1 , 1 , 1);
			 }
		if(CnInputManager.GetAxis ("Horizontal") > 0.2f){
			face = false;
		    transform.localScale = new  Vector3(1 , 1 , 1);
				}
		// A jump adds one upward impulse of jumppower and only while grounded is true, so there is
		// no second jump in the air.
		if (CnInputManager.GetButtonDown ("Jump") && grounded) {
			rb2d.AddForce (Vector2.up * jumppower);
			audio.PlayOneShot(JumpAudio , 0.5f);
		}
	}

	void FixedUpdate () {
			
			// While grounded, horizontal velocity is cut to 75% each physics step before the input
			// force is added; with no input 2.0 becomes 1.5, then 1.125. In the air it is left as
			// is.
			Vector3 fixedVelocity = rb2d.velocity;
			fixedVelocity.y = rb2d.velocity.y;
			fixedVelocity.z = 0f;
			fixedVelocity.x *= 0.75f;
			
			float h = CnInputManager.GetAxis ("Horizontal");
			if (grounded) {
			
				rb2d.velocity = fixedVelocity;
			}
			rb2d.AddForce (Vector2.right * speed * h);
			
			// Clamps horizontal speed to plus or minus maxSpeed; with maxSpeed 0 during an attack
			// the player cannot move sideways.
			if (rb2d.velocity.x > maxSpeed) {
				rb2d.velocity = new Vector2 (maxSpeed, rb2d.velocity.y);
			}
			if (rb2d.velocity.x < -maxSpeed) {
				rb2d.velocity = new Vector2 (-maxSpeed, rb2d.velocity.y);
			}
			// Health below 1 or negative Dietime ends the game; disabling stops further steps
			// before the object is destroyed at the end of the frame.
			if (GameManager.Health < 1 || GameManager.Dietime < 0) {
                GameManager.hasOver = true;
				Instantiate (DeadPartical, transform.position , Quaternion.identity);
				audio.PlayOneShot(GameOverAudio , 1f);
                Destroy(gameObject);
				enabled = false;
			}
			// These overwrite the inspector values each step, so the values in effect are 2 and
			// 50, or 0 and 0 while PlayerAttack.stoprunning is set.
			if (PlayerAttack.stoprunning) {
				maxSpeed = 0;
				speed = 0;
			} else {
				maxSpeed = 2f;
				speed = 50;
			}
	
	}
	/// <summary>
	/// A spring pushes up with bounceForce on entry, on every physics step inside it and once more
	/// on exit, so the total lift grows with the time spent in it.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == "Spring"){
			rb2d.AddForce (Vector2.up * bounceForce);
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "Spring"){
			rb2d.AddForce (Vector2.up * bounceForce);
		}
	}


	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "checkPoz") {

			MyPoz.playerX = gameObject.transform.position.x;
			MyPoz.playerY = gameObject.transform.position.y;
			MyPoz.playerZ = gameObject.transform.position.z;
		}
		if(col.gameObject.tag == "Spring"){
			rb2d.AddForce (Vector2.up * bounceForce);
		}
		if(col.gameObject.tag == "Snowball"){
		
			Destroy (col.gameObject); 
		}
		// The won flag keeps the win from being processed twice if the trigger is entered again
		// before the scene changes.
		if (col.gameObject.tag == "GameWin" && won == false) {
			won = true; 
			audio.PlayOneShot(WinAudio , 0.8f );
			RocketPartical.SetActive(true);
			StartCoroutine (winMenu());
			// Each world (myWorld 0, 1, 2) has its own lock key. Finishing levellock 4 over a
			// saved 3 stores 4 and adds one life, while replaying a lower level changes nothing.
			if (PlayerPrefs.GetInt ("myWorld") == 0) {
                if (PlayerPrefs.GetInt ("levellock") < levellock) {
                    // Read before the new value is written, so myAds is set when the saved level
                    // was 2.
                    if(PlayerPrefs.GetInt ("levellock")==2)
                    {
                        PlayerPrefs.SetInt("myAds", 1);
                    }
                    PlayerPrefs.SetInt ("levellock", levellock);
					PlayerPrefs.SetInt("myLife",PlayerPrefs.GetInt("myLife")+1);
				}
			} else if (PlayerPrefs.GetInt ("myWorld") == 1) {
                if (PlayerPrefs.GetInt ("levellock2") < levellock) {
					PlayerPrefs.SetInt ("levellock2", levellock);
					PlayerPrefs.SetInt("myLife",PlayerPrefs.GetInt("myLife")+1);
				}
			} else if (PlayerPrefs.GetInt ("myWorld") == 2) {
                if (PlayerPrefs.GetInt ("levellock3") < levellock) {
					PlayerPrefs.SetInt ("levellock3", levellock);
					PlayerPrefs.SetInt("myLife",PlayerPrefs.GetInt("myLife")+1);
				}
			} 
			MyPoz.playerX = 0;
			MyPoz.playerY = 0;
			MyPoz.playerZ = 0;
			MyPoz.respawn = false;
			PlayerPrefs.SetInt("OneTime" , 1);
		}

		if (col.gameObject.tag == "OneTimeAnimation") {
			StartCoroutine (OneTA ());
			
			Destroy (col.gameObject); 
		} 

	
		// Fruit adds 10 to FireTimer when superpower is off or fireballspower is on; in the other
		// case the fruit is only removed, with no sound.
		if(superpower == false || fireballspower == true) {
			if(col.gameObject.tag == "Fruit") {
				GameManager.FireTimer +=10;
				Instantiate (FruitPartical, transform.position , Quaternion.identity);
				Destroy(col.gameObject);
				audio.PlayOneShot(FruitCollect , 0.7f);
			}
		}
		else if(superpower == true || fireballspower == false) {
			if(col.gameObject.tag == "Fruit") {
				Instantiate (FruitPartical, transform.position , Quaternion.identity);
				Destroy(col.gameObject);
				
			}
		}
		// Trigger hits: Enemy and Fireball cost 10 health, Damage and Boss cost 5. Only Fireball,
		// Damage and Boss play the hurt sound, Fireball and Damage objects are destroyed, and
		// snake is set on each hit.
		if (Shield == false) {
			if (col.gameObject.tag == "Enemy") {
				GameManager.Health -= 10;
				snake = true;
			}
			if (col.gameObject.tag == "Fireball") {
				GameManager.Health -= 10;
				audio.PlayOneShot(HealthDownAudio , 0.8f);
				snake = true;
				Destroy (col.gameObject);
			}
			
			
			if (col.gameObject.tag == "Damage") {
				GameManager.Health -= 5;
				snake = true;
				audio.PlayOneShot(HealthDownAudio ,0.8f);
				Destroy(col.gameObject);
			}
			
			
			if( col.gameObject.tag == "Boss"){
				
				
				GameManager.Health -= 5;
				audio.PlayOneShot(HealthDownAudio , 0.8f);
				snake= true;
			}}
		
		
		
		if (Shield == true) {
			if (col.gameObject.tag == "Fireball") {
					Destroy (col.gameObject);
				}
			
		}
		
		if (col.gameObject.tag == "Water") {
			GameManager.Health = -1;			
		}
		

		
		
	}
	IEnumerator saveItems(){

		yield return new WaitForSeconds (1f);

	}

	/// <summary>
	/// Non-trigger contacts: Enemy and Stone cost 10 health unless shielded, and pickups raise
	/// health, the shield or the fire timers.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Shield") {
			ShieldCover.SetActive(true);
			Shield = true;
			Instantiate (ShieldPartical, transform.position , Quaternion.identity);
				StartCoroutine (Shields());
			audio.PlayOneShot(Pup , 0.8f);
			Destroy(coll.gameObject);
		}
		
		
		if (Shield == false) {
			
			if (coll.gameObject.tag == "Enemy") {
				GameManager.Health -= 10;
				audio.PlayOneShot(HealthDownAudio , 0.8f);
				snake = true;
			}
			
			
			
			if (coll.gameObject.tag == "Stone") {
				GameManager.Health -= 10;
				audio.PlayOneShot(HealthDownAudio, 0.8f);
				snake = true;
			}
			
		
	}
		
		if(coll.gameObject.tag == "HalfHealth"){
			GameManager.Health = GameManager.Health + 25;
			Instantiate (Blood25Partical, transform.position , Quaternion.identity);
			audio.PlayOneShot(Pup , 0.8f);
			Destroy(coll.gameObject);
		}
		
		if(coll.gameObject.tag == "SuperPower"){
			superpower = true;
			// Set rather than added, so a second pickup refills SuperFireTimer instead of
			// stacking, while HalfPower below adds to FireTimer.
			GameManager.SuperFireTimer = 100;
				Instantiate (SuperpowersPartical, transform.position , Quaternion.identity);
			audio.PlayOneShot(Pup , 0.8f);
				Destroy(coll.gameObject);
		}
		
		if(coll.gameObject.tag == "HalfPower"){
			GameManager.FireTimer += 50;
			Instantiate (Blood50Partical, transform.position , Quaternion.identity);
			audio.PlayOneShot(Pup , 0.8f);
			Destroy(coll.gameObject);
		}
		
	}
	
	
	
	IEnumerator Shields()
	{
		
		
		// The shield lasts 15 seconds from the latest pickup; earlier pickups' coroutines end here.
		shieldCount++;
		yield return new WaitForSeconds(15f);
		// Pickups at 0 s and 10 s raise the count to 2. The first wait ends at 15 s and drops it
		// to 1, so the shield stays until the second ends at 25 s, which then also resets
		// bounceForce.
		if (--shieldCount > 0) {
			yield break;
		}
		ShieldCover.SetActive(false);
		Shield = false;
		bounceForce = 230f;
	}


	IEnumerator OneTA(){
		
		yield return new WaitForSeconds(5f);
	}
	
	IEnumerator winMenu()
		
	{
		
		// Waits in scaled time while timeScale is still 1, then pauses the game behind the win
		// panel.
		yield return new WaitForSeconds(3f);
		
		Time.timeScale = 0;
		StartGame.SetActive(false);
		GameOver.SetActive(false);
		GameWin.SetActive(true);
		PauseGame.SetActive(false);
	// Winning Level_1 or Level_5 with the matching character still locked goes on to an unlock
	// scene, restoring timeScale first so that scene runs.
	if (Application.loadedLevelName =="Level_1" && PlayerPrefs.GetInt("WizardUnlock")==0)
        {
            Time.timeScale = 1;
            Application.LoadLevel("W_Unlock");
        }
	if (Application.loadedLevelName =="Level_5" && PlayerPrefs.GetInt("ArcherUnlock")==0)
        {
            Time.timeScale = 1;
            Application.LoadLevel("A_Unlock");
        }

		GoogleManager.showAds = true;

	}
}
