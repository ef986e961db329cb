/*
 * Computes the owner's straight-projectile action with the stored target actor as its info, and
 * always succeeds.
 */
using UnityEngine;

public class Node_Perform_ProjectileStraight : Node_Leaf
{
	public Node_Perform_ProjectileStraight()
	{

	}

	public override NodeState Tick ()
	{
		Actor target = bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TARGET);
		bt.computedAction = bt.owner.GetAction<Action_Projectile_Straight>();
		bt.computedInfo = target;
		return NodeState.Success;
	}
}
