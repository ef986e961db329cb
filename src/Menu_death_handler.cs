/*
 * Button handlers that load the scene at build index 1 or quit the application.
 */
using UnityEngine;

public class Menu_death_handler : MonoBehaviour {
	public void OnLoadMainMenu()
	{
		Application.LoadLevel(1);
	}
	public void OnGameEnd()
	{
		Application.Quit();
	}
}
