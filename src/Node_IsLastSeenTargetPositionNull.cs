/*
 * Treats Vector2.zero as no last seen position, succeeding when the stored value equals zero.
 */
using UnityEngine;

public class Node_IsLastSeenTargetPositionNull : Node_Leaf
{
	public Node_IsLastSeenTargetPositionNull()
	{
	
	}

	public override NodeState Tick ()
	{
		if(bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_LAST_SEEN_TARGET_POSITION) == Vector2.zero)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
