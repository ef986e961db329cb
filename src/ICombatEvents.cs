/*
 * Hooks through which an actor reacts to combat. Start hooks receive the attacking and defending
 * stats by ref before an exchange. After hooks also receive the CombatSystem.CombatInfo result by
 * ref. Further hooks cover turn end, kills, death and level-up.
 */
using UnityEngine;

public interface ICombatEvents {

    /// <summary>
    /// Because the stats are passed by ref, an implementation can replace the caller's Stat values
    /// used for this attack.
    /// </summary>
    void OnMeleeAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat);

    void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info);

    void OnMeleeDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat);

    void OnMeleeDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info);

    void OnSpellAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat);

    void OnSpellAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info);

    void OnSpellDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat);

    void OnSpellDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info);

    void OnTurnEnd(Actor me);

    void OnKill(Actor me, Actor dead);

    void OnDeath(Actor me, Actor killer);

    void OnLevelUp(Actor me);

    
}
