/*
 * Succeeds when the stored target lies within the stored aggro radius of the owner; otherwise it
 * clears the target so a new one is searched.
 */
using UnityEngine;

public class Node_IsTargetActorInRange : Node_Leaf
{
	public Node_IsTargetActorInRange()
	{
		
	}
	
	public override NodeState Tick ()
	{
		if(Utilities.IsActorWithinRadius(bt.owner, bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TARGET), bt.data.Get<int>(Constants.NodeVariables.INT_AGGRO_RADIUS)))
		{
			return NodeState.Success;
		}
		bt.data.Set(Constants.NodeVariables.ACTOR_TARGET, null);
		return NodeState.Failure;
	}
}
