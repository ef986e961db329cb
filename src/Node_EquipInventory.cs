/*
 * Equips the item the inventory returns for each of seven slots, skipping empty ones, then sets a
 * do-nothing action so the turn is spent. EquipInventoryOnce pairs it with Node_IsItemEquipNeeded
 * so it runs once per tree.
 */
using UnityEngine;

public class Node_EquipInventory : Node_Leaf
{
	public Node_EquipInventory()
	{

	}

	public override NodeState Tick ()
	{
		// Slots are visited in a fixed order, amulet first and off hand last, which sets the order
		// of EquipItem calls.
		Item item = bt.owner.inventory.GetItemOfSlot(Item.Slot.Amulet);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}

		item = bt.owner.inventory.GetItemOfSlot(Item.Slot.Ring);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}
		
		item = bt.owner.inventory.GetItemOfSlot(Item.Slot.Helm);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}
		
		item = bt.owner.inventory.GetItemOfSlot(Item.Slot.Armor);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}
		
		item = bt.owner.inventory.GetItemOfSlot(Item.Slot.Boot);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}
		
		item = bt.owner.inventory.GetItemOfSlot(Item.Slot.MainHand);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}
		
		item = bt.owner.inventory.GetItemOfSlot(Item.Slot.OffHand);
		if(item != null)
		{
			bt.owner.inventory.EquipItem(item);
		}

		bt.computedAction = bt.owner.GetAction<Action_DoNothing>();
		return NodeState.Success;
	}
}
