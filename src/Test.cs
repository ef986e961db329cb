/*
 * Starts a play session directly. It resets five bestiaries found by tag, switches the UI to
 * gameplay and generates the next level. It then spawns the Player from the first bestiary as the
 * main actor. Finally it spawns a Dagger at (5,9), has the main actor pick it up and equips it.
 * Level generation comes before spawning, and pickup before equipping.
 */
using UnityEngine;

public class Test : MonoBehaviour {


	public Test()
	{

	}

	public void Start()
	{
		this.ResetBestiaries();

		GameEngine.UI.ActivateState<UIGamePlayState> ();
		GameEngine.generation.CreateNextLevel ();

		Bestiary bestiary = GameObject.FindWithTag ("Bestiary0").GetComponent<Bestiary> ();

		GameEngine.SetMainActor(GameEngine.spawner.SpawnActor (bestiary.GetActorOfName("Player"), true));

		Item item = GameEngine.spawner.SpawnItemOfName("Dagger", new Vector2(5,9), 0f, 0, 0, 0, 2);

		GameEngine.items.ItemPickUp(GameEngine.mainActor, item);
		GameEngine.mainActor.inventory.EquipItem(item);
		
	}

	private void ResetBestiaries()
	{
		// FindWithTag returns null for a missing tag, so each of the five tags must exist in the
		// scene.
		GameObject.FindWithTag("Bestiary0").GetComponent<Bestiary>().Reset();
		GameObject.FindWithTag("Bestiary1").GetComponent<Bestiary>().Reset();
		GameObject.FindWithTag("Bestiary2").GetComponent<Bestiary>().Reset();
		GameObject.FindWithTag("Bestiary3").GetComponent<Bestiary>().Reset();
		GameObject.FindWithTag("Bestiary4").GetComponent<Bestiary>().Reset();
		
		
	}
}
