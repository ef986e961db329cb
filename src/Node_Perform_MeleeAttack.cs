/*
 * Computes a melee attack on the stored target actor, which an earlier node must set, and always
 * succeeds.
 */
using UnityEngine;

public class Node_Perform_MeleeAttack : Node_Leaf
{
	public Node_Perform_MeleeAttack()
	{

	}

	public override NodeState Tick ()
	{
		bt.computedAction = bt.owner.GetAction<Action_MeleeAttack>();
		bt.computedInfo = bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TARGET);
		return NodeState.Success;
	}
}
