/*
 * Destroys its own GameObject whenever Unity reports that a level has loaded.
 */
using UnityEngine;

public class DestroyOnSceneChange : MonoBehaviour {

	void OnLevelWasLoaded (int level){
	
		Destroy (gameObject);
	}
}
