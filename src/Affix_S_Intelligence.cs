/*
 * Rolls an intelligence bonus between the inherited value1 and value2 and adds it through the
 * intelligence stat, with a matching blue description line.
 */
using UnityEngine;

public class Affix_S_Intelligence : Affix {
    float value;
    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        // The value is rounded before use, so the applied and shown values agree: 7.26 becomes
        // 7.3.
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        stats.intelligence.ModifyCurrentByValue(value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + " intelligence";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
