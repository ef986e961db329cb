/*
 * Succeeds when the stored path has distance 0 or leads to the same position, and expects a path
 * to be stored.
 */
using UnityEngine;

public class Node_IsPathEndReached : Node_Leaf
{
	public Node_IsPathEndReached()
	{

	}

	public override NodeState Tick ()
	{
		Path path = bt.data.Get<Path>(Constants.NodeVariables.PATH_PATH_TO_TARGET);
		if(path.GetDistance() == 0 || path.isPathToSamePosition)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
