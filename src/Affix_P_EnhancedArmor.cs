/*
 * Rolls a bonus between value1 and value2 on Start, rounded to one decimal, as a prefix. Unlike
 * the flat armor affix, it goes through ModifyPercentage on armor and is described as enhanced
 * armor.
 */
using UnityEngine;
using System;

public class Affix_P_EnhancedArmor : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.armor.ModifyPercentage(value);
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + "% enhanced armor";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
