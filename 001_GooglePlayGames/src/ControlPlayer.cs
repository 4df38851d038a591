using UnityEngine;

/// <summary>
/// The game's menu and controls: score, level, the menus and the player's lane.
/// </summary>
public class ControlPlayer : MonoBehaviour {

	public int score;
	public int level = 1;
	public int highScore;
	public int prevScore;
	public int playerPos;
	public int randNo;
	public float timeSince;

	public bool onMenu = true;
	public bool onLosingMenu;
	public bool isGamePaused;
	public bool isSoundOn = true;
	public bool loggedIn;
	public bool adShowing;
	public bool isPlayerRocket;
	public bool isPlayerAndroid;
	public bool runOnce;
	public bool checkOnce;
	public bool Ach4;

	public GameObject playerRocket;

	// PlayerPrefs keys
	public string keyHigh = "HighScore";
	public string keyPrev = "PrevScore";
	public string keyRate = "Rated";
}
