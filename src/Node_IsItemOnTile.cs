/*
 * Succeeds when the map reports at least one item at the owner's position.
 */
using UnityEngine;

public class Node_IsItemOnTile : Node_Leaf
{
	public Node_IsItemOnTile()
	{

	}

	public override NodeState Tick ()
	{
		if(GameEngine.tileMap.GetItemsAt(bt.owner.transform.position).Count > 0)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
