using System.IO;
using CnControls;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean scene: the scripts share statics, PlayerPrefs and the scene.
/// </summary>
public abstract class SceneTest {
	// What the test printed, the clips that AudioSource played among it.
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest() {
		System.Console.SetOut(log);
		Application.LoadLevel("");
		PlayerPrefs.DeleteAll();
		CnInputManager.SetAxis("Horizontal", 0);
		Time.timeScale = 1;
		MyPoz.playerX = MyPoz.playerY = MyPoz.playerZ = 0;
		MyPoz.respawn = false;
		Player.face = Player.snake = false;
		PlayerAttack.stoprunning = false;
		GameManager.FireTimer = GameManager.SuperFireTimer = 0;
	}
}
