/*
 * Handles the player's 2D trigger contacts. Passing a gap scores and asks Blocks for new blocks,
 * hitting an obstacle ends the run and saves scores, and a level gap raises difficulty. State is
 * shared through fields on ControlPlayer and Blocks. Update hides the rocket's fire trail while
 * paused and stops explosion particles a second after a crash.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using AOT;

public class ColliderTrigger : MonoBehaviour {
	private Blocks blocksScript; //Reference to Blocks
	private ControlPlayer controlPlayerScript; //Reference to ControlPlayer
	public ParticleController particleControllerScript;
	
	private GoogleMobileAdsDemoScript adsScript;
	public GameObject fireTrail; 
	public GameObject fireExplosion;
	private ParticleEmitter pEmitter;
	
	public AudioClip ScoreSound;
	public AudioClip LevelSound;
	public AudioClip EndGameSound;
	public AudioClip RocketExplosionSound;
	
	/// <summary>
	/// Time.time of the last rocket crash; zero until one happens, which lets Update skip the
	/// emission timeout.
	/// </summary>
	private float explosionTime;

	
	// Use this for initialization
	void Start () {
		blocksScript = GameObject.FindGameObjectWithTag("Blocks").GetComponent<Blocks>();
		controlPlayerScript = GameObject.FindGameObjectWithTag("GUI").GetComponent<ControlPlayer>();
		particleControllerScript = GameObject.Find("Rocket").GetComponent<ParticleController>();
		adsScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GoogleMobileAdsDemoScript>();
		
		pEmitter = fireExplosion.GetComponent<ParticleEmitter>();
		GameObject.Find("Rocket").SetActive(false); //Rocket is Off by default	
	}
	void Update(){
		if(controlPlayerScript.isPlayerRocket){
			if(explosionTime != 0){
				// A crash at 10.0 s stops emission on the first frame after 11.0 s.
				if(Time.time - explosionTime > 1f){ //one second after explosion, turn off particle emission
					pEmitter.emit = false;
				}
			}
			if(controlPlayerScript.isGamePaused){
				fireTrail.SetActive(false);
			}
			else{
				if(fireTrail.activeSelf == false){
					fireTrail.SetActive(true);
				}
			}
		}
	}
/*-----------------------------------------------------------------------------*/
	void OnTriggerEnter2D(Collider2D collider){
		// A NextLevelSpace also counts as a scoring gap, so it scores here and is then handled
		// again by the level branch below.
		if(collider.tag == "Space" || collider.tag == "NextLevelSpace"){
			controlPlayerScript.score++;
			// Scores that are multiples of 20, such as 20 or 40, play no score sound.
			if(controlPlayerScript.score % 20 != 0){
				if(controlPlayerScript.isSoundOn){
					audio.PlayOneShot(ScoreSound);
				}
				
			}
			blocksScript.GenerateBlocks();
		}
/*-----------------------------------------------------------------------------*/
		if(collider.tag == "Obstacle"){
			if(controlPlayerScript.loggedIn){
				Social.ReportScore(controlPlayerScript.score, "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {
					// handle success or failure
				});
			}

			if(controlPlayerScript.isSoundOn){
				if(!(controlPlayerScript.isPlayerRocket)){
					audio.PlayOneShot(EndGameSound);
				}
				else{
					audio.PlayOneShot(RocketExplosionSound);
				}
			}
				
			
			controlPlayerScript.prevScore = controlPlayerScript.score;
			// The stored value is overwritten only if it is not above the new high; stored 30 with
			// highScore 25 leaves 30.
			if(controlPlayerScript.score > controlPlayerScript.highScore){
				controlPlayerScript.highScore = controlPlayerScript.score;
				if(PlayerPrefs.HasKey (controlPlayerScript.keyHigh)){
					if(PlayerPrefs.GetInt(controlPlayerScript.keyHigh) <= controlPlayerScript.highScore){
						PlayerPrefs.SetInt(controlPlayerScript.keyHigh, controlPlayerScript.highScore);
					}
				}
				else{
					PlayerPrefs.SetInt(controlPlayerScript.keyHigh, controlPlayerScript.highScore);
				}
				PlayerPrefs.Save();
			}
			// The last run's score is saved on every obstacle hit, high score or not.
			PlayerPrefs.SetInt(controlPlayerScript.keyPrev, controlPlayerScript.prevScore);
			PlayerPrefs.Save();
			
			if(controlPlayerScript.isPlayerRocket){
				controlPlayerScript.playerRocket.SetActive(false);
				fireTrail.SetActive(false);
				explosionTime = Time.time;
				pEmitter.emit = true;
			}
			
			if(controlPlayerScript.loggedIn){
				Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, (bool success) => {
					// handle success or failure
					if(success){
						// Set in the callback, so the flag changes only after a successful report
						// returns.
						controlPlayerScript.Ach4 = true;
					}
				});
			}
			
			
			controlPlayerScript.onLosingMenu = true; //show only the Play, Menu, Options, Points, and More Games button
			controlPlayerScript.onMenu = true; //pause the game
			blocksScript.moveSpeedSwitch = 0f; //temporarily stop block generation
		}
/*-----------------------------------------------------------------------------*/		
		if(collider.tag == "NextLevelSpace"){
			controlPlayerScript.level++;
			if(controlPlayerScript.isSoundOn){
				audio.PlayOneShot(LevelSound);
			}
			// Each level adds 0.2 to moveSpeed and narrows spacing by 0.3 while it is above 3.9;
			// after that it adds a further 0.1, 0.3 in total.
			if(blocksScript.blockSpacing > 3.9){
				blocksScript.blockSpacing -= 0.3f;
			}
			else{
				blocksScript.moveSpeed += 0.1f;
			}
			
			blocksScript.moveSpeed += 0.2f; 
			// Restores 1, undoing the 0 that the obstacle branch sets.
			blocksScript.moveSpeedSwitch = 1f;
		}
	} //End of OnTriggerEnter2D
} //End of class
