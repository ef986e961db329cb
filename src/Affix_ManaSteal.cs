/*
 * Rolls a mana-leech percentage and adds it to the manaLeech stat. After each melee hit it adds
 * that share of the hit's physical damage to manaToGainThisTurn, and OnTurnEnd sets that back to
 * zero.
 */
using UnityEngine;

public class Affix_ManaSteal : Affix
{
    float value;
	// Use this for initialization
	void Start () {
        Build(value1, value2);
	}

    public override void Build(float value1, float value2)
    {
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        stats.manaLeech.ModifyCurrentByValue(value);
    }

    public override void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        // value is a percentage, so 40 physical damage at value 5 gives 40 * 0.05 = 2 mana.
        float amount = info.damagePhysical * (value / 100);

        stats.manaToGainThisTurn.ModifyCurrentByValue(amount);
    }

    public override void OnTurnEnd(Actor me)
    {
        stats.manaToGainThisTurn.SetCurrent(0);
    }

    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + "% mana stolen per hit";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
