/*
 * Rolls a leech percentage on Start and stores it in lifeLeech as a suffix. After each melee hit
 * it queues life for the turn, and the queue is cleared when the turn ends.
 */
using UnityEngine;
using System;

public class Affix_LifeSteal : Affix {

	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Suffix);
		stats.lifeLeech.ModifyCurrentByValue( value );
	}
	/// <summary>
	/// Each hit adds its physical damage times value percent. For example, a value of 5 with 40
	/// damage queues 2 life. Several hits in one turn add up until OnTurnEnd sets the queue back to
	/// zero.
	/// </summary>
	public override void OnMeleeAttackAfter (Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info) {
		stats.lifeToGainThisTurn.ModifyCurrentByValue( info.damagePhysical * (value / 100f) );
	}
	public override void OnTurnEnd (Actor me){
		stats.lifeToGainThisTurn.SetCurrent(0);
	}

	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + "% life stolen per hit";

		return str + Constants.TEXT_COLOR_END + "\n";
	}


}
