/*
 * Succeeds when the stored desired action is not on cooldown, and fails while it is.
 */
using UnityEngine;

public class Node_IsDesiredActionOnCooldown : Node_Leaf
{
	public Node_IsDesiredActionOnCooldown()
	{
		
	}
	
	public override NodeState Tick ()
	{
		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);
		if(action.IsOnCooldown())
		{
			return NodeState.Failure;
		}
		return NodeState.Success;
	}
}
