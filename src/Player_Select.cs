/*
 * A character selection carousel. btnvalue 0 to 3 picks one of four panels, and Update slides them
 * so the chosen one sits at x 0 with neighbours 500 units apart. Lock state comes from the
 * PlayerPrefs keys WizardUnlock and ArcherUnlock, which Start derives once from level progress.
 * Confirming stores btnvalue as Player and loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Select : MonoBehaviour {
	public Button Playerokay;
	public  int btnvalue;
	public Button Lft;
	public Button Rgt;
	public GameObject mario;
	public GameObject archer;
	public GameObject wizard;
	public GameObject Q_mark;
	private int mylock;
	public GameObject W_text;
	public GameObject A_text;
	// Use this for initialization
	void Awake () {

	}
	void Start () {
		btnvalue=0;
		mylock = PlayerPrefs.GetInt ("levellock");
		// Runs only while Check is 0 and then sets it, so progress is turned into unlocks once;
		// levellock 3 unlocks the wizard, and 6 unlocks both.
		if ( PlayerPrefs.GetInt("Check")==0) {
			if (mylock > 1) {
				PlayerPrefs.SetInt ("WizardUnlock" , 1);
			} 
			if (mylock > 5) {
				PlayerPrefs.SetInt ("ArcherUnlock" , 1);
				PlayerPrefs.SetInt ("WizardUnlock" , 1);
			} 
			PlayerPrefs.SetInt("Check" , 1);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each end of the range disables its arrow button, which keeps LeftBtn and RightBtn within
		// 0 to 3 from the UI.
		if (btnvalue == 0) {
						mario.transform.localPosition = new Vector3 (0, 22, 0);
						wizard.transform.localPosition = new Vector3 (500, 22 , 0);
						archer.transform.localPosition = new Vector3 (1000, 22 , 0);
						Q_mark.transform.localPosition = new Vector3 (1500, 22, 0);
						Lft.interactable = false;
						Rgt.interactable = true;
		}
		else if (btnvalue == 1) {
						mario.transform.localPosition = new Vector3 (-500, 22, 0);
						wizard.transform.localPosition = new Vector3 (0, 22, 0);
						archer.transform.localPosition = new Vector3 (500, 22, 0);
						Q_mark.transform.localPosition = new Vector3 (1000, 22, 0);
						Lft.interactable = true;
						Rgt.interactable = true;
		}
		else if (btnvalue == 2) {
						mario.transform.localPosition = new Vector3 (-1000, 22, 0);
						wizard.transform.localPosition = new Vector3 (-500, 22, 0);
						archer.transform.localPosition = new Vector3 (0, 22, 0);
						Q_mark.transform.localPosition = new Vector3 (500, 22, 0);
						Lft.interactable = true;
						Rgt.interactable = true;

		}
		else if (btnvalue == 3) {
						mario.transform.localPosition = new Vector3 (-1500, 22, 0);
						wizard.transform.localPosition = new Vector3 (-1000, 22, 0);
						archer.transform.localPosition = new Vector3 (-500, 22, 0);
						Q_mark.transform.localPosition = new Vector3 (0, 22, 0);
						Lft.interactable = true;
						Rgt.interactable = false;


				}

		// Confirm is disabled for a locked wizard (1), a locked archer (2) or the Q_mark entry
		// (3).
		if (PlayerPrefs.GetInt ("WizardUnlock") == 0 && btnvalue == 1) {
			Playerokay.interactable = false;
			W_text.SetActive (true);
				} else if (PlayerPrefs.GetInt ("ArcherUnlock") == 0 && btnvalue == 2) {
			Playerokay.interactable = false;
			A_text.SetActive (true);
				} else if (btnvalue == 3) {
			Playerokay.interactable = false;

			
				}
		else {
			Playerokay.interactable = true;
			A_text.SetActive (false);
			W_text.SetActive (false);
				}
	}
	
public void playerokay(){
		PlayerPrefs.SetInt("Player",btnvalue);
		Application.LoadLevel("MainMenu");
	}
	public void BackToHomeScene(){
		Application.LoadLevel ("MainMenu");
	}
	public void LeftBtn(){
		btnvalue = btnvalue - 1;
	
	}
	public void RightBtn(){
		btnvalue = btnvalue + 1;
	}
	
}
