/*
 * Chooses the next step along the Path under PATH_PATH_TO_TARGET: Success when its distance is
 * zero, otherwise one of eight move actions in bt.computedAction and Failure. The direction tests
 * match Node_MoveToDestinationPoint, but the result codes are inverted, so Failure here means a
 * move was chosen.
 */
using UnityEngine;

public class Node_TraversePath : Node_Leaf
{
	/// <summary>
	/// Both fields are overwritten at the start of each tick; nothing carries over between ticks.
	/// </summary>
	private Path path;
	private Vector2 destinationPoint;

	public Node_TraversePath()  {}

	public override NodeState Tick()
	{
		path = bt.data.Get<Path>(Constants.NodeVariables.PATH_PATH_TO_TARGET);

		// Zero distance counts as arrival, and no action is set.
		if(path.GetDistance() == 0)  {
			return NodeState.Success;
		}


		destinationPoint = path.GetNextPoint();

		// Exact float equality on one axis picks a straight move: next point (5,2) from (5,3)
		// gives MoveDown; otherwise a diagonal. A next point equal to the owner's position matches
		// nothing and returns Failure without setting an action.
		if(destinationPoint.x == bt.owner.transform.position.x && destinationPoint.y > bt.owner.transform.position.y)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveUp>();
			return NodeState.Failure;
		}
		if(destinationPoint.x == bt.owner.transform.position.x && destinationPoint.y < bt.owner.transform.position.y)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveDown>();
			return NodeState.Failure;
		}
		if(destinationPoint.y == bt.owner.transform.position.y && destinationPoint.x < bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveLeft>();
			return NodeState.Failure;
		}
		if(destinationPoint.y == bt.owner.transform.position.y && destinationPoint.x > bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveRight>();
			return NodeState.Failure;
		}
		if(destinationPoint.y > bt.owner.transform.position.y && destinationPoint.x < bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveNorthwest>();
			return NodeState.Failure;
		}
		if(destinationPoint.y > bt.owner.transform.position.y && destinationPoint.x > bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveNortheast>();
			return NodeState.Failure;
		}
		if(destinationPoint.y < bt.owner.transform.position.y && destinationPoint.x < bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveSouthwest>();
			return NodeState.Failure;
		}
		if(destinationPoint.y < bt.owner.transform.position.y && destinationPoint.x > bt.owner.transform.position.x)  {
			bt.computedAction = bt.owner.GetAction<Action_MoveSoutheast>();
			return NodeState.Failure;
		}
		Debug.Log("Node_TraversePath returns Failure");
		return NodeState.Failure;
	}
}
