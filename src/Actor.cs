/*
 * Represents one combatant, holding base stats and a list of temporary modifiers, plus an
 * inventory, AI and action handler found on the same object in Awake. Each turn Trigger asks the
 * AI for an action and its info, performs it, then performs every modifier with no info. Attack,
 * defend, kill, death and level-up events fan out to equipped items, then modifiers, then active
 * handler actions. GetTotalStat merges those same sources into a shared buffer, and turn-end
 * regeneration reads that buffer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Actor : MonoBehaviour, ICombatEvents
{
    /// <summary>
    /// Shared by all actors. Each Awake takes the next value, so IDs follow creation order within a
    /// run.
    /// </summary>
    private static int nextID = 0;

    public int ID;

    public string Name;

    public string spriteName;

    public bool canTraverseLevels;

    public bool isMainPlayer;

    public Experience experience;

    AI ai;

    SpriteRenderer sprite;

    SpriteRenderer miniRend;

    /// <summary>
    /// Color the main sprite gets back when Show runs. Poison sets it to green while active.
    /// </summary>
    public Color renderColor = Color.white;

    public enum Resource
    {
        Stamina
    }

    public enum Category
    {
        Life,
        Trap,
    }

    public Category category;

    public enum Faction
    {
        Friendly,
        Hostile
    }

    public Faction faction;

    /// <summary>
    /// Set by Hide. Show does nothing unless it is set, so calling Show on a visible actor leaves
    /// the colors alone.
    /// </summary>
    bool wasHidden;

    [HideInInspector]
    public bool blocksVision;

    public Stat stats;

    /// <summary>
    /// Chosen by SetAction or ComputeAction and run by PerformAction. It is null until one of them
    /// has been called.
    /// </summary>
    IAction actionToPerform;
    object infoForAction;

    /// <summary>
    /// Temporary conditions attached at runtime. Each is parented under this actor's transform and
    /// destroyed when removed.
    /// </summary>
    public List<IAction> modifiers = new List<IAction>();
    /// <summary>
    /// Reused by every GetTotalStat call, so a result a caller holds on to is overwritten by the
    /// next call.
    /// </summary>
    Stat _totalStat = new Stat();

    /// <summary>
    /// The owning actor, if any. GetParent follows this chain to its top.
    /// </summary>
    public Actor parent { get; set; }

    public Inventory inventory { get; private set; }

    public ActionHandler actionHandler { get; private set; }

    public LifeBar lifeBar { get; set; }

    void Awake()
    {
        ID = nextID++;
        this.inventory = GetComponent<Inventory>();
        this.ai = GetComponent<AI>();
        this.actionHandler = GetComponent<ActionHandler>();

        // GetComponentsInChildren also returns this object's own renderer, so the loop skips it
        // and keeps the first child renderer as miniRend. With no child renderer, miniRend stays
        // null.
        SpriteRenderer[] sp = GetComponentsInChildren<SpriteRenderer>();

        foreach (SpriteRenderer r in sp)
        {
            if (r.gameObject.GetInstanceID() == gameObject.GetInstanceID())
            {
                continue;
            }
            else
            {
                miniRend = r;
                break;
            }
        }

        sprite = GetComponent<SpriteRenderer>();

        experience.Init();
    }

    public void SetLevel(int level)
    {
        // Raising the level raises life and lowering it lowers life. Example: going from level 2 to
        // 5 changes life by 90 percent, and from 5 to 2 by -90 percent.
        int levelDiff = level - experience.level;
        // A level of zero is ignored, as is a request for the current level.
        if (level == 0 || levelDiff == 0)
        {
            return;
        }
        stats.life.ModifyPercentage(30 * levelDiff);
        return;
    }

    public void Show()
    {
        if (!wasHidden)
        {
            return;
        }

        if (lifeBar != null)
        {
            lifeBar.SetAlpha(1);
        }

        // Friendly actors get a cyan miniRend and hostile ones a red one. The two checks cover
        // both factions.
        if (faction == Faction.Friendly)
        {
            miniRend.color = Color.cyan;
        }
        if (faction == Faction.Hostile)
        {
            this.miniRend.color = Color.red;
        }

        sprite.color = this.renderColor;

        wasHidden = false;
    }

    public void Hide()
    {
        if (lifeBar != null)
        {
            lifeBar.SetAlpha(0);
        }

        if (faction == Faction.Friendly)
        {
            miniRend.color = Constants.TRANSPARENT;
        }
        if (faction == Faction.Hostile)
        {
            this.miniRend.color = Constants.TRANSPARENT;
        }
        // Every renderer goes transparent rather than disabled, so Show only has to restore
        // colors.
        sprite.color = Constants.TRANSPARENT;

        wasHidden = true;
    }

    public bool IsOfOpposingFaction(Actor other)
    {
        return faction != other.faction;
    }

    /// <summary>
    /// With only two factions, the opposite faction is simply the other value.
    /// </summary>
    public Faction GetOpposingFaction()
    {
        Faction f;
        if (faction == Faction.Friendly)
        {
            f = Faction.Hostile;
        }
        else
        {
            f = Faction.Friendly;
        }

        return f;
    }

    /// <summary>
    /// Recurses up the parent chain and returns the topmost actor, or this actor when it has no
    /// parent.
    /// </summary>
    public Actor GetParent()
    {
        if(parent == null)
        {
            return this;
        }
        return parent.GetParent();
    }

    public void SetAction(IAction actionToPerform, System.Object infoForAction)
    {
        this.actionToPerform = actionToPerform;
        this.infoForAction = infoForAction;
    }

    /// <summary>
    /// The ai field is null on an actor without an AI component, so this call needs one.
    /// </summary>
    public void ComputeAction()
    {
        SetAction(ai.GetAction(), ai.GetInfo());
    }

    /// <summary>
    /// Modifiers run after the main action and receive null info, so each acts on this actor
    /// itself, as poison does every time its holder acts.
    /// </summary>
    public void PerformAction()
    {
        actionToPerform.Perform(this, infoForAction);

        // Perform all the modifiers
        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].Perform(this, null);
        }
    }

    /// <summary>
    /// Does both steps at once. When ComputeAction and PerformAction are called separately,
    /// GetActionCost can be read between them.
    /// </summary>
    public void Trigger()
    {
        ComputeAction();
        PerformAction();
    }

    /// <summary>
    /// Reads the cost of the action last chosen, so ComputeAction or SetAction must have run first.
    /// </summary>
    public float GetActionCost()
    {
        return actionToPerform.GetEnergyCost(this);
    }

    public T GetAction<T>() where T : IAction
    {
        return actionHandler.GetAction<T>();     
    }

    public IAction GetAction(int index)
    {
        return actionHandler.GetAction(index); 
    }

    #region Combat Events

    /// <summary>
    /// Each attack, defend, kill, death and level-up hook here uses the same order: equipped items
    /// through the inventory, then all modifiers, then only the handler actions whose isActive is
    /// set. Stats pass by reference, so a later listener sees what an earlier one changed.
    /// </summary>
    public void OnMeleeAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        inventory.OnMeleeAttackStart(me, enemy, ref attackingStat, ref defendingStat);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnMeleeAttackStart(me, enemy, ref attackingStat, ref defendingStat);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnMeleeAttackStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    /// <summary>
    /// The info object carries the outcome of the attack, such as the physical damage the bite
    /// reads, so After listeners can react to what was dealt.
    /// </summary>
    public void OnMeleeAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        inventory.OnMeleeAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnMeleeAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnMeleeAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnMeleeDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        inventory.OnMeleeDefendStart(me, enemy, ref attackingStat, ref defendingStat);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnMeleeDefendStart(me, enemy, ref attackingStat, ref defendingStat);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnMeleeDefendStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnMeleeDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        inventory.OnMeleeDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnMeleeDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnMeleeDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnSpellAttackStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        inventory.OnSpellAttackStart(me, enemy, ref attackingStat, ref defendingStat);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnSpellAttackStart(me, enemy, ref attackingStat, ref defendingStat);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnSpellAttackStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnSpellAttackAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        inventory.OnSpellAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnSpellAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnSpellAttackAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    public void OnSpellDefendStart(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat)
    {
        inventory.OnSpellDefendStart(me, enemy, ref attackingStat, ref defendingStat);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnSpellDefendStart(me, enemy, ref attackingStat, ref defendingStat);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnSpellDefendStart(me, enemy, ref attackingStat, ref defendingStat);
        }
    }

    public void OnSpellDefendAfter(Actor me, Actor enemy, ref Stat attackingStat, ref Stat defendingStat, ref CombatSystem.CombatInfo info)
    {
        inventory.OnSpellDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnSpellDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnSpellDefendAfter(me, enemy, ref attackingStat, ref defendingStat, ref info);
        }
    }

    /// <summary>
    /// Regeneration reads the merged total, which includes lifeToGainThisTurn set by active actions
    /// such as the bite, but writes only to the base stats.
    /// </summary>
    public void OnTurnEnd(Actor me)
    {
        // Regenerate
        Stat totalStat = GetTotalStat();
        // The green label appears only for a positive gain while life is below max, rounded to one
        // decimal, so a gain of 3.456 shows as 3.5. The gain is applied below in either case.
        if (!totalStat.life.ReachedMax() && totalStat.lifeToGainThisTurn.CurrentValue > 0)
        {
            CombatSystem.SetCombatLabel(Constants.TEXT_COLOR_GREEN + Math.Round(totalStat.lifeToGainThisTurn.CurrentValue, 1) + Constants.TEXT_COLOR_END, transform.position);
        }

        stats.life.Modify(totalStat.lifeToGainThisTurn.CurrentValue);
        stats.mana.Modify(totalStat.manaToGainThisTurn.CurrentValue);

        stats.life.Modify(totalStat.lifePerTurn.CurrentValue);
        stats.mana.Modify(totalStat.manaPerTurn.CurrentValue);

        // Unlike the other events, every buffered action gets OnTurnEnd whether it is active or
        // not.
        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            actionHandler.bufferActions[i].OnTurnEnd(me);
        }

        inventory.OnTurnEnd(me);

        // Backwards, as a modifier may remove itself here.
        for (int i = modifiers.Count - 1; i >= 0; i--)
        {
            modifiers[i].OnTurnEnd(me);
        }
    }

    public void OnKill(Actor me, Actor other)
    {
        inventory.OnKill(me, other);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnKill(me, other);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnKill(me, other);
        }
    }

    /// <summary>
    /// The subclasses override this without calling base, so in them the modifier and action death
    /// hooks do not run.
    /// </summary>
    public virtual void OnDeath(Actor me, Actor killer)
    {
        inventory.OnDeath(me, killer);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnDeath(me, killer);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnDeath(me, killer);
        }
    }

    /// <summary>
    /// The hooks run before the stat gains, so listeners see the attributes as they were before the
    /// level-up.
    /// </summary>
    public void OnLevelUp(Actor me)
    {
        inventory.OnLevelUp(me);

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].OnLevelUp(me);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            actionHandler.bufferActions[i].OnLevelUp(me);
        }

        // Each attribute gains a flat 2, for example strength 10 becomes 12.
        stats.strength.ModifyCurrentByValue(2f);
        stats.dexterity.ModifyCurrentByValue(2f);
        stats.vitality.ModifyCurrentByValue(2f);
        stats.intelligence.ModifyCurrentByValue(2f);

        stats.life.Modify(stats.life.Max);
        stats.mana.Modify(stats.mana.Max);

        CombatSystem.SetCombatLabel(Constants.TEXT_COLOR_PURPLE + "LV up!" + Constants.TEXT_COLOR_END, transform.position);
    }

    #endregion

    /// <summary>
    /// Reparents the modifier's transform under this actor, so it moves with the actor and is
    /// destroyed along with the actor's hierarchy.
    /// </summary>
    public void AddModifier(IAction modifier)
    {
        modifier.transform.parent = this.transform;
        modifiers.Add(modifier);
    }

    /// <summary>
    /// Matches the exact runtime type, so an instance of a subclass of T does not count.
    /// </summary>
    public bool HasModifier<T>() where T : IAction
    {
        for (int i = 0; i < modifiers.Count; i++)
        {
            if (modifiers[i].GetType() == typeof(T))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Destroys the modifier's whole GameObject. Each modifier therefore needs an object of its own
    /// and must not be used after this call.
    /// </summary>
    public void RemoveModifier(IAction modifier)
    {
        modifiers.Remove(modifier);
        Destroy(modifier.gameObject);
    }

    /// <summary>
    /// Merges base stats, equipped items, modifiers flagged useInStat and active handler actions,
    /// in that order, into the shared buffer, then calls Pack on it.
    /// </summary>
    public Stat GetTotalStat()
    {
        _totalStat.Set(stats);

        // Equipped items come from the inventory's per-item equipped flags, not from its equipped
        // list.
        List<Item> tempEquippedItems = inventory.GetAllEquippedItems();

        for (int i = 0; i < tempEquippedItems.Count; i++)
        {
            _totalStat.Add(tempEquippedItems[i].GetTotalStat());
        }

        for (int i = 0; i < modifiers.Count; i++)
        {
            if (!modifiers[i].useInStat)
            {
                continue;
            }
            _totalStat.Add(modifiers[i].stats);
        }

        for (int i = 0; i < actionHandler.bufferActions.Count; i++)
        {
            if (!actionHandler.bufferActions[i].isActive)
            {
                continue;
            }
            _totalStat.Add(actionHandler.bufferActions[i].stats);
        }

        _totalStat.Pack();
        return _totalStat;
    }


}
