using UnityEngine;

/// <summary>
/// FOR our purposes, the concrete versions of this class must
/// turn their enabled flag on or off in their Activate() and
/// Deactivate() functions.
/// </summary>
public abstract class UIState : MonoBehaviour, IUIState {

	/// <summary>
	/// Concrete states call this and then Deactivate, so every state starts hidden and with Update
	/// off.
	/// </summary>
	public virtual void Start()
	{
		// disable ourself until we need to be activated
		this.enabled = false;
	}

	public abstract void Activate();
	public abstract void Deactivate();
}
