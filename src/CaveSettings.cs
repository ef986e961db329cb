/*
 * Unity component holding a cave level's tunables: map size, automaton parameters, decoration and
 * enemy ranges, the bestiary, tile name lists and exit data. GetRandom picks one name from a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CaveSettings : MonoBehaviour
{
    [Serializable]
    public class ToNextLevel
    {
        public bool isFixed = false;
        /// <summary>
        /// Not read: the dungeon exit placement reads DungeonSettings.ToNextLevel.allowedRadius instead.
        /// </summary>
        public int allowedRadius;
        public Vector2 position;
        public int nextLevelIndex;
    }

    public int width;
    public int height;

    /// <summary>
    /// A 0 to 1 probability compared against Random.Range(0f, 1f) for each cell.
    /// </summary>
    public float initChanceToStartSolid;

    /// <summary>
    /// A solid cell stays solid at neighboursToDie or more solid neighbours; an open cell turns
    /// solid above neighboursToRevive.
    /// </summary>
    public int neighboursToDie;
    public int neighboursToRevive;
    /// <summary>
    /// stepAmount is the number of smoothing passes.
    /// </summary>
    public int stepAmount;

    /// <summary>
    /// miscellaneousFlatChance is out of 100 for each open cell.
    /// </summary>
    public int miscellaneousFlatChance, miscellaneousSolidChance;

    /// <summary>
    /// x is the inclusive minimum and y the exclusive maximum enemy count.
    /// </summary>
    public Vector2 minMaxEnemyCount;
    public Bestiary bestiary;

    public List<string> flat = new List<string>();
    public List<string> solid = new List<string>();

    public List<string> miscellaneous_flat = new List<string>();
    public List<string> miscellaneous_solid = new List<string>();

    /// <summary>
    /// nexts supplies the exit tile; like miscellaneous_flat, it must not be empty or GetRandom
    /// throws.
    /// </summary>
    public List<string> nexts = new List<string>();

    public List<string> topLeft = new List<string>();
    public List<string> topMid = new List<string>();
    public List<string> topRight = new List<string>();

    public List<string> midLeft = new List<string>();
    public List<string> midRight = new List<string>();

    public List<string> botLeft = new List<string>();
    public List<string> botMid = new List<string>();
    public List<string> botRight = new List<string>();

    public List<string> stickTop = new List<string>();
    public List<string> stickBot = new List<string>();
    public List<string> stickLeft = new List<string>();
    public List<string> stickRight = new List<string>();

    public List<string> vertical = new List<string>();
    public List<string> horizontal = new List<string>();

    public List<string> center = new List<string>();

    public ToNextLevel toNextLevel;

    public string GetRandom(List<string> list)
    {
        if (list.Count == 0)
            throw new Exception("no list tiles");

        if (list.Count == 1)
            return list[0];

        // The int overload excludes Count, so every index from 0 to Count - 1 can be picked.
        return list[UnityEngine.Random.Range(0, list.Count)];
    }
}
