/*
 * Throws an exception on every tick and computes no action.
 */
using UnityEngine;

public class Node_PerformCondition_Fire : Node_Leaf
{
	public Node_PerformCondition_Fire()
	{
		
	}

	public override NodeState Tick()
	{
		throw new System.Exception("Should not be here: Node_PerformCondition_Fire");
	}
}
