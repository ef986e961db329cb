/*
 * An actor whose death forwards only to its inventory, then drops its items and deregisters it
 * from the engine.
 */
using UnityEngine;

public class NormalActor : Actor
{
    public NormalActor()
    {

    }

    public override void OnDeath(Actor me, Actor killer)
    {
        inventory.OnDeath(me, killer);

        // Drop items!
        GameEngine.items.DropItems(this);

        GameEngine.registration.DeRegisterActor(this);
    }
}
