/*
 * Keeps its GameObject alive across scene loads, from Start onward.
 */
using UnityEngine;

public class DoNotDestroyOnLoad : MonoBehaviour
{

		void Start ()
		{
	
				DontDestroyOnLoad (gameObject);
		}
}
