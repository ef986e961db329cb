/*
 * Tracks an actor's carried items and which of them are equipped, and forwards combat and turn
 * events to the equipped ones. Equipping sets each item's own equipped flag and also updates a
 * separate equippedItems list. The slot and stat queries read the flags on carried items, while
 * the event methods walk that list. Items are parented under the owner's transform while carried.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour, ICombatEvents
{
    /// <summary>
    /// The Actor on the same object, found in Awake. AddItem needs it to hand the item its new
    /// owner.
    /// </summary>
    Actor owner;

    List<Item> itemBuffer = new List<Item>();

    /// <summary>
    /// Kept in step with the item flags by EquipItem and UnEquipItem. The event hooks iterate this
    /// list.
    /// </summary>
    List<Item> equippedItems = new List<Item>();

    void Awake()
    {
        owner = GetComponent<Actor>();
    }

    public int Size()
    {
        return itemBuffer.Count;
    }

    public void AddItem(Item item)
    {
        // PickUp runs before reparenting. The item goes to the end of the list, which sets the
        // search order for the slot queries.
        item.PickUp(owner);

        item.transform.parent = owner.transform;
        itemBuffer.Add(item);
    }

    public void RemoveItem(Item item)
    {
        // Unequipping first keeps a removed item out of equippedItems and out of event forwarding.
        if(item.equipped)
        {
            UnEquipItem(item);
        }
        item.transform.parent = null;
        itemBuffer.Remove(item);
    }

    public Item Pop()
    {
        // Takes the oldest item. On an empty inventory, the index throws.
        Item item =  itemBuffer[0];
        RemoveItem(item);
        return item;
    }

    /// <summary>
    /// An item that is already equipped is ignored. The order below matters: the new item is listed
    /// before the slot search, but its flag is still false, so the search finds only the previous
    /// occupant. Calling Equip earlier could make the search return the new item itself.
    /// </summary>
    public void EquipItem(Item item)
    {
        // Equip item
        if (item.equipped || !CanEquipItem(item))
        {
            return;
        }

        equippedItems.Add(item);

        // Un-equip others that are taking up the spot
        Item other = GetEquippedItemOfSlot(item.slot);
        // For example, with helmet A equipped, equipping helmet B lists B, finds A by its flag and
        // unequips A, leaving only B.
        if (other != null)
        {
            UnEquipItem(other);
        }

        item.Equip();
    }

    /// <summary>
    /// An item that is not equipped returns at once, so a second call changes nothing.
    /// </summary>
    public void UnEquipItem(Item item)
    {
        // Un-equip item
        if (!item.equipped)
        {
            return;
        }

        item.UnEquip();

        equippedItems.Remove(item);
    }

    /// <summary>
    /// Returns true for every item, so this check never stops an equip.
    /// </summary>
    public bool CanEquipItem(Item item)
    {
        return true;
    }

    /// <summary>
    /// Returns the first carried item in that slot, equipped or not, or null.
    /// </summary>
    public Item GetItemOfSlot(Item.Slot slot)
    {
        for (int i = 0; i < itemBuffer.Count; i++)
        {
            Item item = itemBuffer[i];
            if (item.slot == slot)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the equipped flags over all carried items rather than equippedItems, and returns null
    /// when no equipped item is in that slot.
    /// </summary>
    public Item GetEquippedItemOfSlot(Item.Slot slot)
    {
        for (int i = 0; i < itemBuffer.Count; i++)
        {
            Item item = itemBuffer[i];
            if (item.slot == slot && item.equipped)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a new list from the flags on every call. Actor.GetTotalStat uses it for stat totals.
    /// </summary>
    public List<Item> GetAllEquippedItems()
    {
        List<Item> items = new List<Item>();
        for (int i = 0; i < itemBuffer.Count; i++)
        {
            if (itemBuffer[i].equipped)
            {
                items.Add(itemBuffer[i]);
            }
        }
        return items;
    }

    /// <summary>
    /// Returns all carried items in the slot, in pickup order.
    /// </summary>
    public List<Item> GetAllItemsOfSlot(Item.Slot slot)
    {
        List<Item> items = new List<Item>();
        for (int i = 0; i < itemBuffer.Count; i++)
        {
            if (itemBuffer[i].slot == slot)
            {
                items.Add(itemBuffer[i]);
            }
        }
        return items;
    }

    #region Combat Events

    /// <summary>
    /// Each hook passes the same stats by reference down the list, so items later in equip order
    /// see earlier items' changes.
    /// </summary>
    public void OnMeleeAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnMeleeAttackStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnMeleeAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnMeleeDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnMeleeDefendStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnMeleeDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnMeleeDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnSpellAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnSpellAttackStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnSpellAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnSpellAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnSpellDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnSpellDefendStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnSpellDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnSpellDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnTurnEnd(Actor me)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnTurnEnd(me);
        }
    }

    public void OnKill(Actor me, Actor other)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnKill(me, other);
        }
    }

    public void OnDeath(Actor me, Actor killer)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnDeath(me, killer);
        }
    }

    public void OnLevelUp(Actor me)
    {
        for (int i = 0; i < equippedItems.Count; i++)
        {
            equippedItems[i].OnLevelUp(me);
        }
    }

    #endregion


}
