using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Advertisements;

//Manages the user interface
public class UIControl : MonoBehaviour {

	private int heartCount = 3;												//Hearts count default 3
	public Text score;														//Score text
	public Image heart1, heart2, heart3, gem, volumeOn, volumeOff;			//Images
	public Image gemBuyIcon, checkMarkLeft, checkMarkRight, checkMarkTutorial, checkMarkVibration;
	public Text gemText, startText, gameTitle, equipText, buyText, priceText;
	public Text plusOneHundred, plusOne, tutorialText, highScoreTextSettings;
	public GameObject shop, volume, help, tapToStartDetectionArea, tutorialKnightInfo, tutorialTextBoxLarge;
	public GameObject tutorialTextBoxSmall, tutorialDoubleHookText, pauseButton, unpauseButton;
	public GameObject smoothText, headshotText, noGemText;
	public GameObject endGamePanel, characterApperancePanel, settingsPanel, tutorialPanel, pausePanel;
	public Camera modelCamera;

	public Button playButton;

	private int currentHighScore;															//Player's high score
	private float scoreCount;																//In game score
	private int gemCount, tutorialSetting, playCount, vibrationEnabled;						//Gem count, playcount, if vibration is enabled
	private bool endGame, startGame, scoreDisplayed, mainScreen;							//Game states
	private float scoreMultiplier = 1.0f;													//Multiplier for Holding 2 hooks
	private GameObject player;																//Player character
	private CharacterMovement characterControl;												//Player character's CharacterMovement script
	private SpawnLand generateLand;															//SpawnLand script
	private BlurOptimized blurCamerea;														//MainCamera's built in blur script
	private bool volumeActive;																//Volume state
	private FacebookFunctions fbFunctions;													// Facebook sharing script

	private string password = "ENCRYPTION_PASSWORD_PLACEHOLDER";							//Password for my encryption

	//Get components
	void Awake(){
		blurCamerea = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurOptimized> ();
		player = GameObject.FindGameObjectWithTag ("Player");
		characterControl = player.GetComponent<CharacterMovement> ();
		generateLand = GameObject.FindGameObjectWithTag ("GameController").GetComponent<SpawnLand> ();
		fbFunctions = GameObject.FindGameObjectWithTag ("GameController").GetComponent<FacebookFunctions> ();
	}

	void Start () {
		//Disables in game UI, sets the volume button to on
		heart1.enabled = false;
		heart2.enabled = false;
		heart3.enabled = false;
		volumeActive = true;
		volumeOff.enabled = false;
		score.enabled = false;
		mainScreen = true;

		//setting in game score to 0, setting the encrypted gem bank to int format
		scoreCount = 0.0f;
		// If the stored string does not parse, TryParse sets the out value to 0. A missing or
		// unreadable save then starts from 0.
		int.TryParse (SecurePlayerPrefs.GetString ("HighScore", password), out currentHighScore);
		int.TryParse (SecurePlayerPrefs.GetString ("GemBank", password), out gemCount);

		//setting stored high score
		gemText.text = " " + gemCount;
		highScoreTextSettings.text = " " + currentHighScore;

		//setting tutorial setting from storage
		tutorialSetting = PlayerPrefs.GetInt ("tutorial");

		//setting the checkmarks
		if (PlayerPrefs.GetInt ("controls") == 0) {
			checkMarkLeft.enabled = true;
			checkMarkRight.enabled = false;
		}else{
			checkMarkLeft.enabled = false;
			checkMarkRight.enabled = true;
		}

		// A value of 0, or no key at all, shows the vibration box ticked.
		if (PlayerPrefs.GetInt ("vibrationsettings") == 0) {
			checkMarkVibration.enabled = true;
		} else {
			checkMarkVibration.enabled = false;		}
	}

	//Plays the game
	public void StartGame(){
		// mainScreen is cleared below and by every menu. Taps after the run starts, or while a
		// menu is open, are ignored.
		if (mainScreen) {
			tapToStartDetectionArea.SetActive (false);
			mainScreen = false;
			startGame = true;
			startText.enabled = false;
			heart1.enabled = true;
			heart2.enabled = true;
			heart3.enabled = true;
			score.enabled = true;
			gameTitle.enabled = false;
			shop.SetActive (false);
			help.SetActive (false);
			volume.SetActive (false);
			pauseButton.SetActive (true);
			characterControl.StartGame ();

			// Only a stored 1 skips the tutorial and builds normal land straight away.
			if (tutorialSetting == 1) {
				generateLand.GenerateNewLand ();
				generateLand.GenerateNewLand ();
			} else {
				generateLand.GenerateTutorialPiece ();
			}
		}
	}

	//Methods to activate and deactivate World spawned in text
	IEnumerator ActivateDeactivateKnightBonusText(){
		// All three bonuses share one label. Overlapping bonuses overwrite its text, and the
		// earliest coroutine to finish hides it.
		plusOneHundred.text = "+100";
		plusOneHundred.enabled = true;
		yield return new WaitForSeconds (0.5f);
		plusOneHundred.enabled = false;
	}
	IEnumerator ActivateDeactivateSmoothLandingBonusText(){
		plusOneHundred.text = "+50";
		plusOneHundred.enabled = true;
		yield return new WaitForSeconds (0.5f);
		plusOneHundred.enabled = false;
	}
	IEnumerator ActivateDeactivateHeadshotBonusText(){
		plusOneHundred.text = "+150";
		plusOneHundred.enabled = true;
		yield return new WaitForSeconds (0.5f);
		plusOneHundred.enabled = false;
	}

	//Methods to flash up the "+1" beside the collectible"
	IEnumerator ActivateDeactivateGemPlusOne(){
		plusOne.enabled = true;
		yield return new WaitForSeconds (0.4f);
		plusOne.enabled = false;
	}

	//Method to flash the no gem text onto screen
	IEnumerator FlashNoGemText(){
		noGemText.SetActive (true);
		yield return new WaitForSeconds (1f);
		noGemText.SetActive (false);
	}

	//Method to flash smooth landing text onto screen
	IEnumerator FlashSmoothLandingText(){
		smoothText.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		smoothText.SetActive (false);
	}

	//Method to flash headshot text onto screen
	IEnumerator FlashHeadshotText(){
		headshotText.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		headshotText.SetActive (false);
	}
	IEnumerator ActivateDeactivateTutorialCheckMark(){
		checkMarkTutorial.enabled = true;
		yield return new WaitForSeconds (0.2f);
		checkMarkTutorial.enabled = false;
	}

	//Method to increase the score multiplier of ... the scoremultiplier variable
	public void IncreaseMultiplier(){
		// This adds rather than multiplies. Increases made while double-hooked are later halved:
		// 1.0 ×2 = 2.0, +0.2 = 2.2, /2 = 1.1.
		scoreMultiplier += 0.2f;
	}

	//Method to increase the score multiplier
	public void DoubleHookScoreMultiplier(){
		// Expected to be paired with SingleHookScoreMultiplier. Halving without a prior doubling
		// drops below the base, e.g. 1.0 to 0.5.
		scoreMultiplier *= 2f;
	}

	//Method to decrease the score multiplier
	public void SingleHookScoreMultiplier(){
		scoreMultiplier /= 2f;
	}

	//Method to decrease the number of hearts displayed
	public void RemoveHeart(){
		// Hearts hide from the highest down, and heartCount tracks how many remain visible. The
		// last heart hides without lowering heartCount.
		if (heartCount == 3) {
			heart3.enabled = false;
			heartCount--;
		} else if (heartCount == 2) {
			heart2.enabled = false;
			heartCount--;
		} else if (heartCount == 1) {
			heart1.enabled = false;
		}
	}

	//Method to increase the number of hearts displayed
	public void AddHeart(){
		// AddHP is called even at three hearts, but the display never shows more than three.
		characterControl.AddHP ();
		if (heartCount == 2) {
			heart3.enabled = true;
			heartCount++;
		} else if (heartCount == 1) {
			heart2.enabled = true;
			heartCount++;
		}

	}

	//Method to display the no gem text on the screen
	public void ActivateNoGemText(){
		StartCoroutine (FlashNoGemText ());
	}

	//Method to add to the in game gem count 
	public void AddToGemCount(){
		// Collected gems stay in memory only. They are written to storage in TriggerEndGame.
		StartCoroutine (ActivateDeactivateGemPlusOne ());
		gemCount++;
		gemText.text = " " + gemCount;
	}
	public void GemRewardFromAd(){
		gemCount += 20;
		// Ad rewards are written and flushed at once, so they survive even if the run never ends.
		SecurePlayerPrefs.SetString ("GemBank", gemCount.ToString (), password);
		PlayerPrefs.Save ();
		gemText.text = " " + gemCount;
	}

	public void RefreshGemCount(){
		// Reloads the stored bank and replaces the in-memory count, dropping any gems not yet
		// written.
		int.TryParse (SecurePlayerPrefs.GetString ("GemBank", password), out gemCount);
		gemText.text = " " + gemCount;
	}

	//Method to return the score
	public float GetScore(){
		return scoreCount;
	}

	//Method to toggle background music on and off
	public void VolumeOnVolumeOff(){
		if (volumeActive) {
			volumeActive = false;
			volumeOn.enabled = false;
			volumeOff.enabled = true;
		} else {
			volumeActive = true;
			volumeOn.enabled = true;
			volumeOff.enabled = false;
		}
	}

	//Method to set the control scheme
	public void DefaultControls(){
		characterControl.SwapControls (0);
		checkMarkLeft.enabled = true;
		checkMarkRight.enabled = false;
	}

	//Method to set the swapped control scheme
	public void SwappedControls(){
		characterControl.SwapControls (1);
		checkMarkLeft.enabled = false;
		checkMarkRight.enabled = true;
	}

	//Method to trigger the KnightScoreBonus
	public void KnightScoreBonus(){
		StartCoroutine (ActivateDeactivateKnightBonusText ());
		scoreCount += 100f;
	}

	//Method to trigger the SmoothLandingScoreBonus
	void SmoothLandingScoreBonus(){
		StartCoroutine (ActivateDeactivateSmoothLandingBonusText ());
		scoreCount += 50f;
	}

	//Method to trigger the HeadshotScoreBonus
	void HeadshotScoreBonus(){
		StartCoroutine (ActivateDeactivateHeadshotBonusText ());
		scoreCount += 150f;
	}

	//Method to toggle the vibration check mark
	public void VibrationCheckMarkEnableDisable(){
		if (checkMarkVibration.enabled) {
			checkMarkVibration.enabled = false;
		} else {
			checkMarkVibration.enabled = true;
		}
		PlayerPrefs.SetInt ("vibrationsettings", checkMarkVibration.enabled ? 0 : 1);
	}

	//Method to reset the tutorial, player wont skip it next time they play
	public void ResetTutorial(){
		// Only the field changes here. StartGame reads it to choose the tutorial piece.
		tutorialSetting = 0;
		StartCoroutine (ActivateDeactivateTutorialCheckMark ());
	}

	//Methods to trigger the tutorial text when the player reaches it
	public void SetTutorialPanel(bool tf){
		tutorialPanel.SetActive (tf);
	}
	public void DeactivateTutorial(){
		tutorialPanel.SetActive (false);
		PlayerPrefs.SetInt ("tutorial", 1);
	}
	public void SetTutorialTextToSwing(){
		tutorialText.text = "Tap the left side of screen again to engage your hook! \n Don't forget, timing is important";
	}
	public void SetTutorialTextToBreak(){
		tutorialText.text = "Tap the left side of the screen once more to break your hook! \n Timing is even more important here";
	}
	public void SetTutorialTextToShoot(){
		tutorialText.text = "Tap the right hand side of the screen to shoot! \n Some enemies require two shots instead of one";
		tutorialKnightInfo.SetActive (true);
	}
	public void SetTutorialTextToGoodbye(){
		tutorialKnightInfo.SetActive (false);
		tutorialTextBoxSmall.SetActive (false);
		tutorialTextBoxLarge.SetActive (true);
	}
	public void SetDoubleHookTutorialText(){
		tutorialTextBoxSmall.SetActive (false);
		tutorialTextBoxLarge.SetActive (false);
		tutorialDoubleHookText.SetActive (true);

	}

	//Method to trigger the end game screen, plays during dialog sequence for a dramatic effect. Disables UI
	public void TriggerEndGame(){
		// Setting endGame stops score growth and starts the high-score check on the next Update.
		endGame = true;
		pauseButton.SetActive (false);
		heart1.enabled = false;
		heart2.enabled = false;	
		heart3.enabled = false;
		gemText.enabled = false;
		gem.enabled = false;
		score.enabled = false;
		blurCamerea.enabled = true;
		modelCamera.enabled = false;
		endGamePanel.SetActive(true);
		// Writes the run's gem total into the encrypted bank.
		SecurePlayerPrefs.SetString ("GemBank", gemCount.ToString (), password);
	}

	//Trigger the appearance menu
	public void TriggerCharacterApperanceMenu(){
		tapToStartDetectionArea.SetActive (false);
		modelCamera.enabled = true;
		mainScreen = false;
		heart1.enabled = false;
		heart2.enabled = false;	
		heart3.enabled = false;
		gemText.enabled = false;
		gem.enabled = false;
		score.enabled = false;
		gameTitle.enabled = false;
		startText.enabled = false;
		blurCamerea.enabled = true;
		characterApperancePanel.SetActive (true);
		shop.SetActive (false);
		help.SetActive (false);
		volume.SetActive (false);
	}

	//Trigger the ingame settings menu
	public void TriggerSettingsMenu(){
		tapToStartDetectionArea.SetActive (false);
		mainScreen = false;
		heart1.enabled = false;
		heart2.enabled = false;	
		heart3.enabled = false;
		gemText.enabled = false;
		gem.enabled = false;
		score.enabled = false;
		gameTitle.enabled = false;
		startText.enabled = false;
		blurCamerea.enabled = true;
		modelCamera.enabled = false;
		shop.SetActive (false);
		help.SetActive (false);
		volume.SetActive (false);
		settingsPanel.SetActive (true);
	}

	//Trigger the start screen, which is normally on
	public void TriggerStartScreen(){
		tapToStartDetectionArea.SetActive (true);
		mainScreen = true;
		blurCamerea.enabled = false;
		characterApperancePanel.SetActive (false);
		settingsPanel.SetActive (false);
		gameTitle.enabled = true;
		startText.enabled = true;
		gemText.enabled = true;
		gem.enabled = true;
		modelCamera.enabled = false;
		shop.SetActive (true);
		help.SetActive (true);
		volume.SetActive (true);
	}

	//Method to trigger smooth landing
	public void TriggerSmoothLanding(){
		// Bonuses are ignored while on the main screen or in menus.
		if (!mainScreen) {
			Vector3 globalPos = player.transform.position;
			Vector3 localPos = Camera.main.WorldToScreenPoint (globalPos);
			// The offset is in screen pixels, placing the text 25 px below the player's screen
			// position.
			smoothText.transform.position = new Vector3 (localPos.x, localPos.y - 25f, localPos.z);
			StartCoroutine (FlashSmoothLandingText ());
			SmoothLandingScoreBonus ();
		}
	}

	//Method to trigger headshot
	public void TriggerBoomHeadshot(Vector3 enemyPosition){
		if (!mainScreen) {
			Vector3 localPos = Camera.main.WorldToScreenPoint (enemyPosition);
			// Places the text 80 px above the enemy's screen position.
			headshotText.transform.position = new Vector3 (localPos.x, localPos.y + 80f, localPos.z);
			StartCoroutine (FlashHeadshotText ());
			HeadshotScoreBonus ();
		}
	}

	//Method for pausing the game
	public void PauseGame(){
		// With timeScale 0, Time.deltaTime is 0, so scoring and WaitForSeconds-based flashes
		// freeze. Input is locked separately.
		Time.timeScale = 0;
		characterControl.LockControls ();
		pauseButton.SetActive (false);
		unpauseButton.SetActive (true);
		pausePanel.SetActive (true);
	}

	//Method to unpause the game
	public void UnpauseGame(){
		Time.timeScale = 1;
		characterControl.UnlockControls ();
		pauseButton.SetActive (true);
		unpauseButton.SetActive (false);
		pausePanel.SetActive (false);
	}

	public void RestartGame(){
		// Play count is incremented and flushed before the scene reloads, because reloading resets
		// every field here.
		int.TryParse (SecurePlayerPrefs.GetString ("playCount", password), out playCount);
		playCount++;
		SecurePlayerPrefs.SetString ("playCount", playCount.ToString (), password);
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("HookRunner");
	}

	//Shares score to Facebook, ships score as a string as that is what the functions intake
	public void ShareScoreToFacebook(){
		// This truncates scoreCount itself, not just the shared text. For example, 1234.7 becomes
		// 1234 and is sent as "1234".
		scoreCount = (int)scoreCount;
		fbFunctions.ShareToFB (scoreCount.ToString ());
	}

	//Method to update score every frame
	void  Update () {
		// "N0" rounds to no decimals and adds group separators, e.g. 1234.6 shows as "1,235". The
		// text is set before this frame's increase, so it trails by one frame.
		score.text = scoreCount.ToString ("N0");

		//Calculations for updating score based on time spent alive
		if (startGame && !endGame) {
			// Score grows by 10 points per second of scaled time, times the multiplier. For
			// example, 1.5 s at a multiplier of 2.0 adds 30 points.
			scoreCount += (Time.deltaTime * 10f * scoreMultiplier);
		}

		//Calculations for saving high score
		if (endGame) {
			//New high score code
			if (scoreCount > currentHighScore && !scoreDisplayed) {
				scoreDisplayed = true;
				// Truncate before saving so the stored string is a whole number. int.TryParse
				// fails on text like "1234.5" and leaves the high score at 0.
				scoreCount = (int)scoreCount;
				SecurePlayerPrefs.SetString ("HighScore", scoreCount.ToString (), password);
				endGamePanel.GetComponent<PanelControl> ().NewHighScore ();
			}
			//Same high score code
			if (scoreCount <= currentHighScore && !scoreDisplayed) {
				scoreDisplayed = true;
				endGamePanel.GetComponent<PanelControl> ().SameHighScore (scoreCount);
			}
		}

	}
} //UIControl
//**************************************************************************************************************************
public class MultiKeyDictionary <T1,T2,T3> : Dictionary<T1, Dictionary<T2,T3>>{
	/// <summary>
	/// This hides the base indexer and only applies through a MultiKeyDictionary reference. Reading
	/// a missing key adds an empty inner dictionary, so lookups grow the outer map.
	/// </summary>
	public new Dictionary<T2,T3> this[T1 key]
	{
		get 
		{ 
			if(!ContainsKey(key))
				Add (key, new Dictionary<T2, T3>());

			Dictionary<T2,T3> dictionary;
			TryGetValue(key, out dictionary);

			return dictionary;
		}
	}
	/// <summary>
	/// Checks both keys without creating an entry, unlike the indexer. A missing outer key returns
	/// false.
	/// </summary>
	public bool ContainsKey(T1 key1, T2 key2){
		Dictionary<T2,T3> dictionary;
		TryGetValue(key1, out dictionary);
		if (dictionary == null)
			return false;

		return dictionary.ContainsKey (key2);
	} 
} //MultiKeyDictionary
