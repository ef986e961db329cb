/*
 * Activated skill that logs a message, creates an Action_FireDamageByFireHands modifier that
 * copies this skill's settings through Clone, attaches it to the caster and spends mana.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class Action_FireHands : IAction
{
	public Action_FireHands()
	{

	}

	public override bool CanPerform(Actor actor, object info)
	{
		// Only the cooldown is checked, not mana.
		return CanPerform ();
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		Console.instance.WriteLine (actor.Name + " Fire hands!");
		GameObject go = new GameObject();
		Action_FireDamageByFireHands mod = go.AddComponent<Action_FireDamageByFireHands> ();
		// Clone also copies the counters just reset by base Perform, so the modifier starts with
		// this skill's cooldown count and zero active turns.
		mod.Clone (this);
		actor.AddModifier (mod);
		actor.stats.mana.Modify (-manaCost);
	}

	public override string GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Duration: " + modifierDuration + " turns\n" +
				"Mana Cost: " + manaCost + "\n\n" +
			Constants.TEXT_COLOR_END +
			"Engulf your hands in fire, adding " + Constants.TEXT_COLOR_RED + stats.damageFire.min + "-" + stats.damageFire.max + 
				Constants.TEXT_COLOR_END + " damage to all melee attacks.";
	}
}
