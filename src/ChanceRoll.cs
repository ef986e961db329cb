/*
 * Weighted random picker. Callers Add weights in order, and each weight gets the next index. Roll
 * draws a uniform float over the sum of the weights that are not finished, then returns the index
 * whose cumulative range holds it. With takeAway set, a rolled index is marked finished so later
 * rolls skip it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChanceRoll {
    /// <summary>
    /// Cumulative range of one entry with both ends inclusive; at a shared boundary the earlier
    /// entry wins because Roll scans in order.
    /// </summary>
    private struct Thing {
        float from;
        float to;
        public Possibility pos;

        public Thing(float from, float to, Possibility pos) {
            this.from = from; this.to = to; this.pos = pos;
        }

        public bool isInside(float number) {
            return number >= from && number <= to;
        }
    }

    private struct Possibility {
        public int index;
        public float rarity;
        public bool finished;

        public Possibility(int index, float rarity, bool finished) {
            this.index = index;
            this.rarity = rarity;
            this.finished = finished;
        }
    }

    List<Possibility> list;
    bool takeAwayPossibilityAfterRoll;

    public ChanceRoll(bool takeAway = false) {
        list = new List<Possibility>();
        takeAwayPossibilityAfterRoll = takeAway;
    }


    //rarity is a weight on any scale, not a 0 to 1 chance;
    //a higher rarity is picked more often.
    public void Add(float rarity) {
        list.Add(new Possibility(list.Count, rarity, false));
    }

    public int Count() {
        return list.Count;
    }
    //returns the index.
    public int Roll() {
        float from = 0;
        float to = 0;


        List<Thing> things = new List<Thing>();
        // Example: weights 1 and 3 give ranges [0,1] and [1,4], so a draw of 2.5 returns index 1.
        for (int i = 0; i < list.Count; i++) {
            if (list[i].finished) { continue; }
            to += list[i].rarity;
            things.Add(new Thing(from, to, list[i]));
            from = to;
        }

        float result = UnityEngine.Random.Range(0, to);

        int chosenIndex = -1;
        for (int i = 0; i < things.Count; i++) {
            if (things[i].isInside(result)) {
                chosenIndex = things[i].pos.index;
                break;
            }
        }


        // Reached when nothing is left to pick, for example when no entry was added or every entry
        // is finished.
        if (chosenIndex == -1) {
            return -1;
        }


        // The List indexer returns a copy of the struct, so the whole entry is replaced to set
        // finished.
        if (takeAwayPossibilityAfterRoll) { list[chosenIndex] = new Possibility(list[chosenIndex].index, list[chosenIndex].rarity, true); }
        return chosenIndex;
    }
}
