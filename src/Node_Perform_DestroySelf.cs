/*
 * Computes the owner's self-removal action and always succeeds.
 */
using UnityEngine;

public class Node_Perform_DestroySelf : Node_Leaf
{
	public Node_Perform_DestroySelf()
	{

	}

	public override NodeState Tick ()
	{
		bt.computedAction = bt.owner.GetAction<Action_RemoveSelf>();
		return NodeState.Success;
	}
}
