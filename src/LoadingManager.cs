/*
 * Loading screen that shows its panel and requests an ad. After three seconds of game time it
 * loads the build index held in the static LeveltoLoad, which other menus set before loading this
 * scene.
 */
using UnityEngine;

using Ads_Plugin_By_Ixrotor;

public class LoadingManager : MonoBehaviour {
	public GameObject LoadingPanel;
	public  bool isloading;
	public  float loadingtimer=3;
	public bool adBool=true;
	public static int LeveltoLoad=1;
	void Start () {
		adBool = true;
		Time.timeScale = 1;
		isloading = true;
		LoadingPanel.SetActive (true);
		
		if (adBool) {
			Plugins_Initilization.Level_Complete_Failed_Pause("A","U","H");
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isloading) {
			loadingtimer-=Time.deltaTime;
			
		}
		if (loadingtimer <= 0) {
			isloading=false;
			adBool=true;
		}
		if (isloading == false) {
			Application.LoadLevel (LeveltoLoad);
		}
	}
}
