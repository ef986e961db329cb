/*
 * Succeeds when a path to the target is stored and fails on null.
 */
using UnityEngine;

public class Node_IsPathSet : Node_Leaf
{
	public Node_IsPathSet()
	{

	}

	public override NodeState Tick ()
	{
		Path path = bt.data.Get<Path>(Constants.NodeVariables.PATH_PATH_TO_TARGET);
		if(path == null) return NodeState.Failure;
		return NodeState.Success;
	}
}
