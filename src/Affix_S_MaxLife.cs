/*
 * Rolls a life amount and passes it as both arguments of stats.life.Set instead of using
 * ModifyCurrentByValue; the description reads as a life bonus.
 */
using UnityEngine;

public class Affix_S_MaxLife : Affix {
    float value;

    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        stats.life.Set(value, value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + " to life";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
