/*
 * Tracks a level and a running experience total against a table of total thresholds, capping the
 * level at whichever comes first of maxLevel and the table's last index. AddExperience only adds
 * to exp and counts the levels earned; the caller applies them by calling LevelUp that many times.
 */
using UnityEngine;
using System;

[Serializable]
public class Experience
{
    public int level;
    public int maxLevel;
    public float exp;
    public float[] expTable;

    public void Init()
    {
        this.exp = expTable[this.level];
    }

    public bool LevelUp()
    {
        if (ReachedMaxLevel(this.level))
            return false;
        this.level++;
        return true;
    }

    public int ToNext()
    {
        return ReachedMaxLevel(this.level) ? 0 : (int)(expTable[this.level + 1] - exp);
    }

    private bool ReachedMaxLevel(int level)
    {
        return level == expTable.Length - 1 || (level < this.maxLevel) == false;
    }

    public int AddExperience(float exp)
    {
        int levelsGained = 0;
        this.exp += exp;
        // Check the maximum level
        if (this.ReachedMaxLevel(this.level))
            return 0;

        // Example: table {0, 10, 25, 50}, level 0, exp 0; adding 30 passes 10 and 25 but not 50,
        // so this returns 2.
        for (; ShouldLevelUpOccur(this.level + levelsGained); levelsGained++) ;

        return levelsGained;
    }

    private bool ShouldLevelUpOccur(int level)
    {
        // Check the maximum level
        if (this.ReachedMaxLevel(level))
            return false;

        return this.exp >= expTable[level + 1];
    }
}
