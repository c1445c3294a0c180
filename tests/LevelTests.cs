using CnControls;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {
	[Fact]
	public void HorizontalAxisRunsAndTurnsTheHero() {
		Player player = Level();
		Player.face = true;
		player.transform.localScale = new Vector3(-1, 1, 1);
		CnInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Run(0.5f);
		Assert.True(player.transform.position.x > 0);
		Assert.False(Player.face);
		Assert.Equal(1, player.transform.localScale.x);
		Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.x, 0.1f, 2f);
	}
}
