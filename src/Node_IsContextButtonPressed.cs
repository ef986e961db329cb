/*
 * Succeeds only on the frame Space goes down, not while it is held.
 */
using UnityEngine;

public class Node_IsContextButtonPressed : Node_Leaf
{
	public Node_IsContextButtonPressed()
	{

	}

	public override NodeState Tick ()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			return NodeState.Success;
		}

		return NodeState.Failure;
	}
}
