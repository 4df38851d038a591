/*
 * Drives ControlPlayer through the SceneTest harness by pressing menu buttons by label, tapping
 * screen edges and running frames, then checks its public flags, the score and what GUI drew. Each
 * test starts from a new scene with its own PlayerPrefs file. The first test also builds a second
 * Scene to check that scores are read back after a restart.
 */
using UnityEngine;
using Xunit;

public class ControlPlayerTests : SceneTest {

	[Fact]
	public void PlayStartsARunAndPlayAgainAfterALossStartsOver() {
		ControlPlayer controlPlayer = scene.controlPlayer;
		Assert.True(controlPlayer.loggedIn);
		Assert.Contains("[Play]", GUI.drawn);
		Play();
		Assert.False(controlPlayer.onMenu);
		// Play lays out five rows at once.
		Assert.Equal(5, scene.blocks.blocks.Count);
		PassRow();
		// Placing the player beside the gap ends the run and opens the losing menu.
		PassRow(false);
		Assert.True(controlPlayer.onLosingMenu);
		Play();
		Assert.False(controlPlayer.onMenu || controlPlayer.onLosingMenu);
		Assert.Equal(0, controlPlayer.score);
		Assert.Equal(5, scene.blocks.blocks.Count);
		// The new run starts from scratch: the score is back to 0 and the first row sits at height
		// 10 again.
		Assert.Equal(10, scene.blocks.blocks[0].transform.position.y);
		// The last and best scores are read back at the next start.
		Scene restarted = new Scene();
		restarted.Frame();
		// One row was passed before the loss, so the best score read back is 1.
		Assert.Equal(1, restarted.controlPlayer.highScore);
		Assert.Contains("Last: 1", GUI.drawn);
	}

	[Fact]
	public void TapsMoveThePlayerOneLaneWithinTheThree() {
		Play();
		// A tap at x 0 is the left edge and moves one lane left.
		scene.Tap(0);
		Assert.Equal(-1, scene.controlPlayer.playerPos);
		Assert.Equal(-1, scene.player.transform.position.x);
		// A second left tap leaves the lane at -1, the outermost of the lanes -1, 0 and 1.
		scene.Tap(0);
		Assert.Equal(-1, scene.controlPlayer.playerPos);
		scene.Tap(Screen.width);
		scene.Tap(Screen.width);
		// From -1, the first two right taps reach 0 and then 1, and the third stays at 1.
		scene.Tap(Screen.width);
		Assert.Equal(1, scene.controlPlayer.playerPos);
		// The player's x follows the lane, and its height stays at -2.
		Assert.Equal(new Vector3(1, -2, 0), scene.player.transform.position);
	}

	[Fact]
	public void PauseStopsTimeUntilResume() {
		Play();
		Assert.True(scene.Press("Pause"));
		Assert.True(scene.controlPlayer.isGamePaused);
		float y = scene.blocks.blocks[0].transform.position.y;
		scene.Tap(0);
		scene.Frames(10);
		Assert.Equal(y, scene.blocks.blocks[0].transform.position.y);
		Assert.Equal(0, scene.controlPlayer.playerPos);
		Assert.True(scene.Press("Resume"));
		Assert.Equal(1, Time.timeScale);
		scene.Frame();
		Assert.True(scene.blocks.blocks[0].transform.position.y < y);
	}

	[Fact]
	public void SoundOffSilencesTheScore() {
		// The button labelled "Sound: On" turns sound off.
		Assert.True(scene.Press("Sound: On"));
		Assert.False(scene.controlPlayer.isSoundOn);
		Play();
		PassRow();
		Assert.Equal(1, scene.controlPlayer.score);
		// The score rises, but no clip is played.
		Assert.Empty(sounds.played);
	}

	[Fact]
	public void RateAndRemoveAdsOpenTheirDialogs() {
		Assert.True(scene.Press("Rate"));
		// Popups are kept in the order they open, each with its buttons.
		Assert.Equal(new[] { "Rate", "Later", "No" }, Phone.popups[0].buttons);
		Assert.True(scene.Press("Remove Ads"));
		Assert.Equal(new[] { "Yes", "No" }, Phone.popups[1].buttons);
	}

	[Fact]
	public void TheBannerShowsOnTheMenuOnly() {
		BannerView banner = scene.ads.bannerView;
		Assert.True(banner.showing && scene.controlPlayer.adShowing);
		Play();
		Assert.False(banner.showing || scene.controlPlayer.adShowing);
		PassRow(false);
		// The banner is checked one frame after the losing row.
		scene.Frame();
		Assert.True(banner.showing);
	}

	[Fact]
	public void TheThemeButtonComesWithPremium() {
		// Before premium, no Theme button is drawn, so Press returns false.
		Assert.False(scene.Press("Theme"));
		AndroidPurchases.isPremium = 1;
		// A frame is needed so the menu is redrawn without Remove Ads.
		scene.Frame();
		Assert.DoesNotContain("[Remove Ads]", GUI.drawn);
		ControlPlayer controlPlayer = scene.controlPlayer;
		Assert.True(scene.Press("Theme"));
		Assert.True(controlPlayer.isPlayerRocket);
		scene.Press("Theme");
		Assert.True(controlPlayer.isPlayerAndroid && !controlPlayer.isPlayerRocket);
		// Theme cycles from plain to rocket, then to android, then back to plain.
		scene.Press("Theme");
		Assert.False(controlPlayer.isPlayerAndroid || controlPlayer.isPlayerRocket);
	}
}
