/*
 * Loads every Item prefab from Resources on Start and keeps them as templates. On a kill, it rolls
 * each treasure class pick for no drop, chooses a template within the pick's level range weighted
 * by rarity, and then instantiates it. It rolls rarity using the killer's magic find and then has
 * the affix system add affixes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSystem : MonoBehaviour {


	private List<Item> items = new List<Item>();

	private void Start () {
		GameObject[] gos = Resources.LoadAll<GameObject>("Prefabs/Items");
		for (int i = 0; i < gos.Length; i++) {
			items.Add( gos[i].GetComponent<Item>() );
		}
	}

	/// <summary>
	/// Drops at the dying actor's current position.
	/// </summary>
	public List<Item> PerformItemDrops(Actor killingActor, Actor dyingActor){
		return PerformItemDrops(killingActor, dyingActor, dyingActor.transform.position);
	}
	/// <summary>
	/// The dying actor needs a TreasureClass, and every per-pick array must have at least
	/// numberOfPicks entries.
	/// </summary>
	public List<Item> PerformItemDrops(Actor killingActor, Actor dyingActor, Vector2 position){
		TreasureClass tc = dyingActor.GetComponent<TreasureClass>();
		List<Item> newItems = new List<Item>();

		for (int i = 0; i < tc.numberOfPicks; i++) {
			// Yields 1 to 100 inclusive, so a chanceOfNoDrop of 30 skips the pick on 30 of the 100
			// results.
			int noDropRoll = UnityEngine.Random.Range(1,101);

			if(noDropRoll <= tc.chanceOfNoDrop[i]){
				continue;
			}

			Item itemComponent = GetRandomItemFromBuffer( GetItemBufferBetweenLevels(tc.minItemLevel[i], tc.maxItemLevel[i]) );

			if(itemComponent == null){
				continue;
			}
			newItems.Add(CreateItem(itemComponent, position, killingActor.stats.magicFind.CurrentValue,
			                        tc.chanceOfMagicItem[i], tc.chanceOfRareItem[i], tc.minItemLevel[i], tc.maxItemLevel[i]));
		}

		return newItems;
	}


	/// <summary>
	/// Matches the GameObject name of a loaded prefab and returns null when nothing matches.
	/// </summary>
	public Item RequestItem(string itemName, Vector2 position, float magicFind, int chanceOfMagicItem, int chanceOfRareItem, int minItemLevel, int maxItemLevel){
		
		for (int i = 0; i < items.Count; i++) {
			if(items[i].name == itemName){
				return CreateItem(items[i], position, magicFind, chanceOfMagicItem, chanceOfRareItem, minItemLevel, maxItemLevel);
			}
		}
		return null;
	}

	private Item CreateItem(Item itemComponent, Vector2 position, float magicFind,
	                        int chanceOfMagicItem, int chanceOfRareItem, int minItemLevel, int maxItemLevel){
		GameObject go = Instantiate(itemComponent.gameObject, position, Quaternion.identity) as GameObject;
		Item item = go.GetComponent<Item>();

		// Example: a magicFind of 50 turns a magic chance of 10 into 15 and a rare chance of 5
		// into 6.625, which leaves 78.375 for normal. Rare chance gains only 65% of the magic
		// find.
		float finalChanceOfMagicItem = chanceOfMagicItem * (1f + (magicFind / 100f));
		float finalChanceOfRareItem = chanceOfRareItem * (1f + (magicFind / 100f * 0.65f));

		ChanceRoll rarityRoll = new ChanceRoll(false);
		float normalItemChance = 100f - (finalChanceOfMagicItem + finalChanceOfRareItem);
		rarityRoll.Add( normalItemChance ); 
		rarityRoll.Add( finalChanceOfMagicItem );
		rarityRoll.Add( finalChanceOfRareItem );

		// The index follows the order the entries were added: 0 is normal, 1 is magic and 2 is
		// rare. Unique is never set here.
		int result = rarityRoll.Roll();

		if(result == 0){
			item.rarityType = Item.RarityType.Normal;
		}
		if(result == 1){
			item.rarityType = Item.RarityType.Magic;
		}
		if(result == 2){
			item.rarityType = Item.RarityType.Rare;
		}
		
		// Affixes are added after rarity is set, on the new instance rather than on the template.
		GameEngine.affixSystem.AddAffixesToItem(item, minItemLevel, maxItemLevel);

		return item;
	}

	private Item GetRandomItemFromBuffer(List<Item> buffer){

		if( buffer == null || buffer.Count == 0 ){
			return null;
		}

		ChanceRoll randomItem = new ChanceRoll(false);
		for (int i = 0; i < buffer.Count; i++) {
			randomItem.Add( buffer[i].rarity );
		}

		return buffer[ randomItem.Roll() ];
	}

	/// <summary>
	/// Both level bounds are inclusive, and an empty list makes GetRandomItemFromBuffer return
	/// null.
	/// </summary>
	private List<Item> GetItemBufferBetweenLevels(int minLevel, int maxLevel){
		List<Item> newBuffer = new List<Item>() ;
		for (int i = 0; i < items.Count; i++) {
			if( items[i].level >= minLevel && items[i].level <= maxLevel){
				newBuffer.Add(items[i]);
			}
		}
		return newBuffer;
	}

}
