/*
 * Swaps this object's sprite to match the current level from ControlPlayer, cycling through eight
 * sprites.
 */
using UnityEngine;

public class ChangeColour : MonoBehaviour {

	public Sprite SpriteLevel1;
	public Sprite SpriteLevel2;
	public Sprite SpriteLevel3;
	public Sprite SpriteLevel4;
	public Sprite SpriteLevel5;
	public Sprite SpriteLevel6;
	public Sprite SpriteLevel7;
	public Sprite SpriteLevel8;

	private ControlPlayer controlPlayerScript;

	/// <summary>
	/// levelNumber is the wrapped sprite index; currentLevelNumber is the last level seen.
	/// </summary>
	private int levelNumber;
	private int currentLevelNumber;

	// Use this for initialization
	void Start () {
		controlPlayerScript = GameObject.FindGameObjectWithTag("GUI").GetComponent<ControlPlayer>();

		levelNumber = 1;
		currentLevelNumber = 1;
	}
	
	// Update is called once per frame
	void Update () {

		// Compares against the cached level, so the sprite is reassigned only when the level
		// changes.
		if (currentLevelNumber != controlPlayerScript.level) {
			currentLevelNumber = controlPlayerScript.level;
			levelNumber = currentLevelNumber;
			// Wraps the level into 1 to 8, so level 11 becomes 3 and level 16 becomes 8.
			while (levelNumber > 8) {
				levelNumber-=8;
			}
			switch (levelNumber) {
			case 1:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel1;
				break;
			case 2:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel2;
				break;
			case 3:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel3;
				break;
			case 4:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel4;
				break;
			case 5:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel5;
				break;
			case 6:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel6;
				break;
			case 7:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel7;
				break;
			case 8:
				GetComponent<SpriteRenderer> ().sprite = SpriteLevel8;
				break;
			}
		}
	}
}
