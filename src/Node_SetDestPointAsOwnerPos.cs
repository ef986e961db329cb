/*
 * Stores the owner's x and y as VECTOR_DESTINATION_POINT, dropping z, and always succeeds.
 */
using UnityEngine;

public class Node_SetDestPointAsOwnerPos : Node_Leaf
{
	public Node_SetDestPointAsOwnerPos()  {}

	public override NodeState Tick()
	{
		bt.data.Set(
			Constants.NodeVariables.VECTOR_DESTINATION_POINT,
			new Vector2(bt.owner.transform.position.x, bt.owner.transform.position.y)
		);
		return NodeState.Success;
	}
}
