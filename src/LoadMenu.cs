using UnityEngine;

public class LoadMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs on the first frame, loading scene 1, the main menu.
		Application.LoadLevel(1);

	}
}
