/*
 * Sits on the player car and resets the shared checkpoint and finish statics. It cycles through
 * four attached cameras when GameManager.camchange calls camchange1. When the car enters a tagged
 * trigger, it reports completion or failure through GameManager's static flags.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour  {

	public static int Cp_no=0;
	public static int Prev_Cp_no;
	public static bool finish_hit;
	public GameObject CamRcc;
	public GameObject Topcam;
	public GameObject LeftCam;
	public GameObject RightCam;
	public int camindexno;
	void Start () {
		Cp_no = 0;
		finish_hit = false;
		Topcam.SetActive (false);
		LeftCam.SetActive (false);
		RightCam.SetActive (false);
		CamRcc.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void camchange1()
	{
		// The index is incremented before the checks, so from 0 the first call shows Topcam.
		// Reaching 4 shows CamRcc and resets to 0, giving the order top, left, right, RCC.
		camindexno++;

		if (camindexno == 0) {
			Topcam.SetActive(false);
			LeftCam.SetActive(false);
			RightCam.SetActive(false);
			CamRcc.SetActive(true);
		}
		if (camindexno == 1) {
			CamRcc.SetActive(false);
			Topcam.SetActive(true);
			LeftCam.SetActive(false);
			RightCam.SetActive(false);
		}
		if (camindexno == 2) {
			Topcam.SetActive(false);
			LeftCam.SetActive(true);
			RightCam.SetActive(false);
			CamRcc.SetActive(false);
		

		}
		if (camindexno == 3) {
			Topcam.SetActive(false);
			LeftCam.SetActive(false);
			RightCam.SetActive(true);
			CamRcc.SetActive(false);
		}
		if (camindexno == 4) {
			Topcam.SetActive(false);
			LeftCam.SetActive(false);
			RightCam.SetActive(false);
			CamRcc.SetActive(true);
			camindexno = 0;
		}

	}
	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Finishcube")
		{
			GameManager.ismissionComplete = true;

		}
		if (col.gameObject.tag == "floor") {
			GameManager.ismissionFail=true;
		}
	}
}
