/*
 * Inventory screen for the current active actor, with slots numbered 1 to 7: helm, amulet, ring,
 * armor, main hand, off hand, boots. Refresh clears any selection and shows the equipped icons.
 * Clicking an equipped slot sets selectedItemSlot and lists that slot's items. Clicking a listed
 * item sets selectedItem, shows its text and, if the actor meets its requirements, shows the equip
 * and discard buttons. Equip and discard change the inventory and then redraw both tabs.
 * OnEquipClick and OnDiscardClick decide what to do by reading the equip button's label, EQUIP or
 * UNEQUIP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelINVENTORY : MonoBehaviour {

    /// <summary>
    /// Row i shows item i of the selected slot; the label's parent object is what gets shown or
    /// hidden.
    /// </summary>
    public List<Text> text_list_items;
    /// <summary>
    /// Indexed by slot number minus one, so seven entries are needed.
    /// </summary>
    public List<Image> image_list_equipped_slots;
    public Text text_backpack;

    public Text text_selectedItemName;
    public Text text_selectedItemDescription;
    public Button button_equipOrNot;
    public Button button_discard;


    /// <summary>
    /// Slot number 1 to 7 chosen on the equipped tab; Refresh sets it to -1 for none.
    /// </summary>
    private int selectedItemSlot;
    /// <summary>
    /// Item picked from the backpack list; null when nothing is picked.
    /// </summary>
    private Item selectedItem;

    /// <summary>
    /// Returns to the state with no slot or item picked; the backpack list stays hidden until a
    /// slot is clicked.
    /// </summary>
    public void Refresh()
    {
        selectedItem = null;
        selectedItemSlot = -1;
        RefreshEquippedTab();
        ClearItemList();
        HideButtons();
        text_backpack.text = "BACKPACK";
        ClearDescriptionTab();
    }

    //khi click vao cac trang bi equip. hAY ITEM THAO RA DEO VAO.
    public void OnEquippedItemClick(int slot)
    {
        // Stored first because RefreshBackpackTab reads it to choose which items to list.
        selectedItemSlot = slot;
        switch (slot)
        {
            case 1:
                text_backpack.text = "HELMETS";
                break;
            case 2:
                text_backpack.text = "AMULETS";
                break;
            case 3:
                text_backpack.text = "RINGS";
                break;
            case 4:
                text_backpack.text = "CHESTS";
                break;
            case 5:
                text_backpack.text = "MAIN HAND";
                break;
            case 6:
                text_backpack.text = "OFF HAND";
                break;
            case 7:
                text_backpack.text = "BOOTS";
                break;
            default:
                Debug.Log("Fucked up");
                break;
        }
        // Any shown buttons and description are dropped, but selectedItem keeps its old value
        // until a new row is clicked.
        RefreshBackpackTab();
        HideButtons();
        ClearDescriptionTab();
    }

    public void OnDoneClick()
    {
        GameEngine.UI.ActivateState<UIGamePlayState>();
    }

    private void ClearDescriptionTab()
    {
        text_selectedItemName.text = string.Empty;
        text_selectedItemDescription.text = string.Empty;
    }

    private void ClearItemList()
    {
        for (int i = 0; i < text_list_items.Count; i++)
        {
            // Hides the label's parent object, so the whole row disappears rather than only its
            // text.
            text_list_items[i].transform.parent.gameObject.SetActive(false);
        }
    }

    //tra moi slot hien thi ra.
    private void RefreshEquippedTab()
    {
        Actor actor = GameEngine.turnBasedSystem.currentActiveActor;
        // Uses the same slot numbering 1 to 7 as the switches in UpdateEquippedSlots and the
        // backpack methods.
        for (int i = 1; i <= 7; i++)
        {
            UpdateEquippedSlots(actor, i);
        }
    }

    /// <summary>
    /// Shows the sprite of the item equipped in the given slot, taken from its SpriteRenderer, or
    /// hides the icon if the slot is empty. Example: index 4 reads Item.Slot.Armor into
    /// image_list_equipped_slots[3].
    /// </summary>
    private void UpdateEquippedSlots(Actor actor, int index)
    {
        switch (index)
        {
            case 1:
                Item helmItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.Helm);
                if (helmItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = helmItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            case 2:
                Item amuletItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.Amulet);
                if (amuletItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = amuletItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            case 3:
                Item ringItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.Ring);
                if (ringItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = ringItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            case 4:
                Item armorItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.Armor);
                if (armorItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = armorItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            case 5:
                Item mainHandItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.MainHand);
                if (mainHandItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = mainHandItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            case 6:
                Item offHandItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.OffHand);
                if (offHandItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = offHandItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            case 7:
                Item bootItem = actor.inventory.GetEquippedItemOfSlot(Item.Slot.Boot);
                if (bootItem == null)
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(false);
                }
                else
                {
                    image_list_equipped_slots[index - 1].gameObject.SetActive(true);
                    image_list_equipped_slots[index - 1].sprite = bootItem.GetComponent<SpriteRenderer>().sprite;
                }
                break;
            default:
                Debug.Log("Fucked up");
                break;

        }
    }

    private void RefreshBackpackTab()
    {
        //hide het cac button item.
        ClearItemList();

        Actor actor = GameEngine.turnBasedSystem.currentActiveActor;

        List<Item> itemsOfSlot = null;

        //lay het cac item cua slot ra. vd ban co 12 helm
        List<Item> equippedItems = actor.inventory.GetAllEquippedItems();
        // This slot mapping and the resulting list order must match OnBackpackItemClick, which
        // finds the clicked item by its row position in the same list.
        switch (selectedItemSlot)
        {
            case 1:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Helm);
                break;
            case 2:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Amulet);
                break;
            case 3:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Ring);
                break;
            case 4:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Armor);
                break;
            case 5:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.MainHand);
                break;
            case 6:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.OffHand);
                break;
            case 7:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Boot);
                break;
            default:
                Debug.Log("Fucked up");
                break;
        }

        // The slot's item count must not exceed the number of rows in text_list_items; rows past
        // the count stay hidden by ClearItemList.
        for (int i = 0; i < itemsOfSlot.Count; i++)
        {
            text_list_items[i].transform.parent.gameObject.SetActive(true);
            text_list_items[i].text = itemsOfSlot[i].fullName;
            // Equipped items get a green [E] tag through rich text color markup.
            if (equippedItems.Contains(itemsOfSlot[i]))
            {
                text_list_items[i].text += " <color=#00FF00>[E]</color>";
            }
        }
    }

    /// <summary>
    /// Fetches the slot's list again and indexes it by the clicked row, so the inventory order must
    /// be the same as when RefreshBackpackTab drew the rows.
    /// </summary>
    public void OnBackpackItemClick(int listIndex)
    {
        Actor actor = GameEngine.turnBasedSystem.currentActiveActor;
        List<Item> itemsOfSlot = null;

        switch (selectedItemSlot)
        {
            case 1:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Helm);
                break;
            case 2:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Amulet);
                break;
            case 3:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Ring);
                break;
            case 4:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Armor);
                break;
            case 5:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.MainHand);
                break;
            case 6:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.OffHand);
                break;
            case 7:
                itemsOfSlot = actor.inventory.GetAllItemsOfSlot(Item.Slot.Boot);
                break;
            default:
                Debug.Log("Fucked up");
                break;
        }

        selectedItem = itemsOfSlot[listIndex];

        text_selectedItemName.text = selectedItem.fullName;
        text_selectedItemDescription.text = selectedItem.GetDescription();
        
        // Equip and discard are offered only when the actor meets the item's requirements;
        // otherwise the item can only be inspected.
        if (selectedItem.requirement.MeetsRequirements(actor))
        {
            ShowButtons();
        }
        else
        {
            HideButtons();
        }

    }

    private void HideButtons()
    {
        button_equipOrNot.gameObject.SetActive(false);
        button_discard.gameObject.SetActive(false);
    }

    /// <summary>
    /// The label depends on whether selectedItem is currently equipped, and the equip and discard
    /// handlers branch on this label.
    /// </summary>
    private void ShowButtons()
    {
        button_equipOrNot.gameObject.SetActive(true);
        button_discard.gameObject.SetActive(true);

        Actor actor = GameEngine.turnBasedSystem.currentActiveActor;
        List<Item> equippedItems = actor.inventory.GetAllEquippedItems();
        if (equippedItems.Contains(selectedItem))
        {
            button_equipOrNot.GetComponentInChildren<Text>().text = "UNEQUIP";
        }
        else
        {
            button_equipOrNot.GetComponentInChildren<Text>().text = "EQUIP";
        }
    }

    public void OnDiscardClick()
    {// khi click discard tut tut tut.
        Actor currentActiveActor = GameEngine.turnBasedSystem.currentActiveActor; 

        // Only equipped items go through the hand checks. A two-handed item frees the off hand,
        // and an off-hand item frees a two-handed main hand.
        if(button_equipOrNot.GetComponentInChildren<Text>().text == "UNEQUIP")
        {//thao
            if(selectedItem.isTwoHanded)
            {
                Item offHandItem = currentActiveActor.inventory.GetEquippedItemOfSlot(Item.Slot.OffHand);
                if(offHandItem != null)
                {
                    currentActiveActor.inventory.UnEquipItem(offHandItem);
                }           
            } 
            if(selectedItem.slot == Item.Slot.OffHand)
            {
                Item mainHandItem = currentActiveActor.inventory.GetEquippedItemOfSlot(Item.Slot.MainHand);
                if(mainHandItem != null && mainHandItem.isTwoHanded)
                {
                    currentActiveActor.inventory.UnEquipItem(mainHandItem);
                }
            }               
        }
        // The item leaves the actor's inventory before GameEngine.items destroys it.
        currentActiveActor.inventory.RemoveItem(selectedItem);
        GameEngine.items.DestroyItem(selectedItem);
        HideButtons();
        // Cleared so no later handler acts on the destroyed item; both tabs are then redrawn
        // without it.
        selectedItem = null;
        RefreshEquippedTab();
        RefreshBackpackTab();
        ClearDescriptionTab();
    }

    /// <summary>
    /// Toggles the selected item between equipped and unequipped, following the current button
    /// label.
    /// </summary>
    public void OnEquipClick()
    {
        if (button_equipOrNot.GetComponentInChildren<Text>().text == "EQUIP")
        {//mac
            Actor currentActiveActor = GameEngine.turnBasedSystem.currentActiveActor;
            // A two-handed item needs the off hand, so any off-hand item is unequipped first.
            if (selectedItem.isTwoHanded)
            {
                Item offHandItem = currentActiveActor.inventory.GetEquippedItemOfSlot(Item.Slot.OffHand);
                if (offHandItem != null)
                {
                    currentActiveActor.inventory.UnEquipItem(offHandItem);
                }
            }
            // An off-hand item cannot go beside a two-handed main hand weapon, so that weapon is
            // unequipped first.
            if (selectedItem.slot == Item.Slot.OffHand)
            {
                Item mainHandItem = currentActiveActor.inventory.GetEquippedItemOfSlot(Item.Slot.MainHand);
                if (mainHandItem != null && mainHandItem.isTwoHanded)
                {
                    currentActiveActor.inventory.UnEquipItem(mainHandItem);
                }
            }
            currentActiveActor.inventory.EquipItem(selectedItem);
        }
        else
        {
            Actor currentActiveActor = GameEngine.turnBasedSystem.currentActiveActor;
            currentActiveActor.inventory.UnEquipItem(selectedItem);
        }

        // ShowButtons resets the label to the new state, so the next click does the opposite.
        ShowButtons();
        RefreshEquippedTab();
        RefreshBackpackTab();
    }
}
