/*
 * Main menu that shows a banner and opens and closes a settings panel. It keeps sound in the sound
 * preference: 1 unpauses the audio listener, 2 pauses it, and the two icon objects are toggled to
 * match.
 */
using UnityEngine;
using Ads_Plugin_By_Ixrotor;

public class MainMenuManager : MonoBehaviour {
	
	public GameObject SettingPanel;
	public GameObject SoundOn1;
	public GameObject SoundOff1;
	public bool soundToggle=true;

	// Use this for initialization
	void Start () {
		Plugins_Initilization.Show_AdmobBanner_TL_Small();
		// Resets the time scale because gameplay panels leave it at 0.001.
		Time.timeScale=1;
		SettingPanel.SetActive (false);
		// An unset preference reads as 0 and matches neither branch, so audio and the icons keep
		// their scene defaults.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause=false;
			SoundOn1.SetActive(false);
			SoundOff1.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("sound") == 2) {
			AudioListener.pause=true;
			SoundOn1.SetActive(true);
			SoundOff1.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void play()
	{
		Plugins_Initilization.Show_AdmobBanner_TL_Small();
		Application.LoadLevel("CarSelection");
	}
	public void MoreGames()
	{
	}
	public void Rateus()
	{
	}
	
	
	public void Setting()
	{
		SettingPanel.SetActive (true);
	}
	public void SoundOn()
	{
		PlayerPrefs.SetInt ("sound", 1);
		AudioListener.pause = false;
		SoundOn1.SetActive(false);
		SoundOff1.SetActive(true);
	}
	public void SoundOff()
	{
		PlayerPrefs.SetInt ("sound", 2);
		AudioListener.pause = true;
		SoundOn1.SetActive(true);
		SoundOff1.SetActive(false);
	}
	public void Cancel()
	{
		SettingPanel.SetActive (false);
	}
	public void PrivacyPolicybtn()
	{
		Application.OpenURL ("http://www.studio.example/games/privacypolicy.html");
	}
}
