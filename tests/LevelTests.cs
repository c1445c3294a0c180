/*
 * Each test builds a level with Scenes.Level, runs 0.02 s frames through EngineLoop, delivers
 * contacts with Trigger and Collide, and checks what the game's scripts leave in the statics,
 * PlayerPrefs and the scene. Most tests run one frame before the first contact, so every Start has
 * run. The game state is static and PlayerPrefs lasts across levels, so a test sets the values it
 * relies on before it builds its level. Lookups by name rely on copies being named with (Clone)
 * and on removed objects leaving the scene.
 */
using CnControls;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests : SceneTest {
	[Fact]
	public void LevelStartResetsTheLevel() {
		GameManager.Health = 0;
		// Every value the level should reset starts the other way, including a timeScale of 0.
		GameManager.hasOver = Player.superpower = Player.won = Player.attack = true;
		GoogleManager.sendScreen = GoogleManager.loadAd = false;
		Time.timeScale = 0;
		Level(levelTime: 60f);
		EngineLoop.Run(0.02f);
		Assert.Equal(100, GameManager.Health);
		// That first frame's deltaTime is computed from the timeScale of 0 before any Start runs,
		// so Dietime stays at 60 here; the range allows for one 0.02 s step.
		Assert.InRange(GameManager.Dietime, 59.9f, 60f);
		Assert.False(GameManager.hasOver || Player.superpower || Player.won || Player.attack);
		Assert.Equal(1, Time.timeScale);
		Assert.True(GoogleManager.sendScreen && GoogleManager.loadAd);
	}

	[Fact]
	public void HorizontalAxisRunsAndTurnsTheHero() {
		Player player = Level();
		Player.face = true;
		// The hero starts facing the other way, so the turn shows in face and in the sign of the
		// scale.
		player.transform.localScale = new Vector3(-1, 1, 1);
		CnInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Run(0.5f);
		Assert.True(player.transform.position.x > 0);
		Assert.False(Player.face);
		Assert.Equal(1, player.transform.localScale.x);
		// A range, since 25 frames of input give no single exact speed; the Speed parameter must
		// match the velocity exactly.
		Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.x, 0.1f, 2f);
		Assert.Equal(player.GetComponent<Rigidbody2D>().velocity.x, player.GetComponent<Animator>().GetFloat("Speed"));
	}

	[Fact]
	public void LeftTurnsTheHeroPastTheDeadZoneAndTheGroundSlowsIt() {
		Player player = Level();
		CnInputManager.SetAxis("Horizontal", -1);
		EngineLoop.Run(0.1f);
		Assert.True(Player.face);
		Assert.Equal(-1, player.transform.localScale.x);
		CnInputManager.SetAxis("Horizontal", 0.1f);
		EngineLoop.Run(0.02f);
		Assert.True(Player.face);
		CnInputManager.SetAxis("Horizontal", 0);
		player.grounded = true;
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		body.velocity = new Vector2(2, 0);
		EngineLoop.Run(0.02f);
		// With no input, one grounded frame is expected to take a speed of 2 down to 1.5.
		Assert.Equal(1.5f, body.velocity.x, 3);
	}

	[Fact]
	public void JumpLiftsOnlyAGroundedHero() {
		Player player = Level();
		Groundcheck feet = GameObject.Find("Groundcheck").GetComponent<Groundcheck>();
		EngineLoop.Run(0.02f);
		CnInputManager.PressButton("Jump");
		EngineLoop.Run(0.1f);
		// Without ground the press must do nothing; the stub has no gravity, so y changes only
		// through velocity.
		Assert.Equal(0, player.transform.position.y);
		Trigger(feet, "Ground");
		CnInputManager.PressButton("Jump");
		EngineLoop.Run(0.1f);
		// With no gravity in the stub, the jump's upward speed of 3 is still there five frames
		// later.
		Assert.Equal(3f, player.GetComponent<Rigidbody2D>().velocity.y, 3);
		Assert.True(player.transform.position.y > 0);
		Assert.Contains("PlayOneShot JumpAudio", log.ToString());
	}

	[Fact]
	public void GroundCheckFollowsWhatTheFeetTouch() {
		Player player = Level();
		Groundcheck feet = GameObject.Find("Groundcheck").GetComponent<Groundcheck>();
		EngineLoop.Run(0.02f);
		GameObject ground = Trigger(feet, "Ground");
		Assert.True(player.grounded);
		feet.gameObject.SendMessage("OnTriggerExit2D", ground.GetComponent<Collider2D>());
		Assert.False(player.grounded);
		Trigger(feet, "Ground");
		// A contact with another tag after Ground is expected to clear grounded, as Fruit does
		// below and, for stay contacts, Water.
		Trigger(feet, "checkPoz");
		Assert.False(player.grounded);
		Trigger(feet, "Ground");
		Trigger(feet, "Fruit");
		Assert.False(player.grounded);
		Trigger(feet, "Ground", "OnTriggerStay2D");
		Trigger(feet, "Water", "OnTriggerStay2D");
		Assert.False(player.grounded);
	}

	[Fact]
	public void MovingPlatformCarriesTheIdleHeroUntilItSteers() {
		Player player = Level();
		Groundcheck feet = GameObject.Find("Groundcheck").GetComponent<Groundcheck>();
		EngineLoop.Run(0.02f);
		GameObject platform = Trigger(feet, "moving", "OnTriggerStay2D");
		platform.AddComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
		EngineLoop.Run(1f);
		Assert.True(player.grounded);
		// The platform moves 1 × 0.02 per frame for 50 frames, 1.0 in all, and the idle hero is
		// expected to move with it.
		Assert.Equal(1f, player.transform.position.x, 2);
		CnInputManager.SetAxis("Horizontal", 1);
		feet.gameObject.SendMessage("OnTriggerStay2D", platform.GetComponent<Collider2D>());
		Assert.Null(player.transform.parent);
	}

	[Fact]
	public void SpringPushesOnEnterStayAndExit() {
		Player player = Level();
		EngineLoop.Run(0.02f);
		GameObject spring = Trigger(player, "Spring");
		player.gameObject.SendMessage("OnTriggerStay2D", spring.GetComponent<Collider2D>());
		player.gameObject.SendMessage("OnTriggerExit2D", spring.GetComponent<Collider2D>());
		// Enter, stay and exit are each expected to push 230 upward, and the AddForce stub scales
		// each push by 0.02: 3 × 230 × 0.02 = 13.8.
		Assert.Equal(3 * 230f * 0.02f, player.GetComponent<Rigidbody2D>().velocity.y, 3);
	}

	[Fact]
	public void PickupsFillTheHero() {
		Player player = Level();
		EngineLoop.Run(0.02f);
		GameManager.FireTimer = 0;
		Trigger(player, "Fruit");
		Collide(player, "HalfPower");
		Collide(player, "HalfHealth");
		Collide(player, "SuperPower");
		Trigger(player, "Snowball");
		// A Destroy with no delay is due at the current time, and removals run at the end of the
		// next frame, after time has moved on.
		EngineLoop.Run(0.02f);
		Assert.Equal(60, GameManager.FireTimer);
		Assert.Equal(125, GameManager.Health);
		Assert.True(Player.superpower);
		Assert.Equal(100, GameManager.SuperFireTimer);
		foreach (string name in new[] { "Fruit", "HalfPower", "HalfHealth", "SuperPower", "Snowball" })
			Assert.Null(GameObject.Find(name));
		foreach (string name in new[] { "FruitPartical", "Blood50Partical", "Blood25Partical", "SuperpowersPartical" })
			Assert.NotNull(GameObject.Find(name + "(Clone)"));
	}

	[Fact]
	public void ShieldBlocksDamageForFifteenSeconds() {
		Player player = Level();
		EngineLoop.Run(0.02f);
		Collide(player, "Shield");
		Assert.True(player.ShieldCover.activeSelf);
		Trigger(player, "Enemy");
		Collide(player, "Stone");
		Trigger(player, "Fireball");
		EngineLoop.Run(0.02f);
		Assert.Equal(100, GameManager.Health);
		// The inactive Fireball template is skipped by Find anyway, so this checks that the
		// contact object was removed even under the shield.
		Assert.Null(GameObject.Find("Fireball"));
		// 15 s more takes the hero past the shield's time; after that a collision is expected to
		// cost 10.
		EngineLoop.Run(15f);
		Assert.False(player.ShieldCover.activeSelf);
		Collide(player, "Enemy");
		Assert.Equal(90, GameManager.Health);
	}

	[Fact]
	public void DamageLowersHealth() {
		Player player = Level();
		EngineLoop.Run(0.02f);
		Trigger(player, "Enemy");
		Trigger(player, "Fireball");
		Trigger(player, "Damage");
		Trigger(player, "Boss");
		Collide(player, "Enemy");
		Collide(player, "Stone");
		// The six hits together are expected to take 100 down to 50.
		Assert.Equal(50, GameManager.Health);
		Assert.True(Player.snake);
	}

	[Fact]
	public void DeathEndsTheGameAndShowsGameOverTwoSecondsLater() {
		GameObject gameOver = Level().GameOver;
		EngineLoop.Run(0.02f);
		GameManager.Health = 0;
		EngineLoop.Run(0.04f);
		Assert.True(GameManager.hasOver);
		Assert.Null(GameObject.Find("Hero"));
		Assert.NotNull(GameObject.Find("DeadPartical(Clone)"));
		Assert.Contains("PlayOneShot GameOverAudio", log.ToString());
		// The panel must still be hidden after 1.8 s more and be shown 0.3 s after that, around
		// the two seconds of the test's name.
		EngineLoop.Run(1.8f);
		Assert.False(gameOver.activeSelf);
		EngineLoop.Run(0.3f);
		Assert.True(gameOver.activeSelf);
	}

	[Fact]
	public void TimeLimitAndWaterEndTheGameToo() {
		Level(levelTime: 0.5f);
		// Dietime starts at 0.5 and loses 0.02 per frame: about 0.1 is left after 20 frames, and
		// it is below zero after 10 more.
		EngineLoop.Run(0.4f);
		Assert.NotNull(GameObject.Find("Hero"));
		EngineLoop.Run(0.2f);
		Assert.True(GameManager.hasOver);
		Assert.Null(GameObject.Find("Hero"));

		Player player = Level();
		EngineLoop.Run(0.02f);
		Trigger(player, "Water");
		EngineLoop.Run(0.02f);
		Assert.Null(GameObject.Find("Hero"));
	}

	[Fact]
	public void CheckpointRestoresTheHeroOnlyWithRespawn() {
		Player player = Level();
		player.transform.position = new Vector3(5, 2, 1);
		Trigger(player, "checkPoz");
		Assert.Equal((5f, 2f, 1f), (MyPoz.playerX, MyPoz.playerY, MyPoz.playerZ));
		MyPoz.respawn = true;
		// No frame runs here, so the stored checkpoint must already be in place when Level
		// returns; respawn is cleared, and the next level starts at the origin.
		Assert.Equal(5, Level().transform.position.x);
		Assert.False(MyPoz.respawn);
		Assert.Equal(0, Level().transform.position.x);
	}

	[Fact]
	public void GameWinSavesProgressOnceAndShowsTheWinPanel() {
		PlayerPrefs.SetInt("levellock", 1);
		Player player = Level();
		player.levellock = 2;
		MyPoz.playerX = 5;
		EngineLoop.Run(0.02f);
		Trigger(player, "GameWin");
		Trigger(player, "GameWin");
		Assert.Equal(2, PlayerPrefs.GetInt("levellock"));
		Assert.Equal(1, PlayerPrefs.GetInt("myLife"));
		Assert.Equal(1, PlayerPrefs.GetInt("OneTime"));
		Assert.Equal(0, MyPoz.playerX);
		Assert.True(player.RocketPartical.activeSelf);
		// The win panel is expected between 2.92 and 3.12 s after the win, with time stopped once
		// it shows.
		EngineLoop.Run(2.9f);
		Assert.False(player.GameWin.activeSelf);
		EngineLoop.Run(0.2f);
		Assert.True(player.GameWin.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(GoogleManager.showAds);
	}

	[Theory]
	[InlineData("Level_1", "WizardUnlock", "W_Unlock")]
	[InlineData("Level_5", "ArcherUnlock", "A_Unlock")]
	public void FirstClearWithTheHeroLockedGoesToItsUnlockScene(string level, string flag, string unlockScene) {
		Player player = Level(level);
		EngineLoop.Run(0.02f);
		Trigger(player, "GameWin");
		EngineLoop.Run(3.1f);
		// Fresh PlayerPrefs leave the flag at 0, so the first clear is expected to go to the
		// unlock scene with time running.
		Assert.Equal(unlockScene, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt(flag, 1);
		player = Level(level);
		EngineLoop.Run(0.02f);
		Trigger(player, "GameWin");
		EngineLoop.Run(3.1f);
		// Level already set this name, so the check passes only if no other scene was loaded after
		// the win.
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void ProgressIsOnlyRaisedAndKeptPerWorld() {
		PlayerPrefs.SetInt("levellock", 2);
		Player player = Level();
		player.levellock = 2;
		EngineLoop.Run(0.02f);
		Trigger(player, "GameWin");
		// A win at a level no higher than the saved progress is expected to save nothing for
		// myLife or myAds.
		Assert.Equal(0, PlayerPrefs.GetInt("myLife") + PlayerPrefs.GetInt("myAds"));
		player = Level();
		player.levellock = 3;
		EngineLoop.Run(0.02f);
		Trigger(player, "GameWin");
		Assert.Equal(1, PlayerPrefs.GetInt("myAds"));
		for (int world = 1; world <= 2; world++) {
			PlayerPrefs.SetInt("myWorld", world);
			player = Level();
			player.levellock = 4;
			EngineLoop.Run(0.02f);
			Trigger(player, "GameWin");
			// With myWorld set, progress goes to a key of levellock plus world + 1: levellock2 for
			// world 1 and levellock3 for world 2.
			Assert.Equal(4, PlayerPrefs.GetInt("levellock" + (world + 1)));
		}
		// The base key keeps the 3 from the second win; the per-world wins do not raise it.
		Assert.Equal(3, PlayerPrefs.GetInt("levellock"));
		Assert.Equal(3, PlayerPrefs.GetInt("myLife"));
	}
}
