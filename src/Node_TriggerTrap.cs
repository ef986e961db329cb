/*
 * Calls Trigger on the actor stored under ACTOR_TRIGGERED_TRAP and always succeeds.
 */
using UnityEngine;

public class Node_TriggerTrap : Node_Leaf
{
	public Node_TriggerTrap()  {}

	public override NodeState Tick()
	{
		Actor trap = bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TRIGGERED_TRAP);
		trap.Trigger();
		return NodeState.Success;
	}
}
