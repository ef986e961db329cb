/*
 * Unity component holding a pick count, arrays of item level bounds and drop chances, and quest
 * item IDs, with no behaviour of its own.
 */
using UnityEngine;

//defines treasure class drop probabilities
public class TreasureClass : MonoBehaviour
{
    public int numberOfPicks;

    public int[] minItemLevel;
    public int[] maxItemLevel;

    public int[] chanceOfNoDrop;
    public int[] chanceOfMagicItem;
    public int[] chanceOfRareItem;

    public Item.QuestItemID[] questItemID;

}
