/*
 * Rolls a critical multiplier bonus between value1 and value2 on Start, rounded to one decimal, as
 * a suffix. It adds the bonus to the current critical multiplier and shows it with a percent sign.
 */
using UnityEngine;
using System;

public class Affix_CritMultiplier : Affix {

	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Suffix);
		stats.criticalMultiplier.ModifyCurrentByValue( value );
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "Increased Critical multiplier: " + value + "%";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
