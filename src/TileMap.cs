/*
 * Logical grid of MapNode cells for one level, indexed map[x,y] with x in [0,width) and y in
 * [0,height). A generator places geometry and miscellaneous tiles, then Pack hides every cell.
 * Actors and items are stored in the cell found by truncating their transform position to int.
 * MoveActorTo keeps each cell's contents and the transform in step. Render lights around the actor
 * given to AddLightPoint, so that call must come first. Destroy tears down every node and nulls
 * the grid, so later grid lookups throw.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Takes care of the state supplied by the DungeonGenerator.
/// </summary>
public class TileMap {

	public int width, height;
	private MapNode[,] map;
	/// <summary>
	/// Scratch buffer reused by GetActorsWithinCircle and cleared at the start of each call.
	/// </summary>
	private Dictionary<Vector2, Actor> actorsInRange = new Dictionary<Vector2, Actor>();
	private CaveSettings.ToNextLevel toNext;
	
	/// <summary>
	/// Actor whose position and light radius drive Render; it stays null until AddLightPoint.
	/// </summary>
	Actor lightPoint;




	public TileMap(int width, int height)
	{
		this.width = width;
		this.height = height;

		// instantiate the actual logical map itself:
		map = new MapNode[width, height];

		for (int x=0; x < width; ++x) {
			for (int y=0; y < height; ++y) {
				map[x,y] = new MapNode();
			}
		}
	}


	// called once the generator has built the level
	public void Pack()
	{
		for (int w=0; w < width; w++) {
			for (int h=0; h < height; h++) {
				// No node has been shown yet, so previouslyLit is false and Hide paints every cell
				// black.
				map[w,h].Hide();
			}
		}
	}

	// called whenever a new level is to be loaded
	public void Destroy()
	{
		for (int w=0; w < width; w++) {
			for (int h=0; h < height; h++) {
				map[w,h].Destroy ();
			}
		}
		map = null;
	}

	// called at the end of a full turn
	public void Render()
	{
		// Passes a corner 10 cells left of and below the light actor, the value 20, the actor's
		// cell and its light radius truncated to int; an actor at (15, 8) with radius 6.7 gives
		// corner (5, -2) and radius 6.
		FOV.PerformLight(ref map, (int)lightPoint.transform.position.x - 10, (int)lightPoint.transform.position.y - 10,
		                 20, (int)lightPoint.transform.position.x, (int)lightPoint.transform.position.y,
		                 (int)lightPoint.GetTotalStat ().lightRadius.CurrentValue);
	}

	public bool HasFOV(Vector2 from, Vector2 to, bool allowOnActor, bool allowBehindActor, bool allowBehindSolidGeography)
	{
		return FOV.HasFOV (ref map, from, to, allowOnActor, allowBehindActor, allowBehindSolidGeography);
	}

	public void AddLightPoint(Actor actor)
	{
		this.lightPoint = actor;
	}


// geometry actions //

	public Tile GetGeometryAt(int x, int y)
	{
		// No bounds check here; out-of-range coordinates throw IndexOutOfRangeException.
		return map[x,y].geometry;
	}
	
	public void PlaceGeometryAt(Tile tile, int x, int y)
	{
		map[x,y].geometry = tile;
		// The world position equals the cell coordinates, which is what lets actors and items find
		// their cell from their transform.
		tile.transform.position = new Vector3 (x, y, 0);
	}
	
	public void PlaceMiscellaneousAt(Tile tile, int x, int y)
	{
		map[x,y].miscellaneous = tile;
		tile.transform.position = new Vector3 (x, y, 0);
	}
	
	public bool IsTileWalkable(int x, int y, bool ignoreActors = false)
	{
		// if position is out of bounds, lets just say that its not walkable.
		if (x < 0 || x >= width || y < 0 || y >= height) {
			// Out-of-bounds cells count as not walkable instead of throwing.
			return false;
		}
		
		return map[x,y].IsTileWalkable(ignoreActors);
	}
	
	public void RemoveGeometryAt(int x, int y)
	{
		map[x,y].RemoveGeometry();
	}

	public void RemoveMiscellaneousAt(int x, int y)
	{
		map[x,y].RemoveMiscellaneous();
	}


// actor actions //

	public void RegisterActor(Actor actor)
	{
		// Only the Life and Trap categories are stored; other categories leave the map unchanged,
		// and a Life actor replaces any occupant.
		if (actor.category == Actor.Category.Life) {
			map [(int)actor.transform.position.x, (int)actor.transform.position.y].PlaceActor (actor);	
		}
		
		if (actor.category == Actor.Category.Trap) {
			map [(int)actor.transform.position.x, (int)actor.transform.position.y].AddTrap (actor);
		}

	}

	public void DeRegisterActor(Actor actor)
	{
		// The lookup reads the actor's current transform, so deregistering after the transform
		// moved off its cell throws.
		Vector2 location = GetActorLocation (actor);
		if (location == Constants.BAD_VECTOR) {
			throw new System.Exception ("Attempted to deregister an actor (" + actor.transform.position + ") that is not registered to the Tilemap.");
		}
		
		if (actor.category == Actor.Category.Life) {	
			map [(int)location.x, (int)location.y].RemoveActor ();
		}

		if (actor.category == Actor.Category.Trap) {
			map[(int)location.x, (int)location.y].RemoveTrap(actor);
		}
	}

	public Actor GetActorAt(int x, int y)
	{
		return map[x,y].actor;
	}

	// retrieves the first trap on the tile
	public Actor GetTrapAt(int x, int y)
	{	
		// Returns the trap that was added first.
		if (map[x,y].traps.Count == 0) {
			return null;		
		}

		return map[x,y].traps[0];
		
	}

	public bool DoesActorExistAt(Vector3 pos)
	{
		// Casting truncates toward zero, so (3.9, 2.1) reads cell (3, 2).
		return DoesActorExistAt((int)pos.x, (int)pos.y);
	}

	public bool DoesActorExistAt(int x, int y)
	{
		return (map[x,y].actor != null);
	}

	public void MoveActorTo(Actor actor, Vector2 pos)
	{
		MoveActorTo(actor, (int)pos.x, (int)pos.y);
	}

	public void MoveActorTo(Actor actor, Vector3 pos)
	{
		MoveActorTo(actor, (int)pos.x, (int)pos.y);
	}
	
	public void MoveActorTo(Actor actor, int x, int y)
	{
		
		if (actor.category == Actor.Category.Life) 
		{
			// The occupancy check runs before the old cell is cleared, so moving an actor onto its
			// own cell throws.
			if (map [x, y].actor != null) 
			{
				throw new System.Exception ("Attempted to move an actor to an occupied position.");		
			}
			
			Vector2 location = GetActorLocation (actor);
			if (location == Constants.BAD_VECTOR) 
			{
				throw new System.Exception ("Attempted to move an actor that is not registered to the Tilemap: " + actor.Name);
			}
			
			// The old cell is cleared and the new one filled before the transform changes, because
			// GetActorLocation reads the old position from the transform.
			map [(int)(location.x), (int)(location.y)].RemoveActor ();
			map [x, y].PlaceActor (actor);
			actor.transform.position = new Vector3 (x, y, 0);

		}
		
		// Traps have no occupancy check; any number of them can share a cell.
		if (actor.category == Actor.Category.Trap) {
			

			Vector2 location = GetActorLocation (actor);
			if (location == Constants.BAD_VECTOR) {
				throw new System.Exception ("Attempted to move a projectile that is not registered to the Tilemap.");
			}
			
			map[(int)location.x, (int)location.y].RemoveTrap(actor);
			map[x, y].AddTrap(actor);
			actor.transform.position = new Vector3(x, y, 0);

		}
	}

	// this function searches for every actor, and compares it against the actor's instanceID to deal with
	// the unpredictable movements of the actors.
	private Vector2 GetActorLocation(Actor actor)
	{
		// Only the one cell under the transform is checked; if it holds no actor with the same ID
		// the result is BAD_VECTOR.
		int x = (int)actor.transform.position.x;
		int y = (int)actor.transform.position.y;
		
		if (actor.category == Actor.Category.Life && map [x, y].actor != null) 
		{
			if (map [x, y].actor.ID == actor.ID) 
			{
				return new Vector2 (x, y);		
			}	
		}
		
		if (actor.category == Actor.Category.Trap) 
		{
			for (int t=0; t < map[x,y].traps.Count; t++) {
				if (map[x,y].traps[t] != null && map[x,y].traps[t].ID == actor.ID) {
					return new Vector2 (x, y);	
				}
			}
		}
		
		return Constants.BAD_VECTOR;
	}

// item actions //

	public void RegisterItem(Item item)
	{
		// Items are indexed by transform, so DeRegisterItem must run before an item's transform
		// moves.
		map[(int)item.transform.position.x, (int)item.transform.position.y].AddItem(item);
	}

	public void DeRegisterItem(Item item)
	{
		map[(int)item.transform.position.x, (int)item.transform.position.y].RemoveItem(item);
	}

	public List<Item> GetItemsAt(Vector3 pos)
	{
		return GetItemsAt ((int)pos.x, (int)pos.y);
	}

	public List<Item> GetItemsAt(Vector2 pos)
	{
		return GetItemsAt ((int)pos.x, (int)pos.y);
	}

	public List<Item> GetItemsAt(int x, int y)
	{
		// Returns the node's own list, so changes by the caller change the map.
		return map [x, y].items;
	}

// misc actions //

	public List<Vector2> GetPositionsWithinCircle(Vector2 center, float r)
	{
		List<Vector2> positions = new List<Vector2>();
		int x = (int)center.x;
		int y = (int)center.y;
		
		// Offsets go in unit steps over the whole numbers from -r to r and the centre is skipped.
		// With r = 1.5, offsets run -1, 0, 1.
		for (float cX = -(int)r; cX <= r; cX++)
		{
			for (float cY = -(int)r; cY <= r; cY++)
			{
				if (cX == 0 && cY == 0) // self
					continue;
				
				// With r = 1.5, r*r = 2.25 and all eight neighbours pass; with r = 1 only the four
				// orthogonal ones do.
				if ((cX * cX) + (cY * cY) <= (r*r))
				{
					// Positions off the grid are dropped.
					if(x+cX < width && x+cX >= 0f && y+cY < height && y+cY >= 0f) {
						positions.Add (new Vector2(x+cX,y+cY));
					}
				}
			}
		}
		
		return positions;
	}

	public List<Actor> GetActorsWithinCircle(Vector2 center, int r, Actor.Faction faction)
	{
		actorsInRange.Clear ();
		
		int x = (int)center.x;
		int y = (int)center.y;
		
		for (int cX = -r; cX <= r; cX++)
		{
			for (int cY = -r; cY <= r; cY++)
			{
				if (cX == 0 && cY == 0) // self
					continue;
				
				if ((cX * cX) + (cY * cY) <= (r*r))
				{
					if(x+cX < width && x+cX >= 0 && y+cY < height && y+cY >= 0 && !actorsInRange.ContainsKey(new Vector2(x+cX, y+cY))) {

						// Empty cells are stored with a null value and filtered out below.
						actorsInRange.Add(new Vector2(x+cX, y+cY), map[x+cX, y+cY].actor);
					}
				}
			}
		}
		
		// The count is zero only when no in-bounds cell falls in the circle, e.g. with r = 0,
		// where the single offset is the skipped centre.
		if (actorsInRange.Count == 0) {
			return null;
		}

		List<Actor> actorsOfFaction = new List<Actor> ();

		foreach (KeyValuePair<Vector2, Actor> val in actorsInRange) {
			if (val.Value == null || val.Value.faction != faction)
				continue;
			actorsOfFaction.Add (val.Value);
		}

		// Returns null rather than an empty list, so callers must check for null.
		if (actorsOfFaction.Count == 0)
			return null;

		return actorsOfFaction;
	}

	public void SetToNext (CaveSettings.ToNextLevel toNext)
	{
		this.toNext = toNext;
	}

	public CaveSettings.ToNextLevel GetToNext ()
	{
		return this.toNext;
	}

	public Vector2 GetSize ()
	{
		return new Vector2 (this.width, this.height);
	}
}
