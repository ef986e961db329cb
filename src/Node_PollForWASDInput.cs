/*
 * Turns W, A, S or D into a destination one unit up, left, down or right of the owner under
 * VECTOR_DESTINATION_POINT, returning Success, or Failure when no key applies.
 */
using UnityEngine;

public class Node_PollForWASDInput : Node_Leaf
{
	/// <summary>
	/// Restarted on each accepted key, so a held key repeats only once the timer reports done for
	/// delay.
	/// </summary>
	private Timer timer = new Timer();
	private float delay = 0.15f;

	public Node_PollForWASDInput()  {
		timer.Start();
	}

	public override NodeState Tick()
	{
		// && binds tighter than ||, so a fresh press always fires and a held key waits for the
		// timer; keys are checked W, A, S, D, so one direction is taken per tick and never a
		// diagonal.
		if(Input.GetKeyDown(KeyCode.W) || 
			Input.GetKey(KeyCode.W) && timer.IsDone(delay))  {
			timer.Start();
			bt.data.Set(Constants.NodeVariables.VECTOR_DESTINATION_POINT, new Vector2(bt.owner.transform.position.x, bt.owner.transform.position.y) + Vector2.up);
			return NodeState.Success;
		}
		if(Input.GetKeyDown(KeyCode.A) || 
			Input.GetKey(KeyCode.A) && timer.IsDone(delay))  {
			timer.Start();
			bt.data.Set(Constants.NodeVariables.VECTOR_DESTINATION_POINT, new Vector2(bt.owner.transform.position.x, bt.owner.transform.position.y) + -Vector2.right);
			return NodeState.Success;
		}
		if(Input.GetKeyDown(KeyCode.S) || 
			Input.GetKey(KeyCode.S) && timer.IsDone(delay))  {
			timer.Start();
			bt.data.Set(Constants.NodeVariables.VECTOR_DESTINATION_POINT, new Vector2(bt.owner.transform.position.x, bt.owner.transform.position.y) + -Vector2.up);
			return NodeState.Success;
		}
		if(Input.GetKeyDown(KeyCode.D) || 
			Input.GetKey(KeyCode.D) && timer.IsDone(delay))  {
			timer.Start();
			bt.data.Set(Constants.NodeVariables.VECTOR_DESTINATION_POINT, new Vector2(bt.owner.transform.position.x, bt.owner.transform.position.y) + Vector2.right);
			return NodeState.Success;
		}

		return NodeState.Failure;
	}

}
