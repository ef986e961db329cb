/*
 * A timed speed condition whose effect lives only in its own stats. The owner counts those stats
 * in its total while useInStat is set, and Perform does nothing.
 */
using UnityEngine;

public class Action_SpeedIncrease : IAction
{
    public Action_SpeedIncrease()
    {
        isActive = true;
        Name = "Condition_Fast";
    }

    public void SetSpeedIncrease(float value)
    {
        // Changes this condition's own movement speed by a percentage, not the actor's base stats.
        stats.movementSpeed.ModifyPercentage(value);
    }

    public override bool CanPerform(Actor actor, object info)
    {
        return true;
    }

    public override void Perform(Actor actor, object info)
    {
    }

    public override string GetDescription()
    {
        return "You are fast!";
    }

    public override void OnTurnEnd(Actor me)
    {
        if (!isActive)
        {
            return;
        }
        base.OnTurnEnd(me);
        turnsActiveCount++;
        if (RemainingModifierTurns() == 0)
        {
            me.RemoveModifier(this);
        }
    }
}
