using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps track of the tile info and can be used to produce new
/// tiles.
/// </summary>
public class TileSet : MonoBehaviour {
	
	/// <summary>
	/// All possible tiles.
	/// </summary>
	public List<TileInfo>	tiles = new List<TileInfo>();
	private Dictionary<string, int>	tileDictionary = new Dictionary<string, int>();
    
    void Start()
    {
		// add all the tiles to the dictionary
		for (int i=0; i < tiles.Count; ++i) {
			// Add throws if two TileInfos share a spriteName.
			tileDictionary.Add (tiles[i].spriteName, i);
		}
    }

	/// <summary>
	/// Returns a reference to a new tile. The tile will correspond to the name pass in,
	/// and will be looked up using the associated TileInfo class.
	/// </summary>
	/// <param name="tileName">The unique name of the tile.</param>
	/// <param name="poolIndex">Object pool index that must be assigned to the tile.</param>
	public Tile GetTile(string tileName, int poolIndex)
	{
		//** assumed that this will have a poolable
		Tile tile = PoolSystem.instance.RequestObject(poolIndex, Vector3.zero).GetComponent<Tile>();

		// look for an index
		int index;
		if (!tileDictionary.TryGetValue(tileName, out index)) {
			throw new System.Exception ("Could not get tile named: " + tileName);
		}

		// assign the tile their attributes
		tile.spriteRenderer.sprite = SpriteSet.GetSprite (tileName);

		if (tile.miniMapRenderer != null)
			tile.miniMapRenderer.sprite = SpriteSet.GetSprite("white");

		tile.isWalkable = tiles[index].isWalkable;

		return tile;
	}
	
}
