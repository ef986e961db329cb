/*
 * Base for item modifiers: a subclass calls Init to store its prefix or suffix kind, find the Item
 * on the same GameObject and register with it. It then overrides Build, GetDescription and
 * whichever combat or turn hooks it needs, and any hook it leaves alone does nothing. Owner reads
 * through that Item, so it works only after Init.
 */
using UnityEngine;

public abstract class Affix : MonoBehaviour, ICombatEvents
{
	public enum AffixType
	{
		Prefix,
		Suffix
	}

	public AffixType affixType;
	public string text;
	
	public float value1;
	public float value2;
	
	public string textName;
	
	public Stat stats = new Stat();
	
	protected Item item;

	public abstract void Build(float value1, float value2);
	public abstract string GetDescription();

	protected Actor Owner
	{
		// Throws if Init has not run, since item is still null.
		get { return item.owner; }
	}
	
	protected void Init(AffixType affixType)
	{
		this.affixType = affixType;
		item = GetComponent<Item>();
		// GetComponent returns null when the GameObject has no Item, so this call then throws.
		item.AddAffix(this);
	}
	
	// Used when the attacking actor is me
	public virtual void OnMeleeAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat) { }
	/// <summary>
	/// Stats and info are passed by ref, so the caller sees any change an override makes once it
	/// returns.
	/// </summary>
	public virtual void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info) { }
	
	// Used when the defending actor is me
	public virtual void OnMeleeDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat) { }
	public virtual void OnMeleeDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info) { }
	
	// Used when the attacking actor is me
	public virtual void OnSpellAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat) { }
	public virtual void OnSpellAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info) { }

	// Used when the defending actor is me
	public virtual void OnSpellDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat) { }
	public virtual void OnSpellDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info) { }

	public virtual void OnTurnEnd(Actor me) { }
	public virtual void OnKill(Actor me, Actor other) { }
	public virtual void OnDeath(Actor me, Actor killer) { }
	public virtual void OnLevelUp(Actor me) { }
}
