/*
 * Finds a path from the owner to the Actor under ACTOR_TARGET with the constructor's
 * useDiagonalMovement flag, stores it under PATH_PATH_TO_TARGET and always succeeds.
 */
using UnityEngine;

public class Node_FindPathToTarget : Node_Leaf
{
	private bool useDiagonalMovement;

	public Node_FindPathToTarget(bool useDiagonalMovement = false)  {
		this.useDiagonalMovement = useDiagonalMovement;
	}

	public override NodeState Tick()
	{
		Actor target = bt.data.Get<Actor>(Constants.NodeVariables.ACTOR_TARGET);

		Path path = PathFindSystem.FindPath(bt.owner, target, false, useDiagonalMovement);
		// Only a complete path is trimmed; a partial one is stored as found.
		if(!path.isPartial)   {
			path.Trim();
		}
		bt.data.Set(Constants.NodeVariables.PATH_PATH_TO_TARGET, path);
		return NodeState.Success;
	}
}
