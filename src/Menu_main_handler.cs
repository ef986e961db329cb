/*
 * Main menu button handlers that load build index 2 or 5, or quit the application.
 */
using UnityEngine;

public class Menu_main_handler : MonoBehaviour {

	
	public void OnPlay ()
	{
        Application.LoadLevel(2);
    }
	public void OnTutorial()
    {
		Application.LoadLevel(5);
	}
	public void OnQuitButton()
	{
		Application.Quit ();
	}
}
