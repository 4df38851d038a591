/*
 * Sets ControlPlayer's level, score or pause flag directly, runs frames, and checks what the
 * background, a level-gap row and the FPS counter show. The expected values come from
 * scene.sprites and the fixed Scene.frameTime.
 */
using UnityEngine;
using Xunit;

// The background, the level colours and the FPS counter.
public class LooksTests : SceneTest {

	[Fact]
	public void TheBackgroundTakesTheLevelColourAndWrapsAfterEight() {
		SpriteRenderer renderer = scene.background.GetComponent<SpriteRenderer>();
		scene.controlPlayer.level = 2;
		scene.Frame();
		// The sprite index is the level minus one, so level 2 takes sprites[1].
		Assert.Same(scene.sprites[1], renderer.sprite);
		scene.controlPlayer.level = 9;
		scene.Frame();
		// Level 9 wraps back to sprites[0].
		Assert.Same(scene.sprites[0], renderer.sprite);
	}

	[Fact]
	public void ALevelGapTakesTheNextColourThreePointsAfterTheLevelChange() {
		// A lone level-gap row is placed at height 10 to watch its colour.
		GameObject gap = (GameObject)Object.Instantiate(scene.blocks.nextLevelBlockObject, new Vector2(0, 10), Quaternion.identity);
		SpriteRenderer renderer = gap.GetComponent<SpriteRenderer>();
		scene.Frame();
		scene.controlPlayer.level = 2;
		scene.controlPlayer.score = 20;
		scene.Frame();
		scene.controlPlayer.score = 22;
		scene.Frame();
		// At score 22, only two points after the level changed at 20, the gap has no sprite yet.
		Assert.Null(renderer.sprite);
		scene.controlPlayer.score = 23;
		scene.Frame();
		// At 23 it takes sprites[2], the colour one level past level 2.
		Assert.Same(scene.sprites[2], renderer.sprite);
	}

	[Fact]
	public void TheBackgroundScrollsWrapsAndStops() {
		Transform background = scene.background.transform;
		scene.Frame();
		Assert.Equal(0, background.position.y);
		scene.controlPlayer.onMenu = false;
		scene.Frames(2);
		// Two frames move it down by 4 × frameTime, which is 2 units per second.
		Assert.Equal(-4 * Scene.frameTime, background.position.y, 4);
		background.position = new Vector2(0, -33.4f);
		scene.Frame();
		// Past its lower bound, the background jumps back to about 0.
		Assert.Equal(0, background.position.y, 1);
		scene.controlPlayer.isGamePaused = true;
		scene.Frames(2);
		// While paused, the background's velocity is zeroed.
		Assert.Equal(0, scene.background.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void TheFpsCounterShowsTheRateAndTheLowestAverage() {
		scene.Frames(40);
		// The reading is kept as a string with two decimals.
		Assert.Equal("60.00", scene.fpsCounter.lastFPS);
		Time.deltaTime = 1 / 20f;
		// One 1/20 s frame pulls the lowest average below 60.
		scene.fpsCounter.Update();
		float lowest = scene.fpsCounter.min4FPS;
		Assert.True(lowest < 60);
		scene.Frames(4 * 60);
		// After 4 × 60 frames the shown minimum is that lowest value.
		Assert.Equal(lowest, scene.fpsCounter.min4FPSGUI);
		Assert.Contains("Min4  " + lowest.ToString("f2"), GUI.drawn);
		// A paused frame counts as 0 FPS.
		Play();
		Assert.True(scene.Press("Pause"));
		Assert.True(scene.Press("Resume"));
		scene.Frames(30);
		Assert.True(float.Parse(scene.fpsCounter.lastFPS) < 60);
	}

	[Fact]
	public void TheFpsCounterTurnsItselfOffWithoutAGuiText() {
		// The object has no GUIText, so one frame disables the counter.
		FPSCounter counter = new GameObject("Bare").AddComponent<FPSCounter>();
		scene.Frame();
		Assert.False(counter.enabled);
	}
}
