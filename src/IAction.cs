/*
 * Base component for every skill, move and status modifier: it holds XML-serializable settings and
 * stats, tracks cooldown and active-turn counters, and exposes virtual hooks for combat and turn
 * events. Perform starts the cooldown and resets the active-turn count, OnTurnEnd counts the
 * cooldown down to zero, and RemainingModifierTurns subtracts counted turns from the duration.
 * CompareTo orders actions by mapIndex.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class IAction : MonoBehaviour, IComparable<IAction>, ICombatEvents
{
	public enum UseMode { Passive, Activated, Sustained }

	[XmlElement("Name")]
	public string Name; //The display name, as in "uses Bite!" or the skills screen

	[XmlElement("level")]
	public int level;
	[XmlElement("levelRequirement")]
	public int levelRequirement;
	[XmlElement("isActive")]
	public bool isActive;
	[XmlElement("isModifier")]
	public bool isModifier;
	[XmlElement("isPositiveModifier")]
	public bool isPositiveModifier;
	[XmlElement("useInStat")]
	public bool useInStat;

	/// <summary>
	/// -1 means no end: RemainingModifierTurns then returns -1 instead of counting down.
	/// </summary>
	[XmlElement("modifierDuration")]
	public int modifierDuration;

	[XmlElement("requiresCastOnTarget")]
	public bool requiresCastOnTarget;
	[XmlElement("requiresCastOnPosition")]
	public bool requiresCastOnPosition;
	[XmlElement("canCastOnEnemy")]
	public bool canCastOnEnemy;
	[XmlElement("canCastOnSelf")]
	public bool canCastOnSelf;
	[XmlElement("allowBehindActor")]
	public bool allowBehindActor;
	[XmlElement("allowBehindSolidGeography")]
	public bool allowBehindSolidGeography;

	[XmlElement("range")]
	public int range;
	[XmlElement("cooldown")]
	public int cooldown;
	[XmlElement("travelSpeed")]
	public int travelSpeed;

	[XmlElement("useMode")]
	public UseMode useMode;

	[XmlElement("useSpeed")]
	public int useSpeed;

	/// <summary>
	/// Compared with the actor's current mana in HasEnoughMana; subclasses subtract it themselves
	/// in Perform.
	/// </summary>
	[XmlElement("manaCost")]
	public float manaCost;

	[XmlElement("canBeMapped")]
	public bool canBeMapped;
	[XmlElement("mapIndex")]
	public int mapIndex;


	/// <summary>
	/// Reset to 0 by Perform and incremented by modifier subclasses in their OnTurnEnd.
	/// </summary>
	protected int turnsActiveCount;
	/// <summary>
	/// Turns left before reuse: set to cooldown by Perform, lowered by one per OnTurnEnd and never
	/// below 0.
	/// </summary>
	protected int cooldownCount;

	[XmlElement("stats")]
	public Stat stats = new Stat ();

	public IAction()
	{

	}

	/// <summary>
	/// Copies the listed settings, counters and stats from another action; Name, isActive,
	/// manaCost, useSpeed, mapIndex and the targeting flags other than requiresCastOnTarget stay
	/// unchanged.
	/// </summary>
	public void Clone(IAction a)
	{
		level = a.level;
		levelRequirement = a.levelRequirement;

		isModifier = a.isModifier;
		isPositiveModifier = a.isPositiveModifier;

		modifierDuration = a.modifierDuration;

		requiresCastOnTarget = a.requiresCastOnTarget;

		range = a.range;
		cooldown = a.cooldown;

		turnsActiveCount = a.turnsActiveCount;
		cooldownCount = a.cooldownCount;

		useInStat = a.useInStat;
		stats.Set (a.stats);
	}

	/// <summary>
	/// Cooldown-only check that subclasses call to skip the mana test.
	/// </summary>
	protected bool CanPerform()
	{
		return (!IsOnCooldown());
	}

	public virtual bool CanPerform(Actor actor, object info)
	{
		return (!IsOnCooldown() && HasEnoughMana(actor));
	}

	public virtual int GetEnergyCost(Actor actor)
	{
		// Example: useSpeed 1 costs 1000 energy; movement and melee subclasses compute the cost
		// from speed instead.
		return useSpeed * 1000;
	}

	/// <summary>
	/// With cooldown 3 the action stays unavailable until three OnTurnEnd calls bring the counter
	/// back to 0; cooldown 0 leaves it usable at once.
	/// </summary>
	protected void Perform()
	{
		cooldownCount = cooldown;
		turnsActiveCount = 0;
	}

	public virtual void Perform(Actor actor, object obj)
	{
		Perform ();
	}

	public bool HasEnoughMana(Actor actor)
	{
		// Exactly enough mana passes, since the test is greater-or-equal.
		return actor.GetTotalStat().mana.Current >= manaCost;
	}

	public bool IsOnCooldown()
	{
		return cooldownCount != 0;
	}

	public int RemainingCooldown()
	{
		return cooldownCount;
	}

	public int RemainingModifierTurns()
	{
		// Example: duration 5 after 2 counted turns leaves 3.
		if (modifierDuration == -1)
		{
			return modifierDuration;
		}
		return modifierDuration - turnsActiveCount; 
	}

	public virtual bool CanLevel()
	{
		// Levels run from 0 to 5: CanLevel stops at 5 and CanDeLevel at 0.
		return (level < 5);
	}

	public bool CanDeLevel()
	{
		return (level > 0);
	}

	public virtual string GetDescription()
	{
		return "Not implemented";
	}


	/// <summary>
	/// The combat hooks below are empty by default; their ref parameters let an override change the
	/// stats and result of an attack in progress.
	/// </summary>
	public virtual void OnMeleeAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
	{

	}
	
	public virtual void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
	{
		
	}
	
	public virtual void OnMeleeDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
	{
		
	}
	
	public virtual void OnMeleeDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
	{
		
	}

	public virtual void OnSpellAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
	{
		
	}
	
	public virtual void OnSpellAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
	{
		
	}
	
	public virtual void OnSpellDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
	{

	}
	
	public virtual void OnSpellDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
	{
		
	}

	public virtual void OnTurnEnd(Actor me)
	{
		// Subclasses that override this call base first so the cooldown still counts down.
		cooldownCount--;
		if (cooldownCount < 0)
		{
			cooldownCount = 0;
		}
	}

	public virtual void OnKill(Actor me, Actor other)
	{

	}

	public virtual void OnDeath(Actor me, Actor killer)
	{
		
	}

	public virtual void OnLevelUp(Actor me)
	{

	}

	public int CompareTo(IAction x)
	{
		// Sorting a list of actions with this orders them by ascending mapIndex.
		return mapIndex.CompareTo (x.mapIndex);
	}
}
