/*
 * Looks up the actor on the owner's own tile, with truncated coordinates, and succeeds only if the
 * owner counts it as an opposing faction.
 */
using UnityEngine;

public class Node_IsEnemyInOwnerPosition : Node_Leaf
{
	public Node_IsEnemyInOwnerPosition()
	{

	}

	public override NodeState Tick ()
	{
		Vector2 pt = bt.owner.transform.position;
		Actor actorInPt = GameEngine.tileMap.GetActorAt((int)pt.x, (int)pt.y);

		if(actorInPt == null)
		{
			return NodeState.Failure;
		}

		if(bt.owner.IsOfOpposingFaction(actorInPt))
		{
			return NodeState.Success;
		}

		return NodeState.Failure;
	}
}
