/*
 * Copies the owner's straight-projectile target position into the stored target vector that path
 * finding reads, and always succeeds.
 */
using UnityEngine;

public class Node_SetTargetFromProjectileStraightAction : Node_Leaf
{
	public Node_SetTargetFromProjectileStraightAction()
	{

	}

	public override NodeState Tick ()
	{
		bt.data.Set(Constants.NodeVariables.VECTOR_TARGET, bt.owner.GetAction<Action_Projectile_Straight>().targetPosition);
		return NodeState.Success;
	}
}
