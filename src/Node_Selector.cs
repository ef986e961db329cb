using UnityEngine;

/// <summary>
/// Only fails if all of its children fail.
/// Like a paradox?
/// </summary>
public class Node_Selector : Node_Composite
{
	public override void Init()
	{
	}

	/// <summary>
	/// Tries children in order and stops at the first success; an empty selector fails.
	/// </summary>
	public override NodeState Tick()
	{
		for (int i = 0; i < children.Count; ++i)
		{
			// Each child is reset before its tick, so no state carries over between evaluations.
			children[i].Init();
			NodeState state = children[i].Tick();
			if (state == NodeState.Success)
			{
				return state;
			}
		}
		return NodeState.Failure;
	}
}
