using UnityEngine;

/// <summary>
/// Tick this node to determine if its child can Perform. If child can perform, default to Failure.
/// This can be used to check for status using other conditional nodes (assuming the logic is that nodes with children will evaluate to true until a child can't)
/// </summary>
public class Node_Failurer : Node_Decorator 
{
	public override void Init()
	{

	}

	/// <summary>
	/// Runs the child only for its side effects, such as picking an action, then always fails so an
	/// enclosing selector moves on to its next child.
	/// </summary>
	public override NodeState Tick()
	{
		child.Init();
		child.Tick();
		return NodeState.Failure;
	}
}
