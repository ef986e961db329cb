/*
 * Rolls an attack-speed value and applies it through attackSpeed.ModifyPercentage rather than
 * ModifyCurrentByValue; the description shows it as a percent.
 */
using UnityEngine;

public class Affix_SpeedAttack : Affix {
    float value;
    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        // A roll of 12.34 is applied as 12.3.
        stats.attackSpeed.ModifyPercentage(value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + "% attack speed";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
