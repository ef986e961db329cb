/*
 * Stats screen whose Done button returns the UI to the gameplay state.
 */
using UnityEngine;

public class PanelSTATS : MonoBehaviour {

   public void OnDoneClick()
    {
       GameEngine.UI.ActivateState<UIGamePlayState>();
    }

}
