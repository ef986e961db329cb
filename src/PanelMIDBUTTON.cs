/*
 * Button panel that registers itself as instance and starts hidden; a click invokes the static
 * del_onMidClick callback when one is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMIDBUTTON : MonoBehaviour
{
    public static PanelMIDBUTTON instance;

    public delegate void OnMidButtonClick();
    public static OnMidButtonClick del_onMidClick;

    private void Start()
    {
        instance = this;
        gameObject.SetActive(false);
    }

    public void OnButtonClick()
    {
        if (del_onMidClick != null)
        {
            del_onMidClick();
        }
    }
}
