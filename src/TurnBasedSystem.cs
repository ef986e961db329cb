/*
 * Energy-based turn scheduler run as a resumable iterator. Each call to Perform advances
 * ProcessMiniTurn to its next yield, which happens only when an actor needs user input or the main
 * player is dead; everything in between runs inside that one call. Register and DeRegister only
 * queue changes, which are applied at the start of each mini turn so the actor list does not
 * change mid-loop. Every ten mini turns each actor gets OnTurnEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurnBasedSystem : MonoBehaviour
{
    public const int ENERGY_PER_MINI_TURN = 100;
    /// <summary>
    /// Example: an actor at 950 gains 100 to reach 1050 and acts; an action costing 1000 leaves 50,
    /// so it needs ten more gains before it acts again.
    /// </summary>
    public const int ENERGY_THRESHOLD = 1000;

    public List<Actor> actors = new List<Actor>();

    private List<Actor> toRegister = new List<Actor>();
    private List<Actor> toDeregister = new List<Actor>();

    public List<int> IDs = new List<int>();

    public Actor currentActiveActor { get; set; }

    public int inspector_total_actors_registered = 0;

    private System.Collections.Generic.IEnumerator<TurnState> iterator;
    private int miniTurnCounter;

    private void Start()
    {
    }

    public TurnState Perform()
    {
        if (iterator == null)
        {
            // The enumerator is created lazily and kept, so each later call resumes where the last
            // yield left off.
            iterator = this.ProcessMiniTurn().GetEnumerator();
        }

        iterator.MoveNext();

        return iterator.Current;
    }

    /// <summary>
    /// Drops the pass in progress when a run ends, so the next Perform starts a fresh one.
    /// </summary>
    public void ResetTurn()
    {
        iterator = null;
    }

    private System.Collections.Generic.IEnumerable<TurnState> ProcessMiniTurn()
    {
        while (true)
        {
            ModifyRegisteredActorsList();

            for (int i = 0; i < actors.Count; i++)
            {
                if (actors[i].stats.life.ReachedMin() && actors[i].isMainPlayer)
                {
                    // Yielded while the main player's life is at its minimum; on the next Perform
                    // the loop breaks, skipping the remaining actors for that mini turn.
                    yield return TurnState.MainPlayerDied;
                    break;
                }

                // Dead actors gain no energy and do not act, but they stay in the list and still
                // get OnTurnEnd.
                if (actors[i].stats.life.ReachedMin())
                {
                    continue;
                }

                currentActiveActor = actors[i];

                currentActiveActor.stats.energy.ModifyCurrentByValue(ENERGY_PER_MINI_TURN);

                while (currentActiveActor.stats.energy.CurrentValue >= ENERGY_THRESHOLD)
                {
                    if (currentActiveActor.stats.needsUserInput)
                    {
                        // Execution pauses here until the next Perform, and on resumption
                        // PerformAction runs whatever action was set on the actor in the meantime.
                        yield return TurnState.NeedsUserInput;
                    }
                    else
                    {
                        currentActiveActor.ComputeAction();
                    }
                    currentActiveActor.PerformAction();

                    // An actor keeps acting while its energy stays at or above the threshold, so
                    // cheap actions can give several moves in one mini turn.
                    currentActiveActor.stats.energy.ModifyCurrentByValue(-currentActiveActor.GetActionCost());
                }

            }

            miniTurnCounter++;
            // miniTurnCounter is a field, so its count is kept across ResetTurn.
            if (miniTurnCounter == 10)
            {
                miniTurnCounter = 0;

                int i = 0;
                while (i < actors.Count)
                {
                    actors[i].OnTurnEnd(actors[i]);
                    i++;
                }
            }
        }
    }

    public void ModifyRegisteredActorsList()
    {
        for (int i = 0; i < toDeregister.Count; i++)
        {
            // Deregistered actors are removed first and their GameObjects destroyed; List.Remove
            // drops only the first matching entry.
            actors.Remove(toDeregister[i]);

            Destroy(toDeregister[i].gameObject);
        }

        if (toDeregister.Count > 0)
        {
            toDeregister.Clear();
        }

        for (int i = 0; i < toRegister.Count; i++)
        {
            actors.Add(toRegister[i]);
        }

        if (toRegister.Count > 0)
        {
            toRegister.Clear();
        }

        // IDs is rebuilt to match actors in the same order.
        IDs.Clear();
        for (int i = 0; i < actors.Count; i++)
        {
            IDs.Add(actors[i].ID);
        }
    }

    public void Register(Actor actor)
    {
        toRegister.Add(actor);
        // Counts registrations minus deregistrations as they are queued, before they take effect.
        inspector_total_actors_registered++;
    }

    public void DeRegister(Actor actor)
    {
        toDeregister.Add(actor);
        inspector_total_actors_registered--;
    }

    public enum TurnState
    {
        NotYetPerformed,
        NeedsUserInput,
        NeedsAnimationTime,
        TurnElapsed,
        MiniTurnElapsed,
        MainPlayerDied
    }
}
