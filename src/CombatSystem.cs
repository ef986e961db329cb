/*
 * Resolves damage against an Actor, from an attacking Actor or from a bare stat block. The
 * attacker path copies attack stats into a shared scratch Stat and runs melee and spell hooks that
 * may adjust attack and defence stats. It rolls hit, evade and block for melee and a crit for any
 * action, then computes five damage types and lowers the defender's life. It may add a burn,
 * reports to the console and a pooled floating label, then handles kills and experience. Init must
 * run before any label can appear.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CombatSystem
{
    public static void Init()
    {
        // Needs an object tagged Canvas_Container in the scene; each of the 50 pooled labels is
        // parented under it.
        Transform parentTransform = GameObject.FindWithTag("Canvas_Container").transform;
        for (int i = 0; i < 50; i++)
        {
            CombatLabel label = GameEngine.spawner.SpawnCombatLabel();
            GameObject.DontDestroyOnLoad(label.gameObject);
            label.transform.SetParent(parentTransform);
            label.transform.localScale = Vector3.one;
            combatLabels.Add(label);
            label.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns on the first pooled label whose component is not enabled; with all 50 enabled, or
    /// before Init, nothing is shown.
    /// </summary>
    public static void SetCombatLabel(string text, Vector2 position)
    {
        for (int i = 0; i < combatLabels.Count; i++)
        {
            if (combatLabels[i].enabled) continue;
            combatLabels[i].TurnOn(text, position);
            break;
        }
    }

    public enum ActionType
    {
        MeleeAttack, RangeAttack, Spell, Condition
    }

    /// <summary>
    /// Final per-type damage and its sum, passed by ref to the after-hooks.
    /// </summary>
    public struct CombatInfo
    {
        public float damagePhysical, damageFire, damageCold, damageLight, damagePoison, totalDamage;
    }

    private static List<CombatLabel> combatLabels = new List<CombatLabel>();
    /// <summary>
    /// Scratch stat block refilled with Set from attStat on every Perform call; hooks get it by ref
    /// and the damage rolls read it.
    /// </summary>
    private static Stat attackingStat = new Stat();

    /// <summary>
    /// The multiplier is a percent bonus: 0 leaves damage as rolled, 50 gives 1.5 times. A defender
    /// already at minimum life gets nothing: no hooks, rolls or messages.
    /// </summary>
    public static void Perform(Actor attacker, Actor defender, Stat attStat, ActionType atype, float multiplier = 0.0f)
    {
        if (defender.stats.life.ReachedMin()) return;

        CombatInfo combatInfo = new CombatInfo();

        attackingStat.Set(attStat);

        Stat defStat = defender.GetTotalStat();

        bool isBlocked = false;

		// Only melee and spell actions run start hooks; range and condition actions go straight
		// on.
		if(atype == ActionType.MeleeAttack)  {
			attacker.OnMeleeAttackStart(attacker, defender, ref attackingStat, ref defStat);
			defender.OnMeleeDefendStart(defender, attacker, ref attackingStat, ref defStat);
		}
		if(atype == ActionType.Spell)  {
			attacker.OnSpellAttackStart(attacker, defender, ref attackingStat, ref defStat);
			defender.OnSpellDefendStart(defender, attacker, ref attackingStat, ref defStat);
		}

		// 0: melee, 1: range, 2: spell, 3: condition
		if(atype == ActionType.MeleeAttack)  {
			// Melee only: a miss or dodge ends the call before damage, after-hooks or experience,
			// while a block just subtracts blockAmount from physical damage later.
			if(!DidHit(ref attacker, ref defender, ref attackingStat, ref atype))  {
				Console.instance.WriteLine(attacker.GetParent().Name + " missed!");
				return;
			}
			if(DidEvade(ref attacker, ref defender, ref defStat, ref atype))  {
				Console.instance.WriteLine(defender.GetParent().Name + " dodged!");
				return;
			}

			if(DidBlock(ref attacker, ref defender, ref defStat, ref atype))  {
				Console.instance.WriteLine(defender.GetParent().Name + " blocks!");
				isBlocked = true;
			}
		}
        

        // IsCrit is 1 or 0, so criticalMultiplier is added only on a crit; both crit values come
        // from the caller's attStat, not the hook-adjusted attackingStat.
        int isCrit = IsCrit(ref attacker, ref defender, ref attStat, ref atype);
        multiplier += isCrit * attStat.criticalMultiplier.CurrentValue;
        // Example: bonus 0 plus a crit with criticalMultiplier 50 gives 1 + 50/100 = 1.5; a bonus
        // below -100 is floored to 0.
        multiplier = Mathf.Max(0, 1 + multiplier / 100);

        // The roll includes both min and max. Example: roll 10, factor 1.5, physDamMod 20 gives 10
        // × 1.5 × 1.2 = 18.
        float damagePhysical = UnityEngine.Random.Range(attackingStat.damagePhysical.MinValue, attackingStat.damagePhysical.MaxValue) * multiplier * (1 + attackingStat.physDamMod.CurrentValue / 100);

        if(isBlocked)  {
            damagePhysical -= defStat.blockAmount.CurrentValue;
        }

      
        // Armor removes armor minus penetration, not below zero, capped at armorHardiness percent
        // of the damage left: 18 damage, armor 10, penetration 4, hardiness 25 gives min(6, 4.5) =
        // 4.5, leaving 13.5.
        damagePhysical -= Mathf.Min(Mathf.Max(defStat.armor.CurrentValue - attackingStat.armorPenetration.CurrentValue, 0), defStat.armorHardiness.CurrentValue / 100 * damagePhysical);

        float damageFire = UnityEngine.Random.Range(attackingStat.damageFire.MinValue, attackingStat.damageFire.MaxValue) * multiplier * (1 + attackingStat.fireDamMod.CurrentValue / 100);
        // Resist is a percent of the type's own damage: 20 fire at resist 25 keeps 15, and 100
        // removes it all.
        damageFire -= damageFire * defStat.fireResist.CurrentValue / 100;

        float damageCold = UnityEngine.Random.Range(attackingStat.damageCold.MinValue, attackingStat.damageCold.MaxValue) * multiplier * (1 + attackingStat.coldDamMod.CurrentValue / 100);
        damageCold -= damageCold * defStat.coldResist.CurrentValue / 100;

        float damageLight = UnityEngine.Random.Range(attackingStat.damageLight.MinValue, attackingStat.damageLight.MaxValue) * multiplier * (1 + attackingStat.lightDamMod.CurrentValue / 100);
        damageLight -= damageLight * defStat.lightResist.CurrentValue / 100;

        float damagePoison = UnityEngine.Random.Range(attackingStat.damagePoison.MinValue, attackingStat.damagePoison.MaxValue) * multiplier * (1 + attackingStat.poisonDamMod.CurrentValue / 100);
        damagePoison -= damagePoison * defStat.poisonResist.CurrentValue / 100;

        // Rounded to one decimal, midpoints to even, then floored at zero, so the sum below
        // matches the printed amounts.
        damagePhysical = Mathf.Max((float)Math.Round(damagePhysical, 1), 0);
        damageFire = Mathf.Max((float)Math.Round(damageFire, 1), 0);
        damageCold = Mathf.Max((float)Math.Round(damageCold, 1), 0);
        damageLight = Mathf.Max((float)Math.Round(damageLight, 1), 0);
        damagePoison = Mathf.Max((float)Math.Round(damagePoison, 1), 0);

        float totalDamage = damagePhysical + damageFire + damageCold + damageLight + damagePoison;

        combatInfo.damagePhysical = damagePhysical;
        combatInfo.damageFire = damageFire;
        combatInfo.damageCold = damageCold;
        combatInfo.damageLight = damageLight;
        combatInfo.damagePoison = damagePoison;
        combatInfo.totalDamage = totalDamage;

        // Life drops before the after-hooks, so they see the new value.
        defender.stats.life.Modify(-totalDamage);

        // Hooks may change combatInfo, but the burn, messages and label read the local damage
        // variables.
        if (atype == ActionType.MeleeAttack)
        {
			attacker.OnMeleeAttackAfter(attacker, defender, ref attackingStat, ref defStat, ref combatInfo);
			defender.OnMeleeDefendAfter(defender, attacker, ref attackingStat, ref defStat, ref combatInfo);
        }
        if (atype == ActionType.Spell)
        {
            attacker.OnSpellAttackAfter(attacker, defender, ref attackingStat, ref defStat, ref combatInfo);
			defender.OnSpellDefendAfter(defender, attacker, ref attackingStat, ref defStat, ref combatInfo);
        }

        //check for burn
        float burnProbability = (damageFire / defender.stats.life.Max);
        // Burn chance in percent: fire as a share of max life, divided by 0.4, capped at 1, times
        // 40. Example: 20 fire against 100 max life gives 0.5, so 20, a 20% chance against the 0
        // to 99 roll; the cap of 40 needs fire of 40% of max life.
        burnProbability = Mathf.Min(burnProbability / 0.4f, 1);
        burnProbability *= 40;
        // Runs even if the hit was fatal, and adds no second Action_Burn while one is present.
        if(UnityEngine.Random.Range(0, 100) < (int)burnProbability && !defender.HasModifier<Action_Burn>())  {
            GameObject burnObj = new GameObject();
            Action_Burn burnAction = burnObj.AddComponent<Action_Burn>();
            burnAction.isModifier = true;
            burnAction.modifierDuration = 7;
            // The fire hit is split over the duration of 7: 14 fire gives 2 poison each.
            burnAction.stats.damagePoison.min = damageFire / 7;
            burnAction.stats.damagePoison.max = damageFire / 7;
            defender.AddModifier(burnAction);
        }

        string text = attacker.GetParent().Name;
        if (isCrit == 1)
        {
            text += Constants.TEXT_COLOR_YELLOW + " CRITS" + Constants.TEXT_COLOR_END;
        }
        if (isCrit == 0)
        {
            text += " hits";
        }

        text += (" " + defender.Name + " for");


        if (damagePhysical > 0) text += (Constants.TEXT_COLOR_GRAY + " " + damagePhysical + " physical" + Constants.TEXT_COLOR_END);
        if (damageFire > 0) text += (Constants.TEXT_COLOR_RED + " " + damageFire + " fire" + Constants.TEXT_COLOR_END);
        if (damageCold > 0) text += (Constants.TEXT_COLOR_BLUE + " " + damageCold + " cold" + Constants.TEXT_COLOR_END);
        if (damageLight > 0) text += (Constants.TEXT_COLOR_CYAN + " " + damageLight + " lighting" + Constants.TEXT_COLOR_END);
        if (damagePoison > 0) text += (Constants.TEXT_COLOR_GREEN + " " + damagePoison + " poison" + Constants.TEXT_COLOR_END);

        // A single type equals the total exactly, since the rest are zero, so the line ends in
        // damage; 5 physical and 3 fire end in (total 8). A zero total also matches and lists no
        // amounts.
        if (totalDamage == damagePhysical || totalDamage == damageFire || totalDamage == damageCold || totalDamage == damageLight || totalDamage == damagePoison)
        {
            text += " damage";
        }
        else
        {
            text += (" (total " + totalDamage + ")");
        }

        if (isCrit == 1)
        {
            text += "!";
        }

        Console.instance.WriteLine(text);

        // Shown only for positive damage; the int cast truncates, so 13.5 shows as 13.
        string labelText = string.Empty;
        if (totalDamage > 0)
        {
            if (isCrit == 1) labelText += Constants.TEXT_ITEM_COLOR_LEGENDARY + "crit!\n";
            if (isCrit == 0) labelText += Constants.TEXT_COLOR_RED;
            labelText += ((int)totalDamage + Constants.TEXT_COLOR_END);
            SetCombatLabel(labelText, defender.transform.position);
        }

        // Acts only if the defender's life has reached its minimum.
        PerformExperienceAndLevelLogic(ref attacker, ref defender, ref attStat);
    }

    /// <summary>
    /// Damage with no attacking actor: only the damage formulas, life change, label and death
    /// handling run, with no hooks, rolls, crit, block, burn or console hit line.
    /// </summary>
    public static void Perform(Actor defender, Stat attStat, float multiplier = 0)
    {
        if (defender.stats.life.ReachedMin()) return;

        CombatInfo combatInfo = new CombatInfo();

        attackingStat.Set(attStat);

        Stat defStat = defender.GetTotalStat();

        multiplier = Mathf.Max(0, 1 + multiplier / 100);

        float damagePhysical = UnityEngine.Random.Range(attackingStat.damagePhysical.MinValue, attackingStat.damagePhysical.MaxValue) * multiplier * (1 + attackingStat.physDamMod.CurrentValue / 100);
		damagePhysical -= Mathf.Min(Mathf.Max(defStat.armor.CurrentValue - attackingStat.armorPenetration.CurrentValue, 0), defStat.armorHardiness.CurrentValue / 100 * damagePhysical);

        float damageFire = UnityEngine.Random.Range(attackingStat.damageFire.MinValue, attackingStat.damageFire.MaxValue) * multiplier * (1 + attackingStat.fireDamMod.CurrentValue / 100);
        damageFire -= damageFire * defStat.fireResist.CurrentValue / 100;

        float damageCold = UnityEngine.Random.Range(attackingStat.damageCold.MinValue, attackingStat.damageCold.MaxValue) * multiplier * (1 + attackingStat.coldDamMod.CurrentValue / 100);
        damageCold -= damageCold * defStat.coldResist.CurrentValue / 100;

        float damageLight = UnityEngine.Random.Range(attackingStat.damageLight.MinValue, attackingStat.damageLight.MaxValue) * multiplier * (1 + attackingStat.lightDamMod.CurrentValue / 100);
        damageLight -= damageLight * defStat.lightResist.CurrentValue / 100;

        float damagePoison = UnityEngine.Random.Range(attackingStat.damagePoison.MinValue, attackingStat.damagePoison.MaxValue) * multiplier * (1 + attackingStat.poisonDamMod.CurrentValue / 100);
        damagePoison -= damagePoison * defStat.poisonResist.CurrentValue / 100;

        damagePhysical = Mathf.Max((float)Math.Round(damagePhysical, 1), 0);
        damageFire = Mathf.Max((float)Math.Round(damageFire, 1), 0);
        damageCold = Mathf.Max((float)Math.Round(damageCold, 1), 0);
        damageLight = Mathf.Max((float)Math.Round(damageLight, 1), 0);
        damagePoison = Mathf.Max((float)Math.Round(damagePoison, 1), 0);

        float totalDamage = damagePhysical + damageFire + damageCold + damageLight + damagePoison;

        combatInfo.damagePhysical = damagePhysical;
        combatInfo.damageFire = damageFire;
        combatInfo.damageCold = damageCold;
        combatInfo.damageLight = damageLight;
        combatInfo.damagePoison = damagePoison;
        combatInfo.totalDamage = totalDamage;

        defender.stats.life.Modify(-totalDamage);

        string labelText = string.Empty;
        if (totalDamage > 0)
        {
            labelText += Constants.TEXT_COLOR_RED;
            labelText += (int)totalDamage;
            SetCombatLabel(labelText + Constants.TEXT_COLOR_END, defender.transform.position);
        }

        PerformExperienceAndLevelLogic(ref defender, ref attStat);
    }

    /// <summary>
    /// Rolls 0 to 99 and succeeds when the chance minus one is at least the roll, so chance 25 wins
    /// on 0 to 24, a 25% chance; 0 or less never wins, 100 or more always does. DidEvade, DidHit
    /// and IsCrit use the same rule.
    /// </summary>
    private static bool DidBlock(ref Actor attacker, ref Actor defender, ref Stat defStat, ref ActionType atype)
    {
        int roll = UnityEngine.Random.Range(0, 100);
        int rule = -1;
        rule += (int)defStat.blockChance.CurrentValue;
        return (rule >= roll);
    }

    private static bool DidEvade(ref Actor attacker, ref Actor defender, ref Stat defStat, ref ActionType atype)
    {
        int roll = UnityEngine.Random.Range(0, 100);
        int rule = -1;
        rule += (int)defStat.evasion.CurrentValue;
        return (rule >= roll);
    }

    private static bool DidHit(ref Actor attacker, ref Actor defender, ref Stat attStat, ref ActionType atype)
    {
        int roll = UnityEngine.Random.Range(0, 100);
        int rule = -1;
        rule += (int)attStat.accuracy.CurrentValue;
        return (rule >= roll);
    }

    private static int IsCrit(ref Actor attacker, ref Actor defender, ref Stat attStat, ref ActionType atype)
    {
        int roll = UnityEngine.Random.Range(0, 100);
        int rule = -1;
        rule += (int)attStat.criticalChance.CurrentValue;
        return ((rule >= roll) ? 1 : 0);
    }

    /// <summary>
    /// The killer's OnKill runs first, then experience and one LevelUp and OnLevelUp per level
    /// gained, a single level message, and the victim's OnDeath last.
    /// </summary>
    private static void PerformExperienceAndLevelLogic(ref Actor attacker, ref Actor defender, ref Stat attStat)
    {
        if (defender.stats.life.ReachedMin())
        {
            attacker.OnKill(attacker, defender);
            // experienceMod is a percent: 100 gives the full yield. It is read from the actor that
            // gains the experience, as a spell's own stats carry none.
            float expYield = defender.stats.expYield.CurrentValue * (attacker.GetParent().GetTotalStat().experienceMod.CurrentValue / 100);
            Console.instance.WriteLine(defender.Name + " was killed.");

            int levelsGained = attacker.GetParent().experience.AddExperience(expYield);
            for (int i = 0; i < levelsGained; i++)
            {
                attacker.GetParent().experience.LevelUp();
				attacker.GetParent().OnLevelUp(attacker);
            }
            if (levelsGained > 0)
            {
				Console.instance.WriteLine(attacker.GetParent().Name + " reached level " + attacker.GetParent().experience.level + "!");
            }
            defender.OnDeath(defender, attacker);
        }
    }

    /// <summary>
    /// Prints the kill and calls OnDeath with a null killer; no experience is awarded.
    /// </summary>
    private static void PerformExperienceAndLevelLogic(ref Actor defender, ref Stat attStat)
    {
        if (defender.stats.life.ReachedMin())
        {
            Console.instance.WriteLine(defender.Name + " was killed.");
            defender.OnDeath(defender, null);
        }
    }
}
