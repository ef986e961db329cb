using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This object is used by a TileSet to create new tiles
/// for a map.
/// </summary>
public class SpriteSet : MonoBehaviour {

// world tiles
	public List<Sprite>	sprites = new List<Sprite>();

// item sprites
	public List<Sprite> items = new List<Sprite>();

	// hashed map for retrieving values
	static Dictionary<string, Sprite> spritesByName = new Dictionary<string, Sprite>();

	void Start()
	{
		// hash all the world tiles
		for (int i=0; i < sprites.Count; i++) {
			spritesByName[sprites[i].name] = sprites[i];
		}
		// hash all the items
		for (int i=0; i < items.Count; i++) {
			spritesByName[items[i].name] = items[i];
		}
	}

	/// <summary>
	/// Gets a sprite from the sets.
	/// </summary>
	public static Sprite GetSprite(string spriteName)
	{
		Sprite s;
		if (!spritesByName.TryGetValue(spriteName, out s)) {
			// Throws rather than returning null, so a missing sprite name fails at the lookup
			// itself.
			throw new System.Exception ("Could not load sprite named: " + spriteName);
		}

		return s;
	}
}
