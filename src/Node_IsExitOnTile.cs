/*
 * Succeeds when the map's exit position equals the owner's exact position as a 2D vector.
 */
using UnityEngine;

public class Node_IsExitOnTile : Node_Leaf
{
	public Node_IsExitOnTile()
	{

	}

	public override NodeState Tick ()
	{
		if(GameEngine.tileMap.GetToNext().position == (Vector2)bt.owner.transform.position)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
