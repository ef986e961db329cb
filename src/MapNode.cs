/*
 * One cell of the tile map. It holds a geometry tile, an optional miscellaneous tile, at most one
 * Life actor, lists of traps and items, and two lighting flags. Show and Hide recolour the tiles
 * and pass visibility to everything on the cell. Hide uses previouslyLit to draw explored cells
 * dark gray and never-seen cells black. Show, Hide, the walkability checks and Destroy all read
 * geometry without a null check, so it must be set first.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapNode
{
	public Tile geometry;
	public Tile miscellaneous;

	public List<Item> items;
	public Actor actor = null;
	public List<Actor> traps;

	public bool previouslyLit;
	public bool lit;

	// constructor
	public MapNode()
	{
		items = new List<Item>();
		traps = new List<Actor>();
	}


	// selfexplanatory...
	public void Show()
	{
		previouslyLit = true;
		lit = true;
		
		// The second colour goes to the minimap renderer: walkable cells are white there, solid
		// ones brown.
		geometry.SetColor(Color.white, (geometry.isWalkable) ? Color.white : Constants.COLOR_BROWN);
		if (miscellaneous != null) { miscellaneous.SetColor(Color.white); }
		
		if (actor != null) { actor.Show(); }
		for (int i=0; i < traps.Count; i++) {
			traps[i].Show();
		}
		for (int i=0; i < items.Count; i++) {
			items[i].Show();
		}
	}
	
	public void Hide()
	{
		if (previouslyLit) {
			geometry.SetColor(Constants.COLOR_DARK_GRAY, (geometry.isWalkable) ? Constants.COLOR_DARK_GRAY : Constants.COLOR_BROWN);
			if (miscellaneous != null) { miscellaneous.SetColor(Constants.COLOR_DARK_GRAY); }
		}
		else {
			geometry.SetColor(Color.black);
			if (miscellaneous != null) { miscellaneous.SetColor(Color.black); }
		}
		
		if (actor != null) { actor.Hide(); }
		for (int i=0; i < traps.Count; i++) {
			traps[i].Hide();
		}
		for (int i=0; i < items.Count; i++) {
			items[i].Hide();
		}
		
		lit = false;
	}


	public void AddItem(Item item)
	{
		items.Add (item);
	}

	public void RemoveItem(Item item)
	{
		items.Remove (item);
	}

	// geometry, misc
	public void RemoveGeometry()
	{
		PoolSystem.instance.ReturnObject (geometry.GetComponent<Poolable>());
		geometry = null;
	}
	public void RemoveMiscellaneous()
	{
		if (miscellaneous == null)
			return;

		PoolSystem.instance.ReturnObject (miscellaneous.GetComponent<Poolable>());
		miscellaneous = null;
	}

	// actors
	public void PlaceActor(Actor actor)
	{
		// Replaces any actor already here; TileMap.MoveActorTo checks occupancy before calling
		// this.
		this.actor = actor;
	}

	public void RemoveActor()
	{
		this.actor = null;
	}

	public void AddTrap(Actor trap)
	{
		this.traps.Add (trap);
	}

	public void RemoveTrap(Actor trap)
	{
		this.traps.Remove (trap);
	}

	// booleans for a tile
	public bool IsTileWalkable (bool ignoreActors = false)
	{
		// With ignoreActors a cell holding an actor still counts as walkable if its geometry is.
		if (!ignoreActors)
			return (geometry.isWalkable && actor == null);
		else
			return geometry.isWalkable;
	}

	public bool IsGeometrySolid()
	{
		return !geometry.isWalkable;
	}

	public bool IsActorOnNode()
	{
		return actor != null;
	}


	// destroy a map node
	public void Destroy()
	{
		// Clearing previouslyLit before Hide makes Hide paint the cell black, not dark gray.
		previouslyLit = false;
		lit = false;

		Hide();

		PoolSystem.instance.ReturnObject (geometry.GetComponent<Poolable>());
		if (miscellaneous != null) 
		{
			PoolSystem.instance.ReturnObject (miscellaneous.GetComponent<Poolable>());
		}

		// Walking backward keeps RemoveAt from shifting entries that haven't been visited yet.
		for (int i = items.Count - 1; i >= 0; i--)
		{
			GameObject.Destroy (items[i].gameObject);
			items.RemoveAt (i);
		}

	}
}
