/*
 * Rolls an armor bonus between value1 and value2 on Start, rounds it to one decimal, and registers
 * it as a prefix. It then adds the bonus to the current armor stat and describes it in blue text.
 */
using UnityEngine;
using System;

public class Affix_Armor : Affix {
	private float value;

	private void Start(){
		Build(value1, value2);
	}
	
	public override void Build (float value1, float value2){
		value = (float)Math.Round( UnityEngine.Random.Range (value1, value2), 1);
		Init (AffixType.Prefix);
		stats.armor.ModifyCurrentByValue( value );
	}
	
	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "Increased armor: " + value;

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
