/*
 * Map tile with a walkable flag, a main SpriteRenderer on its own object and an optional minimap
 * renderer taken from a child. SetColor tints both with one colour, or each with its own. If no
 * child renderer exists, only the main one changes.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

	public bool	isWalkable;
	public SpriteRenderer spriteRenderer {
		get;
		set;
	}
	public SpriteRenderer miniMapRenderer {
		get;
		set;
	}

	void Awake () {

		spriteRenderer = GetComponent<SpriteRenderer>();
		SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>();

		foreach(SpriteRenderer r in renderers) {
			// GetComponentsInChildren includes this object's own renderer, so it is skipped by
			// instance ID and the first other renderer becomes the minimap one.
			if(r.gameObject.GetInstanceID() == gameObject.GetInstanceID ())
				continue;

			miniMapRenderer = r;
			break;
		}
	}

	public void SetColor(Color color)
	{
		spriteRenderer.color = color;
		if (miniMapRenderer == null)
			return;

		miniMapRenderer.color = color;
	}

	public void SetColor(Color color, Color miniColor)
	{
		spriteRenderer.color = color;
		if (miniMapRenderer == null)
			return;
		
		miniMapRenderer.color = miniColor;
	}
}
