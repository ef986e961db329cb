/*
 * An actor whose death forwards only to its inventory and clears canTraverseLevels.
 */
using UnityEngine;

public class PlayerActor : Actor
{
    public PlayerActor()
    {

    }

    public override void OnDeath(Actor me, Actor killer)
    {
        inventory.OnDeath(me, killer);
        canTraverseLevels = false;
    }

}
