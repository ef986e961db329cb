/*
 * Rolls a movement-speed value and applies it through movementSpeed.ModifyPercentage rather than
 * ModifyCurrentByValue; the description shows it as a percent.
 */
using UnityEngine;

public class Affix_SpeedMovement : Affix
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
        // A roll of 8.96 is applied as 9.
        stats.movementSpeed.ModifyPercentage(value);
    }

    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + "% movement speed";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
