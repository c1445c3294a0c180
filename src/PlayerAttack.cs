/*
 * Fires a projectile when the shared GameManager.FireTimer is positive. It is a normal bullet
 * costing 5 FireTimer, or a super ball costing 5 SuperFireTimer while Player.superpower is on and
 * that timer is non-zero. Firing sets Player.attack and stoprunning, which Player reads to animate
 * and freeze movement, and a coroutine clears them 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerAttack : MonoBehaviour {
	public GameObject bulletPrefab;
	public GameObject SuperballPrefabe;
	private int speed =500;
	public static bool stoprunning ;
	AudioSource audio;
	public AudioClip FireBull;
	// Use this for initialization
	void Start () {
		audio = GameObject.Find("SoundSettings").GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
		
		//Fire Ball
		
		public void FireBullet() {
			if (GameManager.FireTimer > 0) {	
			audio.PlayOneShot(FireBull , 0.8f);
			Player.attack = true;
			stoprunning = true ;
				GameObject temporaryBulletHandler;
				// Any non-zero SuperFireTimer picks the super ball; from 100, twenty shots bring
				// it to 0 and switch back to normal bullets.
				if (Player.superpower == false || GameManager.SuperFireTimer == 0) {
					temporaryBulletHandler = Instantiate (bulletPrefab, transform.position, transform.rotation) as GameObject; 
					Destroy (temporaryBulletHandler, 1.0f);
					if (Player.face == false) {
						temporaryBulletHandler.GetComponent<Rigidbody2D> ().AddForce (transform.right * speed);
					}
					if (Player.face == true) {
						temporaryBulletHandler.GetComponent<Rigidbody2D> ().AddForce (-transform.right * speed);
					}
					GameManager.FireTimer -= 5; 
				} else {
					temporaryBulletHandler = Instantiate (SuperballPrefabe, transform.position, transform.rotation) as GameObject;
					Destroy (temporaryBulletHandler, 1.0f);
					if (Player.face == false) {
						temporaryBulletHandler.GetComponent<Rigidbody2D> ().AddForce (transform.right * speed);
					}
					if (Player.face == true) {
						temporaryBulletHandler.GetComponent<Rigidbody2D> ().AddForce (-transform.right * speed);
					}
					GameManager.SuperFireTimer -= 5; 
				}
					

				}
			
				
				
			
			// Started even when FireTimer was empty, which then only clears the flags after 0.2
			// seconds.
			StartCoroutine(ReleaseAttack());

	}

	
		IEnumerator ReleaseAttack() {
		yield return new WaitForSeconds(0.2f);
		Player.attack= false;
		stoprunning = false;

		}
		
	

		
		
		
	}
