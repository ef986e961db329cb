/*
 * Rolls an experience multiplier between the inherited bounds, rounded to one decimal, and applies
 * it to the experienceMod stat; the description shows it as a percent.
 */
using UnityEngine;

public class Affix_S_ExperienceMod : Affix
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
        stats.experienceMod.ModifyCurrentByValue(value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        // The same rounded value is shown, so the text matches what was applied.
        text += "Experience multiplier: " + value + "%";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
