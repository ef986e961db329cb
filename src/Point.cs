/*
 * Mutable integer grid coordinate; z defaults to 0 when omitted.
 */
using UnityEngine;

public class Point {

    public int x;
    public int y;
    public int z;

    public Point(int x, int y, int z = 0) {
        this.x = x;
        this.y = y;
        this.z = z;
    }


   
}
