/*
 * Basic melee attack: allowed only when the Actor passed as info is within 1.5 tiles, which
 * includes diagonal neighbours at about 1.41, and hits with the actor's total stats.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_MeleeAttack : IAction 
{
	public Action_MeleeAttack ()
	{
	}

	public override bool CanPerform(Actor actor, object info)
	{
		Actor target = (Actor)info;
		return Utilities.IsActorWithinRadius (actor, target, 1.5f);
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		Actor enemy = (Actor)info;
		CombatSystem.Perform (actor, enemy, actor.GetTotalStat(), CombatSystem.ActionType.MeleeAttack, 0);
	}

	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Attacks the given nearby target with wielded weapons.";
	}

	public override int GetEnergyCost(Actor actor)
	{
		// Energy cost falls as attack speed rises: speed 100 costs 1000, speed 200 costs 500.
		return (int)(1000f / (actor.GetTotalStat().attackSpeed.CurrentValue / 100f));
	}
}
