using UnityEngine;

public class Node_RepeatUntilSuccess : Node_Decorator 
{
	public override void Init()
	{
		
	}

	/// <summary>
	/// Ticks the child once: a node has no running state and input cannot change within one call,
	/// so the repeat is the tree's next tick. Fails until the child succeeds.
	/// </summary>
	public override NodeState Tick()
	{
		child.Init();
		
		NodeState state = child.Tick();
		if (state == NodeState.Success)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
