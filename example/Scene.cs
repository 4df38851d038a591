using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: builds the objects that the scripts look up, with their inspector values,
/// and runs frames as the engine does. Sprites and sounds are blank placeholders.
/// </summary>
public class Scene {

	public const float frameTime = 1 / 60f;

	public readonly ControlPlayer controlPlayer;
	public readonly Blocks blocks;
	public readonly MNUseExample rateAppMessage;
	public readonly GoogleMobileAdsDemoScript ads;
	public readonly GameObject player, background;
	public readonly FPSCounter fpsCounter;

	private readonly HashSet<GameObject> started = new HashSet<GameObject>();
	private readonly HashSet<GameObject> passed = new HashSet<GameObject>();
	private readonly GameObject prefabs;
	// Blank placeholders for the eight level colours.
	public readonly Sprite[] sprites = new Sprite[8];

	public Scene() {
		foreach (GameObject old in Object.FindObjectsOfType<GameObject>()) Object.Destroy(old);
		Time.time = 0;
		Time.timeScale = 1;
		Phone.popups.Clear();
		for (int i = 0; i < sprites.Length; i++) sprites[i] = new Sprite { name = "Level" + (i + 1) };
		// Prefabs sit under an inactive object, so that only their clones take part.
		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		GameObject gui = new GameObject("GUI") { tag = "GUI" };
		controlPlayer = gui.AddComponent<ControlPlayer>();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		ads = camera.AddComponent<GoogleMobileAdsDemoScript>();
		rateAppMessage = new GameObject("RateAppMessage").AddComponent<MNUseExample>();

		player = new GameObject("Player");
		player.transform.position = new Vector3(0, -2, 0);
		player.AddComponent<AudioSource>();
		GameObject fireTrail = Child(player, "FireTrail");
		fireTrail.SetActive(false);
		GameObject explosion = Child(player, "Explosion");
		explosion.AddComponent<ParticleEmitter>();
		GameObject rocket = Child(player, "Rocket");
		rocket.AddComponent<ParticleController>().fireTrail = fireTrail;
		controlPlayer.playerRocket = rocket;
		ColliderTrigger colliderTrigger = player.AddComponent<ColliderTrigger>();
		colliderTrigger.fireTrail = fireTrail;
		colliderTrigger.fireExplosion = explosion;
		colliderTrigger.ScoreSound = new AudioClip { name = "ScoreSound" };
		colliderTrigger.LevelSound = new AudioClip { name = "LevelSound" };
		colliderTrigger.EndGameSound = new AudioClip { name = "EndGameSound" };
		colliderTrigger.RocketExplosionSound = new AudioClip { name = "RocketExplosionSound" };

		GameObject blocksObject = new GameObject("Blocks") { tag = "Blocks" };
		blocks = blocksObject.AddComponent<Blocks>();
		blocks.startingBlockCount = 5;
		blocks.moveSpeed = 6;
		blocks.blockSpacing = 5;
		blocks.player = player;
		blocks.fireTrail = fireTrail;
		blocks.blockObj = Row("Block");
		blocks.rockObj = Row("Rock");
		blocks.rockObj2 = Row("Rock2");
		blocks.lolliObj = Row("Lolly");
		AddLolly addLolly = blocks.lolliObj.AddComponent<AddLolly>();
		addLolly.lollipop1 = Prefab("Lollipop1");
		addLolly.lollipop2 = Prefab("Lollipop2");
		addLolly.lollipop3 = Prefab("Lollipop3");
		addLolly.lollipop4 = Prefab("Lollipop4");
		addLolly.lollipop5 = Prefab("Lollipop5");
		blocks.nextLevelBlockObject = LevelGap("LevelGap");
		Colours(blocks.nextLevelBlockObject.AddComponent<ChangeColourLevel>());
		blocks.nextLevelRockObject = LevelGap("RockLevelGap");
		Colours(blocks.nextLevelRockObject.AddComponent<ChangeColourLevel>());
		blocks.nlLolli1 = LevelGap("LevelLolly1");
		blocks.nlLolli2 = LevelGap("LevelLolly2");
		blocks.nlLolli3 = LevelGap("LevelLolly3");
		blocks.nlLolli4 = LevelGap("LevelLolly4");
		blocks.nlLolli5 = LevelGap("LevelLolly5");
		foreach (GameObject lolly in new[] { blocks.nlLolli1, blocks.nlLolli2, blocks.nlLolli3, blocks.nlLolli4, blocks.nlLolli5 })
			lolly.AddComponent<RotateNL>();

		background = new GameObject("Background");
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<Rigidbody2D>();
		background.AddComponent<MoveBackground>();
		ChangeColour colour = background.AddComponent<ChangeColour>();
		colour.SpriteLevel1 = sprites[0];
		colour.SpriteLevel2 = sprites[1];
		colour.SpriteLevel3 = sprites[2];
		colour.SpriteLevel4 = sprites[3];
		colour.SpriteLevel5 = sprites[4];
		colour.SpriteLevel6 = sprites[5];
		colour.SpriteLevel7 = sprites[6];
		colour.SpriteLevel8 = sprites[7];

		GameObject fps = new GameObject("FPS");
		fps.AddComponent<GUIText>();
		fpsCounter = fps.AddComponent<FPSCounter>();
	}

	private void Colours(ChangeColourLevel colour) {
		colour.SpriteNLevel1 = sprites[0];
		colour.SpriteNLevel2 = sprites[1];
		colour.SpriteNLevel3 = sprites[2];
		colour.SpriteNLevel4 = sprites[3];
		colour.SpriteNLevel5 = sprites[4];
		colour.SpriteNLevel6 = sprites[5];
		colour.SpriteNLevel7 = sprites[6];
		colour.SpriteNLevel8 = sprites[7];
	}

	private static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	private GameObject Prefab(string name) {
		GameObject prefab = Child(prefabs, name);
		prefab.AddComponent<SpriteRenderer>();
		return prefab;
	}

	// A row is an obstacle with its gap, the child tagged Space, 8.8 to the right of it.
	private GameObject Row(string name) {
		GameObject row = Prefab(name);
		row.tag = "Obstacle";
		row.AddComponent<Collider2D>();
		GameObject space = Child(row, "Space");
		space.tag = "Space";
		space.AddComponent<Collider2D>();
		space.transform.position = new Vector3(8.8f, 0, 0);
		return row;
	}

	private GameObject LevelGap(string name) {
		GameObject gap = Prefab(name);
		gap.tag = "NextLevelSpace";
		gap.AddComponent<Collider2D>();
		return gap;
	}

	/// <summary>
	/// One frame: Start before a component's first Update, Update, Rigidbody2D velocity, the
	/// player's triggers, then OnGUI.
	/// </summary>
	public void Frame() {
		Time.deltaTime = frameTime * Time.timeScale;
		Time.time += Time.deltaTime;
		GameObject[] objects = Object.FindObjectsOfType<GameObject>();
		foreach (GameObject gameObject in objects)
			if (gameObject.activeInHierarchy && started.Add(gameObject)) gameObject.SendMessage("Start");
		foreach (GameObject gameObject in objects)
			if (gameObject.activeInHierarchy) gameObject.SendMessage("Update");
		Input.tapped = false;
		foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			body.transform.position += body.velocity * Time.deltaTime;
		Triggers();
		GUI.drawn.Clear();
		foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>()) gameObject.SendMessage("OnGUI");
	}

	public void Frames(int count) {
		for (int i = 0; i < count; i++) Frame();
	}

	/// <summary>
	/// A row that reaches the player's height enters its trigger once: the row's gap when the
	/// player is in the gap's lane, else the row itself (Obstacle or NextLevelSpace). Objects at
	/// one height, such as the two level gap lollipops, are one row.
	/// </summary>
	private void Triggers() {
		float lastHeight = float.NaN;
		foreach (GameObject row in blocks.blocks.ToArray()) {
			float height = row.transform.position.y;
			if (height > player.transform.position.y || !passed.Add(row) || height == lastHeight) continue;
			lastHeight = height;
			Transform gap = Gap(row);
			bool inGap = gap != null && System.Math.Abs(gap.position.x - player.transform.position.x) < 0.5f;
			player.SendMessage("OnTriggerEnter2D", (inGap ? gap.gameObject : row).GetComponent<Collider2D>());
		}
	}

	// A row's gap, its child tagged Space; a level gap row has none.
	public static Transform Gap(GameObject row) {
		foreach (Transform part in row.transform)
			if (part.tag == "Space") return part;
		return null;
	}

	// A tap on the screen at x, for the next frame.
	public void Tap(float x) {
		Input.tapped = true;
		Input.mousePosition = new Vector3(x, Screen.height / 2, 0);
		Frame();
	}

	// Presses a button by its label in the next frame; false when no button took it.
	public bool Press(string label) {
		GUI.pressed = label;
		Frame();
		bool taken = GUI.pressed == null;
		GUI.pressed = null;
		return taken;
	}
}
