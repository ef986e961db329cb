using UnityEngine;
using System;
using System.Collections.Generic;



/// <summary>
/// The UISystem singleton manages the various UI states.
/// </summary>
public class UISystem : MonoBehaviour {

	/// <summary>
	/// Null until the first ActivateState call, so the first switch deactivates nothing.
	/// </summary>
	private UIState		currentActive = null;
	
	// all the possible UI states
	private Dictionary<Type, UIState>	states = new Dictionary<Type, UIState>();
	

	void Start()
	{
		// we need to find every child component that is a UIState
		UIState[] childStates = GetComponentsInChildren<UIState>();

		for (int i=0; i < childStates.Length; ++i)
		{
			// Keyed by exact runtime type; two child states of the same type would make Add throw
			// here.
			states.Add (childStates[i].GetType(), childStates[i]);
		}
	}
	
	/// <summary>
	/// Turns off the current UIState if any, and then activates
	/// the UI with the corresponding state.
	/// </summary>
	public void ActivateState<T>() where T : UIState
	{
		if (currentActive != null) {
			currentActive.Deactivate ();
		}
		
		// GetState returns null for a type not registered in Start, and the Activate call then
		// throws.
		currentActive = GetState<T>();
		currentActive.Activate ();
	}


	// kills the current ui
	public void TurnOff()
	{
		// turn off all ui's
		foreach (KeyValuePair<Type, UIState> pair in states) {
			// Deactivates every state but leaves currentActive set, so the next ActivateState
			// deactivates it again.
			pair.Value.Deactivate();
		}
	}

	
	/// <summary>
	/// Returns a reference to the UIState with the specified type.
	/// </summary>
	T GetState<T>() where T : UIState
	{
		UIState	state;
		if (states.TryGetValue(typeof(T), out state)) {
			// The stored value's type equals the key, so this cast does not yield null.
			return state as T;
		}
		
		return null;
	}
}
