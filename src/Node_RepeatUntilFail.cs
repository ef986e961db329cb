using UnityEngine;

public class Node_RepeatUntilFail : Node_Decorator
{
	public override void Init()
	{
		
	}

	/// <summary>
	/// Ticks the child once: a node has no running state, so the repeat is the tree's next tick.
	/// Succeeds once the child fails, and fails until then.
	/// </summary>
	public override NodeState Tick()
	{
		child.Init();
		
		NodeState state = child.Tick();
		if (state == NodeState.Failure)
		{
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
