using UnityEngine;
using System;

public class Affix_LightDamagePerHit : Affix {
	private float value, v2;
	
	private void Start(){
		Build(value1, value2);
	}

	public override void Build (float value1, float value2){
		// Each bound is scaled independently by 0.9 to 1.1 and rounded to one decimal.
		value = (float)Math.Round(value1 * UnityEngine.Random.Range(0.9f, 1.1f), 1);
		v2 = (float)Math.Round(value2 * UnityEngine.Random.Range(0.9f, 1.1f), 1);
		Init(AffixType.Prefix);
		stats.damageLight.ModifyMinByValue(value);
		stats.damageLight.ModifyMaxByValue(v2);
	}

	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + value + "-" + v2 + " light damage";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
