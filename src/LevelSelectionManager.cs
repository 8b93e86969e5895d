/*
 * Level select screen that each frame shows or hides the lock overlays of levels two to eight from
 * the L1 to L7 keys that GameManager writes on completion. It starts a level by storing its build
 * index in LoadingManager.LeveltoLoad and then loading the loading scene.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour {
	public GameObject level02L;
	public GameObject level03L;
	public GameObject level04L;
	public GameObject level05L;
	public GameObject level06L;
	public GameObject level07L;
	public GameObject level08L;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Finishing level n unlocks level n+1. For example, L3 equal to 1 hides level04L, and any
		// other value, including unset, shows it.
		if (PlayerPrefs.GetInt ("L1") == 1) {
			level02L.SetActive(false);
		}
		else{
			level02L.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("L2") == 1) {
			level03L.SetActive(false);
		}
		else{
			level03L.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("L3") == 1) {
			level04L.SetActive(false);
		}
		else{
			level04L.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("L4") == 1) {
			level05L.SetActive(false);
		}
		else{
			level05L.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("L5") == 1) {
			level06L.SetActive(false);
		}
		else{
			level06L.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("L6") == 1) {
			level07L.SetActive(false);
		}
		else{
			level07L.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("L7") == 1) {
			level08L.SetActive(false);
		}
		else{
			level08L.SetActive(true);
		}

	}
	/// <summary>
	/// Levels one to eight map in order to build indices 5 to 12, which the loading scene loads
	/// after its delay.
	/// </summary>
	public void level01(){
		LoadingManager.LeveltoLoad = 5;
		Application.LoadLevel ("LoadingScene");
	}
	public void level02(){
		LoadingManager.LeveltoLoad = 6;
		Application.LoadLevel ("LoadingScene");
	}
	public void level03(){
		LoadingManager.LeveltoLoad = 7;
		Application.LoadLevel ("LoadingScene");
	}
	public void level04(){
		LoadingManager.LeveltoLoad = 8;
		Application.LoadLevel ("LoadingScene");
	}
	public void level05(){
		LoadingManager.LeveltoLoad = 9;
		Application.LoadLevel ("LoadingScene");
	}
	public void level06(){
		LoadingManager.LeveltoLoad = 10;
		Application.LoadLevel ("LoadingScene");
	}
	public void level07(){
		LoadingManager.LeveltoLoad = 11;
		Application.LoadLevel ("LoadingScene");
	}
	public void level08(){
		LoadingManager.LeveltoLoad = 12;
		Application.LoadLevel ("LoadingScene");
	}
	public void Back()
	{
		Ads_Plugin_By_Ixrotor.Plugins_Initilization.Remove_AdmobBanner_Med_BR();
		LoadingManager.LeveltoLoad = 0;
		Application.LoadLevel ("LoadingScene");
	}

}
