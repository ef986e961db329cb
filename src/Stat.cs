/*
 * Holds an actor's full set of numeric values: two Life pools for life and mana, and Attribute
 * values for primaries, speeds, crits, defence, resistances, regeneration, vision and damage. Set
 * copies another Stat field by field, Add sums another Stat into this one, and Pack turns four
 * primaries into derived bonuses. Pack reads the primaries as they stand, so running it after Add
 * makes the derived bonuses follow the summed values.
 */
using UnityEngine;

[System.Serializable]
public class Stat {

    /// <summary>
    /// Copied by Set but left unchanged by Add.
    /// </summary>
    public bool needsUserInput = false;

    public Attribute expYield = new Attribute();

    /// <summary>
    /// Life and mana use Life rather than Attribute. Pack changes them through Modify, which takes
    /// two amounts.
    /// </summary>
    public Life life = new Life();
    public Life mana = new Life();

    /// <summary>
    /// The primaries. Pack derives other stats from strength, dexterity, vitality and intelligence.
    /// </summary>
    public Attribute strength = new Attribute();
    public Attribute dexterity = new Attribute();
    public Attribute intelligence = new Attribute();
    public Attribute vitality = new Attribute();


    /// <summary>
    /// Speeds for movement, attacks and spells get no derived bonus from Pack.
    /// </summary>
    public Attribute movementSpeed = new Attribute();
    public Attribute attackSpeed = new Attribute();
    public Attribute spellSpeed = new Attribute();

    //crit
    public Attribute criticalChance = new Attribute();
    public Attribute criticalMultiplier = new Attribute();

    //Accurcy reduces enemy evasion, enemy evasion reduces your accuracy
    public Attribute accuracy = new Attribute();
    public Attribute evasion = new Attribute(); //%

    //Block
    public Attribute armor = new Attribute();
    /// <summary>
    /// Pack adds half of strength to armor, so 20 strength gives +10. Hardiness and penetration get
    /// nothing from Pack.
    /// </summary>
    public Attribute armorHardiness = new Attribute();
    public Attribute armorPenetration = new Attribute();
    public Attribute blockChance = new Attribute();
    public Attribute blockAmount = new Attribute(); //block not in %

    //resist
    public Attribute fireResist = new Attribute();
    public Attribute coldResist = new Attribute();
    public Attribute lightResist = new Attribute();
    public Attribute poisonResist = new Attribute();
    /// <summary>
    /// Each element, fire, cold, light and poison, has a resistance, a cap and a penetration field,
    /// all summed and copied independently.
    /// </summary>
    public Attribute fireResistCap = new Attribute();
    public Attribute coldResistCap = new Attribute();
    public Attribute lightResistCap = new Attribute();
    public Attribute poisonResistCap = new Attribute();

    public Attribute fireResistPenetration = new Attribute();
    public Attribute coldResistPenetration = new Attribute();
    public Attribute lightResistPenetration = new Attribute();
    public Attribute poisonResistPenetration = new Attribute();

    public Attribute retribution = new Attribute();

    //Life
    public Attribute maxLife = new Attribute();
    /// <summary>
    /// Pack adds a hundredth of vitality here, so 50 vitality adds 0.5.
    /// </summary>
    public Attribute lifePerTurn = new Attribute();
    public Attribute lifeLeech = new Attribute();//%
    public Attribute lifePerKill = new Attribute();
    public Attribute lifePerHit = new Attribute();
    public Attribute healingMod = new Attribute();//%

    //Mana
    public Attribute maxMana = new Attribute();
    /// <summary>
    /// Pack adds intelligence times 0.01 here, so 30 intelligence adds 0.3.
    /// </summary>
    public Attribute manaPerTurn = new Attribute();
    public Attribute manaLeech = new Attribute();//%
    public Attribute manaPerKill = new Attribute();
    public Attribute manaPerHit = new Attribute();
    public Attribute manaMod = new Attribute(); //%
    public Attribute manaFromDamage = new Attribute();

    //Vision
    public Attribute visionRange = new Attribute();
    public Attribute lightRadius = new Attribute();


    //misc
    public Attribute experienceMod = new Attribute(); //%
    public Attribute energy = new Attribute();
    public Attribute magicFind = new Attribute();


    /// <summary>
    /// Per-element damage modifiers. Pack raises only the physical one, by the full strength value.
    /// </summary>
    public Attribute physDamMod = new Attribute();
    public Attribute fireDamMod = new Attribute();
    public Attribute coldDamMod = new Attribute();
    public Attribute lightDamMod = new Attribute();
    public Attribute poisonDamMod = new Attribute();

    /// <summary>
    /// Flat damage amounts, one per element, kept apart from the modifiers above.
    /// </summary>
    public Attribute damagePhysical = new Attribute();
    public Attribute damageFire = new Attribute();
    public Attribute damageCold = new Attribute();
    public Attribute damageLight = new Attribute();
    public Attribute damagePoison = new Attribute();

    /// <summary>
    /// Summed and copied like the other fields. Nothing in Stat itself fills them.
    /// </summary>
    public Attribute lifeToGainThisTurn = new Attribute();
    public Attribute manaToGainThisTurn = new Attribute();



    /// <summary>
    /// Calls Set on each existing field, passing b's matching field, so the field references here
    /// are kept. needsUserInput is copied directly.
    /// </summary>
    public void Set( Stat b ) {

        needsUserInput = b.needsUserInput;
        life.Set( b.life );
        mana.Set( b.mana );

        expYield.Set( b.expYield );

        strength.Set( b.strength );
        dexterity.Set( b.dexterity );
        intelligence.Set( b.intelligence );
        vitality.Set( b.vitality );
        movementSpeed.Set( b.movementSpeed );
        attackSpeed.Set( b.attackSpeed );
        spellSpeed.Set( b.spellSpeed );

        //crit
        criticalChance.Set( b.criticalChance );
        criticalMultiplier.Set( b.criticalMultiplier );

        //Accurcy reduces enemy evasion, enemy evasion reduces your accuracy
        accuracy.Set( b.accuracy );
        evasion.Set( b.evasion ); //%

        //Block
        armor.Set( b.armor );
        armorHardiness.Set( b.armorHardiness );
        armorPenetration.Set( b.armorPenetration );
        blockChance.Set( b.blockChance );
        blockAmount.Set( b.blockAmount ); //block not in %

        //resist
        fireResist.Set( b.fireResist );
        coldResist.Set( b.coldResist );
        lightResist.Set( b.lightResist );
        poisonResist.Set( b.poisonResist );
        fireResistCap.Set( b.fireResistCap );
        coldResistCap.Set( b.coldResistCap );
        lightResistCap.Set( b.lightResistCap );
        poisonResistCap.Set( b.poisonResistCap );

        fireResistPenetration.Set( b.fireResistPenetration );
        coldResistPenetration.Set( b.coldResistPenetration );
        lightResistPenetration.Set( b.lightResistPenetration );
        poisonResistPenetration.Set( b.poisonResistPenetration );


        retribution.Set( b.retribution );

        //Life
        maxLife.Set( b.maxLife );
        lifePerTurn.Set( b.lifePerTurn );
        lifeLeech.Set( b.lifeLeech );
        lifePerKill.Set( b.lifePerKill );
        lifePerHit.Set( b.lifePerHit );
        healingMod.Set( b.healingMod );

        //Mana
        maxMana.Set( b.maxMana );
        manaPerTurn.Set( b.manaPerTurn );
        manaLeech.Set( b.manaLeech );
        manaPerKill.Set( b.manaPerKill );
        manaPerHit.Set( b.manaPerHit );
        manaMod.Set( b.manaMod );
        manaFromDamage.Set( b.manaFromDamage );

        //vision
        visionRange.Set( b.visionRange );
        lightRadius.Set( b.lightRadius );


        //misc
        experienceMod.Set( b.experienceMod );
        energy.Set( b.energy );
        magicFind.Set( b.magicFind );

        //damage
        physDamMod.Set( b.physDamMod );
        fireDamMod.Set( b.fireDamMod );
        coldDamMod.Set( b.coldDamMod );
        lightDamMod.Set( b.lightDamMod );
        poisonDamMod.Set( b.poisonDamMod );

        damagePhysical.Set( b.damagePhysical );
        damageFire.Set( b.damageFire );
        damageCold.Set( b.damageCold );
        damageLight.Set( b.damageLight );
        damagePoison.Set( b.damagePoison );

        //regen
        lifeToGainThisTurn.Set( b.lifeToGainThisTurn );
        manaToGainThisTurn.Set( b.manaToGainThisTurn );
    }


    /// <summary>
    /// Every field is replaced by the result of its + operator with b's matching field, so the
    /// fields here may end up as objects returned by that operator. needsUserInput is not touched.
    /// </summary>
    public void Add( Stat b ) {

        life += b.life;
        mana += b.mana;

        expYield += b.expYield;

        strength += b.strength;
        dexterity += b.dexterity;
        intelligence += b.intelligence;
        vitality += b.vitality;
        movementSpeed += b.movementSpeed;
        attackSpeed += b.attackSpeed;
        spellSpeed += b.spellSpeed;

        //crit
        criticalChance += b.criticalChance;
        criticalMultiplier += b.criticalMultiplier;

        //Accurcy reduces enemy evasion, enemy evasion reduces your accuracy
        accuracy += b.accuracy;
        evasion += b.evasion; //%

        //Block
        armor += b.armor;
        armorHardiness += b.armorHardiness;
        armorPenetration += b.armorPenetration;
        blockChance += b.blockChance;
        blockAmount += b.blockAmount; //block not in %

        //resist
        fireResist += b.fireResist;
        coldResist += b.coldResist;
        lightResist += b.lightResist;
        poisonResist += b.poisonResist;
        fireResistCap += b.fireResistCap;
        coldResistCap += b.coldResistCap;
        lightResistCap += b.lightResistCap;
        poisonResistCap += b.poisonResistCap;

        fireResistPenetration += b.fireResistPenetration;
        coldResistPenetration += b.coldResistPenetration;
        lightResistPenetration += b.lightResistPenetration;
        poisonResistPenetration += b.poisonResistPenetration;


        retribution += b.retribution;

        //Life
        maxLife += b.maxLife;
        lifePerTurn += b.lifePerTurn;
        lifeLeech += b.lifeLeech;
        lifePerKill += b.lifePerKill;
        lifePerHit += b.lifePerHit;
        healingMod += b.healingMod;

        //Mana
        maxMana += b.maxMana;
        manaPerTurn += b.manaPerTurn;
        manaLeech += b.manaLeech;
        manaPerKill += b.manaPerKill;
        manaPerHit += b.manaPerHit;
        manaMod += b.manaMod;
        manaFromDamage += b.manaFromDamage;

        //vision
        visionRange += b.visionRange;
        lightRadius += b.lightRadius;


        //misc
        experienceMod += b.experienceMod;
        energy += b.energy;
        magicFind += b.magicFind;

        physDamMod += b.physDamMod;
        fireDamMod += b.fireDamMod;
        coldDamMod += b.coldDamMod;
        lightDamMod += b.lightDamMod;
        poisonDamMod += b.poisonDamMod;

        damagePhysical += b.damagePhysical;
        damageFire += b.damageFire;
        damageCold += b.damageCold;
        damageLight += b.damageLight;
        damagePoison += b.damagePoison;


        //regen
        lifeToGainThisTurn += b.lifeToGainThisTurn;
        manaToGainThisTurn += b.manaToGainThisTurn;
    }


    /// <summary>
    /// Adds bonuses taken from the primaries' current values. Example with strength 20 and
    /// dexterity 10: physDamMod gains 20, armor gains 10, and accuracy, evasion and
    /// criticalMultiplier gain 10 each.
    /// </summary>
    public void Pack() {

        physDamMod.ModifyCurrentByValue( strength.CurrentValue * 1f );
        armor.ModifyCurrentByValue( strength.CurrentValue * 0.5f );

        accuracy.ModifyCurrentByValue( dexterity.CurrentValue * 1f );
        evasion.ModifyCurrentByValue( dexterity.CurrentValue * 1f );
        criticalMultiplier.ModifyCurrentByValue( dexterity.CurrentValue * 1f );

        // Life and mana are each given the same amount twice through Modify. Vitality 50 gives
        // Modify(50, 50) on life, and intelligence 30 gives Modify(30, 30) on mana.
        life.Modify( vitality.CurrentValue * 1f, vitality.CurrentValue * 1f );
        lifePerTurn.ModifyCurrentByValue( vitality.CurrentValue * 0.01f );

        mana.Modify( intelligence.CurrentValue * 1f,
                    intelligence.CurrentValue * 1f );
        manaPerTurn.ModifyCurrentByValue( intelligence.CurrentValue * 0.01f );
    }




}
