/*
 * Copies the desired action into bt.computedAction, first setting bt.computedInfo to the target
 * actor or polled position the action asks for.
 */
using UnityEngine;

public class Node_SetAction : Node_Leaf
{
	public Node_SetAction()  {}

	public override NodeState Tick()
	{
		IAction action = bt.data.Get<IAction>(Constants.NodeVariables.ACTION_DESIRED_ACTION);
		if(action.requiresCastOnTarget)  {
			bt.computedInfo = bt.data.Get<Object>(Constants.NodeVariables.ACTOR_TARGET);
			Debug.Log("bt.computedInfo: " + bt.computedInfo);
		}
		// Runs after the target check, so an action with both flags ends with the position.
		if(action.requiresCastOnPosition)  {
			bt.computedInfo = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_POLLED_POSITION);
		}
		bt.computedAction = action;
		return NodeState.Success;
	}
}
