using UnityEngine;

/// <summary>
/// Fails as soon as it finds failure
/// </summary>
public class Node_Sequence : Node_Composite 
{
	public override void Init()
	{

	}

	/// <summary>
	/// Runs children in order and stops at the first failure; an empty sequence succeeds.
	/// </summary>
	public override NodeState Tick()
	{
		for (int i = 0; i < children.Count; ++i)
		{
			children[i].Init();
			NodeState state = children[i].Tick();
			if (state == NodeState.Failure)
			{
				return state;
			}
		}
		return NodeState.Success;
	}
}
