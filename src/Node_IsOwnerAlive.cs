/*
 * Fails once the owner's total life stat has reached its minimum, else succeeds.
 */
using UnityEngine;

public class Node_IsOwnerAlive : Node_Leaf
{
	public Node_IsOwnerAlive()
	{

	}

	public override NodeState Tick ()
	{
		if(bt.owner.GetTotalStat().life.ReachedMin())
		{
			return NodeState.Failure;
		}
		return NodeState.Success;
	}
}
