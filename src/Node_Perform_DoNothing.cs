/*
 * Computes the owner's do-nothing action and always succeeds, ending a turn idle.
 */
using UnityEngine;

public class Node_Perform_DoNothing : Node_Leaf
{
	public Node_Perform_DoNothing()
	{

	}

	public override NodeState Tick ()
	{
		bt.computedAction = bt.owner.GetAction<Action_DoNothing>();
		return NodeState.Success;
	}
}
