/*
 * An item that can be dropped, picked up or equipped, holding its own base stats and a list of
 * affixes. GetTotalStat merges the base stats with every affix's stats into one reused Stat.
 * GetDescription turns that into tooltip text: base lines, requirements, a separator, then one
 * line per affix. Each combat, turn, kill, death and level-up event received through ICombatEvents
 * is passed to every affix in list order. Visibility is handled only by enabling or disabling the
 * SpriteRenderer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Item : MonoBehaviour, ICombatEvents {

	public enum Slot{ MainHand, OffHand, Helm, Armor, Boot, Amulet, Ring }

	public enum RarityType{Normal, Magic, Rare, Unique}
	public enum QuestItemID{None}

	public string fullName;
	public int level;
	/// <summary>
	/// ItemSystem adds this value to a ChanceRoll for every item in a level range, so it weighs how
	/// often this item is chosen as a drop.
	/// </summary>
	public int rarity;
	public bool ApplyBaseRandomization = false;
	public Vector2 randomizationRange;
	public RarityType rarityType;
	public Slot slot;
	public QuestItemID questID = QuestItemID.None;
	public bool isTwoHanded;
	public AudioSource audioOnMeleeAttack;
	public Requirement requirement; 

	private SpriteRenderer sr;
	public Actor owner{ get; set; }
	public bool equipped{get; set; }
	/// <summary>
	/// A single Stat reused by every GetTotalStat call, so each call overwrites the object returned
	/// by the previous one.
	/// </summary>
	private Stat _totalStat = new Stat();
	public Stat stats;
	/// <summary>
	/// List order sets the order in which affixes are described and receive combat events.
	/// </summary>
	private List<Affix> affixes = new List<Affix>();

	/// <summary>
	/// Hides the sprite so a freshly made item stays invisible until Show or Drop. The GameObject
	/// must carry a SpriteRenderer for this line and the visibility methods to work.
	/// </summary>
	private void Awake () {
		sr = GetComponent<SpriteRenderer>();
		sr.enabled = false;
	}

	public void Show (){ sr.enabled = true; }
	public void Hide (){ sr.enabled = false; }
	public void Drop () { sr.enabled = true; }
	/// <summary>
	/// Stores the new owner, which GetDescription passes to the requirement printout, and hides the
	/// sprite.
	/// </summary>
	public void PickUp (Actor owner) { 
		this.owner = owner;
		sr.enabled = false; 
	}
	
	private void Start () {
		if(!ApplyBaseRandomization){
			return;
		}
		
	}

	/// <summary>
	/// Adding the same affix instance twice keeps only one entry, so its stats are not counted
	/// twice in GetTotalStat.
	/// </summary>
	public void AddAffix(Affix affix){
		if(affixes.Contains(affix)){
			return;
		}
		affixes.Add(affix);
	}


	public void Equip(){ equipped = true; }
	public void UnEquip(){ equipped = false; }

	/// <summary>
	/// Copies the base stats first and then adds each affix's stats in turn; Pack runs only once,
	/// after every affix has been added.
	/// </summary>
	public Stat GetTotalStat() {
		_totalStat.Set( stats );
		for (int i = 0; i < affixes.Count; i++) {
			_totalStat.Add(affixes[i].stats);
		}
		_totalStat.Pack();
		return _totalStat;
	}

	/// <summary>
	/// Base stats come first, then the requirements for the current owner, a separator line, and
	/// the affix descriptions in list order.
	/// </summary>
	public string GetDescription(){
		string str = string.Empty;

		str += PrintBaseStats();
		str += requirement.PrintRequirements(owner);

		str += "------------------------------\n";
		for (int i = 0; i < affixes.Count; i++) {
			str += affixes[i].GetDescription();
		}

		return str;
	}

	/// <summary>
	/// Each block appears only when the item's own base stat is present. When the combined total is
	/// higher than the base, the total is shown in blue; otherwise the base value is shown.
	/// Example: base armor 20 plus an affix adding 5 gives a total of 25, which is greater than 20,
	/// so it prints a blue 25.
	/// </summary>
	private string PrintBaseStats(){
		string str = string.Empty;
		Stat total = GetTotalStat(); 

		if(stats.blockChance.CurrentValue > 0){
			float currentBlock = stats.blockChance.CurrentValue;
			float currentBlockAmount = stats.blockAmount.CurrentValue;
			str += "Block chance: " + (total.blockChance.CurrentValue > currentBlock ?
			           Constants.TEXT_COLOR_BLUE + total.blockChance.CurrentValue + "%" + Constants.TEXT_COLOR_END + "\n" : 
			           currentBlock + "%" +  "\n");

			str += "Damage to block: " + (total.blockAmount.CurrentValue > currentBlockAmount ?
			           Constants.TEXT_COLOR_BLUE + total.blockAmount.CurrentValue + Constants.TEXT_COLOR_END + "\n" : 
			           currentBlockAmount + "\n");
		}
		// Damage lines read only the base stats, without the affix totals, and cast to int, which
		// truncates. For example, a minimum of 3.9 prints as 3.
		if(stats.damagePhysical.MaxValue > 0){
			int physMin = (int)stats.damagePhysical.MinValue;
			int physMax = (int)stats.damagePhysical.MaxValue;
			str += Constants.TEXT_COLOR_GRAY + "Physical" + Constants.TEXT_COLOR_END + " damage: " + physMin + "-" + physMax + "\n";
		}
		if(stats.damageFire.MaxValue > 0){
			int fireMin = (int)stats.damageFire.MinValue;
			int fireMax = (int)stats.damageFire.MaxValue;
			str += Constants.TEXT_COLOR_RED + "Fire" + Constants.TEXT_COLOR_END + " damage: " + fireMin + "-" + fireMax + "\n";
		}
		if(stats.damageCold.MaxValue > 0){
			int coldMin = (int)stats.damageCold.MinValue;
			int coldMax = (int)stats.damageCold.MaxValue;
			str += Constants.TEXT_COLOR_BLUE + "Cold" + Constants.TEXT_COLOR_END + " damage: " + coldMin + "-" + coldMax + "\n";
		}
		if(stats.damageLight.MaxValue > 0){
			int lightMin = (int)stats.damageLight.MinValue;
			int lightMax = (int)stats.damageLight.MaxValue;
			str += Constants.TEXT_COLOR_CYAN + "Lightning" + Constants.TEXT_COLOR_END + " damage: " + lightMin + "-" + lightMax + "\n";
		}
		if(stats.damagePoison.MaxValue > 0){
			int poisonMin = (int)stats.damagePoison.MinValue;
			int poisonMax = (int)stats.damagePoison.MaxValue;
			str += Constants.TEXT_COLOR_GREEN + "Poison" + Constants.TEXT_COLOR_END + " damage: " + poisonMin + "-" + poisonMax + "\n";
		}
		if(stats.criticalChance.CurrentValue > 0f){
			float current = stats.criticalChance.CurrentValue;
			str += "Critical chance: " + (total.criticalChance.CurrentValue > current ?
			                       Constants.TEXT_COLOR_BLUE + total.criticalChance.CurrentValue + "%" +
			                       Constants.TEXT_COLOR_END + "\n" :
			                       current + "%" + "\n");
		}
		if(stats.armor.CurrentValue > 0f){
			float current = stats.armor.CurrentValue;
			str += "Armor: " + (total.armor.CurrentValue > current ?
				Constants.TEXT_COLOR_BLUE + total.armor.CurrentValue + Constants.TEXT_COLOR_END + "\n" :
				current + "\n");
		}
		if(stats.armorHardiness.CurrentValue > 0f){
			float current = stats.armorHardiness.CurrentValue;
			str += "Armor Hardiness: " + (total.armorHardiness.CurrentValue > current ?
			                       Constants.TEXT_COLOR_BLUE + total.armorHardiness.CurrentValue + "%" + Constants.TEXT_COLOR_END + "\n" :
			                       current + "%" + "\n");
		}
		if(stats.accuracy.CurrentValue > 0f){
			float current = stats.accuracy.CurrentValue;
			str += "Accuracy: " + (total.accuracy.CurrentValue > current ?
			                              Constants.TEXT_COLOR_BLUE + total.accuracy.CurrentValue + "%" + Constants.TEXT_COLOR_END + "\n" :
			                              current + "%" + "\n");
		}
		// The base value shown here is 100 plus the percentage, so a Percentage of 10 prints 110%
		// unless the total current value is higher.
		if(stats.attackSpeed.Percentage != 0){
			float baseSpeed = 100f + stats.attackSpeed.Percentage;
			str += "Attack speed: " + (total.attackSpeed.CurrentValue > baseSpeed ?
				Constants.TEXT_COLOR_BLUE + total.attackSpeed.CurrentValue + "%" + Constants.TEXT_COLOR_END + "\n" :
				baseSpeed + "%" + "\n");
		}
		if(stats.movementSpeed.Percentage != 0){
			float baseSpeed = 100f + stats.movementSpeed.Percentage;
			str += "Walk speed: " + (total.movementSpeed.CurrentValue > baseSpeed ?
			                      Constants.TEXT_COLOR_BLUE + total.movementSpeed.CurrentValue + "%" + Constants.TEXT_COLOR_END + "\n" :
			                      baseSpeed + "%" + "\n");
		}
		// This check and the light radius check use != 0 rather than > 0, so negative base values
		// are listed too.
		if(stats.experienceMod.CurrentValue != 0){
			float current = stats.experienceMod.CurrentValue;
			str += "Increased experience: " + (total.experienceMod.CurrentValue > current ?
			                         Constants.TEXT_COLOR_BLUE + total.experienceMod.CurrentValue + "%" +Constants.TEXT_COLOR_END + "\n" :
			                         current + "%" + "\n");
		}
		if(stats.lightRadius.CurrentValue != 0){
			float current = stats.lightRadius.CurrentValue;
			str += "adds light radius: " + (total.lightRadius.CurrentValue > current ?
			                                 Constants.TEXT_COLOR_BLUE + total.lightRadius.CurrentValue + Constants.TEXT_COLOR_END + "\n" :
			                                 current + "\n");
		}

		if(isTwoHanded){
			str += "Requires two hands\n";
		}
		return str;
	}

	/// <summary>
	/// The stats are passed by ref, so each affix can change them in place and later affixes in the
	/// list see those changes.
	/// </summary>
	public void OnMeleeAttackStart (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat){
		if(audioOnMeleeAttack != null){
		}

		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnMeleeAttackStart(me, enemy, ref attackingStat, ref defendingStat);
		}
	}
	public void OnMeleeAttackAfter  (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnMeleeAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
		}
	}

	public void OnMeleeDefendStart  (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnMeleeDefendStart(me, enemy, ref attackingStat, ref defendingStat);
		}
	}

	public void OnMeleeDefendAfter  (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnMeleeDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
		}
	}

	public void OnSpellAttackStart  (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnSpellAttackStart(me, enemy, ref attackingStat, ref defendingStat);
		}
	}
	
	public void OnSpellAttackAfter (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnSpellAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
		}
	}

	public void OnSpellDefendStart (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnSpellDefendStart(me, enemy, ref attackingStat, ref defendingStat);
		}
	}
	public void OnSpellDefendAfter  (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnSpellDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
		}
	}

	/// <summary>
	/// Lets affixes clear per-turn counters; the life steal and mana affixes, for example, reset
	/// their queued gains here.
	/// </summary>
	public void OnTurnEnd(Actor me){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnTurnEnd(me);
		}
	}
	public void OnKill		 				(Actor me, Actor other){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnKill(me, other);
		}
	}
	public void OnDeath		 				(Actor me, Actor killer){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnDeath(me, killer);
		}
	}
	public void OnLevelUp (Actor me){
		for (int i = 0; i < affixes.Count; i++) {
			affixes[i].OnLevelUp(me);
		}
	}
}
