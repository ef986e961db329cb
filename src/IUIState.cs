using UnityEngine;

public interface IUIState {
    /// <summary>
    /// Gets called on UI.ActivateState
    /// </summary>
    void Activate();

    /// <summary>
    /// Gets called on UI.ActivateState
    /// </summary>
    void Deactivate();

}
