/*
 * Rolls an accuracy bonus between value1 and value2 on Start, rounded to one decimal, as a prefix.
 * It adds the bonus to the current accuracy and shows it as a percentage.
 */
using UnityEngine;
using System;

public class Affix_IncreasedAccuracy : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.accuracy.ModifyCurrentByValue(value);
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "Increased accuracy: " + value + "%";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
