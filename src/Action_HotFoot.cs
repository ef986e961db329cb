/*
 * Activated skill that attaches a positive Action_SpeedIncrease modifier to the caster, carrying
 * this skill's speedIncrease percentage and duration, then spends mana.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_HotFoot : IAction
{
	public float speedIncrease;

	public Action_HotFoot()
	{
		
	}
	
	public override bool  CanPerform(Actor actor, object info)
	{
		// Uses the base check, so both cooldown and enough mana are required, unlike sibling
		// skills that check cooldown only.
		return base.CanPerform (actor, info);
	}
	
	public override void  Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		// The modifier is a MonoBehaviour, so AddComponent on a fresh GameObject creates it.
		GameObject go = new GameObject ();
		Action_SpeedIncrease mod = go.AddComponent<Action_SpeedIncrease> ();
		mod.SetSpeedIncrease (speedIncrease);
		mod.useInStat = true;
		mod.isModifier = true;
		mod.isPositiveModifier = true;
		mod.modifierDuration = modifierDuration;
		actor.AddModifier (mod);
		actor.stats.mana.Modify (-manaCost);
	}
	
	public override string  GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Duration: " + modifierDuration + "\n" + "Mana Cost: " + manaCost + "\n\n" + 
			Constants.TEXT_COLOR_END + 
			"Your feet get a mind of their own, increasing your movement speed by " + speedIncrease + "%";
	}




}
