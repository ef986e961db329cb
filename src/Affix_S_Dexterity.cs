/*
 * Rolls a dexterity bonus between the inherited value1 and value2, rounded to one decimal, adds it
 * through the dexterity stat and describes it in blue text.
 */
using UnityEngine;

public class Affix_S_Dexterity : Affix {
    float value;

    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        Init(AffixType.Suffix);
        stats.dexterity.ModifyCurrentByValue(value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + " dexterity";
        // The trailing newline keeps joined descriptions on separate lines.
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
