/*
 * Clears VECTOR_LAST_SEEN_TARGET_POSITION by storing Vector2.zero, since a Vector2 cannot be null;
 * always succeeds.
 */
using UnityEngine;

public class Node_Set_LastSeenTargetPosition_To_Null : Node_Leaf
{
	public Node_Set_LastSeenTargetPosition_To_Null()  {}

	public override NodeState Tick()
	{
		bt.data.Set(
			Constants.NodeVariables.VECTOR_LAST_SEEN_TARGET_POSITION,
			Vector2.zero
		);

		return NodeState.Success;
	}
}
