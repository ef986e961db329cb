using UnityEngine;

public class Node_IsDestPointOnSolidTile : Node_Leaf
{
	public Node_IsDestPointOnSolidTile()  {}

	public override NodeState Tick()
	{
		Vector2 destPoint = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_DESTINATION_POINT);
		// Succeeds when the tile is solid or off the map, with coordinates truncated by the int casts.
		return (!GameEngine.tileMap.IsTileWalkable((int)destPoint.x, (int)destPoint.y, true)) ? NodeState.Success : NodeState.Failure;
	}
}
