using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays in a new scene, with a PlayerPrefs file of its own and nothing bought.
public abstract class SceneTest : IDisposable {
	protected readonly Scene scene;

	protected SceneTest() {
		PlayerPrefs.path = Path.GetTempFileName();
		UnityEngine.Random.seed = 1;
		scene = new Scene();
		scene.Frame();
	}

	public void Dispose() {
		AndroidPurchases.isPremium = 0;
		File.Delete(PlayerPrefs.path);
	}

	protected void Play() {
		Assert.True(scene.Press("Play"));
	}

	// The lane of a row's gap; NaN for a level gap row.
	protected static float Lane(GameObject row) {
		Transform gap = Scene.Gap(row);
		return gap == null ? float.NaN : (float)Math.Round(gap.position.x);
	}

	// Puts the player in the gap lane of the lowest row above it, or beside it, and runs frames
	// until that row has passed.
	protected GameObject PassRow(bool throughGap = true) {
		GameObject row = scene.blocks.blocks.Find(b => b.transform.position.y > -2);
		float lane = float.IsNaN(Lane(row)) ? 0 : Lane(row);
		scene.player.transform.position = new Vector3(throughGap ? lane : (lane == 1 ? 0 : lane + 1), -2, 0);
		while (row.transform.position.y > -2) scene.Frame();
		return row;
	}

	protected AudioSource sounds {
		get { return scene.player.GetComponent<AudioSource>(); }
	}
}
