/*
 * Each LateUpdate starts a coroutine that, two seconds later, hides the start, pause and win
 * panels and shows the game-over panel. While the component is enabled, a new one starts every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class Player_Manager : MonoBehaviour {
	public GameObject StartGame;
	public GameObject PauseGame;
	public GameObject GameOver;
	public GameObject GameWin;
	// Use this for initialization
	void Start () {
	
	}
	




    void LateUpdate()
    {
        Debug.Log("B");
        StartCoroutine(PlayerDead());
    }

    IEnumerator PlayerDead()
    {

        yield return new WaitForSeconds(2f);
        Debug.Log("C");
        StartGame.SetActive(false);
        GameOver.SetActive(true);
        GameWin.SetActive(false);
        PauseGame.SetActive(false);
    }
    
    void Update () {
		
	}
}
