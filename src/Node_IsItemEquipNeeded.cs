/*
 * Succeeds on its first tick only; its per-instance flag makes every later tick fail.
 */
using UnityEngine;

public class Node_IsItemEquipNeeded : Node_Leaf
{
	private bool ran;

	public Node_IsItemEquipNeeded()
	{

	}

	public override NodeState Tick ()
	{
		if(ran)
		{
			return NodeState.Failure;
		}

		ran = true;
		return NodeState.Success;
	}
}
