/*
 * Builds every actor and item prefab in code, each starting from Host.CreatePrefab with a folder
 * and a name and then gaining components and field values. Register runs the actor builders and
 * then the item builders. Actors are layered: Body gives the shared renderer, minimap child,
 * Actor, Inventory, ActionHandler and base stats, and Player, Monster and Projectile add their own
 * stats and child action objects made through Action and Skill. Sprites come from Blank, which
 * caches one placeholder per name in a static dictionary, so every prefab and the tile set in
 * Scenes share the sprite for a given name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the prefabs that the scripts load from Resources: actors under Prefabs/Actors, items under
/// Prefabs/Items. No prefab files survive, so they are made here with blank placeholder sprites; the
/// first letter of a sprite's name is what the text screen draws.
/// </summary>
public static class Prefabs
{
    // Draw order: map tiles, decorations, range markers, items, actors; minimap markers below all.
    public const int ORDER_MINIMAP = -10, ORDER_TILE = 0, ORDER_DECORATION = 1, ORDER_RANGE = 2, ORDER_ITEM = 3, ORDER_ACTOR = 5;

    // The player's skills, mapped in this order to the HUD's skill buttons.
    public static readonly string[] SKILLS = { "Smash", "Jump", "Juggernaut", "Sear", "FireHands", "HotFoot", "BurningEuphoria", "Fireball", "Wink" };

    /// <summary>
    /// Cache behind Blank, keyed by sprite name; the code here only ever adds to it, so every
    /// renderer or sprite list that asks for one name gets the same Sprite object.
    /// </summary>
    static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// A blank placeholder sprite, one per name.
    /// </summary>
    public static Sprite Blank(string name)
    {
        Sprite sprite;
        // On a miss, makes a 1 by 1 texture sprite pivoted at its centre and names it after the
        // key; a second call with the same name, such as each actor's "white" minimap marker,
        // returns the cached sprite.
        if (!sprites.TryGetValue(name, out sprite))
        {
            sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            sprites.Add(name, sprite);
        }
        return sprite;
    }

    /// <summary>
    /// Parents with worldPositionStays false, so the new child keeps its zero local offset and sits
    /// on its parent's position rather than at the world origin.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// A null sprite name leaves the renderer without a sprite, as the pooled tile and decoration
    /// prefabs in Scenes ask for; the sorting order is set either way.
    /// </summary>
    public static SpriteRenderer Renderer(GameObject go, string sprite, int order)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        if (sprite != null)
        {
            renderer.sprite = Blank(sprite);
        }
        renderer.sortingOrder = order;
        return renderer;
    }

    public static void Register()
    {
        RegisterActors();
        RegisterItems();
    }

    #region Actors
    static void RegisterActors()
    {
        Player();

        // Arguments after the sprite are life, damage range, light radius and experience yield:
        // Batty has 20 life, hits for 2 to 4, has light radius 5 and yields 15 experience. Its
        // movement speed of 125 is above the 100 that Body gives every actor.
        GameObject batty = Monster<AI_Batty>("Batty", "bat", 20, 2, 4, 5, 15);
        Action<Action_BattyBite>(batty, "Bite", 0).cooldown = 3;
        batty.GetComponent<Actor>().stats.mana.Set(10, 10);
        batty.GetComponent<Actor>().stats.manaPerTurn.current = 1;
        batty.GetComponent<Actor>().stats.movementSpeed.current = 125;

        GameObject snake = Monster<AI_Snake>("Snake", "snake", 25, 2, 5, 5, 20);
        // The bite costs 5 of the snake's 20 mana with a cooldown of 4, and its modifier carries 2
        // to 3 poison damage for a duration of 4.
        Action_Snake_PoisonBite bite = Action<Action_Snake_PoisonBite>(snake, "Poison Bite", 0);
        bite.cooldown = 4;
        bite.manaCost = 5;
        bite.modifierDuration = 4;
        bite.stats.damagePoison.min = 2;
        bite.stats.damagePoison.max = 3;
        snake.GetComponent<Actor>().stats.mana.Set(20, 20);
        snake.GetComponent<Actor>().stats.manaPerTurn.current = 1;

        // Of the monsters built here, only the Bull gets armor: 2, with armor hardiness 50, on top
        // of 45 life and 4 to 8 damage.
        GameObject bull = Monster<AI_Bull>("Bull", "Bull", 45, 4, 8, 6, 40);
        bull.GetComponent<Actor>().stats.armor.current = 2;
        bull.GetComponent<Actor>().stats.armorHardiness.current = 50;

        // The dummy deals no damage and has light radius 0; its bestiary entry in Scenes also
        // spawns no items.
        Monster<AIDumb>("Dummy", "dummy", 30, 0, 0, 0, 5);

        Projectile();
        LifeBar();
        CombatLabel();
    }

    /// <summary>
    /// Shared base for every actor prefab: renderer at ORDER_ACTOR, the minimap child, the Actor
    /// subclass T, Inventory and ActionHandler, then base stats of 100 for each speed and for
    /// experience mod, 80 accuracy, 5 critical chance and a 50 critical multiplier. The two-entry
    /// experience table is a default that Player replaces.
    /// </summary>
    static Actor Body<T>(string name, string sprite, Actor.Faction faction, float life) where T : Actor
    {
        GameObject go = Host.CreatePrefab("Prefabs/Actors", name);
        Renderer(go, sprite, ORDER_ACTOR);
        // The first child renderer is the minimap marker.
        Renderer(Child(go, "minimap"), "white", ORDER_MINIMAP);

        Actor actor = go.AddComponent<T>();
        go.AddComponent<Inventory>();
        go.AddComponent<ActionHandler>();

        actor.Name = name;
        actor.faction = faction;
        actor.category = Actor.Category.Life;
        actor.experience = new Experience();
        actor.experience.expTable = new float[] { 0, 0 };
        actor.stats = new Stat();
        actor.stats.life.Set(life, life);
        actor.stats.movementSpeed.current = 100;
        actor.stats.attackSpeed.current = 100;
        actor.stats.spellSpeed.current = 100;
        actor.stats.accuracy.current = 80;
        actor.stats.criticalChance.current = 5;
        actor.stats.criticalMultiplier.current = 50;
        actor.stats.experienceMod.current = 100;
        return actor;
    }

    /// <summary>
    /// Each action lives on its own child object named after it, at level 1 with use speed 1;
    /// mapIndex 0 marks actions that sit on no skill button, while Skill passes 1 to 9.
    /// </summary>
    static T Action<T>(GameObject actor, string name, int mapIndex) where T : IAction
    {
        T action = Child(actor, name).AddComponent<T>();
        action.Name = name;
        action.useSpeed = 1;
        action.level = 1;
        action.mapIndex = mapIndex;
        return action;
    }

    /// <summary>
    /// Always adds the four straight moves and adds the four diagonal ones only when diagonal is
    /// true, which in this file only the fireball projectile asks for.
    /// </summary>
    static void Moves(GameObject actor, bool diagonal)
    {
        Action<Action_MoveUp>(actor, "Move Up", 0);
        Action<Action_MoveDown>(actor, "Move Down", 0);
        Action<Action_MoveLeft>(actor, "Move Left", 0);
        Action<Action_MoveRight>(actor, "Move Right", 0);
        if (!diagonal)
        {
            return;
        }
        Action<Action_MoveNortheast>(actor, "Move Northeast", 0);
        Action<Action_MoveNorthwest>(actor, "Move Northwest", 0);
        Action<Action_MoveSoutheast>(actor, "Move Southeast", 0);
        Action<Action_MoveSouthwest>(actor, "Move Southwest", 0);
    }

    static void Player()
    {
        // The player starts with 100 life and 60 mana, lifePerTurn 0.5, manaPerTurn 1, 1 to 2
        // physical damage and all four attributes at 5.
        Actor actor = Body<PlayerActor>("Player", "@player", Actor.Faction.Friendly, 100);
        GameObject player = actor.gameObject;
        actor.isMainPlayer = true;
        actor.canTraverseLevels = true;
        actor.stats.needsUserInput = true;
        actor.stats.mana.Set(60, 60);
        actor.stats.lifePerTurn.current = 0.5f;
        actor.stats.manaPerTurn.current = 1;
        actor.stats.damagePhysical.min = 1;
        actor.stats.damagePhysical.max = 2;
        actor.stats.lightRadius.current = 7;
        actor.stats.strength.current = 5;
        actor.stats.dexterity.current = 5;
        actor.stats.vitality.current = 5;
        actor.stats.intelligence.current = 5;
        actor.experience.level = 1;
        actor.experience.maxLevel = 10;
        // Eleven entries, so indices 0 to 10 line up with the maxLevel of 10.
        actor.experience.expTable = new float[] { 0, 0, 40, 100, 200, 350, 550, 800, 1100, 1500, 2000 };

        Moves(player, false);
        Action<Action_MeleeAttack>(player, "Attack", 0);
        Action<Action_DoNothing>(player, "Wait", 0);
        Action<Action_TakeExit>(player, "Take Exit", 0);

        // Skill arguments are map index, cooldown, mana cost and range: Smash sits on button 1
        // with cooldown 3, costs 5 mana and has range 1.
        Action_Smash smash = Skill<Action_Smash>(player, 1, 3, 5, 1);
        smash.requiresCastOnTarget = true;
        smash.canCastOnEnemy = true;
        smash.increasedDamageByPercent = 50;

        Action_Jump jump = Skill<Action_Jump>(player, 2, 4, 5, 4);
        jump.requiresCastOnPosition = true;

        Action_Jump_Juggernaut juggernaut = Skill<Action_Jump_Juggernaut>(player, 3, 6, 10, 3);
        juggernaut.numberOfJumps = 3;
        juggernaut.damageModifier = 30;

        Action_Sear sear = Skill<Action_Sear>(player, 4, 3, 8, 5);
        sear.requiresCastOnTarget = true;
        sear.canCastOnEnemy = true;
        sear.searingDamage = 15;
        sear.burningDamage = 14;

        // Fire Hands, Hot Foot and Burning Euphoria have range 0 and set no target or position
        // flag, unlike the other skills.
        Action_FireHands fireHands = Skill<Action_FireHands>(player, 5, 8, 10, 0);
        fireHands.modifierDuration = 5;
        fireHands.useInStat = true;
        fireHands.stats.damageFire.min = 2;
        fireHands.stats.damageFire.max = 4;

        Action_HotFoot hotFoot = Skill<Action_HotFoot>(player, 6, 8, 8, 0);
        hotFoot.modifierDuration = 5;
        hotFoot.speedIncrease = 100;

        Action_ApplyBurningEuphoria euphoria = Skill<Action_ApplyBurningEuphoria>(player, 7, 10, 10, 0);
        euphoria.modifierDuration = 5;
        euphoria.healingPerTurn = 3;

        Action_SpawnProjectileStraight fireball = Skill<Action_SpawnProjectileStraight>(player, 8, 2, 6, 6);
        fireball.requiresCastOnPosition = true;
        // Names the actor prefab that Projectile builds, which is also called Fireball.
        fireball.projectileToSpawn = "Fireball";
        fireball.stats.damageFire.min = 6;
        fireball.stats.damageFire.max = 10;

        // Wink has no cooldown and costs no mana.
        Action_Wink wink = Skill<Action_Wink>(player, 9, 0, 0, 5);
        wink.requiresCastOnTarget = true;
        wink.canCastOnEnemy = true;
    }

    /// <summary>
    /// Looks up its name as SKILLS[mapIndex - 1], so mapIndex must lie between 1 and 9, and 0 or 10
    /// would throw. For mapIndex 8 the action is named Fireball and its icon sprite is "skill
    /// Fireball". Every skill gets level requirement 1 and allowBehindActor.
    /// </summary>
    static T Skill<T>(GameObject player, int mapIndex, int cooldown, float manaCost, int range) where T : IAction
    {
        T skill = Action<T>(player, SKILLS[mapIndex - 1], mapIndex);
        skill.canBeMapped = true;
        skill.cooldown = cooldown;
        skill.manaCost = manaCost;
        skill.range = range;
        skill.levelRequirement = 1;
        skill.allowBehindActor = true;
        // The icon shows on the HUD; the renderer stays off in the world.
        Renderer(skill.gameObject, "skill " + SKILLS[mapIndex - 1], ORDER_ACTOR).enabled = false;
        return skill;
    }

    /// <summary>
    /// Every monster is a hostile NormalActor with the AI component T, the four straight moves, an
    /// attack and a wait; unlike the player it has no exit action, and it carries a TreasureClass.
    /// </summary>
    static GameObject Monster<T>(string name, string sprite, float life, float minDamage, float maxDamage, float lightRadius, float expYield) where T : AI
    {
        Actor actor = Body<NormalActor>(name, sprite, Actor.Faction.Hostile, life);
        GameObject go = actor.gameObject;
        go.AddComponent<T>();
        actor.stats.damagePhysical.min = minDamage;
        actor.stats.damagePhysical.max = maxDamage;
        actor.stats.lightRadius.current = lightRadius;
        actor.stats.expYield.current = expYield;
        Moves(go, false);
        Action<Action_MeleeAttack>(go, "Attack", 0);
        Action<Action_DoNothing>(go, "Wait", 0);

        // One pick from item levels 1 to 3, with a chance of magic and rare items.
        TreasureClass treasure = go.AddComponent<TreasureClass>();
        treasure.numberOfPicks = 1;
        // Each array holds one entry per pick, matching numberOfPicks of 1.
        treasure.minItemLevel = new int[] { 1 };
        treasure.maxItemLevel = new int[] { 3 };
        treasure.chanceOfNoDrop = new int[] { 40 };
        treasure.chanceOfMagicItem = new int[] { 30 };
        treasure.chanceOfRareItem = new int[] { 10 };
        treasure.questItemID = new Item.QuestItemID[] { Item.QuestItemID.None };
        return go;
    }

    static void Projectile()
    {
        // The fireball is a friendly actor with 1 life whose renderer is raised to order 6, one
        // above ORDER_ACTOR, so it draws over the actor it shares a tile with.
        Actor actor = Body<NormalActor>("Fireball", "*fireball", Actor.Faction.Friendly, 1);
        GameObject go = actor.gameObject;
        go.GetComponent<SpriteRenderer>().sortingOrder = ORDER_ACTOR + 1;
        // A trap shares the caster's tile instead of replacing it in the map.
        actor.category = Actor.Category.Trap;
        go.AddComponent<AI_Projectile_Straight>();
        // Only the flight action starts active; Fizzle removes the projectile, and the diagonal
        // moves let it travel in eight directions.
        Action<Action_Projectile_Straight>(go, "Fireball", 0).isActive = true;
        Action<Action_RemoveSelf>(go, "Fizzle", 0);
        Moves(go, true);
    }

    static void LifeBar()
    {
        // The life bar and combat label are UI prefabs: a RectTransform goes on first and the UI
        // parts after, and the bar's green Image sits on a child named fill.
        GameObject go = Host.CreatePrefab("Prefabs/Actors", "life bar");
        go.AddComponent(typeof(RectTransform));
        go.AddComponent<LifeBar>();
        GameObject fill = Child(go, "fill");
        fill.AddComponent(typeof(RectTransform));
        fill.AddComponent<UnityEngine.UI.Image>().color = Color.green;
    }

    static void CombatLabel()
    {
        GameObject go = Host.CreatePrefab("Prefabs/Actors", "CombatLabel");
        go.AddComponent(typeof(RectTransform));
        go.AddComponent<UnityEngine.UI.Text>();
        go.AddComponent<CombatLabel>().delayTime = 1;
    }
    #endregion

    #region Items
    static void RegisterItems()
    {
        // Dagger's rarity of 10 overrides the default 5 from NewItem. The axe is the only
        // two-handed weapon and requires strength 8, above the player's starting 5.
        Item dagger = Weapon("Dagger", ")dagger", 1, 2, 4, false);
        dagger.rarity = 10;
        Weapon("Short Sword", ")sword", 2, 3, 6, false);
        Item axe = Weapon("Battle Axe", ")axe", 3, 6, 11, true);
        Require(axe, Requirement.Attribute.Strength, 8);

        // Armor returns the bare item, so each line sets one stat on the item it has just built,
        // such as the buckler's 15 block chance.
        Armor("Buckler", "]buckler", 1, Item.Slot.OffHand).stats.blockChance.current = 15;
        Armor("Leather Cap", "^cap", 1, Item.Slot.Helm).stats.armor.current = 1;
        Armor("Leather Armor", "[leather armor", 1, Item.Slot.Armor).stats.armor.current = 3;
        Armor("Chain Mail", "[chain mail", 3, Item.Slot.Armor).stats.armor.current = 6;
        Armor("Boots", "_boots", 1, Item.Slot.Boot).stats.evasion.current = 3;
        Armor("Amulet", "\"amulet", 2, Item.Slot.Amulet).stats.maxMana.current = 10;
        Armor("Ring", "=ring", 2, Item.Slot.Ring).stats.accuracy.current = 5;
    }

    /// <summary>
    /// Each item gets its own new Stat and Requirement, so setting a stat on one prefab never
    /// touches another; name, sprite, level and slot come from the caller.
    /// </summary>
    static Item NewItem(string name, string sprite, int level, Item.Slot slot)
    {
        GameObject go = Host.CreatePrefab("Prefabs/Items", name);
        Renderer(go, sprite, ORDER_ITEM);
        Item item = go.AddComponent<Item>();
        item.fullName = name;
        item.level = level;
        item.rarity = 5;
        item.slot = slot;
        item.stats = new Stat();
        item.requirement = new Requirement();
        return item;
    }

    /// <summary>
    /// Weapons always take the main-hand slot; twoHanded only sets the flag.
    /// </summary>
    static Item Weapon(string name, string sprite, int level, float min, float max, bool twoHanded)
    {
        Item item = NewItem(name, sprite, level, Item.Slot.MainHand);
        item.isTwoHanded = twoHanded;
        item.stats.damagePhysical.min = min;
        item.stats.damagePhysical.max = max;
        return item;
    }

    static Item Armor(string name, string sprite, int level, Item.Slot slot)
    {
        return NewItem(name, sprite, level, slot);
    }

    /// <summary>
    /// Appends one attribute threshold to the item's requirement list; calling it again adds
    /// another.
    /// </summary>
    static void Require(Item item, Requirement.Attribute attribute, int value)
    {
        Requirement.Item requirement = new Requirement.Item();
        requirement.att = attribute;
        requirement.value = value;
        item.requirement.items.Add(requirement);
    }
    #endregion
}
