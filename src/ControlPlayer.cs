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

	private Blocks blocksScript;
	private MNUseExample MNUseExampleScript;
	private GoogleMobileAdsDemoScript adsScript;

	// Use this for initialization
	void Start () {
		blocksScript = GameObject.FindGameObjectWithTag("Blocks").GetComponent<Blocks>();
		MNUseExampleScript = GameObject.Find("RateAppMessage").GetComponent<MNUseExample>();
		adsScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GoogleMobileAdsDemoScript>();
		highScore = PlayerPrefs.GetInt(keyHigh);
		prevScore = PlayerPrefs.GetInt(keyPrev);
		Social.localUser.Authenticate((bool success) => {
			loggedIn = success;
		});
	}

	// Update is called once per frame
	void Update () {
		// The banner shows while the menu is up, unless premium was bought.
		if (onMenu && AndroidPurchases.isPremium == 0 && !adShowing) {
			adsScript.bannerView.Show();
			adShowing = true;
		}
		// A tap on the left or right half of the screen moves the player one lane.
		if (!onMenu && !isGamePaused && Input.GetMouseButtonDown(0)) {
			if (Input.mousePosition.x < Screen.width / 2) {
				if (playerPos > -1) playerPos--;
			} else if (playerPos < 1) {
				playerPos++;
			}
			blocksScript.player.transform.position = new Vector3(playerPos, -2, 0);
		}
	}

	void OnGUI () {
		if (onMenu) {
			GUI.Label(Row(0), "Last: " + prevScore);
			GUI.Label(Row(1), "Best: " + highScore);
			if (GUI.Button(Row(2), "Play")) {
				if (onLosingMenu) {
					blocksScript.resetGame();
				}
				blocksScript.startGame();
				onMenu = false;
				onLosingMenu = false;
			}
			if (GUI.Button(Row(3), isSoundOn ? "Sound: On" : "Sound: Off")) {
				isSoundOn = !isSoundOn;
			}
			if (GUI.Button(Row(4), "Rate")) {
				MNUseExampleScript.showRatePU();
			}
			if (AndroidPurchases.isPremium == 0) {
				if (GUI.Button(Row(5), "Remove Ads")) {
					MNUseExampleScript.showBuyPrem();
				}
			} else if (GUI.Button(Row(5), "Theme")) {
				// Blocks, then the rocket, then the lollipops, then blocks again.
				if (isPlayerRocket) {
					isPlayerRocket = false;
					isPlayerAndroid = true;
				} else if (isPlayerAndroid) {
					isPlayerAndroid = false;
				} else {
					isPlayerRocket = true;
				}
			}
		} else {
			GUI.Label(Row(0), "Score: " + score);
			if (GUI.Button(Row(1), isGamePaused ? "Resume" : "Pause")) {
				isGamePaused = !isGamePaused;
				Time.timeScale = isGamePaused ? 0 : 1;
			}
		}
	}

	// One row of the on-screen layout, from the top.
	private Rect Row(int row) {
		return new Rect(Screen.width / 4, Screen.height / 10 * (row + 1), Screen.width / 2, Screen.height / 12);
	}
}
