using UnityEngine;

/// <summary>
/// Takes the clicked tile as the cast position when in range and visible.
/// </summary>
public class Node_PollForVector : Node_Leaf
{
	public Node_PollForVector()
	{
		
	}
	
	public override NodeState Tick ()
	{
		// leave early if click not polled
		if (!Input.GetMouseButtonDown(0))
			return NodeState.Failure;

		Vector2 outPos = Constants.BAD_VECTOR;

		// if selection outside gameplay area leave early
		if (!Utilities.ConvertedMousePosition(ref outPos))
			return NodeState.Failure;

		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);

		// if the clicked tile is within range
		if (!Utilities.IsActorWithinRadius(bt.owner, outPos, action.range))
			return NodeState.Failure;

		// this part relies on the player walking - meaning it's position is always within the plusMap
		if(!bt.data.Get<System.Collections.Generic.List<UnityEngine.Vector2>>(Constants.NodeVariables.VECTORS_NODES_WITH_FOV).Contains(outPos))
		{
			return NodeState.Failure;
		}
		
		// if the tile is valid - store it and return success
		bt.data.Set(Constants.NodeVariables.VECTOR_POLLED_POSITION, outPos);
		return NodeState.Success;
	}
}
