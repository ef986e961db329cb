/*
 * Succeeds when the stored desired action must be cast on a position, and fails otherwise.
 */
using UnityEngine;

public class Node_IsVectorRequiredByAction : Node_Leaf
{
	public Node_IsVectorRequiredByAction()
	{

	}

	public override NodeState Tick ()
	{
		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);

		if(action.requiresCastOnPosition)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
