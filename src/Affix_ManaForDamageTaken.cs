/*
 * Rolls a percentage on Start, stores it in manaFromDamage as a prefix, and after each melee
 * defense queues mana from the total damage taken. The queue is cleared when the turn ends.
 */
using UnityEngine;
using System;

public class Affix_ManaForDamageTaken : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.manaFromDamage.ModifyCurrentByValue(value);
	}

	/// <summary>
	/// For example, a value of 10 with 50 total damage taken adds 5 to the mana queued for this
	/// turn. Several defenses in one turn accumulate until OnTurnEnd sets it to zero.
	/// </summary>
	public override void OnMeleeDefendAfter (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info){
		stats.manaToGainThisTurn.ModifyCurrentByValue( info.totalDamage * (value / 100f) );
	}
	public override void OnTurnEnd (Actor me){
		stats.manaToGainThisTurn.SetCurrent(0);
	}

	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += value + "% of damage taken goes to mana";


		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
