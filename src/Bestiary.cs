/*
 * Holds configured spawn entries and hands out copies of them, tracking the spawns left for each
 * entry in m_count. Start and Reset refill m_count from count for both lists, while only actorList
 * is searched or drawn from here.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bestiary : MonoBehaviour 
{
    [SerializeField]
    public List<ActorInfo> actorList = new List<ActorInfo>();

    [SerializeField]
    public List<ActorInfo> bossList = new List<ActorInfo>();

    [System.Serializable]
    public class ActorInfo
    {
        public string actorName;
        public int count;
        public int rarity;
        public bool spawnItems;
        public Vector2 position;

        /// <summary>
        /// Spawns left in this run. The count field is the configured total it is refilled from.
        /// </summary>
        public int m_count;
    }

    void Start()
    {
        for (int i = 0; i < actorList.Count; i++)
        {
            actorList[i].m_count = actorList[i].count;
        }

        for (int i = 0; i < bossList.Count; i++)
        {
            bossList[i].m_count = bossList[i].count;
        }
    }


    public ActorInfo GetActorOfName(string name)
    {
        for (int i = 0; i < actorList.Count; i++)
        {
            if(actorList[i].actorName == name)
            {
                // Returns a copy and does not spend a spawn.
                return Copy(actorList[i]);
            }
        }

        // Should never get here
        throw new System.Exception("Bestiary: could not find actor named: " + name);
    }

    public ActorInfo GetRandomActor()
    {
        // Weights are the entries' rarity values, added in list order, so a roll maps straight
        // back to a list index.
        ChanceRoll chance = new ChanceRoll(true);
        for (int i = 0; i < actorList.Count; i++)
        {
            chance.Add(actorList[i].rarity);
        }

        ActorInfo actor;
        // Rerolls until it draws an entry with spawns left; a drawn entry is not drawn again, so
        // when every entry has run out the roll gives -1 and null is returned.
        while (true)
        {
            int roll = chance.Roll();
            if (roll == -1)
                return null;
            actor = actorList[roll];
            if (actor.m_count <= 0)
            {
                // Actor has run out of spawns, re-roll
                continue;
            }
            
            // The spawn is taken from the list entry itself, and the returned copy carries the
            // reduced count.
            actor.m_count--;
            break;
        }

        return Copy(actor);
    }

    public void Reset()
    {
        for (int i = 0; i < actorList.Count; i++)
        {
            actorList[i].m_count = actorList[i].count;
        }
        for (int i = 0; i < bossList.Count; i++)
        {
            bossList[i].m_count = bossList[i].count;
        }
    }

    /// <summary>
    /// A fresh object, so callers can change the result, such as its position, without touching the
    /// list entry.
    /// </summary>
    public ActorInfo Copy(ActorInfo b)
    {
        return new ActorInfo()
        {
            actorName = b.actorName,
            spawnItems = b.spawnItems,
            rarity = b.rarity,
            position = b.position,

            count = b.count,
            m_count = b.m_count
        };
    }
}
