/*
 * Stores the actor at VECTOR_DESTINATION_POINT under ACTOR_TARGET and always succeeds.
 */
using UnityEngine;

public class Node_SetTargetActorInDestPos : Node_Leaf
{
	public Node_SetTargetActorInDestPos()  {}

	public override NodeState Tick()
	{
		Vector2 destPoint = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_DESTINATION_POINT);
		// Coordinates are truncated by the int casts, and whatever GetActorAt returns is stored as
		// is.
		Actor actor = GameEngine.tileMap.GetActorAt((int)destPoint.x, (int)destPoint.y);
		bt.data.Set(
			Constants.NodeVariables.ACTOR_TARGET,
			actor
		);
		return NodeState.Success;
	}
}
