/*
 * Rolls a life-per-turn amount between the inherited bounds and adds it through the lifePerTurn
 * stat, with a matching blue description line.
 */
using UnityEngine;

public class Affix_S_LifePerTurn : Affix {
    float value;
    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        // The applied amount is the one-decimal rounded roll, such as 2.5.
        stats.lifePerTurn.ModifyCurrentByValue(value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + " life per turn";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
