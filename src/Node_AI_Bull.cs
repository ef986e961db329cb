/*
 * Sets a melee attack on the stored target when it can be performed, otherwise does nothing;
 * always succeeds, even with no target.
 */
using UnityEngine;

public class Node_AI_Bull : Node_Leaf
{
	public Node_AI_Bull()
	{

	}

	public override NodeState Tick ()
	{
		Actor target = bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TARGET);
		if(target == null)
		{
			bt.computedAction = bt.owner.GetAction<Action_DoNothing>();
			return NodeState.Success;
		}

		if(bt.owner.GetAction<Action_MeleeAttack>().CanPerform(bt.owner, target))
		{
			bt.computedAction = bt.owner.GetAction<Action_MeleeAttack>();
			bt.computedInfo = target;
			return NodeState.Success;
		}

		bt.computedAction = bt.owner.GetAction<Action_DoNothing>();
		return NodeState.Success;
	}
}
