using UnityEngine;
using System.Collections.Generic;

public class FOV
{
	/// <summary>
	/// Shared static state, so these calls are not reentrant; each call clears it before use.
	/// </summary>
	static Dictionary<Vector2, bool> visited = new Dictionary<Vector2, bool>();
	static Vector2 lastAdded = new Vector2();

	// Line of sight that can penetrate an enemy actor ignoring line of sight blockages, such as obstacles
	public static bool HasFOV(ref MapNode[,] map,
		Vector2 from, Vector2 to,
		bool allowOnActor, bool allowBehindActor, bool allowBehindSolidGeography)
	{
		lastAdded = from;
		visited.Clear();

		GetNodesInLine(from, to);
		int x = (int)lastAdded.x;
		int y = (int)lastAdded.y;
		
		bool foundActor = false;
		bool foundMapSolid = false;
		// The destination is the last distinct cell reached: the target, or the start itself when
		// the two are the same cell.
		bool destinationHasActor = map[x, y].IsActorOnNode();
		bool destinationSolid = map[x, y].IsGeometrySolid();
		int nodesWithActors = 0;
				
		foreach (var node in visited)
		{
			int nodeX = (int)node.Key.x;
			int nodeY = (int)node.Key.y;
			
			if (map[nodeX, nodeY].IsGeometrySolid())
				foundMapSolid = true;
			if (map[nodeX, nodeY].IsActorOnNode() && map[nodeX, nodeY].actor.blocksVision)
			{
				foundActor = true;
				nodesWithActors += 1;
			}
		}
		
		// We always fail if we are blocked by map geometry or we have allow from false for the actor
		if (destinationSolid)
			return false;
		if (destinationHasActor && !allowOnActor)
			return false;
		if (foundMapSolid && !allowBehindSolidGeography)
			return false;
		// More than one vision-blocking actor on the path means one stands in front of another,
		// even if the target holds an actor.
		if (!allowBehindActor && nodesWithActors > 1)
				return false;
		
		// If one of the nodes on our path has an actor and allowBehindActor is false, then we can't hit them
		if (!destinationHasActor && !allowBehindActor && foundActor)
			return false;
		
		return true;
	}

	// Uses vectors to find out what nodes exist in a path
	static void GetNodesInLine(Vector2 from, Vector2 to)
	{
		Vector2 v = to - from;

		// One step is 0.05, so 21 checks run from the start to the target (the float sum ends just
		// above 1, on the target); a shorter line visits fewer nodes, but still makes 21 checks
		for (float x = 0f;
			x < 1.05f;
			x += 0.05f)
		{
			Vector2 scaled = v * x;
			
			int nodeX = (int)Mathf.Round(from.x + scaled.x);
			int nodeY = (int)Mathf.Round(from.y + scaled.y);

			Vector2 node = new Vector2(nodeX, nodeY);
		
			// The start cell is never added, so it never blocks its own line; a zero-length line
			// adds nothing and lastAdded stays at the start.
			if (from == node || visited.ContainsKey(node))
				continue;

			visited.Add(node, true);
			lastAdded = node;
		}
	}

	public static void PerformLight(ref MapNode[,] map, int offsetX, int offsetY, int size, int lightX, float lightY, float lightRadius)
	{
		visited.Clear();
		
		int maxX = map.GetLength(0);
		int maxY = map.GetLength(1);
		
		if (offsetX < 0) offsetX = 0;
		if (offsetY < 0) offsetY = 0;
		
		int upperX = offsetX + size;
		int upperY = offsetY + size;
		
		// Clamps to the map size so the exclusive upper bound stays in range; a window starting
		// past the map edge runs no iterations.
		if (upperX >= maxX) upperX = maxX;
		if (upperY >= maxY) upperY = maxY;
		
		Vector2 light = new Vector2(lightX, lightY);
		
		// Iterate through each node in the offsets
		for (int x = offsetX; x < upperX; x++)
		{
			for (int y = offsetY; y < upperY; y++)
			{
				// Every cell in the window is hidden first, so only cells reached by an unoccluded
				// ray end up shown.
				map[x, y].Hide();
				
				Vector2 v = new Vector2(x, y);

				// Check for radius, skip if the radius is too small
				if ((light - v).sqrMagnitude > lightRadius * lightRadius)
					continue;
				
				bool occlusion = false;

				visited.Clear();
				for (float interp = 0;
					interp < 1;
					interp += 0.05f)
				{
					Vector2 scaled = (v - light) * interp;
				
					int nodeX = (int)Mathf.Round(lightX + scaled.x);
					int nodeY = (int)Mathf.Round(lightY + scaled.y);

					Vector2 node = new Vector2(nodeX, nodeY);
					
					if (visited.ContainsKey(node))
						continue;
					
					visited.Add(node, true);

					if (occlusion)
					{
						map[nodeX, nodeY].Hide();
					}
					else
					{
						// Anything past a non-walkable node is occluded
						if (!map[nodeX, nodeY].geometry.isWalkable)
							occlusion = true;
						
						map[nodeX, nodeY].Show();
					}
				}
			}
		}
	}
}
