using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Takes the actor under a left click as target when in range and on a visible tile.
/// </summary>
public class Node_PollForTarget : Node_Leaf
{
	public Node_PollForTarget()
	{

	}

	public override NodeState Tick ()
	{
		// if none found leave early
		Vector2 outPos = Constants.BAD_VECTOR;

		Actor clickedActor = null;

		if (Input.GetMouseButtonDown(0))
		{
			// if selection outside gameplay area leave early
			if (!Utilities.ConvertedMousePosition(ref outPos)) return NodeState.Failure;

			clickedActor = GameEngine.tileMap.GetActorAt((int)outPos.x, (int)outPos.y);
		}

		// No click this frame leaves clickedActor null; the owner cannot target itself.
		if (clickedActor == null || clickedActor == bt.owner) return NodeState.Failure;

		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);

		// if the clicked actor is within range
		if (!Utilities.IsActorWithinRadius(bt.owner, clickedActor, action.range))
			return NodeState.Failure;

		// this part relies on the player walking - meaning it's position is always within the plusMap
		List<Vector2> positionsInFOV = bt.data.Get<List<Vector2>>(Constants.NodeVariables.VECTORS_NODES_WITH_FOV);
		// The tile list comes from Node_RequestRangeTiles earlier in the same sequence.
		if(!positionsInFOV.Contains(outPos))
		{
			return NodeState.Failure;
		}

		// if the actor is valid - get it and return success
		bt.data.Set(Constants.NodeVariables.VECTOR_POLLED_POSITION, outPos);
		bt.data.Set(Constants.NodeVariables.ACTOR_TARGET, clickedActor);
		return NodeState.Success;
	}
}
