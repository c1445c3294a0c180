/*
 * Keeps Player.grounded in step with what this trigger under the player touches. The listed
 * surface tags set it true, any other tag sets it false, and leaving any trigger clears it.
 * Platforms tagged "moving" carry the player by making it their child while there is no horizontal
 * input.
 */
using UnityEngine;
using CnControls;

public class Groundcheck : MonoBehaviour {
	
	Player player;
	
	
	void Start () {
		player = gameObject.GetComponentInParent<Player>();

	}
	

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Ground" || col.gameObject.tag == "Spring" || col.gameObject.tag == "Box" || col.gameObject.tag == "chechPoz" ||
		   col.gameObject.tag == "Snowball" || col.gameObject.tag == "Boss" || col.gameObject.tag == "Enemy" || col.gameObject.tag == "Fallen" ||
		   col.gameObject.tag == "Stone" || col.gameObject.tag == "colpoin"){
			player.grounded = true;
		}
		else{
			player.grounded = false;
			}
		// Checked after the tag list, so for this tag it overrides the true set above.
		if (col.gameObject.tag == "checkPoz") {
			player.grounded = false;
		}
	}
	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == "Ground" || col.gameObject.tag == "Spring" || col.gameObject.tag == "Box" || col.gameObject.tag == "chechPoz" ||
		   col.gameObject.tag == "Snowball" || col.gameObject.tag == "Boss" || col.gameObject.tag == "Enemy" ||col.gameObject.tag == "Fallen" ||
		   col.gameObject.tag == "Stone" || col.gameObject.tag == "colpoin"){
			player.grounded = true;

		}else{player.grounded = false;}

		
		if (col.gameObject.tag == "checkPoz") {
			player.grounded = false;
		}

		// A "moving" collider first falls into the else branch above, and this block then sets
		// grounded back to true.
		if(col.gameObject.tag == "moving"){
			if(CnInputManager.GetAxis ("Horizontal") ==0 ){
				player.transform.parent = col.gameObject.transform;
			}else{
				player.transform.parent= null;
			}
			player.grounded=true;
		}
	}
	void OnTriggerExit2D(Collider2D col){
		// Cleared on any exit, even while another ground collider is still touched; that
		// collider's next OnTriggerStay2D sets it again.
		player.grounded =false;
		if(col.gameObject.tag == "moving"){
			player.transform.parent=null;
		}
	}



}
