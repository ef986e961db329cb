using UnityEngine;

public class Utilities {
    //if not looking at anything, it's recommended to check if hit.collider != null to avoid a null pointer exception
    public static RaycastHit RayFromCameraToMouse() {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // The ray reaches at most 150 units. On a miss, hit stays default with no collider.
        Physics.Raycast(ray, out hit, 150);
        return hit;
    }

    /// <summary>
    /// The world tile under the mouse, rounded to whole tiles; false when it lies outside the
    /// current tile map.
    /// </summary>
    public static bool ConvertedMousePosition(ref Vector2 gridPosition) {
        Vector3 world = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        int x = Mathf.RoundToInt(world.x);
        int y = Mathf.RoundToInt(world.y);
        TileMap tileMap = GameEngine.tileMap;
        if (x < 0 || y < 0 || x >= tileMap.width || y >= tileMap.height) {
            return false;
        }
        gridPosition = new Vector2(x, y);
        return true;
    }

    public static Vector2 GetMousePosition()
    {
        // Moves the origin from the bottom-left corner to the screen centre. On a 1920x1080
        // screen, the centre reads (0,0).
        Vector2 position = Input.mousePosition;
		position.x -= Screen.width / 2;
		position.y -= Screen.height / 2;
        return position;
    }

    public static bool IsActorWithinRadius(Actor a, Vector2 b, float radius) {
        // The cast to Vector2 drops the actor's z, so only x and y count.
        return ((Vector2)a.transform.position - b).magnitude <= radius;
    }

    public static bool IsActorWithinRadius(Actor a, Actor b, float radius) {
        // Full 3D distance, z included.
        return (a.transform.position - b.transform.position).magnitude <= radius;
    }

    public static bool IsActorWithinRadiusManhattanDistance(Actor a, Actor b, float radius)
    {
        return ManhattanDistance(a.transform.position, b.transform.position) <= radius;
    }

    static int ManhattanDistance(Vector2 a, Vector2 b) {
        float x, y;
        x = Mathf.Abs(a.x - b.x);
        y = Mathf.Abs(a.y - b.y);
        // The sum is truncated toward zero, so 2.9 counts as 2 and passes a radius of 2.
        return (int)(x + y);
    }

    static int ManhattanDistance(int ax, int ay, int bx, int by) {
        int x, y;
        x = Mathf.Abs(ax - bx);
        y = Mathf.Abs(ay - by);
        return x + y;
    }
}
