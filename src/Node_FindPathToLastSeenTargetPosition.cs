/*
 * Finds a path from the owner to the Vector2 under VECTOR_LAST_SEEN_TARGET_POSITION with both
 * FindPath flags false, stores it under PATH_PATH_TO_TARGET and always succeeds.
 */
using UnityEngine;

public class Node_FindPathToLastSeenTargetPosition : Node_Leaf
{
	public Node_FindPathToLastSeenTargetPosition(bool ignoreActors = false)  {
	}

	public override NodeState Tick()
	{
		Vector2 lastSeenTargetPosition = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_LAST_SEEN_TARGET_POSITION);
		Path path = PathFindSystem.FindPath(bt.owner, lastSeenTargetPosition, false, false);
		bt.data.Set(Constants.NodeVariables.PATH_PATH_TO_TARGET, path);
		return NodeState.Success;
	}
}
