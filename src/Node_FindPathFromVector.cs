/*
 * Finds a path from the owner to the Vector2 under VECTOR_TARGET, passing the constructor's
 * ignoreActors flag and true, stores it under PATH_PATH_TO_TARGET and always succeeds.
 */
using UnityEngine;

public class Node_FindPathFromVector : Node_Leaf
{
	private bool ignoreActors;

	public Node_FindPathFromVector(bool ignoreActors = false)  {
		this.ignoreActors = ignoreActors;
	}

	public override NodeState Tick()
	{
		Vector2 target = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_TARGET);
		Path path = PathFindSystem.FindPath(bt.owner, target, ignoreActors, true);
		bt.data.Set(Constants.NodeVariables.PATH_PATH_TO_TARGET, path);
		return NodeState.Success;
	}
}
