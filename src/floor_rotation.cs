using UnityEngine;

public class floor_rotation: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree per frame around local Y, so the speed follows frame rate; at 60 fps
		// that is 60 degrees a second.
		transform.Rotate (Vector3.up);
	}
}
