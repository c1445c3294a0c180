/*
 * Builds each scene out of plain GameObjects, wiring the game's components as the level and menu
 * scenes do. Every builder starts with Application.LoadLevel, which in the stub removes every
 * object, so each call replaces the last scene instead of adding to it. Level wires a GameManager
 * and Player_Manager pair, a hero with a feet child, inactive effect objects and templates, and
 * named audio clips. Trigger and Collide hand a new tagged object to the target's handlers at
 * once, outside any frame. Inactive objects get no frame messages, and Find skips them until they
 * are activated.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes as the engine would load them, wiring the real classes as each scene
/// does, and delivers contacts as the physics would. The tests build their scenes here too.
/// </summary>
public static class Scenes {
	/// <summary>A level wired as the game's level scenes wire it; returns the hero.</summary>
	public static Player Level(string name = "Level_2", float levelTime = 300f) {
		Application.LoadLevel(name);
		GameObject manager = new GameObject("GameManager");
		Player_Manager playerManager = manager.AddComponent<Player_Manager>();
		// Disabled, so it gets no frame messages; GameManager's Update enables it once hasOver is
		// set, which needs the reference given to GameManager below.
		playerManager.enabled = false;
		playerManager.StartGame = new GameObject("StartGame");
		// The three panels are shared with the hero below, so a test can check them through either
		// one.
		playerManager.PauseGame = Inactive("PauseGame");
		playerManager.GameOver = Inactive("GameOver");
		playerManager.GameWin = Inactive("GameWin");
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.levelTime = levelTime;
		gameManager.Player_Manager = playerManager;
		// The only AudioSource the level builds; the PlayOneShot lines that the tests look for in
		// the log come from the AudioSource stub.
		new GameObject("SoundSettings").AddComponent<AudioSource>();

		GameObject hero = new GameObject("Hero") { tag = "Player" };
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		Player player = hero.AddComponent<Player>();
		PlayerAttack attack = hero.AddComponent<PlayerAttack>();
		GameObject feet = new GameObject("Groundcheck");
		// Parented so it moves with the hero and is removed with it; the parent setter keeps its
		// world position, here the origin.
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
		player.FruitCollect = new AudioClip { name = "FruitCollect" };
		player.HealthDownAudio = new AudioClip { name = "HealthDownAudio" };
		player.Pup = new AudioClip { name = "Pup" };
		player.WinAudio = new AudioClip { name = "WinAudio" };
		attack.FireBull = new AudioClip { name = "FireBull" };
		// Templates stay inactive, so they get no frame messages and Find skips them; Instantiate
		// copies their components, so each copy gets its own Rigidbody2D to move with.
		attack.bulletPrefab = Inactive("Fireball");
		attack.bulletPrefab.AddComponent<Rigidbody2D>();
		attack.SuperballPrefabe = Inactive("Superball");
		attack.SuperballPrefabe.AddComponent<Rigidbody2D>();
		// Added while the template is inactive, so its Awake waits until a copy is made.
		attack.SuperballPrefabe.AddComponent<superball>().StonePartical = Inactive("StonePartical");
		return player;
	}

	/// <summary>Delivers a trigger contact with a new object of that tag, as the physics would.</summary>
	public static GameObject Trigger(Component target, string tag, string message = "OnTriggerEnter2D") {
		// Sent at once, outside any frame. The contact object stays in the scene and is returned,
		// so a test can send stay or exit with the same Collider2D.
		GameObject other = new GameObject(tag) { tag = tag };
		target.gameObject.SendMessage(message, other.AddComponent<Collider2D>());
		return other;
	}

	public static GameObject Collide(Component target, string tag) {
		GameObject other = new GameObject(tag) { tag = tag };
		target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
		return other;
	}

	/// <summary>An inactive object: a prefab, or a scene object shown later.</summary>
	public static GameObject Inactive(string name) {
		GameObject obj = new GameObject(name);
		// Deactivated before any component is added, so none of them gets Awake until the object
		// is activated.
		obj.SetActive(false);
		return obj;
	}

	public static ModLock ModeSelect() {
		Application.LoadLevel("ModeSelect");
		// Kept inactive while its fields are filled and activated at the end, so ModLock's Awake
		// finds the buttons, loading objects and bar in place; on an active object AddComponent
		// sends Awake at once.
		GameObject menu = Inactive("ModLock");
		ModLock modLock = menu.AddComponent<ModLock>();
		modLock.buttonLevel = new Button[2];
		for (int i = 0; i < 2; i++) {
			modLock.buttonLevel[i] = new GameObject("Mode" + i).AddComponent<Button>();
			modLock.buttonLevel[i].interactable = false;
		}
		modLock.LoadObj = new[] { new GameObject("Loading"), new GameObject("LoadingText"), new GameObject("LoadingBar") };
		modLock.loadingBar = modLock.LoadObj[2].AddComponent<Slider>();
		menu.SetActive(true);
		return modLock;
	}

	public static Player_Select PlayerSelect() {
		Application.LoadLevel("Player Select");
		// Added to an active object before its fields are set; Start only comes with the next
		// frame, which is why callers run one before using it.
		Player_Select select = new GameObject("Player_Select").AddComponent<Player_Select>();
		select.Playerokay = new GameObject("Okay").AddComponent<Button>();
		select.Lft = new GameObject("LeftArrow").AddComponent<Button>();
		select.Rgt = new GameObject("RightArrow").AddComponent<Button>();
		select.mario = new GameObject("mario");
		select.wizard = new GameObject("wizard");
		select.archer = new GameObject("archer");
		select.Q_mark = new GameObject("Q_mark");
		select.W_text = Inactive("W_text");
		select.A_text = Inactive("A_text");
		return select;
	}
}
