using UnityEngine;

public class Node_RepeatUntilSuccess : Node_Decorator 
{
	public override void Init()
	{
		
	}

	/// <summary>
	/// Ticks the child again and again within this one call; a child that never succeeds hangs the
	/// game.
	/// </summary>
	public override NodeState Tick()
	{
		while(true)
		{
			child.Init();
			
			NodeState state = child.Tick();
			if (state == NodeState.Success)
			{
				break;
			}
		}
		return NodeState.Success;
	}
}
