/*
 * Stores the first item at the owner's position; it expects at least one item there and logs and
 * fails if that entry is null.
 */
using UnityEngine;

public class Node_SetItemOnTile : Node_Leaf
{
	public Node_SetItemOnTile()
	{

	}

	public override NodeState Tick ()
	{
		Item item = GameEngine.tileMap.GetItemsAt(bt.owner.transform.position)[0];
		if(item == null)
		{
			Debug.Log("Node_SetItemOnTile: fucked up");
			return NodeState.Failure;
		}
		bt.data.Set(Constants.NodeVariables.ITEM_ITEM_ON_TILE, item);
		return NodeState.Success;
	}
}
