/*
 * An index of -1 from the UI means no choice and fails; any other index stores that owner action
 * as the desired action.
 */
using UnityEngine;

public class Node_IsDesiredActionSet : Node_Leaf
{
	public Node_IsDesiredActionSet()
	{

	}

	public override NodeState Tick ()
	{
		int actionIndex = UIGamePlayState.instance.lastChosenActionIndex;

		if(actionIndex != -1)
		{
			bt.data.Set(Constants.NodeVariables.ACTION_DESIRED_ACTION, bt.owner.GetAction(actionIndex));
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
