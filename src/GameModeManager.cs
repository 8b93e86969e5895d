/*
 * Mode menu that shows a banner on start and loads the career or free-ride scene directly. Back
 * removes the banner and returns through the loading scene to index 0.
 */
using UnityEngine;
using Ads_Plugin_By_Ixrotor;

public class GameModeManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Plugins_Initilization.Show_AdmobBanner_Med_BR();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void CareerMode()
	{
		Application.LoadLevel ("LevelSelection");
	}
	public void FreeRide()
	{
		Application.LoadLevel ("FreeMode");
	}
	public void Back()
	{
		Plugins_Initilization.Remove_AdmobBanner_Med_BR();
		LoadingManager.LeveltoLoad = 0;
		Application.LoadLevel ("LoadingScene");
	}
}
