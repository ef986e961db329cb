/*
 * Copies the stored path's next point into VECTOR_DESTINATION_POINT for later movement nodes and
 * always succeeds.
 */
using UnityEngine;

public class Node_UpdateDestPos : Node_Leaf
{
	public Node_UpdateDestPos()  {}

	public override NodeState Tick()
	{
		Path path = bt.data.Get<Path>(Constants.NodeVariables.PATH_PATH_TO_TARGET);
		Vector2 destPoint = path.GetNextPoint();
		bt.data.Set(Constants.NodeVariables.VECTOR_DESTINATION_POINT, destPoint);
		return NodeState.Success;
	}
}
