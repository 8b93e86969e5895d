/*
 * Runs a level. Start spawns the car chosen in the selection preferences at inst_point, and Update
 * counts the timer down, copies the checkpoint count from PlayerManager and reacts to the static
 * completion and failure flags that PlayerManager sets from triggers. Completion records the
 * level's unlock key and a 500 coin reward, and failure clears the reward; both show their panel,
 * show ads once and slow time to 0.001. Public methods serve the pause, restart, navigation,
 * steering mode and camera buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Ads_Plugin_By_Ixrotor;

public class GameManager : MonoBehaviour {

	public GameObject PausePanel;
	public GameObject FailPanel;
	public GameObject CompletePanel;
	public GameObject  Controlpanel;
	/// <summary>
	/// These are static so PlayerManager can set them, and Start clears them because statics
	/// survive scene reloads.
	/// </summary>
	public static bool ismissionComplete;
	public static bool ismissionFail;
	public bool isPause;
	public static bool tilt;
	public static bool steeringwheel;
	public static bool LRbtn;
	public GameObject[] Checkpoints;
	public GameObject compactcar;
	public GameObject jeep;
	public GameObject pickup;
	public GameObject bmw;
	public GameObject inst_point;
	public bool once;
	/// <summary>
	/// Guards the ad calls so they run once per completion, failure or pause; Pause resets it on
	/// resume.
	/// </summary>
	public bool adBool;

	public int Cp_no;
	public int Prev_Cp_no;
	float seconds;
	float minutes;
	public float timer;
	public Text timertext;
	public Text Coinscore;
	public GameObject playercar;


	// Use this for initialization
	void Start () {

		Plugins_Initilization.Remove_AdmobBanner_Med_BR();
		adBool = true;
		playercar = GameObject.FindGameObjectWithTag ("PlayerCar");
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		FailPanel.SetActive (false);
		CompletePanel.SetActive (false);
		Controlpanel.SetActive (false);
		ismissionComplete = false;
		ismissionFail = false;
		Cp_no = 0;
		if (PlayerPrefs.GetInt ("Compact") == 1) {
			Instantiate (compactcar, inst_point.transform.position, inst_point.transform.rotation);
		}
		if (PlayerPrefs.GetInt ("Jeep") == 1) {
			Instantiate (jeep, inst_point.transform.position, inst_point.transform.rotation);
		} 
		if (PlayerPrefs.GetInt ("Pickup") == 1) {
			Instantiate (pickup, inst_point.transform.position, inst_point.transform.rotation);
		} 
		if (PlayerPrefs.GetInt ("Bmw") == 1) {
			Instantiate (bmw, inst_point.transform.position, inst_point.transform.rotation);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		Coinscore.text = "Coins : $ " + PlayerPrefs.GetInt ("coinscore");
		// Looked up again each frame, so a tagged car spawned in Start after the first lookup is
		// still found for camchange.
		playercar = GameObject.FindGameObjectWithTag ("PlayerCar");
		Cp_no = PlayerManager.Cp_no;
		if (ismissionComplete) {
			// Scene names map to the unlock keys L1 to L8, which LevelSelectionManager reads.
			if (Application.loadedLevelName == "Scene 01") {
				PlayerPrefs.SetInt ("L1", 1);
			}
			if (Application.loadedLevelName == "Scene 02") {
				PlayerPrefs.SetInt ("L2", 1);
			}
			if (Application.loadedLevelName == "Scene 03") {
				PlayerPrefs.SetInt ("L3", 1);
			}
			if (Application.loadedLevelName == "Scene 04") {
				PlayerPrefs.SetInt ("L4", 1);
			}
			if (Application.loadedLevelName == "Scene 05") {
				PlayerPrefs.SetInt ("L5", 1);
			}
			if (Application.loadedLevelName == "scene06") {
				PlayerPrefs.SetInt ("L6", 1);
			}
			if (Application.loadedLevelName == "scene07") {
				PlayerPrefs.SetInt ("L7", 1);
			}
			if (Application.loadedLevelName == "scene08") {
				PlayerPrefs.SetInt ("L8", 1);
			}
			CompletePanel.SetActive (true);
			
			
			if(adBool){
				Plugins_Initilization.Show_HeyZap_Interstitial();
				Plugins_Initilization.Show_AdmobBanner_Med_BR();				
				adBool = false;
			}
			// Runs every frame while the level is complete, so the reward stays 500 rather than
			// piling up. CarSelectionManager later moves it into coins1.
			PlayerPrefs.SetInt ("coinscore", 500);
			// Time is slowed to 0.001 rather than stopped; the loading scene and menus set it back
			// to 1.
			Time.timeScale=0.001f;
			
		} 
		if (ismissionFail) {
			
			FailPanel.SetActive (true);
			

			if (adBool) {
				Plugins_Initilization.Show_HeyZap_Interstitial ();
				Plugins_Initilization.Show_AdmobBanner_Med_BR ();				
				adBool = false;
			}
			Time.timeScale=0.001f;
			PlayerPrefs.SetInt ("coinscore", 0);
		}
		
		
		// Limiting timer seconds to 59.
		if (!ismissionComplete) {
			timer -= Time.deltaTime;
			
			// For example, a timer of 125.4 gives minutes 2 and seconds 5.4, shown as TIMER: 2
			// :05.
			minutes= Mathf.Floor (timer / 60);
			seconds = timer % 60;
			// Without this clamp a value such as 59.7 would round to 60 in the {1:00} format.
			if (seconds>59) {
				seconds=59;
			}
			if (timer <= 0) {
				ismissionFail = true;

			}
		
			timertext.text = string.Format ("TIMER: {0:0} :{1:00}", minutes, seconds);
		}

	}
	
	public void Pause()
	{
		// The same button pauses and resumes; resuming re-arms adBool and hides the banner.
		isPause = !isPause;
		if (isPause) {
			
			PausePanel.SetActive (true);
			
			if(adBool){
				Plugins_Initilization.Show_Unity_Interstital();
				Plugins_Initilization.Show_AdmobBanner_Med_BR();				
				adBool = false;
			}
			Time.timeScale = 0.001f;
		}
		
		
		if (!isPause) {
			
			adBool = true;
			Plugins_Initilization.Remove_AdmobBanner_Med_BR();
			Time.timeScale = 1;
			PausePanel.SetActive (false);
			
		}
		
	}
	
	public void Restart()
	{
		Plugins_Initilization.Remove_AdmobBanner_Med_BR();
		Application.LoadLevel (Application.loadedLevel);
		
	}
	public void MainMenu()
	{
		Plugins_Initilization.Remove_AdmobBanner_Med_BR();
		LoadingManager.LeveltoLoad = 0;
		Application.LoadLevel ("LoadingScene");
		
	}
	public void RateUs()
	{
	
	}
	public void Next(){
		Plugins_Initilization.Remove_AdmobBanner_Med_BR();
		LoadingManager.LeveltoLoad=4;
		
		Application.LoadLevel ("LoadingScene");
	}
	public void mobiletilt()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = true;		
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		Time.timeScale = 1;
		Controlpanel.SetActive (false);
		
	}
	public void steering()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		Time.timeScale = 1;
		Controlpanel.SetActive (false);
	}
	public void LR_btn_func()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		Time.timeScale = 1;
		Controlpanel.SetActive (false);
	}
	public void Control()
	{
		// Pauses through the slow time scale; each steering choice sets it back to 1 and hides the
		// panel.
		Time.timeScale = 0.001f;
		Controlpanel.SetActive (true);
	}
	public void camchange()
	{
		playercar.GetComponent<PlayerManager> ().camchange1 ();
	}
}
