/*
 * Shared constants: a sentinel vector, the keys that the Node_ classes pass to bt.data Get and
 * Set, some Unity colours, and rich-text colour tags for console and label text.
 */
using UnityEngine;

public class Constants
{
	/// <summary>
	/// These are public static fields, not const or readonly, so any code can reassign them for
	/// everyone.
	/// </summary>
	public static Vector2 BAD_VECTOR = new Vector2(-1, -1);
	/// <summary>
	/// Each key must be read with the type it was stored with; in the shown nodes the VECTOR_ keys
	/// hold Vector2, PATH_PATH_TO_TARGET a Path and the ACTOR_ keys an Actor.
	/// </summary>
	public enum NodeVariables  {
             COMPUTED_ACTION,
             COMPUTED_INFO,
             PATH_PATH_TO_TARGET,
             VECTOR_NEXT_POINT_TOWARDS_TARGET,
             VECTOR_DESTINATION_POINT,

			 VECTOR_TARGET,
			 VECTOR_POLLED_POSITION,
             VECTOR_LAST_SEEN_TARGET_POSITION,
             VECTORS_NODES_WITH_FOV,
             ACTOR_TARGET,
			 ACTOR_TRIGGERED_TRAP,
             INT_AGGRO_RADIUS,
             ACTION_DESIRED_ACTION,
             ITEM_ITEM_ON_TILE,
             TO_NEXT_EXIT_TILE
	};
	
	public static Color COLOR_BROWN = new Color(0.43f, 0.23f, 0.07f);
	public static Color GRAY = new Color(0.41f, 0.41f, 0.41f);
	public static Color COLOR_DARK_GRAY = new Color(0.31f, 0.31f, 0.31f);

	public static Color TRANSPARENT = new Color(0, 0, 0, 0);

	public static string TEXT_COLOR_END = "</color>";
	public static string TEXT_COLOR_GRAY = "<color=#BABABA>";
	public static string TEXT_COLOR_BLUE = "<color=#33CCFF>";
	public static string TEXT_COLOR_YELLOW = "<color=#FFFF00>";
	public static string TEXT_ITEM_COLOR_LEGENDARY = "<color=#FFCC66>";
	public static string TEXT_COLOR_RED = "<color=#FF0000>";
	public static string TEXT_COLOR_GREEN = "<color=#00CC00>";
	public static string TEXT_COLOR_CYAN = "<color=#00FFFF>";
	public static string TEXT_COLOR_PURPLE = "<color=#CC66FF>";
	public static string TEXT_COLOR_LIGHT_GREEN = "<color=#66FF66>";
}
