using UnityEngine;

/// <summary>
/// lastChosenActionIndex of -1 means no action chosen; otherwise that action is stored.
/// </summary>
public class Node_IsDesiredActionSet : Node_Leaf
{
	public Node_IsDesiredActionSet()
	{

	}

	public override NodeState Tick ()
	{
		int actionId = UIGamePlayState.instance.lastChosenActionIndex;

		if(actionId != -1)
		{
			bt.data.Set(Constants.NodeVariables.ACTION_DESIRED_ACTION, bt.owner.GetAction(actionId));
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
