/*
 * Spell that either detonates or applies a burn: a target already carrying Action_Burn takes
 * searingDamage as a fire spell, otherwise it gains a seven-turn Action_Burn spreading
 * burningDamage across those turns.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_Sear : IAction
{
	public float searingDamage;
	public float burningDamage;

	public Action_Sear()
	{
		
	}
	
	public override bool CanPerform(Actor actor, object info)
	{
		return CanPerform ();
	}
	
	/// <summary>
	/// Starts the cooldown and takes the mana.
	/// </summary>
	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		Actor target = (Actor)info;
		if (target.HasModifier<Action_Burn>())
		{
			print ("Has it");
			// Equal min and max pin the hit to exactly searingDamage, and this overwrites the
			// skill's own fire range.
			stats.damageFire.min = searingDamage;
			stats.damageFire.max = searingDamage;
			CombatSystem.Perform(actor, target, stats, CombatSystem.ActionType.Spell, 0);
		}
		else
		{
			GameObject go = new GameObject();
			Action_Burn mod = go.AddComponent<Action_Burn>();
			mod.isModifier = true;
			// Example: burningDamage 35 gives 5 per turn over the 7 turns, stored as poison damage
			// on the burn's stats.
			mod.modifierDuration = 7;
			mod.stats.damagePoison.min = burningDamage / 7f;
			mod.stats.damagePoison.max = burningDamage / 7f;
			target.AddModifier(mod);
		}
		// Mana is spent in both branches.
		actor.stats.mana.Modify (-manaCost);
	}

	public override string GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Range: " + range + "\n" + "Mana Cost: " + manaCost + "\n\n" + 
			Constants.TEXT_COLOR_END +
			"Cast your most devastating spell. If your enemy is not on fire, set him on fire, but if he already is on fire, deal " + Constants.TEXT_COLOR_RED + searingDamage + Constants.TEXT_COLOR_END + " damage.";
	}
}
