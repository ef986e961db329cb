/*
 * Works like the prefix magic find affix but registers as a suffix. It rolls between value1 and
 * value2, rounds to one decimal, and adds the result to the current magic find.
 */
using UnityEngine;
using System;

public class Affix_SUF_MagicFind : Affix {

	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Suffix);
		stats.magicFind.ModifyCurrentByValue( value );
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + "magic find";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
