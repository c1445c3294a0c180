/*
 * Spawns a bullet at this object, pushes it in the player's facing direction and removes it after
 * 0.8 seconds. It also holds the shared Player.attack and PlayerAttack.stoprunning flags for 0.2
 * seconds, so the player freezes while shooting.
 */
using UnityEngine;
using System.Collections;

public class Attack : MonoBehaviour {
	public GameObject bulletPrefab;
	private int speed=500;
	public void FireBullet() {
		
		Player.attack = true;
		PlayerAttack.stoprunning = true; 
		GameObject temporaryBulletHandler;
		temporaryBulletHandler = Instantiate(bulletPrefab, transform.position, transform.rotation) as GameObject;
		Destroy(temporaryBulletHandler, 0.8f);
		if(Player.face==false){
			// Player.face is false when facing right, so the force goes along +transform.right.
			temporaryBulletHandler.GetComponent<Rigidbody2D>().AddForce(transform.right * speed);
		}
		if(Player.face==true){
			temporaryBulletHandler.GetComponent<Rigidbody2D>().AddForce(-transform.right * speed);
		}
		
		
		StartCoroutine(ReleaseAttack());
	}

	IEnumerator ReleaseAttack() {
		yield return new WaitForSeconds(0.2f);
		Player.attack= false;
		PlayerAttack.stoprunning = false;
	}
}
