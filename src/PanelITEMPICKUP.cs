/*
 * Pop-up for the first item lying on the current actor's tile. Refresh opens it and shows that
 * item's name and description. Pick-up gives the item to the actor through GameEngine.items and
 * fires del_onItemPickUp. Discard destroys the item. Both actions close the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelITEMPICKUP : MonoBehaviour {

    public static PanelITEMPICKUP instance;
    public delegate void OnItemPickUp();
    public static OnItemPickUp del_onItemPickUp;

    public Text itemName;
    public Text itemDescription;
    private Item itemToPickUp;
    public bool isActive;

    /// <summary>
    /// Registers the instance, then hides the panel until Refresh shows it.
    /// </summary>
    private void Start()
    {
        instance = this;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        gameObject.SetActive(true);
        isActive = true;

        // Takes element 0, so at least one item must lie on that tile.
        itemToPickUp = GameEngine.tileMap.GetItemsAt(GameEngine.turnBasedSystem.currentActiveActor.transform.position)[0];
        itemName.text = itemToPickUp.fullName;
        itemDescription.text = itemToPickUp.GetDescription();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        isActive = false;
    }

    public void OnClickPickUp()
    {
        GameEngine.items.ItemPickUp(GameEngine.turnBasedSystem.currentActiveActor, itemToPickUp);

        if (del_onItemPickUp != null)
        {
            del_onItemPickUp();
        }

        Close();
    }

    public void OnClickDiscard()
    {
        GameEngine.items.DestroyItem(itemToPickUp);
        Close();
    }
}
