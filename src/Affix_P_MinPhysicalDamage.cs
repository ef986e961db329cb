/*
 * Rolls a bonus between value1 and value2 on Start, rounded to one decimal, as a prefix. It adds
 * the bonus only to the minimum end of physical damage, leaving the maximum unchanged.
 */
using UnityEngine;
using System;

public class Affix_P_MinPhysicalDamage : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.damagePhysical.ModifyMinByValue( value );
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + " min damage";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
