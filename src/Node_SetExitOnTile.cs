/*
 * Stores the map's exit data so Node_TakeExit can pass it on, and always succeeds.
 */
using UnityEngine;

public class Node_SetExitOnTile : Node_Leaf
{
	public Node_SetExitOnTile()
	{

	}

	public override NodeState Tick ()
	{
		bt.data.Set(Constants.NodeVariables.TO_NEXT_EXIT_TILE, GameEngine.tileMap.GetToNext());
		return NodeState.Success;
	}
}
