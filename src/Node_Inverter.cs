/*
 * Swaps the child's Success and Failure; any other state passes through unchanged.
 */
using UnityEngine;

public class Node_Inverter : Node_Decorator 
{
	public override void Init()
	{
		
	}

	public override NodeState Tick()
	{
		// The child is reinitialized before every tick.
		child.Init();
		NodeState state = child.Tick();
		if (state == NodeState.Success) 
		{
			return NodeState.Failure;
		}
		if (state == NodeState.Failure) 
		{
			return NodeState.Success;
		}
		return state;
	}
}
