/*
 * Fetches the tiles in range of the desired action around the owner and caches them under
 * VECTORS_NODES_WITH_FOV until Node_ReturnRangeTiles clears the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class Node_RequestRangeTiles : Node_Leaf
{
	public Node_RequestRangeTiles()  {
	}

	public override NodeState Tick()
	{
		// A cached list skips the request.
		if(bt.data.Get<List<Vector2>>(Constants.NodeVariables.VECTORS_NODES_WITH_FOV) != null)  {
			return NodeState.Success;
		}

		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);
		// The third flag is set when the action needs a target or can be cast on an enemy.
		List<Vector2> nodesWithFOV = GameEngine.RequestCircleTiles(
			bt.owner.transform.position,
			action.range,
			action.requiresCastOnTarget || action.canCastOnEnemy,
			action.allowBehindActor,
			action.allowBehindSolidGeography,
			true
		);
		bt.data.Set(Constants.NodeVariables.VECTORS_NODES_WITH_FOV, nodesWithFOV);
		return NodeState.Success;
	}
}
