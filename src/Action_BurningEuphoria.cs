/*
 * Modifier that each Perform counts opposing-faction actors within 5 tiles carrying an Action_Burn
 * modifier and sets this turn's life gain to healingPerTurn per burning actor; it removes itself
 * once its duration runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_BurningEuphoria : IAction
{
    public float healingPerTurn;

	public Action_BurningEuphoria()
	{
		isActive = true;
		Name = "Condition_Euphoric";
	}

	public override bool CanPerform(Actor actor, object info)
	{
		return true;
	}

	public override void Perform(Actor actor, object info)
	{
		// A null result leaves the gain at 0.
		List<Actor> actorsAround = GameEngine.tileMap.GetActorsWithinCircle (actor.transform.position, 5, actor.GetOpposingFaction ());
        float heal = 0;
        if (actorsAround != null)
        {
            for (int i = 0; i < actorsAround.Count; ++i)
            {
                // Example: healingPerTurn 4 with three burning enemies nearby gives 12, and none
                // gives 0.
                if (actorsAround[i].HasModifier<Action_Burn>())
                {
                    heal += healingPerTurn;
                }
            }
        }
        
		// The value is stored in this modifier's own stats, not the actor's.
		stats.lifeToGainThisTurn.SetCurrent (heal);
	}

	public override string GetDescription()
	{
        return "You are euphoric!";
	}

    public override void OnTurnEnd(Actor me)
    {
        // Inactive instances skip both the cooldown tick and expiry.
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
