using UnityEngine;

/// <summary>
/// Tick this node to determine if its child can Perform. If child can perform, default to Success.
/// This can be used to check for status using other conditional nodes (assuming the logic is that nodes with children will evaluate to true until a child can't)
/// </summary>
public class Node_Succeeder : Node_Decorator
{
	public override void Init()
	{
		
	}

	/// <summary>
	/// Runs the child only for its side effects and always succeeds, so an enclosing sequence goes
	/// on.
	/// </summary>
	public override NodeState Tick()
	{
		child.Init();
		child.Tick();
		return NodeState.Success;
	}
}
