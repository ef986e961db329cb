/*
 * Checks an actor against a list of minimum values, each naming strength, dexterity, intelligence
 * or character level, and builds a text listing of them. Attributes are compared with CurrentValue
 * of the actor's total stat, and level with its experience level. An item is met when the actor's
 * value is at least the minimum.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 
 use this to show missing requirement on the skills by coloring it red
 
 */
[System.Serializable]
public class Requirement {

    /// <summary>
    /// An empty list means every check passes and the printed text is empty.
    /// </summary>
    public List<Item> items = new List<Item>();

    public enum Attribute {

        Strength,
        Dexterity,
        Intelligence,
        Level
    }

    [System.Serializable]
    public class Item {

        public Attribute att;
        public int value;
    }


    /// <summary>
    /// Stops at the first unmet item, so true needs every item met.
    /// </summary>
    public bool MeetsRequirements( Actor actor ) {

        Stat totalStat = actor.GetTotalStat();

        for ( int i = 0 ; i < items.Count ; i++ ) {

            switch ( items[ i ].att ) {
                case Attribute.Strength:
                if ( totalStat.strength.CurrentValue < items[ i ].value ) {
                        return false;
                    }
                break;

                case Attribute.Dexterity:
                if ( totalStat.dexterity.CurrentValue < items[ i ].value ) {
                        return false;
                    }
                break;

                case Attribute.Intelligence:
                if ( totalStat.intelligence.CurrentValue < items[ i ].value ) {
                        return false;
                    }
                break;

                case Attribute.Level:
                if ( actor.experience.level < items[ i ].value ) {
                        return false;
                    }
                break;

            }

        }

        return true;
    }

    /// <summary>
    /// Single-item form of MeetsRequirements, used by PrintRequirements to colour each line
    /// separately.
    /// </summary>
    private bool MeetsRequirement( Actor actor, int index ) {


        Stat totalStat = actor.GetTotalStat();


        switch ( items[ index ].att ) {
            case Attribute.Strength:
            if ( totalStat.strength.CurrentValue < items[ index ].value ) {
                    return false;
                }
            break;

            case Attribute.Dexterity:
            if ( totalStat.dexterity.CurrentValue < items[ index ].value ) {
                    return false;
                }
            break;

            case Attribute.Intelligence:
            if ( totalStat.intelligence.CurrentValue < items[ index ].value ) {
                    return false;
                }
            break;

            case Attribute.Level:
            if ( actor.experience.level < items[ index ].value ) {
                    return false;
                }
            break;

        }


        return true;
    }


    /// <summary>
    /// Builds one line per item, for example Requires Strength: 10. A line is wrapped in the red
    /// colour markers when the actor falls short, and each line ends with a newline.
    /// </summary>
    public string PrintRequirements( Actor actor ) {

        string text = string.Empty;

        for ( int i = 0 ; i < items.Count ; i++ ) {

            bool meet = MeetsRequirement(actor, i);

            if(!meet)
                text += Constants.TEXT_COLOR_RED;
            text += "Requires " + items[ i ].att.ToString() + ": " + items[ i ].value;
            if(!meet)
                text += Constants.TEXT_COLOR_END;

            text += "\n";
        }

        return text;

    }

}
