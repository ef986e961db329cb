using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks the nearest opposing actor in a circle without any line of sight test.
/// </summary>
public class Node_GetClosestEnemyInCircle : Node_Leaf
{
	public Vector2 center;
	public int radius;

	/// <summary>
	/// BAD_VECTOR as center means use the owner's position at tick time.
	/// </summary>
	public Node_GetClosestEnemyInCircle(int radius) : this(Constants.BAD_VECTOR, radius)
	{
	}

	public Node_GetClosestEnemyInCircle(Vector2 center, int radius)
	{
		this.center = center;
		this.radius = radius;
	}

	protected override void OnCreation()
	{
		// Shares the radius on the blackboard for Node_IsTargetActorInRange.
		bt.data.Set(Constants.NodeVariables.INT_AGGRO_RADIUS, radius);
	}

	public override void Init()
	{

	}
	
	public override NodeState Tick()
	{
		Vector2 centerToUse = center;

		if (centerToUse == Constants.BAD_VECTOR)
		{
			if (bt.owner == null)
			{
				Debug.Log("WTF");
			}
			centerToUse = bt.owner.transform.position;
		}
		// get all actors within given param radius
		List<Actor> collectedActors = GameEngine.tileMap.GetActorsWithinCircle(centerToUse, radius, bt.owner.GetOpposingFaction());

		// if none found return failure
		if (collectedActors == null) return NodeState.Failure;

		// from all remaining acotrs, get that that is cloest to the owner actor
		float minDist = float.MaxValue;
		// Stays null on an empty list, so the target may be cleared while this node still
		// succeeds.
		Actor closestActor = null;
		for (int i = 0; i < collectedActors.Count; i++)
		{
			float tempDist = ((Vector2)(bt.owner.transform.position - collectedActors[i].transform.position)).sqrMagnitude;

			if (tempDist < minDist)
			{
				minDist = tempDist;
				closestActor = collectedActors[i];

			}
		}

		// set the cloest actor found
		bt.data.Set(Constants.NodeVariables.ACTOR_TARGET, closestActor);

		return NodeState.Success;
	}
}
