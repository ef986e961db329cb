/*
 * Computes a pickup action for the item stored by Node_SetItemOnTile; with no stored item it logs
 * and fails.
 */
using UnityEngine;

public class Node_PickUpItem : Node_Leaf
{
	public Node_PickUpItem()
	{

	}

	public override NodeState Tick ()
	{
		Item item = bt.data.Get<Item>(Constants.NodeVariables.ITEM_ITEM_ON_TILE);
		if(item == null)
		{
			Debug.Log("Node_SetItemOnTile: fucked up");
			return NodeState.Failure;
		}

		bt.computedAction = bt.owner.GetAction<Action_PickUpItem>();
		bt.computedInfo = item;
		return NodeState.Success;
	}
}
