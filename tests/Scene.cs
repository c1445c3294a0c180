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

	/// <summary>A level wired as the game's level scenes wire it; returns the hero.</summary>
	protected static Player Level(string name = "Level_2", float levelTime = 300f) {
		Application.LoadLevel(name);
		GameObject manager = new GameObject("GameManager");
		Player_Manager playerManager = manager.AddComponent<Player_Manager>();
		playerManager.enabled = false;
		playerManager.StartGame = new GameObject("StartGame");
		playerManager.PauseGame = Inactive("PauseGame");
		playerManager.GameOver = Inactive("GameOver");
		playerManager.GameWin = Inactive("GameWin");
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.levelTime = levelTime;
		gameManager.Player_Manager = playerManager;
		new GameObject("SoundSettings").AddComponent<AudioSource>();

		GameObject hero = new GameObject("Hero") { tag = "Player" };
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		Player player = hero.AddComponent<Player>();
		PlayerAttack attack = hero.AddComponent<PlayerAttack>();
		GameObject feet = new GameObject("Groundcheck");
		feet.transform.parent = hero.transform;
		feet.AddComponent<Groundcheck>();
		player.StartGame = playerManager.StartGame;
		player.PauseGame = playerManager.PauseGame;
		player.GameOver = playerManager.GameOver;
		player.GameWin = playerManager.GameWin;
		player.RocketPartical = Inactive("RocketPartical");
		player.ShieldCover = Inactive("ShieldCover");
		player.DeadPartical = Inactive("DeadPartical");
		player.Blood25Partical = Inactive("Blood25Partical");
		player.Blood50Partical = Inactive("Blood50Partical");
		player.SuperpowersPartical = Inactive("SuperpowersPartical");
		player.ShieldPartical = Inactive("ShieldPartical");
		player.FruitPartical = Inactive("FruitPartical");
		player.JumpAudio = new AudioClip { name = "JumpAudio" };
		player.GameOverAudio = new AudioClip { name = "GameOverAudio" };
		attack.bulletPrefab = Inactive("Fireball");
		attack.bulletPrefab.AddComponent<Rigidbody2D>();
		attack.SuperballPrefabe = Inactive("Superball");
		attack.SuperballPrefabe.AddComponent<Rigidbody2D>();
		attack.SuperballPrefabe.AddComponent<superball>().StonePartical = Inactive("StonePartical");
		return player;
	}

	/// <summary>Delivers a trigger contact with a new object of that tag, as the physics would.</summary>
	protected static GameObject Trigger(Component target, string tag, string message = "OnTriggerEnter2D") {
		GameObject other = new GameObject(tag) { tag = tag };
		target.gameObject.SendMessage(message, other.AddComponent<Collider2D>());
		return other;
	}

	protected static GameObject Collide(Component target, string tag) {
		GameObject other = new GameObject(tag) { tag = tag };
		target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
		return other;
	}

	/// <summary>An inactive object: a prefab, or a scene object shown later.</summary>
	protected static GameObject Inactive(string name) {
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}
}
