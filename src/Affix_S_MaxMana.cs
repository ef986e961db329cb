using UnityEngine;

public class Affix_S_MaxMana : Affix {
    float value;

    // Use this for initialization
    void Start () {
        Build(value1, value2);
    }
    public override void Build(float value1, float value2)
    {
        // Rolls within value1 and value2, both ends included, then rounds to one decimal.
        value = (float)System.Math.Round(UnityEngine.Random.Range(value1, value2), 1);
        // Unlike the other S_ affixes, this one registers as a Prefix.
        Init(AffixType.Prefix);
        stats.mana.Set(value, value);
    }
    public override string GetDescription()
    {
        string text = string.Empty + Constants.TEXT_COLOR_BLUE;
        text += "+" + value + " to mana";
        return text + Constants.TEXT_COLOR_END + "\n";
    }
}
