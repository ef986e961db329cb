/*
 * Scales value1 and value2 on Start, each by its own random factor between 0.9 and 1.1, and rounds
 * both to one decimal. It then adds them to the minimum and maximum light damage of this prefix.
 */
using UnityEngine;
using System;

public class Affix_LightDamagePerHit : Affix {
	private float minDamage, maxDamage;
	
	private void Start(){
		Build(value1, value2);
	}

	public override void Build (float value1, float value2){
		// Example: value1 of 10 with a factor of 1.1 gives 11.
		minDamage = (float)Math.Round(value1 * UnityEngine.Random.Range(0.9f, 1.1f), 1);
		maxDamage = (float)Math.Round(value2 * UnityEngine.Random.Range(0.9f, 1.1f), 1);
		Init(AffixType.Prefix);
		stats.damageLight.ModifyMinByValue(minDamage);
		stats.damageLight.ModifyMaxByValue(maxDamage);
	}

	public override string GetDescription (){
		string str = string.Empty;

		str += Constants.TEXT_COLOR_BLUE;
		str += "+" + minDamage + "-" + maxDamage + " light damage";

		return str + Constants.TEXT_COLOR_END + "\n";
	}

}
