using UnityEngine;

/// <summary>
/// The tile system singleton contains the tile set used to allocate new tiles.
/// </summary>
public class TileSystem : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it is null for any code that runs earlier.
	/// </summary>
	public static TileSystem instance;

	void Start()
	{
		instance = this;
		// The first TileSet among the children is used.
		tileSet = GetComponentInChildren<TileSet>();
	}

	public TileSet tileSet {
		get;
		set;
	}

	public Tile GetTile(string nameOfTile, int poolIndex)
	{
		return tileSet.GetTile(nameOfTile, poolIndex);	
	}
	
}
