/*
 * Runs one level's gameplay UI. It tracks the player's lives and stars, shows the lose, win and
 * pause panels, and sends their buttons to retry, checkpoint, next level or menu. Lives and stars
 * pass through GameController.instance, so a scene reload after a death resumes with the same
 * counts. A start from the level menu, a retry or the next level resets them to 4 lives and 0
 * stars. Before changing scene, the leaving methods clear a fixed set of PlayerPrefs keys and, on
 * counters kept in GameController, may show an Appodeal interstitial or rewarded video whose
 * callbacks return to this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;



public class gamePlayController : MonoBehaviour, IRewardedVideoAdListener {

	/// <summary>
	/// Set by CreateInstance to the first controller that runs Awake; later instances leave it
	/// unchanged.
	/// </summary>
	public static gamePlayController instance;

	public Text liveText,starText,pauseTImeloadedLevelText,loseTimeLiveText;
	public int playerLives,playerStar;
	/// <summary>
	/// Set by pausegame and cleared by resumeGame; pausegame reads it again after its wait.
	/// </summary>
	bool isGamePaused;
	bool hasLevelBegan;
	public GameObject PausePanel,WinPanel,LostPanel;
	public bool levelInProgress;
	public GameObject coll;
	public Button leftBtn, RightBtn, JumpBtn,pauseBtn,checkPointBtn,watchVdoBtn;
	public Button winRetryBtn,winMenuBtn,winNextlvlbtn;
	public Image lifeIcon,videoHighliter, Cplock;

	Animator winPanelAnim,lostPanelAnim;

	//OverLay Elements
	public GameObject gold,silver,bronce,winGParticale,winSParticale,winBParticale;
	string appKey = "YOUR_APPODEAL_APP_KEY";
	AudioSource uiAudio;

	/// <summary>
	/// Both panels must carry an Animator. Auto-caching rewarded videos lets Appodeal.isLoaded turn
	/// true by the time PlayerDied checks it, and registering this object routes every
	/// rewarded-video result to the callbacks below.
	/// </summary>
	private void Awake()
	{
		CreateInstance ();
		winPanelAnim= WinPanel.GetComponent<Animator> ();
		lostPanelAnim = LostPanel.GetComponent<Animator> ();
		uiAudio = gameObject.AddComponent<AudioSource> ();

		Appodeal.initialize (appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO);
		Appodeal.setAutoCache (Appodeal.REWARDED_VIDEO, true);
		Appodeal.setRewardedVideoCallbacks (this);
	}

	// Use this for initialization
	void Start () {
		InitializeGameplayController ();
		Debug.Log (GameController.instance.currentLevel);
	}
	// Update is called once per frame
	void Update () {
		// Texts are rebuilt every frame. The color is yellow at exactly 10 stars and gray at 7 to
		// 9; below 7 it is left as it is.
		starText.text = "Stars "+playerStar+"/10";
		liveText.text = "x"+playerLives;
		if (playerStar == 10) {
			starText.color = Color.yellow;
		}
		else if (playerStar >= 7) {
			starText.color = Color.gray;
		}
	}

	void CreateInstance()
	{
		if (instance == null) {
			instance = this;
		}
	}

	void InitializeGameplayController()
	{
		// With the flag set, counts start fresh and the flag is cleared, so the next reload in
		// this level takes the else branch and keeps the counts.
		if (GameController.instance.isGameStartedFromLevelMenu) { //if game started for first time from level selection menu or by clicking next level or any retry button
			playerStar = 0;
			playerLives = 4;

			GameController.instance.currentStar = playerStar;
			GameController.instance.currentLives = playerLives;
			GameController.instance.isGameStartedFromLevelMenu = false;
			PlayerPrefs.SetInt ("Cp", 0);
		} else { // if game started as reload when u die
			playerStar = GameController.instance.currentStar;
			playerLives = GameController.instance.currentLives;
		}
	}

	public void PlayerDied()
	{
		// Counts are written to GameController here because the lose-panel buttons reload the
		// scene and InitializeGameplayController reads them back. For example, 4 lives becomes 3
		// with the checkpoint button open; 1 becomes 0, which locks the checkpoint and offers the
		// video only if one is loaded.
		playerLives--;
		BgAudioSourse.instance.musicStop();
		GameController.instance.currentLives = playerLives;
		GameController.instance.currentStar = playerStar;
		pauseBtn.interactable = false;
		loseTimeLiveText.text="Life=" + playerLives;

		if (playerLives <=	0){
			checkPointBtn.interactable = false;
			Cplock.enabled = true;
			// Listeners are cleared first so repeated deaths do not stack extra show calls on the
			// button.
			watchVdoBtn.onClick.RemoveAllListeners ();
				watchVdoBtn.onClick.AddListener (() => {
					canShowRewardvdo ();
				});

			if(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO)){
				watchVdoBtn.interactable = true;
				videoHighliter.enabled = true;
			}else{
				watchVdoBtn.interactable = false;
				videoHighliter.enabled = false;
			}
		}else{
			checkPointBtn.interactable = true;
			watchVdoBtn.interactable = false;
			videoHighliter.enabled = false;
			Cplock.enabled = false;
		}
			StartCoroutine (LostPanelStart ());
	}

	/// <summary>
	/// These waits use scaled time. The watchAD animation and lose sound play only at exactly 0
	/// lives with the video button enabled.
	/// </summary>
	IEnumerator LostPanelStart()
	{
		leftBtn.gameObject.SetActive (false);
		RightBtn.gameObject.SetActive (false);
		JumpBtn.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		lifeIcon.gameObject.SetActive (false);
		LostPanel.SetActive (true);
			yield return new WaitForSeconds (0.7f);
		if (playerLives == 0 && watchVdoBtn.interactable) {
			
			lostPanelAnim.Play ("watchAD");
			uiAudio.PlayOneShot (soundManger.instance.LevelLose);
		}
	}

	public void levelFinish()
	{
		// The win buttons stay disabled until the end of LevelCompleted, about 2.7 seconds later
		// (0.5 + 1 + 1.2).
		winRetryBtn.interactable = false;
		winNextlvlbtn.interactable = false;
		winMenuBtn.interactable = false;
		StartCoroutine(LevelCompleted ());
	}

	IEnumerator LevelCompleted()
	{
		PlayerPrefs.SetInt ("Star1", 0);
		PlayerPrefs.SetInt ("Star2", 0);
		PlayerPrefs.SetInt ("Star3", 0);
		PlayerPrefs.SetInt ("Star4", 0);
		PlayerPrefs.SetInt ("Star5", 0);
		PlayerPrefs.SetInt ("Star6", 0);
		PlayerPrefs.SetInt ("Star7", 0);
		PlayerPrefs.SetInt ("Star8", 0);
		PlayerPrefs.SetInt ("Star9", 0);
		PlayerPrefs.SetInt ("Star10", 0);
		PlayerPrefs.SetInt ("Life1", 0);
		PlayerPrefs.SetInt ("Life2", 0);
		PlayerPrefs.SetInt ("Cp",0);


		BgAudioSourse.instance.musicStop();
		// Medal flags use currentLevel - 1, so levels count from 1. For example, 8 stars marks
		// silver; the last branch takes any count from 0 to 6.
		if (playerStar == 10) {
			GameController.instance.isGold [GameController.instance.currentLevel - 1] = true;
		} else if (playerStar >= 7) {
			GameController.instance.isSilver [GameController.instance.currentLevel - 1] = true;
		} else if (playerStar >= 0) {
			GameController.instance.isBronce [GameController.instance.currentLevel - 1] = true;
		}
		pauseBtn.interactable = false;
		pauseBtn.gameObject.SetActive (false);

		// Because levels are 1-based, currentLevel is also the array index of the following level;
		// the bound check stops the unlock after the last entry.
		int unlockedLevel = GameController.instance.currentLevel;
		if (unlockedLevel < GameController.instance.forestlevels.Length) {
			GameController.instance.forestlevels [unlockedLevel] = true;

		}
		uiAudio.PlayOneShot (soundManger.instance.LevelWin);
		GameController.instance.Save ();
		yield return StartCoroutine(MyCouroutine.WaitForRealSeconds (0.5f));
		levelInProgress = false;
			leftBtn.gameObject.SetActive(false);
			RightBtn.gameObject.SetActive(false);
			JumpBtn.gameObject.SetActive(false);
			WinPanel.SetActive(true);
		yield return StartCoroutine(MyCouroutine.WaitForRealSeconds(1f));
		// Same thresholds as the medal flags above, so the shown medal matches the saved one.
		if (playerStar == 10) {
			gold.SetActive (true);
			winPanelAnim.Play ("Gold");
		} else if (playerStar >= 7) {
			silver.SetActive (true);
			winPanelAnim.Play ("Silver");
		} else {
			bronce.SetActive (true);
			winPanelAnim.Play ("Bronce");
		}
		yield return StartCoroutine(MyCouroutine.WaitForRealSeconds (1.2f));
		uiAudio.PlayOneShot (soundManger.instance.medal);
		if (playerStar == 10) {
			Instantiate (winGParticale, gold.transform.position, Quaternion.identity);
			Debug.Log ("gold");
		} else if (playerStar >= 7) {
			Instantiate (winSParticale,silver.transform.position,Quaternion.identity);
			Debug.Log ("silver");
		} else {
			Instantiate (winBParticale, bronce.transform.position, Quaternion.identity);
			Debug.Log ("bronce");
		}


		winRetryBtn.interactable = true;
		winNextlvlbtn.interactable = true;
		winMenuBtn.interactable = true;
	}
	public void NextLevel()
	{
		// Starting from 0, the third call reaches 3 and shows an ad, then resets to 1, so after
		// that every second call shows one.
		GameController.instance.winintersitialAd++;
		if (GameController.instance.winintersitialAd == 3) {
			GameController.instance.winintersitialAd = 1;
			this.DieTimeRewardVdoAd (); 
		}
		GameController.instance.isGameStartedFromLevelMenu = true;
		GameController.instance.musicTime = 0f;

		PlayerPrefs.SetInt ("Star1", 0);
		PlayerPrefs.SetInt ("Star2", 0);
		PlayerPrefs.SetInt ("Star3", 0);
		PlayerPrefs.SetInt ("Star4", 0);
		PlayerPrefs.SetInt ("Star5", 0);
		PlayerPrefs.SetInt ("Star6", 0);
		PlayerPrefs.SetInt ("Star7", 0);
		PlayerPrefs.SetInt ("Star8", 0);
		PlayerPrefs.SetInt ("Star9", 0);
		PlayerPrefs.SetInt ("Star10", 0);
		PlayerPrefs.SetInt ("Life1", 0);
		PlayerPrefs.SetInt ("Life2", 0);
		PlayerPrefs.SetInt ("Cp",0);
		GameController.instance.checkpoinPos = new Vector3 (-10, 4, 0);
		// Either branch sets currentLevel to the incremented value and loads the scene named Level
		// plus it; from level 2 this loads Level3.
		int nextLevel=GameController.instance.currentLevel;
		nextLevel++;
		if(nextLevel < GameController.instance.forestlevels.Length ){
			GameController.instance.currentLevel = nextLevel;
			SceneManager.LoadScene ("Level" + nextLevel);

		}
		if (nextLevel >= GameController.instance.forestlevels.Length) {
			Debug.Log ("adafaf");
			GameController.instance.currentLevel = nextLevel;
			SceneManager.LoadScene ("Level" + nextLevel);
		}
		Appodeal.hide(Appodeal.BANNER);
	}
	public void PauseGame()
	{
		StartCoroutine (pausegame ());
	}
	public void ResumeGame()
	{
		StartCoroutine (resumeGame ());
	}
	IEnumerator pausegame()
	{
		isGamePaused = true;
		pauseBtn.interactable = false;
		PausePanel.SetActive (true);
		pauseTImeloadedLevelText.text = SceneManager.GetActiveScene ().name;

		yield return new WaitForSeconds (1);
		// The one-second wait runs before time is frozen because WaitForSeconds counts scaled
		// time; with timeScale already at 0 the wait would never end and the pause panel would get
		// no frames to animate in. A resume during the wait cancels the freeze.
		if (isGamePaused) {
			Time.timeScale = 0;
		}
	}
	IEnumerator resumeGame()
	{
		// Time is restored first so the 1.2-second scaled wait can finish while the out animation
		// plays; the panel is disabled only afterwards.
		isGamePaused = false;
		Time.timeScale = 1;
		PausePanel.GetComponent<Animator> ().Play ("PausePanelOut");
		yield return new WaitForSeconds (1.2f);
		pauseBtn.interactable = true;
		PausePanel.SetActive (false);
	}
	public void ReloadLevel()
	{
		// The time scale is reset because this can be reached from the pause panel while time is
		// frozen.
		Time.timeScale = 1;
		Appodeal.hide (Appodeal.BANNER);
		// The counter goes 0, 1, 2; at 2 it resets and an interstitial shows if loaded, so every
		// second retry shows one.
		GameController.instance.retryIntersitialAd++;
		if (GameController.instance.retryIntersitialAd == 2) {
			GameController.instance.retryIntersitialAd = 0;
			Showintertial ();
		}

		PlayerPrefs.SetInt ("Cp",0);
		GameController.instance.checkpoinPos = new Vector3 (-10, 0, 0);
		// Setting this flag makes the reloaded scene start over at 4 lives and 0 stars.
		GameController.instance.isGameStartedFromLevelMenu = true;
		PlayerPrefs.SetInt ("Star1", 0);
		PlayerPrefs.SetInt ("Star2", 0);
		PlayerPrefs.SetInt ("Star3", 0);
		PlayerPrefs.SetInt ("Star4", 0);
		PlayerPrefs.SetInt ("Star5", 0);
		PlayerPrefs.SetInt ("Star6", 0);
		PlayerPrefs.SetInt ("Star7", 0);
		PlayerPrefs.SetInt ("Star8", 0);
		PlayerPrefs.SetInt ("Star9", 0);
		PlayerPrefs.SetInt ("Star10", 0);
		PlayerPrefs.SetInt ("Life1", 0);
		PlayerPrefs.SetInt ("Life2", 0);
		PlayerPrefs.SetInt ("Cp",0);
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Neither the flag nor Cp is touched, so the reload resumes with the counts PlayerDied saved.
	/// </summary>
	public void reloadLastCheckPoint()
	{
		Time.timeScale = 1;
		Appodeal.hide (Appodeal.BANNER);
		GameController.instance.chekpointintertialAd++;
		// At 2 an interstitial shows. At 4 a rewarded video shows, or else an interstitial, and
		// the counter goes back to 0. Calls 1 and 3 show nothing.
		if (GameController.instance.chekpointintertialAd == 2) {
			Showintertial ();
			Debug.Log ("gggggggg");


		}else if (GameController.instance.chekpointintertialAd == 4) {
			GameController.instance.chekpointintertialAd = 0;
			this.DieTimeRewardVdoAd (); 
		}
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void pauseReloadLastCheckPoint()
	{
		Time.timeScale = 1;
		Appodeal.hide (Appodeal.BANNER);
		// The counter is raised, but the interstitial shows on every call if one is loaded.
		GameController.instance.menucpIntertial++;
		Showintertial ();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void goToMenU()
	{
		Appodeal.hide (Appodeal.BANNER);
		Time.timeScale = 1;//resume
		GameController.instance.musicTime = 0f;
		GameController.instance.checkpoinPos = new Vector3 (-10, 0, 0);
		PlayerPrefs.SetInt ("Cp",0);
		PlayerPrefs.SetInt ("Star1", 0);
		PlayerPrefs.SetInt ("Star2", 0);
		PlayerPrefs.SetInt ("Star3", 0);
		PlayerPrefs.SetInt ("Star4", 0);
		PlayerPrefs.SetInt ("Star5", 0);
		PlayerPrefs.SetInt ("Star6", 0);
		PlayerPrefs.SetInt ("Star7", 0);
		PlayerPrefs.SetInt ("Star8", 0);
		PlayerPrefs.SetInt ("Star9", 0);
		PlayerPrefs.SetInt ("Star10", 0);
		PlayerPrefs.SetInt ("Life1", 0);
		PlayerPrefs.SetInt ("Life2", 0);
		// Build index 0 is loaded instead of a scene name.
		SceneManager.LoadScene(0);

	}
	//--------LoadingVdO---------
	public void  failedToLaodVideo()
	{
		loseTimeLiveText.text = "Conn.Error";
		// Disabling the button leaves the player with the other lose-panel buttons.
		watchVdoBtn.interactable = false;
		videoHighliter.enabled = false;
	}
	public void videoSkipped()
	{
		loseTimeLiveText.text = "Sorry.U skipped";
		watchVdoBtn.interactable = false;
		videoHighliter.enabled = false;
	}
	// The ad SDK calls these when the rewarded video ends: the lives come only for one watched
	// to its end.
	public void onRewardedVideoFinished(double amount, string name)
	{
		videoWatchRewarded ();
	}
	public void onRewardedVideoClosed(bool finished)
	{
		// A finished video does nothing here; its reward comes through onRewardedVideoFinished.
		if (!finished) {
			videoSkipped ();
		}
	}
	public void videoWatchRewarded()
	{
		StartCoroutine (videoWatchedA ());
	}
	IEnumerator videoWatchedA()
	{
		// The current counts are copied before adding 2, and only GameController's lives change,
		// not playerLives. From 0 lives the text shows Life=2, and the reopened checkpoint reload
		// resumes with those lives.
		GameController.instance.currentLives = playerLives;
		GameController.instance.currentStar = playerStar;
		GameController.instance.currentLives += 2;
		yield return new WaitForSeconds (0.5f);
		loseTimeLiveText.text = "Succesfull";
		yield return new WaitForSeconds (0.6f);
		loseTimeLiveText.text = "Life=" + GameController.instance.currentLives;
		Cplock.enabled = false;
		checkPointBtn.interactable = true;
		watchVdoBtn.interactable = false;
		videoHighliter.enabled = false;
	}

	public void ShowBannerAd() {
		// Readiness is checked for BANNER, but the banner shows at the top position.
		if (Appodeal.isLoaded (Appodeal.BANNER)) {
			Appodeal.show (Appodeal.BANNER_TOP);
		}
	}
	public void Showintertial() {
		if (Appodeal.isLoaded (Appodeal.INTERSTITIAL)) {
			Appodeal.show (Appodeal.INTERSTITIAL);
		}
	}

	/// <summary>
	/// No load check is made here; PlayerDied enables the button only when a video is loaded.
	/// </summary>
	public void canShowRewardvdo() 
	{	
		Appodeal.show (Appodeal.REWARDED_VIDEO);
	}
	/// <summary>
	/// Because this object is the rewarded-video listener, a video finished from here also runs
	/// videoWatchedA.
	/// </summary>
	public void DieTimeRewardVdoAd(){
		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
			Appodeal.show (Appodeal.REWARDED_VIDEO);
		}
		else{
			Showintertial ();
		}
	}
}
