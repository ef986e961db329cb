/*
 * Burning condition: each Perform applies this modifier's own stats to its bearer through
 * CombatSystem and tints it red; it turns white and removes itself when its turns run out.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Action_Burn : IAction
{
	public Action_Burn()
	{
		isActive = true;
		Name = "Condition_Burned";
	}
	
	public override bool CanPerform(Actor actor, object info)
	{
		return true;
	}
	
	public override void Perform(Actor actor, object info)
	{
		CombatSystem.Perform (actor, stats, 0);
        actor.renderColor = Color.red;
	}
	
	public override string GetDescription()
	{
        return "You are burned!";
	}

    public override void OnTurnEnd(Actor me)
    {
        // Inactive instances neither count down nor expire.
        if (!isActive)
        {
            return;
        }

        base.OnTurnEnd(me);
        turnsActiveCount++;

		// Equality test: with modifierDuration 7, removal happens on the seventh turn end, while a
		// duration of -1 never reaches 0.
		if (RemainingModifierTurns () == 0) 
		{
            me.renderColor = Color.white;
			me.RemoveModifier(this);
        }
    }
}
