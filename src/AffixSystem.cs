/*
 * Builds tables of rollable item affixes and applies a random selection of them to items according
 * to rarity. Start fills two lists of groups, prefixes and suffixes. Each group holds variants of
 * one Affix component type, and each variant carries a minimum level, a min/max pair and optional
 * allowed slots. AddAffixesToItem works out how many prefixes and suffixes an item gets from its
 * rarity and passes those counts to AddPrefixes and AddSuffixes. Those methods pick a group,
 * filter its variants by level and slot, and attach one variant as a component on the item's
 * GameObject. The same call also rewrites item.fullName, so it must run after Start has filled the
 * tables.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity component that owns the affix tables. The tables belong to each instance and are filled in
/// Start, while the rare-name word arrays at the end are static and shared by all instances.
/// </summary>
public class AffixSystem : MonoBehaviour
{
    /// <summary>
    /// Represents a rollable affix.
    /// An affix can have multiple variants (e.g. "Ember", "Glowing", "Flaming"...)
    /// </summary>
    private abstract class ItemAffix
    {
        /// <summary>
        /// Display word for the variant. Magic items put it before the name for prefixes, or after
        /// " of " for suffixes; rare items never show it.
        /// </summary>
        public string text;
        /// <summary>
        /// Minimum affix level. A variant is eligible only when this value is less than or equal to
        /// the maxAffixLevel passed to AddPrefixes or AddSuffixes.
        /// </summary>
        public int level;
        /// <summary>
        /// Slots that may carry this variant. An empty array, which params produces when no slots
        /// are passed, means every slot is allowed.
        /// </summary>
        public Item.Slot[] allowedItems;

        /// <summary>
        /// Stores the params array as given. Each call in Start passes its slots inline, so each
        /// variant receives its own array.
        /// </summary>
        protected ItemAffix(string text, int level, params Item.Slot[] allowedItems)
        {
            this.text = text;
            this.level = level;
            this.allowedItems = allowedItems;
        }

        /// <summary>
        /// Adds this variant's effect to the item. TypeOne implements it by adding a component
        /// instead of changing Item fields.
        /// </summary>
        public abstract void AttachToItem(Item item);

        /// <summary>
        /// Scans allowedItems and compares each entry with item.slot. For example, a variant
        /// created with Amulet and Ring returns true for a Ring and false for a MainHand, and a
        /// variant created with no slots returns true for any item.
        /// </summary>
        public bool IsItemAllowed(Item item)
        {
            // An empty slot list places no restriction, so the variant fits every item and the
            // loop below is skipped.
            if (allowedItems.Length == 0)
                return true;

            for (int i = 0; i < allowedItems.Length; ++i)
            {
                if (allowedItems[i] == item.slot)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Variant whose effect is a component of type T. The min and max bounds are handed to the
        /// component unchanged, so any choice of a value inside that range happens in T and not
        /// here.
        /// </summary>
        public class TypeOne<T> : ItemAffix where T : Affix
        {
            /// <summary>
            /// Stored as floats so fractional bounds such as 0.2 pass through intact.
            /// </summary>
            float min;
            float max;

            public TypeOne(string text, int level, float min, float max, params Item.Slot[] allowedItems) : base(text, level, allowedItems)
            {
                this.min = min;
                this.max = max;
            }

            public override void AttachToItem(Item item)
            {
                // Each call adds a new T to the item's GameObject, so two variants of one type
                // applied to the same item produce two separate components.
                Affix affix = item.gameObject.AddComponent<T>();
                // value1 receives the lower bound and value2 the upper bound; for "Lucky" below
                // these are 5 and 10.
                affix.value1 = min;
                affix.value2 = max;
            }
        }
    }

    // "Top" prefixes and suffixes
    // (Always seems to be the same type of prefix "Ember" and "Inertia" etc. ...)

    List<List<ItemAffix>> prefixes = new List<List<ItemAffix>>();
    /// <summary>
    /// The outer index identifies a group, which is picked with equal chance, and the inner list
    /// holds that group's variants. prefixes is built the same way.
    /// </summary>
    List<List<ItemAffix>> suffixes = new List<List<ItemAffix>>();

    /// <summary>
    /// Fills both tables once, when Unity starts the component. Each block builds one group and
    /// appends it, and the group's position in the list becomes its index for rolls. Arguments are
    /// passed as text, level, min, max and then allowed slots; ints such as 5 become floats through
    /// the constructor.
    /// </summary>
    private void Start()
    {
        // Casual
        List<ItemAffix> prefix1 = new List<ItemAffix>();
        // No slots are given, so these four variants fit every slot. With maxAffixLevel 5, only
        // Lucky (level 1) and Favored (level 4) are eligible.
        prefix1.Add(new ItemAffix.TypeOne<Affix_MagicFind>("Lucky", 1, 5, 10));
        prefix1.Add(new ItemAffix.TypeOne<Affix_MagicFind>("Favored", 4, 11, 20));
        prefix1.Add(new ItemAffix.TypeOne<Affix_MagicFind>("Charmed", 6, 21, 30));
        prefix1.Add(new ItemAffix.TypeOne<Affix_MagicFind>("Fortuitous", 8, 31, 40));
        prefixes.Add(prefix1);

        List<ItemAffix> prefix2 = new List<ItemAffix>();
        // Restricted to Amulet and Ring. When this group is rolled for any other slot, no variant
        // fits, and AddPrefixes rolls again without counting the attempt.
        prefix2.Add(new ItemAffix.TypeOne<Affix_P_MinPhysicalDamage>("Red", 1, 1, 2, Item.Slot.Amulet, Item.Slot.Ring));
        prefix2.Add(new ItemAffix.TypeOne<Affix_P_MinPhysicalDamage>("Sanguinary", 4, 2, 3, Item.Slot.Amulet, Item.Slot.Ring));
        prefix2.Add(new ItemAffix.TypeOne<Affix_P_MinPhysicalDamage>("Bloody", 6, 4, 5, Item.Slot.Amulet, Item.Slot.Ring));
        prefix2.Add(new ItemAffix.TypeOne<Affix_P_MinPhysicalDamage>("Scarlet", 8, 6, 7, Item.Slot.Amulet, Item.Slot.Ring));
        prefix2.Add(new ItemAffix.TypeOne<Affix_P_MinPhysicalDamage>("Crimson", 8, 8, 9, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix2);

        List<ItemAffix> prefix3 = new List<ItemAffix>();
        prefix3.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Jagged", 1, 5, 10, Item.Slot.Amulet, Item.Slot.Ring));
        prefix3.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Forked", 4, 11, 20, Item.Slot.Amulet, Item.Slot.Ring));
        prefix3.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Serrated", 6, 21, 30, Item.Slot.Amulet, Item.Slot.Ring));
        prefix3.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Carbuncle", 8, 31, 40, Item.Slot.Amulet, Item.Slot.Ring));
        prefix3.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Carmine", 6, 21, 30, Item.Slot.Amulet, Item.Slot.Ring));
        prefix3.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Vermilion", 8, 31, 40, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix3);

        List<ItemAffix> prefix4 = new List<ItemAffix>();
        // MainHand only. It uses the same component type as the previous group, so weapons and
        // jewellery draw Affix_P_MaxPhysicalDamage from different groups with different ranges.
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Craftsmanship", 1, 1, 5, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Quality", 4, 2, 4, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Maiming", 6, 3, 5, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Slaying", 8, 5, 7, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Gore", 6, 8, 10, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Carnage", 8, 31, 40, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Slaughter", 8, 31, 40, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Butchery", 8, 31, 40, Item.Slot.MainHand));
        prefix4.Add(new ItemAffix.TypeOne<Affix_P_MaxPhysicalDamage>("Evisceration", 8, 31, 40, Item.Slot.MainHand));
        prefixes.Add(prefix4);

        List<ItemAffix> prefix5 = new List<ItemAffix>();
        prefix5.Add(new ItemAffix.TypeOne<Affix_IncreasedAccuracy>("Bronze", 1, 5, 10, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix5.Add(new ItemAffix.TypeOne<Affix_IncreasedAccuracy>("Iron", 4, 11, 20, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix5.Add(new ItemAffix.TypeOne<Affix_IncreasedAccuracy>("Steel", 6, 21, 30, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix5.Add(new ItemAffix.TypeOne<Affix_IncreasedAccuracy>("Silver", 8, 31, 40, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix5);

        List<ItemAffix> prefix6 = new List<ItemAffix>();
        // Allowed on Boot, Helm, Armor and OffHand. The Affix_Armor group below uses the same slot
        // list.
        prefix6.Add(new ItemAffix.TypeOne<Affix_P_EnhancedArmor>("Sturdy", 1, 10, 30, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefix6.Add(new ItemAffix.TypeOne<Affix_P_EnhancedArmor>("Strong", 4, 31, 40, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefix6.Add(new ItemAffix.TypeOne<Affix_P_EnhancedArmor>("Glorious", 6, 21, 30, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefix6.Add(new ItemAffix.TypeOne<Affix_P_EnhancedArmor>("Godly", 8, 31, 40, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefixes.Add(prefix6);

        List<ItemAffix> prefix7 = new List<ItemAffix>();
        prefix7.Add(new ItemAffix.TypeOne<Affix_Armor>("Stout", 1, 1, 2, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefix7.Add(new ItemAffix.TypeOne<Affix_Armor>("Burly", 4, 5, 8, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefix7.Add(new ItemAffix.TypeOne<Affix_Armor>("Stalwart", 6, 21, 30, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefix7.Add(new ItemAffix.TypeOne<Affix_Armor>("Ivory", 8, 31, 40, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        prefixes.Add(prefix7);

        // Damage per hit elemental
        List<ItemAffix> prefix8 = new List<ItemAffix>();
        // The elemental per-hit groups all use the MainHand, Amulet and Ring list, so Boot, Helm,
        // Armor and OffHand items never receive them.
        prefix8.Add(new ItemAffix.TypeOne<Affix_FireDamagePerHit>("Ember", 1, 1, 3, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix8.Add(new ItemAffix.TypeOne<Affix_FireDamagePerHit>("Fiery", 4, 4, 7, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix8.Add(new ItemAffix.TypeOne<Affix_FireDamagePerHit>("Smoldering", 6, 21, 30, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix8.Add(new ItemAffix.TypeOne<Affix_FireDamagePerHit>("Flaming", 8, 31, 40, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix8);

        List<ItemAffix> prefix9 = new List<ItemAffix>();
        prefix9.Add(new ItemAffix.TypeOne<Affix_ColdDamagePerHit>("Snowy", 1, 1, 3, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix9.Add(new ItemAffix.TypeOne<Affix_ColdDamagePerHit>("Shivering", 4, 4, 20, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix9.Add(new ItemAffix.TypeOne<Affix_ColdDamagePerHit>("Boreal", 6, 21, 30, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix9.Add(new ItemAffix.TypeOne<Affix_ColdDamagePerHit>("Hibernal", 8, 31, 40, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix9);

        List<ItemAffix> prefix10 = new List<ItemAffix>();
        prefix10.Add(new ItemAffix.TypeOne<Affix_LightDamagePerHit>("Static", 1, 1, 3, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix10.Add(new ItemAffix.TypeOne<Affix_LightDamagePerHit>("Buzzing", 4, 11, 20, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix10.Add(new ItemAffix.TypeOne<Affix_LightDamagePerHit>("Glowing", 6, 21, 30, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix10.Add(new ItemAffix.TypeOne<Affix_LightDamagePerHit>("Shocking", 8, 31, 40, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix10);

        List<ItemAffix> prefix11 = new List<ItemAffix>();
        prefix11.Add(new ItemAffix.TypeOne<Affix_PoisonDamagePerHit>("Septic", 1, 1, 3, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix11.Add(new ItemAffix.TypeOne<Affix_PoisonDamagePerHit>("Foul", 4, 11, 20, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix11.Add(new ItemAffix.TypeOne<Affix_PoisonDamagePerHit>("Corrosive", 6, 21, 30, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefix11.Add(new ItemAffix.TypeOne<Affix_PoisonDamagePerHit>("Toxic", 8, 31, 40, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        prefixes.Add(prefix11);

        List<ItemAffix> prefix12 = new List<ItemAffix>();
        // The four resistance groups pass no slots, so they fit every item.
        prefix12.Add(new ItemAffix.TypeOne<Affix_ResistFire>("Crimson", 1, 5, 10));
        prefix12.Add(new ItemAffix.TypeOne<Affix_ResistFire>("Russet", 4, 11, 20));
        prefix12.Add(new ItemAffix.TypeOne<Affix_ResistFire>("Garnet", 6, 21, 30));
        prefix12.Add(new ItemAffix.TypeOne<Affix_ResistFire>("Ruby", 8, 31, 40));
        prefixes.Add(prefix12);

        List<ItemAffix> prefix13 = new List<ItemAffix>();
        prefix13.Add(new ItemAffix.TypeOne<Affix_ResistCold>("Azure", 1, 5, 10));
        prefix13.Add(new ItemAffix.TypeOne<Affix_ResistCold>("Lapis", 4, 11, 20));
        prefix13.Add(new ItemAffix.TypeOne<Affix_ResistCold>("Cobalt", 6, 21, 30));
        prefix13.Add(new ItemAffix.TypeOne<Affix_ResistCold>("Sapphire", 8, 31, 40));
        prefixes.Add(prefix13);

        List<ItemAffix> prefix14 = new List<ItemAffix>();
        prefix14.Add(new ItemAffix.TypeOne<Affix_ResistLight>("Tangerine", 1, 5, 10));
        prefix14.Add(new ItemAffix.TypeOne<Affix_ResistLight>("Ocher", 4, 11, 20));
        prefix14.Add(new ItemAffix.TypeOne<Affix_ResistLight>("Coral", 6, 21, 30));
        prefix14.Add(new ItemAffix.TypeOne<Affix_ResistLight>("Amber", 8, 31, 40));
        prefixes.Add(prefix14);

        List<ItemAffix> prefix15 = new List<ItemAffix>();
        prefix15.Add(new ItemAffix.TypeOne<Affix_ResistPoison>("Beryl", 1, 5, 10));
        prefix15.Add(new ItemAffix.TypeOne<Affix_ResistPoison>("Viridian", 4, 11, 20));
        prefix15.Add(new ItemAffix.TypeOne<Affix_ResistPoison>("Jade", 6, 21, 30));
        prefix15.Add(new ItemAffix.TypeOne<Affix_ResistPoison>("Emerald", 8, 31, 40));
        prefixes.Add(prefix15);

        List<ItemAffix> prefix16 = new List<ItemAffix>();
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Jagged", 1, 5, 10, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Deadly", 4, 11, 20, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Vicious", 6, 21, 30, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Brutal", 8, 31, 40, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Massive", 6, 21, 30, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Savage", 8, 31, 40, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Merciless", 8, 31, 40, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Ferocious", 8, 31, 40, Item.Slot.MainHand));
        prefix16.Add(new ItemAffix.TypeOne<Affix_EnhancedPhysicalDamage>("Cruel", 8, 31, 40, Item.Slot.MainHand));
        prefixes.Add(prefix16);

        List<ItemAffix> prefix17 = new List<ItemAffix>();
        // Holds three variants. At maxAffixLevel 6 or higher all three are eligible, and each has
        // the same chance.
        prefix17.Add(new ItemAffix.TypeOne<Affix_LightRadius>("Bright", 1, 1, 2));
        prefix17.Add(new ItemAffix.TypeOne<Affix_LightRadius>("Glimmering", 4, 2, 3));
        prefix17.Add(new ItemAffix.TypeOne<Affix_LightRadius>("Glowing", 6, 3, 4));
        prefixes.Add(prefix17);

        List<ItemAffix> prefix18 = new List<ItemAffix>();
        prefix18.Add(new ItemAffix.TypeOne<Affix_P_ArmorPenetration>("Puncture", 1, 1, 3));
        prefix18.Add(new ItemAffix.TypeOne<Affix_P_ArmorPenetration>("Piercing", 4, 4, 6));
        prefix18.Add(new ItemAffix.TypeOne<Affix_P_ArmorPenetration>("Perforation", 6, 3, 4));
        prefixes.Add(prefix18);

        List<ItemAffix> prefix19 = new List<ItemAffix>();
        prefix19.Add(new ItemAffix.TypeOne<Affix_S_MaxMana>("Lizard's", 1, 1, 5));
        prefix19.Add(new ItemAffix.TypeOne<Affix_S_MaxMana>("Snake's", 4, 1, 7));
        prefix19.Add(new ItemAffix.TypeOne<Affix_S_MaxMana>("Serpent's", 6, 2, 12));
        prefix19.Add(new ItemAffix.TypeOne<Affix_S_MaxMana>("Drake's", 8, 31, 40));
        prefixes.Add(prefix19);

        // Suffixes

        List<ItemAffix> suffix1 = new List<ItemAffix>();
        suffix1.Add(new ItemAffix.TypeOne<Affix_CritMultiplier>("Crimson", 1, 5, 10));
        suffix1.Add(new ItemAffix.TypeOne<Affix_CritMultiplier>("Russet", 4, 11, 20));
        suffix1.Add(new ItemAffix.TypeOne<Affix_CritMultiplier>("Garnet", 6, 21, 30));
        suffix1.Add(new ItemAffix.TypeOne<Affix_CritMultiplier>("Ruby", 8, 31, 40));
        suffixes.Add(suffix1);

        List<ItemAffix> suffix2 = new List<ItemAffix>();
        suffix2.Add(new ItemAffix.TypeOne<Affix_SpeedAttack>("Readiness", 1, 1, 5, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        suffix2.Add(new ItemAffix.TypeOne<Affix_SpeedAttack>("Fervor", 4, 6, 10, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        suffix2.Add(new ItemAffix.TypeOne<Affix_SpeedAttack>("Alacrity", 6, 3, 4, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        suffix2.Add(new ItemAffix.TypeOne<Affix_SpeedAttack>("Swiftness", 6, 3, 4, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        suffix2.Add(new ItemAffix.TypeOne<Affix_SpeedAttack>("Quickness", 6, 3, 4, Item.Slot.MainHand, Item.Slot.Amulet, Item.Slot.Ring));
        suffixes.Add(suffix2);

        List<ItemAffix> suffix3 = new List<ItemAffix>();
        suffix3.Add(new ItemAffix.TypeOne<Affix_SpeedMovement>("Inertia", 1, 5, 10, Item.Slot.Boot));
        suffix3.Add(new ItemAffix.TypeOne<Affix_SpeedMovement>("Pacing", 4, 2, 3, Item.Slot.Boot));
        suffix3.Add(new ItemAffix.TypeOne<Affix_SpeedMovement>("Haste", 6, 3, 4, Item.Slot.Boot));
        suffix3.Add(new ItemAffix.TypeOne<Affix_SpeedMovement>("Speed", 6, 3, 4, Item.Slot.Boot));
        suffix3.Add(new ItemAffix.TypeOne<Affix_SpeedMovement>("Transportation", 6, 3, 4, Item.Slot.Boot));
        suffix3.Add(new ItemAffix.TypeOne<Affix_SpeedMovement>("Acceleration", 6, 3, 4, Item.Slot.Boot));
        suffixes.Add(suffix3);

        List<ItemAffix> suffix5 = new List<ItemAffix>();
        suffix5.Add(new ItemAffix.TypeOne<Affix_SUF_MagicFind>("Fortune", 1, 5, 10));
        suffix5.Add(new ItemAffix.TypeOne<Affix_SUF_MagicFind>("Luck", 4, 2, 3));
        suffix5.Add(new ItemAffix.TypeOne<Affix_SUF_MagicFind>("Prosperity", 6, 3, 4));
        suffix5.Add(new ItemAffix.TypeOne<Affix_SUF_MagicFind>("Chance", 6, 3, 4));
        suffix5.Add(new ItemAffix.TypeOne<Affix_SUF_MagicFind>("Fortune", 6, 3, 4));
        suffix5.Add(new ItemAffix.TypeOne<Affix_SUF_MagicFind>("Good Luck", 6, 3, 4));
        suffixes.Add(suffix5);

        List<ItemAffix> suffix6 = new List<ItemAffix>();
        suffix6.Add(new ItemAffix.TypeOne<Affix_LifeSteal>("the Leech", 1, 1, 2));
        suffix6.Add(new ItemAffix.TypeOne<Affix_LifeSteal>("the Locust", 4, 3, 4));
        suffix6.Add(new ItemAffix.TypeOne<Affix_LifeSteal>("the Lamprey", 6, 3, 4));
        suffixes.Add(suffix6);

        List<ItemAffix> suffix7 = new List<ItemAffix>();
        suffix7.Add(new ItemAffix.TypeOne<Affix_ManaSteal>("the Bat", 1, 1, 2));
        suffix7.Add(new ItemAffix.TypeOne<Affix_ManaSteal>("the Wraith", 4, 3, 4));
        suffix7.Add(new ItemAffix.TypeOne<Affix_ManaSteal>("the Vampire", 6, 3, 4));
        suffixes.Add(suffix7);

        List<ItemAffix> suffix9 = new List<ItemAffix>();
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("Strength", 1, 1, 3));
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("Virility", 4, 2, 3));
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("Might", 6, 3, 4));
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("the Ox", 4, 2, 3));
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("the Giant", 6, 3, 4));
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("the Titan", 6, 3, 4));
        suffix9.Add(new ItemAffix.TypeOne<Affix_S_Strength>("the Atlas", 6, 3, 4));
        suffixes.Add(suffix9);

        List<ItemAffix> suffix10 = new List<ItemAffix>();
        suffix10.Add(new ItemAffix.TypeOne<Affix_S_Dexterity>("Dexterity", 1, 1, 3));
        suffix10.Add(new ItemAffix.TypeOne<Affix_S_Dexterity>("Daring", 4, 2, 3));
        suffix10.Add(new ItemAffix.TypeOne<Affix_S_Dexterity>("Skill", 6, 3, 4));
        suffixes.Add(suffix10);

        List<ItemAffix> suffix11 = new List<ItemAffix>();
        suffix11.Add(new ItemAffix.TypeOne<Affix_S_Vitality>("Life", 1, 1, 3));
        suffix11.Add(new ItemAffix.TypeOne<Affix_S_Vitality>("Vigor", 4, 4, 7));
        suffix11.Add(new ItemAffix.TypeOne<Affix_S_Vitality>("Vivacity", 6, 3, 4));
        suffixes.Add(suffix11);

        List<ItemAffix> suffix12 = new List<ItemAffix>();
        suffix12.Add(new ItemAffix.TypeOne<Affix_S_Intelligence>("Knowledge", 1, 1, 3));
        suffix12.Add(new ItemAffix.TypeOne<Affix_S_Intelligence>("Mind", 4, 2, 3));
        suffix12.Add(new ItemAffix.TypeOne<Affix_S_Intelligence>("Brilliance", 6, 3, 4));
        suffix12.Add(new ItemAffix.TypeOne<Affix_S_Intelligence>("Sorcery", 4, 2, 3));
        suffix12.Add(new ItemAffix.TypeOne<Affix_S_Intelligence>("Wizardry", 6, 3, 4));
        suffix12.Add(new ItemAffix.TypeOne<Affix_S_Intelligence>("Enlightenment", 6, 3, 4));
        suffixes.Add(suffix12);

        List<ItemAffix> suffix13 = new List<ItemAffix>();
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Jackal", 1, 1, 5));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Spirit", 4, 6, 11));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Fox", 6, 3, 4));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Hope", 4, 2, 3));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Wolf", 6, 3, 4));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Tiger", 6, 3, 4));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Mammoth", 4, 2, 3));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Colossus", 6, 3, 4));
        suffix13.Add(new ItemAffix.TypeOne<Affix_S_MaxLife>("the Whale", 6, 3, 4));
        suffixes.Add(suffix13);

        List<ItemAffix> suffix14 = new List<ItemAffix>();
        suffix14.Add(new ItemAffix.TypeOne<Affix_S_ArmorHardiness>("Safety", 1, 3, 7, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        suffix14.Add(new ItemAffix.TypeOne<Affix_S_ArmorHardiness>("Defense", 4, 8, 15, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        suffix14.Add(new ItemAffix.TypeOne<Affix_S_ArmorHardiness>("Sanctuary", 6, 21, 30, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        suffix14.Add(new ItemAffix.TypeOne<Affix_S_ArmorHardiness>("Immunity", 8, 31, 40, Item.Slot.Boot, Item.Slot.Helm, Item.Slot.Armor, Item.Slot.OffHand));
        suffixes.Add(suffix14);

        List<ItemAffix> suffix15 = new List<ItemAffix>();
        suffix15.Add(new ItemAffix.TypeOne<Affix_S_ExperienceMod>("Understanding", 1, 5, 10));
        suffix15.Add(new ItemAffix.TypeOne<Affix_S_ExperienceMod>("Profeciency", 4, 11, 20));
        suffix15.Add(new ItemAffix.TypeOne<Affix_S_ExperienceMod>("Expertise", 6, 21, 30));
        suffix15.Add(new ItemAffix.TypeOne<Affix_S_ExperienceMod>("Mastery", 8, 31, 40));
        suffixes.Add(suffix15);

        List<ItemAffix> suffix16 = new List<ItemAffix>();
        // Fractional ranges such as 0.2 to 0.5 are the reason min and max are floats. This group
        // is allowed on Amulet, Ring and OffHand.
        suffix16.Add(new ItemAffix.TypeOne<Affix_S_LifePerTurn>("Honor", 1, 0.2f, 0.5f, Item.Slot.Amulet, Item.Slot.Ring, Item.Slot.OffHand));
        suffix16.Add(new ItemAffix.TypeOne<Affix_S_LifePerTurn>("Regeneration", 4, 1.1f, 2, Item.Slot.Amulet, Item.Slot.Ring, Item.Slot.OffHand));
        suffix16.Add(new ItemAffix.TypeOne<Affix_S_LifePerTurn>("Regrowth", 6, 21, 30, Item.Slot.Amulet, Item.Slot.Ring, Item.Slot.OffHand));
        suffix16.Add(new ItemAffix.TypeOne<Affix_S_LifePerTurn>("Revivification", 8, 31, 40, Item.Slot.Amulet, Item.Slot.Ring, Item.Slot.OffHand));
        suffixes.Add(suffix16);

        List<ItemAffix> suffix17 = new List<ItemAffix>();
        suffix17.Add(new ItemAffix.TypeOne<Affix_S_ManaPerTurn>("Calming", 1, 0.2f, 0.5f, Item.Slot.Amulet, Item.Slot.Ring));
        suffix17.Add(new ItemAffix.TypeOne<Affix_S_ManaPerTurn>("Forbearing", 4, 11, 20, Item.Slot.Amulet, Item.Slot.Ring));
        suffix17.Add(new ItemAffix.TypeOne<Affix_S_ManaPerTurn>("the Tolerant", 6, 21, 30, Item.Slot.Amulet, Item.Slot.Ring));
        suffix17.Add(new ItemAffix.TypeOne<Affix_S_ManaPerTurn>("the Stoic", 8, 31, 40, Item.Slot.Amulet, Item.Slot.Ring));
        suffixes.Add(suffix17);

        List<ItemAffix> suffix18 = new List<ItemAffix>();
        suffix18.Add(new ItemAffix.TypeOne<Affix_S_ManaPerKill>("the Triumphant", 1, 1, 5));
        suffix18.Add(new ItemAffix.TypeOne<Affix_S_ManaPerKill>("the Aureolic", 4, 1, 7));
        suffix18.Add(new ItemAffix.TypeOne<Affix_S_ManaPerKill>("the Victorious", 6, 2, 12));
        suffix18.Add(new ItemAffix.TypeOne<Affix_S_ManaPerKill>("the Conquering", 8, 31, 40));
        suffixes.Add(suffix18);

        List<ItemAffix> suffix19 = new List<ItemAffix>();
        // Holds two variants. A maxAffixLevel below 4 leaves only Dun eligible.
        suffix19.Add(new ItemAffix.TypeOne<Affix_ManaForDamageTaken>("Dun", 1, 5, 12));
        suffix19.Add(new ItemAffix.TypeOne<Affix_ManaForDamageTaken>("Vulpine", 4, 5, 12));
        suffixes.Add(suffix19);
    }

    /// <summary>
    /// Chooses affix counts from item.rarityType, attaches the affixes and then sets item.fullName.
    /// Variants are filtered against maxAffixLevel. A rarity value with no case leaves the item
    /// unchanged.
    /// </summary>
    public void AddAffixesToItem(Item item, int minAffixLevel, int maxAffixLevel)
    {
        // Rolling for item affixes
        switch (item.rarityType)
        {
            // Normal items keep their name and receive no components.
            case Item.RarityType.Normal:
                {
                    // Normal items have no affixes
                    break;
                }
            case Item.RarityType.Magic:
                {
                    // Three entries, 25, 50 and 25, are added in that order, and the index
                    // returned by Roll selects one of the branches below.
                    ChanceRoll prefixOrSuffix = new ChanceRoll(false);
                    prefixOrSuffix.Add(25);
                    prefixOrSuffix.Add(50);
                    prefixOrSuffix.Add(25);

                    int magicItemPrefixOrSuffix = prefixOrSuffix.Roll(); // 0 : prefix only, 1 suffix only, 2 prefix and suffix

                    if (magicItemPrefixOrSuffix == 0)
                    {
                        AddPrefixes(1, item, maxAffixLevel, true);
                    }
                    if (magicItemPrefixOrSuffix == 1)
                    {
                        AddSuffixes(1, item, maxAffixLevel, true);
                    }
                    if (magicItemPrefixOrSuffix == 2)
                    {
                        // The prefix is added before the suffix, so with a base name of "Ring" the
                        // name becomes "Lucky Ring" and then "Lucky Ring of the Leech".
                        AddPrefixes(1, item, maxAffixLevel, true);
                        AddSuffixes(1, item, maxAffixLevel, true);
                    }

                    // The colour tags wrap the finished name, so they must be applied after both
                    // affix calls; otherwise the affix words would fall outside the tags.
                    item.fullName = Constants.TEXT_COLOR_BLUE + item.fullName + Constants.TEXT_COLOR_END;
                    break;
                }
            case Item.RarityType.Rare:
                {
                    // Five entries are added, so the returned index is 0 to 4 and the affix count
                    // below comes out as 2 to 6.
                    ChanceRoll rareItemNumberOfPrefixSuffix = new ChanceRoll(false);
                    rareItemNumberOfPrefixSuffix.Add(15);
                    rareItemNumberOfPrefixSuffix.Add(15);
                    rareItemNumberOfPrefixSuffix.Add(30);
                    rareItemNumberOfPrefixSuffix.Add(25);
                    rareItemNumberOfPrefixSuffix.Add(20);

                    int numberOfAffixes = rareItemNumberOfPrefixSuffix.Roll() + 2;
                    int numberOfPrefixes = 0;
                    int numberOfSuffixes = 0;
                    // Each affix flips a coin, and once one side reaches 3 the result is pushed to
                    // the other side. With at most 6 affixes, the other side can never exceed 3
                    // either. Example: 5 affixes rolled as prefix, prefix, prefix, prefix, suffix
                    // end as 3 prefixes and 2 suffixes, because the fourth prefix roll is counted
                    // as a suffix.
                    for (int i = 0; i < numberOfAffixes; ++i)
                    {
                        // Even chance for prefix or suffix, at most 3 of each
                        if (Random.Range(0, 100) < 50)
                        {
                            if (numberOfPrefixes == 3)
                                numberOfSuffixes++;
                            else
                                numberOfPrefixes++;
                        }
                        else if (numberOfSuffixes == 3)
                        {
                            numberOfPrefixes++;
                        }
                        else
                        {
                            numberOfSuffixes++;
                        }
                    }

                    // applyToName is false because rare items replace the whole name below instead
                    // of listing affix words.
                    AddPrefixes(numberOfPrefixes, item, maxAffixLevel, false);
                    AddSuffixes(numberOfSuffixes, item, maxAffixLevel, false);

                    #region No Fun Allowed
                    // Random.Range with int arguments excludes the upper bound, so any index from
                    // 0 to Length - 1 can be picked.
                    string rareName = rarePrefixName[Random.Range(0, rarePrefixName.Length)];

                    string itemName = "";
                    // Picks the second word from the array for the item's slot. A slot with no
                    // case leaves itemName empty, so the name ends with the first word followed by
                    // a space.
                    switch (item.slot)
                    {
                        case Item.Slot.Amulet:
                            {
                                itemName = rareAmuletName[Random.Range(0, rareAmuletName.Length)];
                                break;
                            }
                        case Item.Slot.Armor:
                            {
                                itemName = rareArmorName[Random.Range(0, rareArmorName.Length)];
                                break;
                            }
                        case Item.Slot.Helm:
                            {
                                itemName = rareHelmName[Random.Range(0, rareHelmName.Length)];
                                break;
                            }
                        case Item.Slot.Ring:
                            {
                                itemName = rareRingName[Random.Range(0, rareRingName.Length)];
                                break;
                            }
                        case Item.Slot.OffHand:
                            {
                                itemName = rareShieldName[Random.Range(0, rareShieldName.Length)];
                                break;
                            }
                        case Item.Slot.MainHand:
                            {
                                itemName = rareWeaponName[Random.Range(0, rareWeaponName.Length)];
                                break;
                            }
                        case Item.Slot.Boot:
                            {
                                itemName = rareBootName[Random.Range(0, rareBootName.Length)];
                                break;
                            }
                    }

                    // Overwrites whatever base name the item had; for example, "Doom" plus "Band"
                    // gives "Doom Band".
                    item.fullName = rareName + " " + itemName;
                    // Rare items get yellow tags, where magic items get blue.
                    item.fullName = Constants.TEXT_COLOR_YELLOW + item.fullName + Constants.TEXT_COLOR_END;
                    #endregion

                    break;
                }
        }
    }

    /// <summary>
    /// Pick X prefixes out of all the prefixes.
    /// </summary>
    void AddPrefixes(int numberOfPrefixes, Item item, int maxAffixLevel, bool applyToName)
    {
        // One entry of 100 per group, so every group has the same chance regardless of how many
        // variants it holds or whether any of them fit the item.
        ChanceRoll prefixType = new ChanceRoll(true);
        for (int i = 0; i < prefixes.Count; ++i)
        {
            prefixType.Add(100);
        }

        // index counts only affixes that were actually attached. A roll that finds no fitting
        // variant skips the increment, so the loop keeps rolling until numberOfPrefixes affixes
        // are attached, and it exits immediately when the count is 0.
        int index = 0;
        while (index < numberOfPrefixes)
        {
            // Chance to roll one particular prefix is equal per prefix (always pick one of for example "Adds XX to XX Damage")
            int chosenPrefixItemIndex = prefixType.Roll();

            // But when picking that prefix roll a variant "modifier" depending on if the item can get this modifier and the current level constraints
            ChanceRoll variantModifier = new ChanceRoll(false);
            // fitting and variantModifier grow together, one entry each per eligible variant, so
            // the index rolled from variantModifier points to the matching element of fitting.
            List<ItemAffix> fitting = new List<ItemAffix>();
            for (int i = 0; i < prefixes[chosenPrefixItemIndex].Count; ++i)
            {
                // Both the level test and the slot test must pass. For example, the MainHand-only
                // Craftsmanship group with maxAffixLevel 4 on a MainHand item yields Craftsmanship
                // and Quality.
                if (prefixes[chosenPrefixItemIndex][i].level <= maxAffixLevel &&
                    prefixes[chosenPrefixItemIndex][i].IsItemAllowed(item))
                {
                    variantModifier.Add(100);
                    fitting.Add(prefixes[chosenPrefixItemIndex][i]);
                }
            }

            // No prefixes fitting for the item, so go back to try again
            if (variantModifier.Count() <= 0)
                continue;

            // Pick the variant for the prefix that we want to attach
            ItemAffix prefix = fitting[variantModifier.Roll()];
            // Nothing records which groups have already been used, so a later pass may roll the
            // same group again and attach a second variant from it.
            prefix.AttachToItem(item);

            // Apply to magic or rare items
            if (applyToName)
            {
                // Each prefix is placed in front of the current name, so when several prefixes are
                // added, the last one stands first.
                item.fullName = prefix.text + " " + item.fullName;
            }

            index++;
        }
    }


    /// <summary>
    /// Pick X suffixes out of all the suffixes.
    /// </summary>
    void AddSuffixes(int numberOfSuffixes, Item item, int maxAffixLevel, bool applyToName)
    {
        // Uses the same scheme as AddPrefixes: one equal entry per suffix group, then a level and
        // slot filter on the chosen group's variants.
        ChanceRoll suffixType = new ChanceRoll(true);
        for (int i = 0; i < suffixes.Count; ++i)
        {
            suffixType.Add(100);
        }

        int index = 0;
        while (index < numberOfSuffixes)
        {
            // Chance to roll one particular suffix is equal per suffix (always pick one of for example "Adds XX to XX Damage")
            int chosenSuffixItemIndex = suffixType.Roll();

            // But when picking that suffix roll a variant "modifier" depending on if the item can get this modifier and the current level constraints
            ChanceRoll variantModifier = new ChanceRoll(false);
            // Built in parallel with variantModifier, so the rolled index selects the matching
            // element from fitting.
            List<ItemAffix> fitting = new List<ItemAffix>();
            for (int i = 0; i < suffixes[chosenSuffixItemIndex].Count; ++i)
            {
                if (suffixes[chosenSuffixItemIndex][i].level <= maxAffixLevel &&
                    suffixes[chosenSuffixItemIndex][i].IsItemAllowed(item))
                {
                    variantModifier.Add(100);
                    fitting.Add(suffixes[chosenSuffixItemIndex][i]);
                }
            }

            // No suffixes fitting for the item, so go back to try again
            if (variantModifier.Count() <= 0)
                continue;

            // Pick the variant for the suffix that we want to attach
            ItemAffix suffix = fitting[variantModifier.Roll()];
            // The variant is attached before the name is changed, and both steps happen only after
            // a fitting variant has been found.
            suffix.AttachToItem(item);
            
            // Apply to magic or rare items
            if (applyToName)
            {
                // The first suffix is joined with " of ", and later suffixes with a space only.
                // For example, "Ring" becomes "Ring of the Leech", and a second suffix "Luck"
                // would give "Ring of the Leech Luck".
                if (index == 0)
                {
                    item.fullName = item.fullName + " of " + suffix.text;
                }
                else
                {
                    item.fullName = item.fullName + " " + suffix.text;
                }
            }

            // Incremented only after a successful attach, as in AddPrefixes.
            index++;
        }
    }

    #region No Fun Allowed
    /// <summary>
    /// Static pool for the first word of a rare item's name. AddAffixesToItem draws from it
    /// uniformly, whatever the slot.
    /// </summary>
    static string[] rarePrefixName =
    {
        "Armageddon",
        "Ghoul",
        "Gale",
        "Fiend",
        "Entropy",
        "Empyrian",
        "Eagle",
        "Doom",
        "Dread",
        "Dire",
        "Demon",
        "Death",
        "Cruel",
        "Corruption",
        "Corpse",
        "Chaos",
        "Carrion",
        "Brimstone",
        "Bramble",
        "Bone",
        "Blood",
        "Bitter",
        "Beast",
        "Soul",
        "Skull",
        "Shadow",
        "Rune",
        "Rift",
        "Raven",
        "Plague",
        "Pain",
        "Order",
        "Loath",
        "Imp",
        "Havoc",
        "Hailstone",
        "Grim",
        "Glyph",
        "Wraith",
        "Viper",
        "Storm",
        "Stone",
        "Spirit"
    };

    /// <summary>
    /// Second-word pools, one per slot, chosen by the switch in AddAffixesToItem. Each pool needs
    /// at least one entry for the Random.Range index to be valid.
    /// </summary>
    static string[] rareArmorName =
    {
        "Wrap",
        "Suit",
        "Shroud",
        "Pelt",
        "Mantle",
        "Jack",
        "Hide",
        "Coat",
        "Cloak",
        "Carapace"
    };
    
    static string[] rareHelmName =
    {
        "Visor",
        "Visage",
        "Veil",
        "Mask",
        "Horn",
        "Hood",
        "Crest",
        "Cowl",
        "Circlet",
        "Casque",
        "Brow"
    };

    static string[] rareAmuletName =
    {
        "Torc",
        "Talisman",
        "Scarab",
        "Noose",
        "Necklace",
        "Heart",
        "Gorget",
        "Collar",
        "Beads"
    };

    static string[] rareRingName =
    {
        "Whorl",
        "Turn",
        "Touch",
        "Spiral",
        "Nails",
        "Loop",
        "Knuckle",
        "Hold",
        "Gyre",
        "Grip",
        "Grasp",
        "Finger",
        "Eye",
        "Coil",
        "Circle",
        "Band"
    };

    /// <summary>
    /// Pool used for MainHand items.
    /// </summary>
    static string[] rareWeaponName =
    {
        "Song",
        "Stinger",
        "Spiker",
        "Scythe",
        "Scalpel",
        "Saw",
        "Razor",
        "Needle",
        "Impaler",
        "Gutter",
        "Fang",
        "Edge",
        "Cleaver",
        "Bite",
        "Barb"
    };
    /// <summary>
    /// Pool used for OffHand items.
    /// </summary>
    static string[] rareShieldName =
    {
        "Wing",
        "Ward",
        "Tower",
        "Shield",
        "Rock",
        "Mark",
        "Guard",
        "Emblem",
        "Badge",
        "Aegis"
    };
    /// <summary>
    /// Pool used for Boot items; with two entries, each has an even chance.
    /// </summary>
    static string[] rareBootName =
    {
        "Slippers",
        "Spur"
    };
    #endregion
}
