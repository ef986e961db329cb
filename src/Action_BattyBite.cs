using UnityEngine;

public class Action_BattyBite : IAction
{
    public Action_BattyBite()
    {

    }

    public override bool CanPerform(Actor actor, object info)
    {
        return base.CanPerform(actor, info);
    }

    public override void Perform(Actor actor, object info)
    {
        Perform();
        // Marks the bite active so the actor forwards melee events to it. The turn-end hook clears
        // the flag again. A miss or dodge calls no hook, so the last hit's life steal is dropped.
        isActive = true;
        stats.lifeToGainThisTurn.SetCurrent(0);

        Console.instance.WriteLine(actor.Name + " uses " + Name + "!");

        CombatSystem.Perform(actor, (Actor)info, actor.GetTotalStat(), CombatSystem.ActionType.MeleeAttack, 0);
    }

    public override string GetDescription()
    {
        return Name;
    }

    public override void OnTurnEnd(Actor me)
    {
        base.OnTurnEnd(me);
        isActive = false;
    }


    public override void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        // Reset first so the life steal replaces any earlier value rather than adding to it.
        // Example: 7 physical damage gives 7 life to gain.
        stats.lifeToGainThisTurn.SetCurrent(0);

        float lifeSteal = info.damagePhysical * 1.0f;
        stats.lifeToGainThisTurn.ModifyCurrentByValue(lifeSteal);
    }
}
