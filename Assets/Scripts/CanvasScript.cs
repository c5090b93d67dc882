/*
 * Runs a level's HUD and its end-of-level flow. The level opens frozen behind the objective
 * dialog, and ButtonOk restarts time and reveals the input panel. Update counts levelTime down,
 * shows whole seconds and calls DiaFailed once the time drops below zero. DiaSuccess and DiaFailed
 * share the isGameOver flag, so whichever runs first sets the result, freezes time and updates the
 * stored score. Turn-signal flags set by the buttons are copied onto the indicator objects every
 * frame, and pause and restart alternate between ad providers using stored flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;

public class CanvasScript : MonoBehaviour {

	public GameObject PauseDia;
	public GameObject LevelFailDia;
	public Text LevelScore;
	public Text TotalScore;

	public Text time;
	public float levelTime;
	private float levelTimeShow;

	public GameObject LevelSuccessDia;
	public Text LevelScoreCmplt;
	public Text TotalScoreCmplt;

	public GameObject ObjectiveDia;
	public GameObject InputPanelDia;

	public static bool IsGamePaused  ;
	public static bool IsGameOver ;

	public Light FrontLight1;
	public Light FrontLight2;
	bool LightCheck;
	int LightInt;

	public GameObject LeftLight;
	public GameObject RightLight;

	private bool RightTurnCheck ;
	private bool LeftTurnCheck;
	private bool NeutralCheck;
	private bool isGameOver;

	// Use this for initialization


	void Awake()
	{
		isGameOver = false;

		AdsTest.InitializAds ();
	
	
	}




	void Start () {

		AdmobAd.Instance ().LoadBannerAd (AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.Bottom);
		AdmobAd.Instance ().ShowBannerAd ();


		AdsTest._LoadChartboostGameOver ();

		LightInt = 0;
		// With the time scale at 0, Time.deltaTime is 0, so the countdown in Update stays still
		// until ButtonOk sets the scale back to 1.
		Time.timeScale = 0f;
		ObjectiveDia.SetActive (true);
		PauseDia.SetActive (false);
		LevelFailDia.SetActive (false);
		LevelSuccessDia.SetActive (false);
		InputPanelDia.SetActive (false);

		FrontLight1.enabled = false;
		FrontLight2.enabled = false;
		LightCheck = false;
		NeutralCheck = false;
	
	}
	
	// Update is called once per frame
	void Update () {

		levelTime -= Time.deltaTime;

		// The cast truncates toward zero, so 12.7 seconds displays as 12.
		levelTimeShow = (int)levelTime;

		// Once the time is negative this runs every frame, but DiaFailed only acts on its first
		// call, and the frozen time scale stops the countdown.
		if (levelTime < 0) {
			DiaFailed();
		}

		time.text = levelTimeShow.ToString ();

		// The indicators follow the flags every frame, so the button handlers only need to change
		// the flags.
		if (LeftTurnCheck == true)
			LeftLight.SetActive (true);


		if (RightTurnCheck == true)
			RightLight.SetActive (true);
	
		if (LeftTurnCheck == false)
			LeftLight.SetActive (false);
		
		if (RightTurnCheck == false)
			RightLight.SetActive (false);
	}

	public void PauseButton()

	{
		Debug.Log ("pauseddddddddddddddddddddd");

		Time.timeScale = 0f;
		IsGamePaused = true;
		PauseDia.SetActive (true);


		// A missing key reads as 0, so the first pause shows a Chartboost interstitial and sets
		// the flag to 1. The next pause shows AdMob and sets it back to 0, and this alternation
		// carries over between sessions.
		if (PlayerPrefs.GetInt ("Lsss") == 0) {
			AdsTest._ShowChartboostIntertitial ();
			PlayerPrefs.SetInt ("Lsss", 1);
		} else {
			AdsTest._ShowAdmobIntertitial();
			PlayerPrefs.SetInt ("Lsss", 0);
		
		}


	}

	public void ButtonOk()
	{
		Time.timeScale = 1f;
		ObjectiveDia.SetActive (false);
		InputPanelDia.SetActive (true);
	}

	public void ButtonBack()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (0);
	}

	public void ButtonResume()
	{
		Time.timeScale = 1f;
		IsGamePaused = false;
		PauseDia.SetActive (false);
	}

	public void ButtonRestart()
	{
		// This uses the same alternation as PauseButton with its own "Lagsss" flag, switching
		// between a Unity ad and an AdMob interstitial.
		if (PlayerPrefs.GetInt ("Lagsss") == 0) {
			StartCoroutine(ShowUnityAdWhenReady());
			PlayerPrefs.SetInt ("Lagsss", 1);
		} else {


			AdsTest._ShowAdmobIntertitial();
			PlayerPrefs.SetInt ("Lagsss", 0);

		}


		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void CaptureScreen()
	{
		// Files are numbered by a stored counter, so a counter of 3 writes "Screen 3.png" and
		// moves the counter to 4. The 2 asks for a screenshot at twice the screen resolution.
		Application.CaptureScreenshot("Screen " + PlayerPrefs.GetInt("CaptureScreen") +  ".png",2);
		PlayerPrefs.SetInt("CaptureScreen",PlayerPrefs.GetInt("CaptureScreen")+1);
	}

	public void FrontLightsOnOff()
	{
		Debug.Log (LightInt);

		// LightInt starts at 0, so the first press only turns the lights off (already off) and
		// sets it to 2. The next presses then give range 30, then range 15, then off again.
		if (LightInt == 2) {
			FrontLight1.enabled = true ;
			FrontLight2.enabled = true ;
			FrontLight1.range = 30f ;
			FrontLight2.range = 30f ;
				LightInt--;
		} else if (LightInt == 1) {
			FrontLight1.enabled = true ;
			FrontLight2.enabled = true ;
			FrontLight1.range = 15f ;
			FrontLight2.range = 15f ;
			LightInt--;
		}
		else if (LightInt == 0) {
			FrontLight1.enabled = false ;
			FrontLight2.enabled = false ;
			LightInt = 2;
		}
	
	}

	public void LeftTurn()
	{

		// Turning on one side clears the other, so only one indicator blinks unless ButtonNeutral
		// sets both.
		LeftTurnCheck = !LeftTurnCheck;
		RightTurnCheck = false;
		
	}

	public void RightTurn()
	{

		RightTurnCheck = !RightTurnCheck ;
		LeftTurnCheck = false;

	}

	public void ButtonNeutral()
	{

		// Each press switches hazard mode, lighting or clearing both indicators together.
		NeutralCheck = !NeutralCheck	;

		if (NeutralCheck == true) {
			RightTurnCheck = true;
			LeftTurnCheck = true;
		} else {
				RightTurnCheck = false;
				LeftTurnCheck = false;
		}
	
	}




	public void DiaSuccess()
	{


		// The shared isGameOver flag makes success and failure exclusive, so the 200 reward and
		// the level unlock are granted once per level.
		if (isGameOver == false) {
				isGameOver = true;
			Time.timeScale = 0f;
			LevelSuccessDia.SetActive (true);

			LevelScoreCmplt.text = "200";
			PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + 200);
			TotalScoreCmplt.text = PlayerPrefs.GetInt ("TotalScore").ToString ();

			// Each success raises the stored "LockLevels" counter by one.
			PlayerPrefs.SetInt ("LockLevels", PlayerPrefs.GetInt ("LockLevels") + 1);
		
			AdsTest._ShowAdmobIntertitial ();
		}



	}

	public void DiaFailed()
	{

		if (isGameOver == false) {
				isGameOver = true;
			Time.timeScale = 0f;
		LevelFailDia.SetActive (true);

			LevelScore.text = "0";
			TotalScore.text = PlayerPrefs.GetInt ("TotalScore").ToString ();

			AdsTest._ShowAdmobIntertitial ();
		}
		

	}

	public void ButtonNext()
	{
		// Loads the scene with the next build index after the current one.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	/// <summary>
	/// Checks every half second until Unity Ads reports it is ready, then shows the ad.
	/// </summary>
	private IEnumerator ShowUnityAdWhenReady() {
		while (!Advertisement.IsReady ())
			yield return new WaitForSeconds (0.5f);
		
		Advertisement.Show ();
	}
}
