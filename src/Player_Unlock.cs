using UnityEngine;

public class Player_Unlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Sets the flag and returns to the selection screen, which reads it every Update.
	/// </summary>
	public void Wizard_Unlovk(){
		PlayerPrefs.SetInt("WizardUnlock" , 1);
		Application.LoadLevel("Player Select");
	}
	public void Archer_Unlock(){
		PlayerPrefs.SetInt("ArcherUnlock" , 1);
		Application.LoadLevel("Player Select");
	}

}
