/*
 * Undoes Node_RequestRangeTiles: clears VECTORS_NODES_WITH_FOV, returns the circle tiles and
 * resets the UI's last chosen action index; succeeds either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class Node_ReturnRangeTiles : Node_Leaf
{
	public Node_ReturnRangeTiles()  {
	}

	public override NodeState Tick()
	{
		if(bt.data.Get<List<Vector2>>(Constants.NodeVariables.VECTORS_NODES_WITH_FOV) == null)  {
			return NodeState.Success;
		}

		// Clearing the key lets the next request fetch a fresh list.
		bt.data.Set(Constants.NodeVariables.VECTORS_NODES_WITH_FOV, null);
		GameEngine.ReturnCircleTiles();
		UIGamePlayState.instance.ResetLastChosenActionIndex();
		return NodeState.Success;
	}
}
