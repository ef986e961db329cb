/*
 * Loads the scene at build index 2 when Load is called.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour {

	public void Load(){

		Application.LoadLevel(2);
	}
}
