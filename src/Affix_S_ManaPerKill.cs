/*
 * Rolls a mana-per-kill amount and applies it to the manaPerKill stat. Each kill adds the same
 * amount to manaToGainThisTurn, and OnTurnEnd resets that to zero, so gains do not carry between
 * turns.
 */
using UnityEngine;

public class Affix_S_ManaPerKill : Affix
{
    float value;
    // Use this for initialization
    void Start()
    {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        stats.manaPerKill.ModifyCurrentByValue(value);
    }
    public override void OnKill(Actor me, Actor other)
    {
        // Two kills in one turn at value 3 add 6.
        stats.manaToGainThisTurn.ModifyCurrentByValue(value);
    }
    public override void OnTurnEnd(Actor me)
    {
        stats.manaToGainThisTurn.SetCurrent(0);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + " mana after kill";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
