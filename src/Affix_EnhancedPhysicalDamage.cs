/*
 * Rolls a bonus between value1 and value2 on Start, rounded to one decimal, as a prefix. It adds
 * the bonus to the current value of physDamMod and describes it as a percentage of enhanced
 * damage.
 */
using UnityEngine;
using System;

public class Affix_EnhancedPhysicalDamage : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.physDamMod.ModifyCurrentByValue(value);
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + "% enhanced damage";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
