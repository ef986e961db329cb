/*
 * Melee skill that pushes the target up to four steps away from the caster, each step taken only
 * onto a walkable tile, then hits with damage raised by increasedDamageByPercent and spends mana.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_Smash : IAction
{
	public float increasedDamageByPercent;

	public Action_Smash()
	{
		
	}

	public override bool CanPerform(Actor actor, object info)
	{
		return CanPerform ();
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		Actor target = (Actor)info;
		Vector3 direction = target.transform.position - actor.transform.position;
		// After normalizing, a diagonal direction has components near 0.71 on each axis.
		direction.Normalize ();

		for (int i = 0; i < 4; ++i)
		{
			// Each step starts from the target's current position, so successful moves push it
			// further along the same direction.
			Vector3 pos = target.transform.position + direction;
			// Coordinates are truncated to ints only for this walkability check.
			if (GameEngine.tileMap.IsTileWalkable((int)pos.x, (int)pos.y, false))
			{
				GameEngine.tileMap.MoveActorTo(target, pos);
			}
		}

		// Example: increasedDamageByPercent 50 is passed as 50 and shown in the tooltip as 150%.
		CombatSystem.Perform (actor, target, actor.GetTotalStat(), CombatSystem.ActionType.MeleeAttack, increasedDamageByPercent);
		actor.stats.mana.Modify (-manaCost);
	}

	public override string GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Range: " + range + "\n" + "Mana Cost: " + manaCost + "\n\n" + 
				Constants.TEXT_COLOR_END +
				"Focus all your strength into one powerful melee attack that will knockback your foes by up to 4 tiles away while dealing" +
					Constants.TEXT_COLOR_GRAY + (100 + increasedDamageByPercent) + "%" + Constants.TEXT_COLOR_END + " damage.";
	}
}
