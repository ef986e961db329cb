/*
 * Skill that spawns a named projectile actor, copies its own fire damage range into the
 * projectile's Action_Projectile_Straight, gives it the caster's faction and parent, aims it at
 * the position passed as info, and spends mana.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_SpawnProjectileStraight : IAction
{
	public string projectileToSpawn;
	
	public Action_SpawnProjectileStraight()
	{

	}
	
	public override bool CanPerform(Actor actor, object info)
	{
		return CanPerform();
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);

		// info must be a boxed Vector2 or this unboxing cast throws.
		Vector2 pos = (Vector2)info;
		// The spawn point is this skill component's transform, not the actor's, with coordinates
		// truncated to ints.
		Actor projectile = GameEngine.spawner.SpawnProjectile (projectileToSpawn, (int)transform.position.x, (int)transform.position.y);
		Console.instance.WriteLine (actor.Name + " casts " + Name + "!");
		Action_Projectile_Straight aps = projectile.GetAction<Action_Projectile_Straight> ();
		aps.stats.damageFire.min = stats.damageFire.min;
        aps.stats.damageFire.max = stats.damageFire.max;
		// Faction and parent link the projectile to its caster.
		projectile.faction = actor.faction;
		aps.targetPosition = pos;
		projectile.parent = actor;
		actor.stats.mana.Modify(-manaCost);
	}

	public override string GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Range: " + range + "\n" + "Mana Cost: " + manaCost + "\n\n" + 
			Constants.TEXT_COLOR_END +
			"Cast a fireball that explodes upon impact and deals " + Constants.TEXT_COLOR_RED + stats.damageFire.min + "-" + stats.damageFire.max + Constants.TEXT_COLOR_END + " damage.";
	}
}
