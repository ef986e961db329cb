/*
 * Succeeds when any actor of either faction stands on the stored destination point, with its
 * coordinates truncated to tile indices.
 */
using UnityEngine;

public class Node_IsActorInDestinationPoint : Node_Leaf
{
	public Node_IsActorInDestinationPoint()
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

		return NodeState.Success;
	}
}
