/*
 * Picks the poison bite when a roll allows and it can be performed, else melee, else nothing; it
 * always succeeds.
 */
using UnityEngine;

public class Node_AI_Snake : Node_Leaf
{
	public Node_AI_Snake()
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

		// Random.Range(0, 100) gives 0 to 99 and 0 to 40 pass, so 41 of the 100 values bite, a 41%
		// chance.
		bool bite = Random.Range(0, 100) <= 40;

		if(bite && bt.owner.GetAction<Action_Snake_PoisonBite>().CanPerform(bt.owner, target))
		{
			bt.computedAction = bt.owner.GetAction<Action_Snake_PoisonBite>();
			bt.computedInfo = target;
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
