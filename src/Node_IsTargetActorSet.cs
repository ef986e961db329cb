/*
 * Succeeds when a target actor is stored and fails on null.
 */
using UnityEngine;

public class Node_IsTargetActorSet : Node_Leaf
{
	public Node_IsTargetActorSet()
	{

	}

	public override NodeState Tick ()
	{
		if(bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TARGET) == null)
		{
			return NodeState.Failure;
		}
		return NodeState.Success;
	}
}
