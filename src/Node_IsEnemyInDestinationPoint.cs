/*
 * Succeeds when an actor stands on the stored destination tile with a faction different from the
 * owner's; an empty tile or an ally fails.
 */
using UnityEngine;

public class Node_IsEnemyInDestinationPoint : Node_Leaf
{
	public Node_IsEnemyInDestinationPoint()
	{

	}

	public override NodeState Tick ()
	{
		Vector2 pt = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_DESTINATION_POINT);
		Actor actorInPt = GameEngine.tileMap.GetActorAt((int)pt.x, (int)pt.y);

		if(actorInPt == null)
		{
			return NodeState.Failure;
		}

		if(bt.owner.faction == actorInPt.faction)
		{
			return NodeState.Failure;
		}

		return NodeState.Success;


	}
}
