/*
 * Exercises the projectile scripts on a fresh scene built by SceneTest. Each test builds a level
 * or bare objects, sets the static flags and timers that the firing code reads, and calls the fire
 * or event method directly. It then advances time with EngineLoop.Run and finds results by name,
 * with instantiated copies carrying Unity's "(Clone)" suffix. Player.attack,
 * PlayerAttack.stoprunning and the GameManager timers are shared statics, so tests set them after
 * Level().
 */
using CnControls;
using UnityEngine;
using Xunit;
using static Scenes;

public class ProjectileTests : SceneTest {
	[Fact]
	public void FireBulletShootsTheWayTheHeroFacesAndStopsItBriefly() {
		Player player = Level();
		PlayerAttack attack = player.GetComponent<PlayerAttack>();
		EngineLoop.Run(0.02f);
		GameManager.FireTimer = 10;
		// Holding right is what makes the hero move again once the attack pause ends.
		CnInputManager.SetAxis("Horizontal", 1);
		attack.FireBullet();
		Assert.True(Player.attack && PlayerAttack.stoprunning);
		// A fireball costs 5 fire timer: 10 becomes 5.
		Assert.Equal(5, GameManager.FireTimer);
		GameObject fireball = GameObject.Find("Fireball(Clone)");
		Assert.Equal(10f, fireball.GetComponent<Rigidbody2D>().velocity.x, 3);
		// 0.1 s after firing the hero is held still despite the axis; by 0.22 s the flags have
		// cleared, and by 0.32 s it moves right.
		EngineLoop.Run(0.1f);
		Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x);
		EngineLoop.Run(0.12f);
		Assert.False(Player.attack || PlayerAttack.stoprunning);
		EngineLoop.Run(0.1f);
		Assert.True(player.GetComponent<Rigidbody2D>().velocity.x > 0);
		// The fireball still exists 0.92 s after firing and is gone by 1.02 s.
		EngineLoop.Run(0.6f);
		Assert.NotNull(GameObject.Find("Fireball(Clone)"));
		EngineLoop.Run(0.1f);
		Assert.Null(GameObject.Find("Fireball(Clone)"));

		// Facing true means facing left, so the velocity is -10.
		Player.face = true;
		attack.FireBullet();
		Assert.Equal(-10f, GameObject.Find("Fireball(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
	}

	[Fact]
	public void SuperpowerFiresSuperballsWhileTheyLastAndNothingFiresWithoutFireTimer() {
		Player player = Level();
		PlayerAttack attack = player.GetComponent<PlayerAttack>();
		EngineLoop.Run(0.02f);
		// With superpower and super timer left, a superball is fired instead and is charged to the
		// super timer: (10, 100) becomes (10, 95).
		Player.superpower = true;
		GameManager.FireTimer = 10;
		GameManager.SuperFireTimer = 100;
		attack.FireBullet();
		Assert.NotNull(GameObject.Find("Superball(Clone)"));
		Assert.Null(GameObject.Find("Fireball(Clone)"));
		Assert.Equal((10, 95), (GameManager.FireTimer, GameManager.SuperFireTimer));
		// An empty super timer falls back to a fireball, charged to FireTimer.
		GameManager.SuperFireTimer = 0;
		attack.FireBullet();
		Assert.NotNull(GameObject.Find("Fireball(Clone)"));
		Assert.Equal(5, GameManager.FireTimer);

		Player.superpower = false;
		GameManager.FireTimer = 0;
		// Waiting 1.1 s lets the earlier fireball expire, so the find below would only see a new
		// one.
		EngineLoop.Run(1.1f);
		attack.FireBullet();
		Assert.Null(GameObject.Find("Fireball(Clone)"));
		Assert.Equal(0, GameManager.FireTimer);
	}

	[Fact]
	public void AttackFiresForFree() {
		Player player = Level();
		GameObject arrow = Inactive("Arrow");
		arrow.AddComponent<Rigidbody2D>();
		// Attack sets the same flags as PlayerAttack but leaves FireTimer at 0.
		Attack attack = player.gameObject.AddComponent<Attack>();
		attack.bulletPrefab = arrow;
		EngineLoop.Run(0.02f);
		Player.face = true;
		attack.FireBullet();
		Assert.Equal(-10f, GameObject.Find("Arrow(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.True(Player.attack && PlayerAttack.stoprunning);
		Assert.Equal(0, GameManager.FireTimer);
		// The flags clear within 0.22 s; the arrow lasts past 0.78 s and is gone by 0.82 s.
		EngineLoop.Run(0.22f);
		Assert.False(Player.attack || PlayerAttack.stoprunning);
		EngineLoop.Run(0.56f);
		Assert.NotNull(GameObject.Find("Arrow(Clone)"));
		EngineLoop.Run(0.04f);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
	}

	[Fact]
	public void SuperballBreaksOnlySuperBallBlocks() {
		Player player = Level();
		// Naming the clip lets the log show which sound the break plays.
		player.GetComponent<PlayerAttack>().SuperballPrefabe.GetComponent<superball>().FireBull = new AudioClip { name = "Break" };
		EngineLoop.Run(0.02f);
		Player.superpower = true;
		GameManager.FireTimer = 10;
		GameManager.SuperFireTimer = 100;
		player.GetComponent<PlayerAttack>().FireBullet();
		EngineLoop.Run(0.1f);
		superball ball = GameObject.Find("Superball(Clone)").GetComponent<superball>();
		GameObject box = Trigger(ball, "Box");
		EngineLoop.Run(0.02f);
		Assert.NotNull(GameObject.Find("Superball(Clone)"));
		Assert.NotNull(GameObject.Find("Box"));
		float x = ball.transform.position.x;
		Trigger(ball, "SuperBall");
		EngineLoop.Run(0.02f);
		Assert.Null(GameObject.Find("Superball(Clone)"));
		Assert.Null(GameObject.Find("SuperBall"));
		Assert.Equal(x, GameObject.Find("StonePartical(Clone)").transform.position.x);
		Assert.Contains("PlayOneShot Break", log.ToString());
	}

	[Fact]
	public void SnowballMeltsOnlyInWater() {
		snowball snow = new GameObject("Snowball").AddComponent<snowball>();
		Collide(snow, "Ground");
		EngineLoop.Run(0.02f);
		Assert.NotNull(GameObject.Find("Snowball"));
		Collide(snow, "Water");
		EngineLoop.Run(0.02f);
		Assert.Null(GameObject.Find("Snowball"));
	}

	[Fact]
	public void AnimationEventsStopTheAnimatorsAndRemoveTheObject() {
		GameObject effect = new GameObject("Effect");
		Animator animator = effect.AddComponent<Animator>();
		Animation animation = effect.AddComponent<Animation>();
		DisableAnimator events = effect.AddComponent<DisableAnimator>();
		// A DisableAnimator with no Animator or Animation must not throw when its event runs.
		DisableAnimator bare = new GameObject("Bare").AddComponent<DisableAnimator>();
		EngineLoop.Run(0.02f);
		events.disableAnimator();
		bare.disableAnimator();
		Assert.False(animator.enabled || animation.enabled);
		// Removal is delayed: the object is still there at 0.08 s and gone by 0.12 s.
		events.Suicide();
		EngineLoop.Run(0.08f);
		Assert.NotNull(GameObject.Find("Effect"));
		EngineLoop.Run(0.04f);
		Assert.Null(GameObject.Find("Effect"));
	}
}
