/*
 * Rolls a value between the inherited value1 and value2, rounded to one decimal, applies it to the
 * armorHardiness stat and shows it as a percentage.
 */
using UnityEngine;

public class Affix_S_ArmorHardiness : Affix
{
    float value;
    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        // A roll of 3.47 becomes 3.5; a float Random.Range can return either bound.
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        stats.armorHardiness.ModifyCurrentByValue(value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "Increased armor hardiness: " + value + "%";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
