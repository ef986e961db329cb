/*
 * Handles each scene load by build index. Index 1 hides the minimap and calls
 * GameEngine.OnPlayerDeath. Index 2 deregisters all actors and shows the minimap. Indexes 3 and 4
 * turn off the UI and hide the minimap, and 4 also hides the console. Start publishes the static
 * instance.
 */
using UnityEngine;

public class OnSceneChange : MonoBehaviour {

	public static OnSceneChange instance;

	public GameObject miniMap;
	void Start()
	{
		instance = this;
	}
	void OnLevelWasLoaded(int level) 
	{
		if (level == 1) 
		{
			print("Loaded main menu");
			miniMap.SetActive(false);


			GameEngine.OnPlayerDeath();
		}
		
		if (level == 2)
		{
			print ("Loaded game");
	

			GameEngine.registration.DeRegisterAllActors();
			miniMap.SetActive(true);


		}
		if(level == 3){
			print ("Loaded death!");
			GameEngine.UI.TurnOff();
			miniMap.SetActive(false);

		}
		if(level == 4){
			GameEngine.UI.TurnOff();

			Console.instance.Hide();
			miniMap.SetActive(false);

		}
	}
}
