/*
 * Unity component whose disable handler and Refresh method both do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModifierPane : MonoBehaviour 
{
    private void OnDisable()
    {
    }

    public void Refresh()
    {
    }
}
