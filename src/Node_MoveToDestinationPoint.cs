/*
 * Picks one of eight move actions from the direction of VECTOR_DESTINATION_POINT relative to the
 * owner's position and stores it in bt.computedAction, returning Success.
 */
using UnityEngine;

public class Node_MoveToDestinationPoint : Node_Leaf
{
	public Node_MoveToDestinationPoint()  {}

	public override NodeState Tick()
	{
		Vector2 destinationPoint = bt.data.Get<Vector2>(Constants.NodeVariables.VECTOR_DESTINATION_POINT);
		// Straight moves need an exact float match on one axis: owner at (3,4) and destination
		// (3,5) gives MoveUp, while (3.01,5) falls through to Northeast.
		if(destinationPoint.x == bt.owner.transform.position.x && destinationPoint.y > bt.owner.transform.position.y)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveUp>();
			return NodeState.Success;
		}
		if(destinationPoint.x == bt.owner.transform.position.x && destinationPoint.y < bt.owner.transform.position.y)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveDown>();
			return NodeState.Success;
		}
		if(destinationPoint.y == bt.owner.transform.position.y && destinationPoint.x < bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveLeft>();
			return NodeState.Success;
		}
		if(destinationPoint.y == bt.owner.transform.position.y && destinationPoint.x > bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveRight>();
			return NodeState.Success;
		}
		// Diagonals are checked only once both axes differ, so destination (2,5) from (3,4) gives
		// Northwest.
		if(destinationPoint.y > bt.owner.transform.position.y && destinationPoint.x < bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveNorthwest>();
			return NodeState.Success;
		}
		if(destinationPoint.y > bt.owner.transform.position.y && destinationPoint.x > bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveNortheast>();
			return NodeState.Success;
		}
		if(destinationPoint.y < bt.owner.transform.position.y && destinationPoint.x < bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveSouthwest>();
			return NodeState.Success;
		}
		if(destinationPoint.y < bt.owner.transform.position.y && destinationPoint.x > bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveSoutheast>();
			return NodeState.Success;
		}
		// Reached only when the destination equals the owner's position on both axes.
		Debug.Log("Node_TraversePath returns Failure");
		return NodeState.Failure;
	}
}
