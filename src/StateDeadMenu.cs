using UnityEngine;

public class StateDeadMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnMainMenuButton()
	{
		Application.LoadLevel(1);
	}
}
