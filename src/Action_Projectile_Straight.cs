/*
 * Action of a projectile actor: it hits the Actor passed as info with a spell using its own total
 * stats, then deregisters itself.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_Projectile_Straight : IAction
{
	/// <summary>
	/// Set by Action_SpawnProjectileStraight to the aimed position.
	/// </summary>
	public Vector2 targetPosition;


	public Action_Projectile_Straight()
	{
		
	}

	public override bool CanPerform(Actor actor, object info)
	{
		if (!CanPerform())
		{
			return false;
		}

		return true;
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		// info must be an Actor here, not the target position.
		Actor target = (Actor)info;
		CombatSystem.Perform (actor, target, actor.GetTotalStat(), CombatSystem.ActionType.Spell, 0);
		
		GameEngine.registration.DeRegisterActor(actor);
	}

	//Tool tip information
	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Winks at the target :3";
	}
}
