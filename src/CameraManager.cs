/*
 * Switches between four camera objects so that exactly one is active. Start shows RCC_cam, and
 * each public method activates its own camera and deactivates the other three.
 */
using UnityEngine;

public class CameraManager: MonoBehaviour {

	public GameObject Right_cam;
	public GameObject Left_cam;
	public GameObject Top_cam;
	public GameObject RCC_cam;
	// Use this for initialization
	void Start () {

		RCC_cam.SetActive (true);
		Top_cam.SetActive (false);
		Left_cam.SetActive (false);
		Right_cam.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

   /// <summary>
   /// Each switch method sets all four objects, so the result never depends on which camera was
   /// active before.
   /// </summary>
   public void RCC_Camera ()
	{
		RCC_cam.SetActive(true);
		Top_cam.SetActive (false);
		Left_cam.SetActive (false);
		Right_cam.SetActive (false);
	}
	public void Top_Camera ()
	{
		RCC_cam.SetActive(false);
		Top_cam.SetActive (true);
		Left_cam.SetActive (false);
		Right_cam.SetActive (false);
	}
	public void Left_Camera()
	{
		RCC_cam.SetActive(false);
		Top_cam.SetActive (false);
		Left_cam.SetActive (true);
		Right_cam.SetActive (false);

	}
	public void Right_Camera()
	{
		RCC_cam.SetActive(false);
		Top_cam.SetActive (false);
		Left_cam.SetActive (false);
		Right_cam.SetActive (true);
	}
}
