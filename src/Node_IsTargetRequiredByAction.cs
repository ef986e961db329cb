/*
 * Succeeds when the stored desired action must be cast on a target, and fails otherwise.
 */
using UnityEngine;

public class Node_IsTargetRequiredByAction : Node_Leaf
{
	public Node_IsTargetRequiredByAction()
	{
		
	}
	
	public override NodeState Tick ()
	{
		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);

		if(action.requiresCastOnTarget)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
