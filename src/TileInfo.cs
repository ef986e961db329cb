using UnityEngine;

/// <summary>
/// Describes a kind of tile that a TileSet can produce.
/// </summary>
[System.Serializable]
public class TileInfo {

	public string spriteName;
	public string description;
	public bool isWalkable;

	public Sprite textureID {
		get;
		set;
	}

	/// <summary>
	/// textureID is not copied.
	/// </summary>
	public void Copy(TileInfo other)
	{
		description = other.description;
		spriteName = other.spriteName;
		isWalkable = other.isWalkable;
	}
}
