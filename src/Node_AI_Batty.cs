/*
 * Picks the bite when a roll allows and it can be performed, else a melee attack, else doing
 * nothing; it succeeds in every case.
 */
using UnityEngine;

public class Node_AI_Batty : Node_Leaf
{
	public Node_AI_Batty()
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

		// Random.Range(0, 100) gives 0 to 99, so 50 of the 100 values bite, a 50% chance.
		bool bite = Random.Range(0, 100) >= 50;

		if(bite && bt.owner.GetAction<Action_BattyBite>().CanPerform(bt.owner, target))
		{
			bt.computedAction = bt.owner.GetAction<Action_BattyBite>();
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
