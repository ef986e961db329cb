/*
 * Rolls a bonus between value1 and value2 on Start, rounded to one decimal, as a prefix. It adds
 * the bonus to the current light radius stat and describes it as added radius.
 */
using UnityEngine;
using System;

public class Affix_LightRadius : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.lightRadius.ModifyCurrentByValue(value);
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + " light radius";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
