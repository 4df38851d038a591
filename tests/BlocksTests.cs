/*
 * Checks the rows of Blocks by playing a built scene: each test starts a game, passes rows through
 * their gaps or into their obstacles, and checks row heights and lanes, score, level, spacing,
 * speed, sounds and stored scores.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BlocksTests : SceneTest {

	[Fact]
	public void StartingRowsStandAboveThePlayerFromTheCentreLane() {
		Play();
		List<GameObject> rows = scene.blocks.blocks;
		Assert.Equal(5, rows.Count);
		Assert.Equal(0, Lane(rows[0]));
		for (int i = 0; i < rows.Count; i++) {
			// With spacing 5, the rows stand at 10, 15, 20, 25 and 30.
			Assert.Equal(10 + 5 * i, rows[i].transform.position.y);
			Assert.Contains(Lane(rows[i]), new[] { -1f, 0f, 1f });
		}
	}

	[Fact]
	public void RowsScrollDownUntilTheSwitchIsOff() {
		Play();
		Transform row = scene.blocks.blocks[0].transform;
		scene.Frame();
		// At speed 6, one frame of 1/60 moves the row by 0.1, from 10 to 9.9. The comparison uses
		// four decimal places because of float rounding.
		Assert.Equal(10 - 6 * Scene.frameTime, row.position.y, 4);
		scene.blocks.moveSpeedSwitch = 0;
		float y = row.position.y;
		scene.Frames(10);
		Assert.Equal(y, row.position.y);
	}

	[Fact]
	public void PassingAGapScoresAndAddsARowAboveTheTop() {
		Play();
		List<GameObject> rows = scene.blocks.blocks;
		PassRow();
		Assert.Equal(1, scene.controlPlayer.score);
		Assert.Equal("ScoreSound", sounds.played[0].name);
		Assert.Equal(6, rows.Count);
		// Each pass adds a row one spacing, 5, above the old top.
		Assert.Equal(5, rows[5].transform.position.y - rows[4].transform.position.y, 3);
		PassRow();
		PassRow();
		GameObject second = rows[1];
		PassRow();
		Assert.Equal(4, scene.controlPlayer.score);
		// Four passes add four rows to the five, which would make nine. By then the front row has
		// gone, so eight remain and the old second row is first.
		Assert.Equal(8, rows.Count);
		Assert.Same(second, rows[0]);
	}

	[Fact]
	public void ALevelGapComesAtFifteenThenEveryTwenty() {
		Play();
		List<GameObject> rows = scene.blocks.blocks;
		for (int i = 0; i < 15; i++) Assert.Equal("Obstacle", PassRow().tag);
		GameObject gap = rows[rows.Count - 1];
		Assert.Equal("NextLevelSpace", gap.tag);
		// A level gap row stands twice the spacing, 10, above the row before it.
		Assert.Equal(10, gap.transform.position.y - rows[rows.Count - 2].transform.position.y, 3);
		while (scene.controlPlayer.level == 1) PassRow();
		Assert.Equal(20, scene.controlPlayer.score);
		Assert.Equal("LevelSound", sounds.played[sounds.played.Count - 1].name);
		// The twentieth pass sounds LevelSound instead, so 19 ScoreSounds play.
		Assert.Equal(19, sounds.played.FindAll(clip => clip.name == "ScoreSound").Count);
		Assert.Equal(4.7f, scene.blocks.blockSpacing, 4);
		// A level takes 0.3 from the spacing, 5 to 4.7, and adds 0.2 to the speed, 6 to 6.2.
		Assert.Equal(6.2f, scene.blocks.moveSpeed, 4);
		Assert.Equal(10, rows[rows.IndexOf(gap) + 1].transform.position.y - gap.transform.position.y, 3);
		while (scene.controlPlayer.level == 2) PassRow();
		Assert.Equal(40, scene.controlPlayer.score);
	}

	[Fact]
	public void OnceTheSpacingIsDownALevelAddsSpeedInstead() {
		Play();
		scene.blocks.blockSpacing = 3.8f;
		scene.player.SendMessage("OnTriggerEnter2D", scene.blocks.nextLevelBlockObject.GetComponent<Collider2D>());
		Assert.Equal(2, scene.controlPlayer.level);
		// Once the spacing is down to 3.8, it does not shrink further, and the speed gains 0.3,
		// from 6 to 6.3.
		Assert.Equal(3.8f, scene.blocks.blockSpacing);
		Assert.Equal(6.3f, scene.blocks.moveSpeed, 4);
	}

	[Fact]
	public void HittingAnObstacleEndsTheRun() {
		Play();
		PassRow();
		PassRow();
		PassRow(false);
		ControlPlayer controlPlayer = scene.controlPlayer;
		// Two passes and then a hit store 2 as both the last and the best score.
		Assert.Equal(2, controlPlayer.prevScore);
		Assert.Equal(2, controlPlayer.highScore);
		Assert.Equal(2, PlayerPrefs.GetInt(controlPlayer.keyPrev));
		Assert.Equal(2, PlayerPrefs.GetInt(controlPlayer.keyHigh));
		Assert.True(controlPlayer.onMenu && controlPlayer.onLosingMenu);
		Assert.Equal("EndGameSound", sounds.played[sounds.played.Count - 1].name);
		Assert.Contains("LEADERBOARD_ID_PLACEHOLDER: 2", Social.reported);
		float y = scene.blocks.blocks[0].transform.position.y;
		scene.Frames(10);
		// The rows stay still after the run ends.
		Assert.Equal(y, scene.blocks.blocks[0].transform.position.y);
	}

	[Fact]
	public void AHigherStoredBestIsKept() {
		// Set before Play, so the stored best of 50 beats the run's score of 1 and is kept.
		PlayerPrefs.SetInt(scene.controlPlayer.keyHigh, 50);
		Play();
		PassRow();
		PassRow(false);
		Assert.Equal(50, PlayerPrefs.GetInt(scene.controlPlayer.keyHigh));
		Assert.Equal(1, PlayerPrefs.GetInt(scene.controlPlayer.keyPrev));
	}

	[Fact]
	public void ResetGameClearsTheRowsScoreAndLevel() {
		Play();
		PassRow();
		scene.controlPlayer.level = 3;
		scene.blocks.moveSpeed = 9;
		scene.blocks.resetGame();
		Assert.Empty(scene.blocks.blocks);
		Assert.Null(GameObject.Find("Block"));
		Assert.Equal(0, scene.controlPlayer.score);
		Assert.Equal(1, scene.controlPlayer.level);
		Assert.Equal(6, scene.blocks.moveSpeed);
	}

	[Fact]
	public void NoRowTakesTheLaneOfThreeRowsBack() {
		scene.blocks.startingBlockCount = 20;
		// Thirty fixed seeds give thirty repeatable sets of twenty lanes.
		for (int seed = 0; seed < 30; seed++) {
			UnityEngine.Random.seed = seed;
			scene.blocks.resetGame();
			scene.blocks.startGame();
			List<GameObject> rows = scene.blocks.blocks;
			// The first row is forced into the centre lane after the lanes are drawn.
			for (int i = 4; i < rows.Count; i++) Assert.NotEqual(Lane(rows[i - 3]), Lane(rows[i]));
		}
	}
}
