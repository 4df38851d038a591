/*
 * Sets ControlPlayer's theme flags before Play, then follows a run in that theme. For the rocket
 * it checks the rocket object, fire trail, row names, explosion sound and particles. For the
 * lollipop theme it checks the rows, their spin and the pair of halves that makes a level gap.
 */
using UnityEngine;
using Xunit;

public class ThemeTests : SceneTest {

	[Fact]
	public void TheRocketFliesWithAFireTrailAndExplodes() {
		scene.controlPlayer.isPlayerRocket = true;
		Play();
		GameObject rocket = scene.controlPlayer.playerRocket;
		GameObject fireTrail = scene.blocks.fireTrail;
		Assert.True(rocket.activeSelf && fireTrail.activeSelf);
		// In the rocket theme, every row's name starts with "Rock".
		Assert.All(scene.blocks.blocks, row => Assert.StartsWith("Rock", row.name));
		scene.controlPlayer.isGamePaused = true;
		scene.Frame();
		// Pausing hides the fire trail.
		Assert.False(fireTrail.activeSelf);
		scene.controlPlayer.isGamePaused = false;
		PassRow(false);
		// Losing plays the explosion clip first and hides the rocket.
		Assert.Equal("RocketExplosionSound", sounds.played[0].name);
		Assert.False(rocket.activeSelf);
		ParticleEmitter explosion = GameObject.Find("Explosion").GetComponent<ParticleEmitter>();
		Assert.True(explosion.emit);
		// The explosion emits for fewer than 70 frames.
		scene.Frames(70);
		Assert.False(explosion.emit);
	}

	[Fact]
	public void TheRocketIsGoneAfterItExplodesWithTheSoundOff() {
		scene.controlPlayer.isPlayerRocket = true;
		Assert.True(scene.Press("Sound: On"));
		Play();
		PassRow(false);
		// With sound off there is no clip, but the rocket is still hidden.
		Assert.Empty(sounds.played);
		Assert.False(scene.controlPlayer.playerRocket.activeSelf);
	}

	[Fact]
	public void LollipopRowsCarrySpinningLollipopsAndTwoLollipopsMakeOneLevelGap() {
		scene.controlPlayer.isPlayerAndroid = true;
		Play();
		// The extra frame lets the lollipops turn away from 0.
		scene.Frame();
		GameObject row = scene.blocks.blocks[0];
		Assert.Equal("Lolly", row.name);
		int lollipops = 0;
		foreach (Transform part in row.transform)
			if (part.gameObject.name.StartsWith("Lollipop")) {
				lollipops++;
				Assert.NotEqual(0, part.eulerAngles.z);
			}
		Assert.Equal(2, lollipops);
		for (int i = 0; i < 15; i++) PassRow();
		int count = scene.blocks.blocks.Count;
		GameObject left = scene.blocks.blocks[count - 2], right = scene.blocks.blocks[count - 1];
		// After 15 rows, the last two rows are the halves at x -4 and 4, at the same height.
		Assert.Equal(-4, left.transform.position.x);
		Assert.Equal(4, right.transform.position.x);
		Assert.Equal(left.transform.position.y, right.transform.position.y);
		while (scene.controlPlayer.level == 1) PassRow();
		Assert.Equal(20, scene.controlPlayer.score);
		scene.Frame();
		// A frame later, the halves tilt in opposite directions.
		Assert.True(left.transform.eulerAngles.z > 0 && right.transform.eulerAngles.z < 0);
	}
}
