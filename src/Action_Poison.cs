/*
 * A timed poison condition held as a modifier. Each time its holder acts, Perform runs and hits
 * the actor through CombatSystem with these stats, then tints it green.
 */
using UnityEngine;

public class Action_Poison : IAction
{
    public Action_Poison()
    {
        isActive = true;
        Name = "Condition_Poisoned";
    }

    public override bool CanPerform(Actor actor, object info)
    {
        return true;
    }

    public override void Perform(Actor actor, object info)
    {
        CombatSystem.Perform(actor, stats, 0);

        actor.renderColor = Color.green;
    }

    public override string GetDescription()
    {
        return "You are poisoned!";
    }

    public override void OnTurnEnd(Actor me)
    {
        if (!isActive)
        {
            return;
        }
        base.OnTurnEnd(me);
        turnsActiveCount++;

        // The tint is reset before removal, because RemoveModifier destroys this object.
        if (RemainingModifierTurns() == 0)
        {
            me.renderColor = Color.white;
            me.RemoveModifier(this);
        }
    }
}
