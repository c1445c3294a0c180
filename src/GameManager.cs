using UnityEngine;

/// <summary>
/// Holds the level state that Player and PlayerAttack use, counts the time limit down and starts
/// Player_Manager once the game is over.
/// </summary>
public class GameManager : MonoBehaviour {
	public static int Health;
	public static float Dietime;
	public static int FireTimer;
	public static int SuperFireTimer;
	public static bool hasOver;
	// The level's time limit in seconds.
	public float levelTime = 300f;
	public Player_Manager Player_Manager;

	void Start () {
		Health = 100;
		Dietime = levelTime;
		hasOver = false;
	}

	void Update () {
		Dietime -= Time.deltaTime;
		if (hasOver) {
			Player_Manager.enabled = true;
		}
	}
}
