using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks the nearest opposing actor inside the owner's light radius that the owner can see.
/// </summary>
public class Node_FindTarget : Node_Leaf
{
	public Node_FindTarget()
	{

	}

	public override NodeState Tick()
	{
		// Cleared first so a failure leaves no stale target behind.
		bt.data.Set(Constants.NodeVariables.ACTOR_TARGET, null);

		TileMap tileMap = GameEngine.tileMap;

		// get all actors within given param radius
		List<Actor> collectedActors = tileMap.GetActorsWithinCircle(bt.owner.transform.position,
																    (int)bt.owner.GetTotalStat().lightRadius.CurrentValue,
																	bt.owner.GetOpposingFaction());

		// if none found return failure
		if (collectedActors == null) return NodeState.Failure;

		// Only actors passing the FOV test are kept as candidates.
		List<Actor> actorsInFov = new List<Actor>();

		// cull positions that do not have Line of fov to grid position
		for (int i = 0; i < collectedActors.Count; i++)
		{
			if (GameEngine.HasFOV(bt.owner.transform.position, collectedActors[i].transform.position, true, true, false))
				actorsInFov.Add(collectedActors[i]);
		}

		// if none found return failure
		if (actorsInFov.Count == 0)
		{
			return NodeState.Failure;
		}

		// from all remaining acotrs, get that that is cloest to the owner actor
		float minDist = float.MaxValue;
		Actor closestActor = null;
		for (int i = 0; i < actorsInFov.Count; i++)
		{
			// Squared distance ranks the same as distance; offsets 3 and 4 give 25.
			float tempDist = ((Vector2)(bt.owner.transform.position - actorsInFov[i].transform.position)).sqrMagnitude;

			if (tempDist < minDist)
			{
				minDist = tempDist;
				closestActor = actorsInFov[i];

			}
		}

		// set the cloest actor found
		bt.data.Set(Constants.NodeVariables.ACTOR_TARGET, closestActor);
		// Stored so Node_FindPathToLastSeenTargetPosition can chase after sight is lost.
		bt.data.Set(Constants.NodeVariables.VECTOR_LAST_SEEN_TARGET_POSITION,
			new Vector2(closestActor.transform.position.x, closestActor.transform.position.y));

		return NodeState.Success;
	}
}
