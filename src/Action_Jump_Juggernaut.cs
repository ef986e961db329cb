/*
 * Skill that lands numberOfJumps melee hits on randomly chosen opposing actors within range, each
 * passing the negated damageModifier to CombatSystem, then spends mana.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_Jump_Juggernaut : IAction
{
	public int numberOfJumps;
	public float damageModifier;

	public Action_Jump_Juggernaut()
	{
		
	}
	
	public override bool  CanPerform(Actor actor, object info)
	{
		return CanPerform ();
	}

	/// <summary>
	/// Starts the cooldown and takes the mana even when no enemy is in range.
	/// </summary>
	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		List<Actor> enemies = GameEngine.tileMap.GetActorsWithinCircle (actor.transform.position, range, actor.GetOpposingFaction ());

		if (enemies != null)
		{
			// Each jump picks again, so the same enemy may be hit several times.
			for (int i = 0; i < numberOfJumps; ++i)
			{
				// Integer Random.Range excludes its maximum, so the index runs from 0 to Count -
				// 1.
				int index = UnityEngine.Random.Range(0, enemies.Count);
				// damageModifier is passed negated, so 30 arrives as -30.
				CombatSystem.Perform(actor, enemies[index], actor.GetTotalStat(), CombatSystem.ActionType.MeleeAttack, -damageModifier);
			}
		}
		// Mana is spent whether or not any enemy was found.
		actor.stats.mana.Modify (-manaCost);
	}

	public override string  GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Range: " + range + "\n" + "Mana Cost: " + manaCost + "\n\n" + 
				Constants.TEXT_COLOR_END + 
				"Stomp " + numberOfJumps + " times on random nearby  enemies up to " + range + 
					" tiles away, dealing " + Constants.TEXT_COLOR_GRAY + damageModifier + "% " + Constants.TEXT_COLOR_END + 
					" damage each time.";
	}


}
