/*
 * Changes this object's sprite three points after each level change, showing the sprite one step
 * ahead of the wrapped level, so level 8 shows SpriteNLevel1.
 */
using UnityEngine;

public class ChangeColourLevel : MonoBehaviour {

	public Sprite SpriteNLevel1;
	public Sprite SpriteNLevel2;
	public Sprite SpriteNLevel3;
	public Sprite SpriteNLevel4;
	public Sprite SpriteNLevel5;
	public Sprite SpriteNLevel6;
	public Sprite SpriteNLevel7;
	public Sprite SpriteNLevel8;

	/// <summary>
	/// Set when a level change is seen, and cleared once the sprite has been swapped.
	/// </summary>
	private bool changeColours;

	private ControlPlayer controlPlayerScript;

	private int levelNumber;
	private int currentLevelNumber;
	private int prevScore;

	// Use this for initialization
	void Start () {
		changeColours = false;
		controlPlayerScript = GameObject.FindGameObjectWithTag("GUI").GetComponent<ControlPlayer>();

		levelNumber = 1;
		currentLevelNumber = 1;
	}
	
	// Update is called once per frame
	void Update () {

		if (currentLevelNumber != controlPlayerScript.level) {
			currentLevelNumber = controlPlayerScript.level;
			levelNumber = currentLevelNumber;
			// Wraps the level into 1 to 8, so level 10 becomes 2.
			while (levelNumber > 8) {
				levelNumber-=8;
			}
			changeColours = true;
			// Score at the moment the level changed; the swap waits until the score is exactly 3
			// higher, so a change at score 40 swaps at score 43.
			prevScore = controlPlayerScript.score;
		}
		if (changeColours && controlPlayerScript.score - prevScore == 3) {
			changeColours = false;
			switch (levelNumber) {
			case 1:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel2;
				break;
			case 2:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel3;
				break;
			case 3:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel4;
				break;
			case 4:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel5;
				break;
			case 5:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel6;
				break;
			case 6:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel7;
				break;
			case 7:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel8;
				break;
			case 8:
				GetComponent<SpriteRenderer> ().sprite = SpriteNLevel1;
				break;
			}
		}
	}
}
