/*
 * Finds a trap on the destination tile and stores it for the trigger node when it belongs to the
 * opposing faction.
 */
using UnityEngine;

public class Node_IsTrapInDestPoint : Node_Leaf
{
	public Node_IsTrapInDestPoint()
	{

	}

	public override NodeState Tick ()
	{
		Vector2 dest = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_DESTINATION_POINT);
		// A zero vector counts as no destination, so the owner's own tile is used; for example, an
		// owner at (3.7, 5.2) gives (3, 5).
		if(dest == Vector2.zero)
		{
			dest.x = (int)bt.owner.transform.position.x;
			dest.y = (int)bt.owner.transform.position.y;
		}

		Actor trap = GameEngine.tileMap.GetTrapAt((int)dest.x, (int)dest.y);
		if(trap == null)
		{
			return NodeState.Failure;
		}

		if(!bt.owner.IsOfOpposingFaction(trap))
		{
			return NodeState.Failure;
		}

		bt.data.Set(Constants.NodeVariables.ACTOR_TRIGGERED_TRAP, trap);
		
		return NodeState.Success;
		}
}
