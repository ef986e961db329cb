/*
 * Activated skill that, when performed, creates an Action_BurningEuphoria modifier carrying this
 * skill's healing and duration, attaches it to the caster and spends mana.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_ApplyBurningEuphoria : IAction
{
	public float healingPerTurn;

	public Action_ApplyBurningEuphoria()
	{

	}

	/// <summary>
	/// Checks only the cooldown; mana is not tested here, though Perform spends it.
	/// </summary>
	public override bool CanPerform(Actor actor, object info)
	{
		return CanPerform ();
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		// The modifier is a MonoBehaviour, so it is created with AddComponent on a new GameObject.
		GameObject go = new GameObject();
		Action_BurningEuphoria mod = go.AddComponent<Action_BurningEuphoria> ();
		mod.isModifier = true;
		mod.useInStat = true;
		mod.healingPerTurn = healingPerTurn;
		// The modifier counts down from this duration on its own turn ends.
		mod.modifierDuration = modifierDuration;
		actor.AddModifier (mod);
		actor.stats.mana.Modify (-manaCost);
	}

	public override string GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Duration: " + modifierDuration + " turns\n" +
				"Mana Cost: " + manaCost + "\n\n" +
			Constants.TEXT_COLOR_END +
			"Revel in the suffering of your foes and heal for " + Constants.TEXT_COLOR_GREEN + healingPerTurn + Constants.TEXT_COLOR_END + 
				" per turn for every nearby enemy up to 5 tiles away that is on fire.";
	}
}
