using UnityEngine;

public class Node_RepeatUntilFail : Node_Decorator
{
	public override void Init()
	{
		
	}

	/// <summary>
	/// Ticks the child again and again within this one call; a child that never fails hangs the
	/// game.
	/// </summary>
	public override NodeState Tick()
	{
		while(true)
		{
			child.Init();
		
			NodeState state = child.Tick();
			if (state == NodeState.Failure)
			{
				break;
			}
		}
		return NodeState.Success;
	}
}
