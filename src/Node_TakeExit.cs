using UnityEngine;

public class Node_TakeExit : Node_Leaf
{
	
	public Node_TakeExit()
	{

	}
	
	public override NodeState Tick()
	{
		// On level 4 scene 4 is loaded directly and no exit action is computed. The run is ended
		// first, as on death, while its actors still exist.
		if (ProcedularGenerator.CURRENT_LEVEL == 4)
		{
			bt.owner.canTraverseLevels = false;
			GameEngine.OnPlayerDeath();
			Application.LoadLevel(4);
			return NodeState.Success;
		}

		CaveSettings.ToNextLevel exit = bt.data.Get<CaveSettings.ToNextLevel>(Constants.NodeVariables.TO_NEXT_EXIT_TILE);
		bt.computedAction = bt.owner.GetAction<Action_TakeExit>();
		bt.computedInfo = exit;
		return NodeState.Success;
	}
}
