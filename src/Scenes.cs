/*
 * Builds each scene as a callback handed to Host.AddScene, in the order that the numbering above
 * follows. Scene 0 builds the lasting systems on roots given DoNotDestroyOnLoad: the engine with
 * its turn, tile, generator, UI, item and affix systems, plus the bestiaries, camera, minimap,
 * object pools, console and canvas. Scenes 1, 3, 4 and 5 each add a handler object and a canvas
 * whose buttons call that handler's methods. The UI helpers build on one another: UIChild adds a
 * RectTransform to a Child, Label and Bar put a Text or an Image on one, and NewButton and
 * IconButton combine them in a fixed order that the inventory panel relies on when it reads images
 * and texts by index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// Builds the six scenes in code, as no scene files survive: 0 boot (every system, kept across
/// loads), 1 main menu, 2 game, 3 death, 4 the way out, 5 tutorial.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene(Boot);
        Host.AddScene(MainMenu);
        Host.AddScene(Game);
        Host.AddScene(Death);
        Host.AddScene(End);
        Host.AddScene(Tutorial);
    }

    #region Helpers
    /// <summary>
    /// A root object that survives scene loads.
    /// </summary>
    static GameObject Persistent(string name)
    {
        // Only root objects get DoNotDestroyOnLoad here; systems hung under the engine with Child
        // get no component of their own.
        GameObject go = new GameObject(name);
        go.AddComponent<DoNotDestroyOnLoad>();
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        return Prefabs.Child(parent, name);
    }

    static GameObject UIChild(GameObject parent, string name)
    {
        // The RectTransform goes on before any UI component, and every label, bar and button below
        // is built on top of this helper.
        GameObject go = Child(parent, name);
        go.AddComponent(typeof(RectTransform));
        return go;
    }

    static Text Label(GameObject parent, string name, string text)
    {
        Text label = UIChild(parent, name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Bar(GameObject parent, string name)
    {
        return UIChild(parent, name).AddComponent<Image>();
    }

    /// <summary>
    /// A button named after its caption, with its caption as a child text.
    /// </summary>
    static Button NewButton(GameObject parent, string name, string caption, UnityAction onClick)
    {
        // The button's own Image comes before its child label and any icon, so
        // GetComponentsInChildren finds it first. The caption Text sits on a child that takes the
        // button's name, and it is the button's only Text.
        GameObject go = UIChild(parent, name);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        Label(go, name, caption);
        return button;
    }

    /// <summary>
    /// A button whose second image, a child, shows an icon.
    /// </summary>
    static Button IconButton(GameObject parent, string name, string caption, UnityAction onClick)
    {
        // The icon Image is added after the caption label, on a child named name plus Icon, so
        // among the button's Images it comes second; InventoryPanel reads it at index 1.
        Button button = NewButton(parent, name, caption, onClick);
        Bar(button.gameObject, name + "Icon");
        return button;
    }

    static GameObject Canvas(string name)
    {
        // Adds only a RectTransform; no Canvas component is added here.
        GameObject canvas = new GameObject(name);
        canvas.AddComponent(typeof(RectTransform));
        return canvas;
    }
    #endregion

    #region Scene 0
    static void Boot()
    {
        // Bestiaries come first because each level setting below takes one; bestiary 0, which
        // holds the player, goes to none of the levels.
        Bestiary[] bestiaries = Bestiaries();

        GameObject engine = Persistent("GameEngine");
        engine.AddComponent<GameEngine>();
        Child(engine, "TurnBasedSystem").AddComponent<TurnBasedSystem>();
        GameObject tileSystem = Child(engine, "TileSystem");
        tileSystem.AddComponent<TileSystem>();
        Tiles(Child(tileSystem, "TileSet"));

        GameObject generator = Child(engine, "ProcedularGenerator");
        generator.AddComponent<ProcedularGenerator>();
        // Each Vector2 is the minimum and maximum enemy count for that level, from 3 to 6 in Cave1
        // up to 5 to 9 in Dungeon2.
        Cave(generator, "Cave1", bestiaries[1], new Vector2(3, 6));
        Cave(generator, "Cave2", bestiaries[2], new Vector2(4, 7));
        Dungeon(generator, "Dungeon1", bestiaries[3], new Vector2(4, 8));
        Dungeon(generator, "Dungeon2", bestiaries[4], new Vector2(5, 9));

        GameObject camera = Persistent("Main Camera");
        camera.tag = "MainCamera";
        // Orthographic size 7.5 shows 15 units of height, and the camera starts over (7, 6), the
        // player's fixed start in bestiary 0.
        camera.AddComponent<Camera>().orthographicSize = 7.5f;
        camera.transform.position = new Vector3(7, 6, -10);

        GameObject sceneChange = Persistent("OnSceneChange");
        // The minimap is a child of the persistent OnSceneChange root and has its own Camera,
        // separate from the main one.
        sceneChange.AddComponent<OnSceneChange>().miniMap = Child(sceneChange, "MiniMap");
        sceneChange.GetComponent<OnSceneChange>().miniMap.AddComponent<Camera>();

        Pools();

        Interface(engine, camera.GetComponent<Camera>());

        Child(engine, "ItemSystem").AddComponent<ItemSystem>();
        Child(engine, "AffixSystem").AddComponent<AffixSystem>();

        // Passes straight on to the menu, and is left behind.
        new GameObject("LoadMenu").AddComponent<LoadMenu>();
    }

    static Bestiary[] Bestiaries()
    {
        // Five bestiaries, each on a persistent root tagged Bestiary0 to Bestiary4 to match its
        // index.
        Bestiary[] bestiaries = new Bestiary[5];
        for (int i = 0; i < bestiaries.Length; i++)
        {
            GameObject go = Persistent("Bestiary" + i);
            go.tag = "Bestiary" + i;
            bestiaries[i] = go.AddComponent<Bestiary>();
        }
        // The player stands at the fixed start; count 0 keeps it out of random draws.
        bestiaries[0].actorList.Add(Entry("Player", 0, 0, false));
        // The position goes on the entry just added, index 0, which is the only entry this code
        // adds to bestiary 0.
        bestiaries[0].actorList[0].position = new Vector2(7, 6);

        // Counts cover the most enemies a level can draw.
        bestiaries[1].actorList.Add(Entry("Batty", 4, 5, true));
        bestiaries[1].actorList.Add(Entry("Snake", 3, 3, true));
        bestiaries[1].actorList.Add(Entry("Dummy", 1, 1, false));

        bestiaries[2].actorList.Add(Entry("Batty", 3, 4, true));
        bestiaries[2].actorList.Add(Entry("Snake", 3, 4, true));
        bestiaries[2].actorList.Add(Entry("Bull", 2, 2, true));
        // Only Cave2 has a boss entry: one Bull, kept apart from its two regular Bulls.
        bestiaries[2].bossList.Add(Entry("Bull", 1, 1, true));

        bestiaries[3].actorList.Add(Entry("Batty", 3, 3, true));
        bestiaries[3].actorList.Add(Entry("Snake", 3, 4, true));
        bestiaries[3].actorList.Add(Entry("Bull", 3, 3, true));

        bestiaries[4].actorList.Add(Entry("Batty", 3, 2, true));
        bestiaries[4].actorList.Add(Entry("Snake", 3, 3, true));
        bestiaries[4].actorList.Add(Entry("Bull", 4, 4, true));
        return bestiaries;
    }

    static Bestiary.ActorInfo Entry(string name, int count, int rarity, bool spawnItems)
    {
        Bestiary.ActorInfo info = new Bestiary.ActorInfo();
        info.actorName = name;
        info.count = count;
        info.rarity = rarity;
        info.spawnItems = spawnItems;
        return info;
    }

    // Tile names; the first letter is what the text screen shows.
    const string CAVE_FLOOR = ".cave floor", CAVE_WALL = "#cave wall", LADDER = ">ladder", PEBBLES = ",pebbles";
    /// <summary>
    /// The dungeon set mirrors the cave set: floor, wall, exit tile and a walkable decoration.
    /// </summary>
    const string DUNGEON_FLOOR = ".dungeon floor", DUNGEON_WALL = "#dungeon wall", STAIRS = ">stairs", BONES = ",bones";

    static void Tiles(GameObject go)
    {
        // The six walkable tiles go in first and the two walls after, and sprites are added in the
        // same order, so sprite i belongs to tile i; "white", the sprite the actor minimap markers
        // also use, comes last at index 8.
        TileSet tileSet = go.AddComponent<TileSet>();
        SpriteSet spriteSet = go.AddComponent<SpriteSet>();
        string[] walkable = { CAVE_FLOOR, LADDER, PEBBLES, DUNGEON_FLOOR, STAIRS, BONES };
        string[] solid = { CAVE_WALL, DUNGEON_WALL };
        foreach (string name in walkable)
        {
            tileSet.tiles.Add(Tile(name, true));
        }
        foreach (string name in solid)
        {
            tileSet.tiles.Add(Tile(name, false));
        }
        foreach (TileInfo tile in tileSet.tiles)
        {
            spriteSet.sprites.Add(Prefabs.Blank(tile.spriteName));
        }
        spriteSet.sprites.Add(Prefabs.Blank("white"));
    }

    static TileInfo Tile(string name, bool walkable)
    {
        // The description drops the first character, so ".cave floor" becomes "cave floor"; the
        // name must not be empty, or Substring(1) throws.
        TileInfo tile = new TileInfo();
        tile.spriteName = name;
        tile.description = name.Substring(1);
        tile.isWalkable = walkable;
        return tile;
    }

    static void Cave(GameObject generator, string name, Bestiary bestiary, Vector2 enemies)
    {
        // A 40 by 30 cave has 1200 cells, within the 1500 tiles of pool 0; its exit setting keeps
        // its defaults, unlike the dungeon's.
        CaveSettings settings = Child(generator, name).AddComponent<CaveSettings>();
        settings.width = 40;
        settings.height = 30;
        settings.initChanceToStartSolid = 0.4f;
        settings.neighboursToDie = 3;
        settings.neighboursToRevive = 4;
        settings.stepAmount = 3;
        settings.miscellaneousFlatChance = 3;
        settings.minMaxEnemyCount = enemies;
        settings.bestiary = bestiary;
        settings.toNextLevel = new CaveSettings.ToNextLevel();
        settings.flat.Add(CAVE_FLOOR);
        settings.solid.Add(CAVE_WALL);
        settings.nexts.Add(LADDER);
        settings.miscellaneous_flat.Add(PEBBLES);
        settings.miscellaneous_solid.Add(CAVE_WALL);
        // All fifteen edge-shape lists get the cave wall, and the miscellaneous solid list reuses
        // it as well.
        Walls(CAVE_WALL, settings.topLeft, settings.topMid, settings.topRight, settings.midLeft, settings.midRight, settings.botLeft,
            settings.botMid, settings.botRight, settings.stickTop, settings.stickBot, settings.stickLeft, settings.stickRight,
            settings.vertical, settings.horizontal, settings.center);
    }

    static void Dungeon(GameObject generator, string name, Bestiary bestiary, Vector2 enemies)
    {
        DungeonSettings settings = Child(generator, name).AddComponent<DungeonSettings>();
        // 50 by 30 makes 1500 cells, exactly the size of pool 0.
        settings.width = 50;
        settings.height = 30;
        settings.minMaxEnemyCount = enemies;
        settings.minMaxRoomCount = new Vector2(5, 9);
        settings.minMaxRoomWidth = new Vector2(5, 12);
        settings.minMaxRoomHeight = new Vector2(4, 10);
        settings.bestiary = bestiary;
        settings.miscellaneousFlatChance = 2;
        // The exit may be rolled anywhere on the map.
        settings.toNextLevel = new DungeonSettings.ToNextLevel();
        // (25, 15) is the centre of the 50 by 30 map, and the radius of 25 is half its width.
        settings.toNextLevel.position = new Vector2(25, 15);
        settings.toNextLevel.allowedRadius = 25;
        settings.flat.Add(DUNGEON_FLOOR);
        settings.solid.Add(DUNGEON_WALL);
        settings.nexts.Add(STAIRS);
        settings.miscellaneous_flat.Add(BONES);
        settings.miscellaneous_solid.Add(DUNGEON_WALL);
        Walls(DUNGEON_WALL, settings.topLeft, settings.topMid, settings.topRight, settings.midLeft, settings.midRight, settings.botLeft,
            settings.botMid, settings.botRight, settings.stickTop, settings.stickBot, settings.stickLeft, settings.stickRight,
            settings.vertical, settings.horizontal, settings.center);
    }

    /// <summary>
    /// Every wall edge shape uses the same wall tile.
    /// </summary>
    static void Walls(string wall, params List<string>[] edges)
    {
        // Each list passed in must already exist, and each gains the wall tile once per call.
        foreach (List<string> edge in edges)
        {
            edge.Add(wall);
        }
    }

    /// <summary>
    /// Pool 0 holds map tiles, enough for the largest map; pool 1 range markers, enough for the
    /// widest skill range; pool 2 decorations.
    /// </summary>
    static void Pools()
    {
        Persistent("Container").tag = "Container";

        // The tile prefab has no sprite of its own and, like the actors, a minimap child, also
        // without a sprite; the decoration prefab is the same but has no child.
        GameObject tile = Host.CreatePrefab("Prefabs/Pooled", "tile");
        Prefabs.Renderer(tile, null, Prefabs.ORDER_TILE);
        tile.AddComponent<Tile>();
        tile.AddComponent<Poolable>();
        Prefabs.Renderer(Prefabs.Child(tile, "minimap"), null, Prefabs.ORDER_MINIMAP);

        GameObject marker = Host.CreatePrefab("Prefabs/Pooled", "range marker");
        // Range markers use the "+range" sprite at half alpha, so the tile below shows through.
        Prefabs.Renderer(marker, "+range", Prefabs.ORDER_RANGE).color = new Color(1, 1, 1, 0.5f);
        marker.AddComponent<Poolable>();

        GameObject decoration = Host.CreatePrefab("Prefabs/Pooled", "decoration");
        Prefabs.Renderer(decoration, null, Prefabs.ORDER_DECORATION);
        decoration.AddComponent<Tile>();
        decoration.AddComponent<Poolable>();

        PoolSystem pools = Persistent("PoolSystem").AddComponent<PoolSystem>();
        pools.objects.Add(tile);
        pools.objects.Add(marker);
        pools.objects.Add(decoration);
        // Sizes pair by index with objects: 1500 tiles, 120 range markers and 300 decorations.
        pools.poolSize = new int[] { 1500, 120, 300 };
    }

    /// <summary>
    /// The canvas with its container for life bars and combat labels, the console label and every
    /// panel, and the UI states under UISystem wired to them.
    /// </summary>
    static void Interface(GameObject engine, Camera camera)
    {
        GameObject canvas = Canvas("Canvas");
        // Gets DoNotDestroyOnLoad directly because it is built by Canvas rather than Persistent.
        canvas.AddComponent<DoNotDestroyOnLoad>();
        UIChild(canvas, "Canvas_Container").tag = "Canvas_Container";

        GameObject consoleSystem = Persistent("ConsoleSystem");
        // The console component sits on its own persistent root while its label is a child of the
        // canvas; delayUntilFade is 3.
        Console console = consoleSystem.AddComponent<Console>();
        console.label = Label(canvas, "Console", string.Empty);
        console.delayUntilFade = 3;

        GameObject ui = Child(engine, "UISystem");
        ui.AddComponent<UISystem>();

        // The game-play state holds the main camera, the HUD and the pick-up panel; the inventory,
        // skills and stats states below each hold their own panel.
        UIGamePlayState gamePlay = Child(ui, "GamePlay").AddComponent<UIGamePlayState>();
        gamePlay.mainCamera = camera;
        gamePlay.cameraInterpolationSpeed = 5;
        gamePlay.panelHUD = HUD(canvas);
        gamePlay.panel_itemPickup = PickUpPanel(canvas);

        GameObject middle = UIChild(canvas, "MiddleButtonPanel");
        PanelMIDBUTTON midButton = middle.AddComponent<PanelMIDBUTTON>();
        // The listener is taken from midButton after AddComponent, so clicks reach that component.
        NewButton(middle, "Middle", "Middle", midButton.OnButtonClick);

        Child(ui, "Inventory").AddComponent<UIInventoryState>().inventoryPane = InventoryPanel(canvas);
        Child(ui, "Skills").AddComponent<UISkillsAndAttributesState>().panel = SkillsPanel(canvas);
        // StatsPanel fills the state's fields itself instead of returning a panel.
        StatsPanel(canvas, Child(ui, "Stats").AddComponent<UIStatsState>());
    }

    static PanelHUD HUD(GameObject canvas)
    {
        GameObject go = UIChild(canvas, "HUD");
        PanelHUD hud = go.AddComponent<PanelHUD>();
        hud.hpText = Label(go, "HP", string.Empty);
        hud.mpText = Label(go, "MP", string.Empty);
        hud.hpRegen = Label(go, "HPRegen", string.Empty);
        hud.mpRegen = Label(go, "MPRegen", string.Empty);
        hud.hpBar = Bar(go, "HPBar");
        hud.mpBar = Bar(go, "MPBar");
        for (int i = 0; i < Prefabs.SKILLS.Length; i++)
        {
            // The copy is needed because a for loop's variable is shared by every lambda, so
            // without it each button would pass 9. Skill1 passes 0 here, zero-based, while the
            // skills panel passes one-based map indices.
            int index = i;
            hud.list_buttons.Add(IconButton(go, "Skill" + (i + 1), string.Empty, () => hud.OnSkillClick(index)));
        }
        NewButton(go, "Inventory", "Inventory", hud.OnInventoryClick);
        NewButton(go, "Skills", "Skills", hud.OnSkillsClick);
        NewButton(go, "Stats", "Stats", hud.OnStatsClick);
        return hud;
    }

    static GameObject PickUpPanel(GameObject canvas)
    {
        GameObject go = UIChild(canvas, "PickUpPanel");
        PanelITEMPICKUP panel = go.AddComponent<PanelITEMPICKUP>();
        panel.itemName = Label(go, "PickUpName", string.Empty);
        panel.itemDescription = Label(go, "PickUpDescription", string.Empty);
        NewButton(go, "PickUp", "Pick up", panel.OnClickPickUp);
        NewButton(go, "Discard", "Discard", panel.OnClickDiscard);
        return go;
    }

    static PanelINVENTORY InventoryPanel(GameObject canvas)
    {
        GameObject go = UIChild(canvas, "InventoryPanel");
        PanelINVENTORY panel = go.AddComponent<PanelINVENTORY>();
        // Slots 1 to 7 in the order that the panel numbers them.
        string[] slots = { "Helm", "Amulet", "Ring", "Armor", "MainHand", "OffHand", "Boots" };
        panel.image_list_equipped_slots = new List<Image>();
        for (int i = 0; i < slots.Length; i++)
        {
            // Slot numbers start at 1, so Helm passes 1 and Boots passes 7; the copy gives each
            // lambda its own value.
            int slot = i + 1;
            Button button = IconButton(go, slots[i], slots[i], () => panel.OnEquippedItemClick(slot));
            // Index 1 is the icon child, since index 0 is the button's own Image.
            panel.image_list_equipped_slots.Add(button.GetComponentsInChildren<Image>(true)[1]);
        }
        panel.text_backpack = Label(go, "Backpack", string.Empty);
        // A row a backpack item; the text's parent is the row's button.
        panel.text_list_items = new List<Text>();
        for (int i = 0; i < 12; i++)
        {
            // Rows are zero-based, so Item1 passes 0 and Item12 passes 11.
            int row = i;
            Button button = NewButton(go, "Item" + (i + 1), string.Empty, () => panel.OnBackpackItemClick(row));
            // Index 0 is the caption label, the button's only Text.
            panel.text_list_items.Add(button.GetComponentsInChildren<Text>(true)[0]);
        }
        panel.text_selectedItemName = Label(go, "ItemName", string.Empty);
        panel.text_selectedItemDescription = Label(go, "ItemDescription", string.Empty);
        panel.button_equipOrNot = NewButton(go, "Equip", "EQUIP", panel.OnEquipClick);
        panel.button_discard = NewButton(go, "Discard", "DISCARD", panel.OnDiscardClick);
        NewButton(go, "Done", "Done", panel.OnDoneClick);
        return panel;
    }

    static PanelSKILLS SkillsPanel(GameObject canvas)
    {
        GameObject go = UIChild(canvas, "SkillsPanel");
        PanelSKILLS panel = go.AddComponent<PanelSKILLS>();
        panel.buttons = new List<Button>();
        for (int i = 0; i < Prefabs.SKILLS.Length; i++)
        {
            // Matches the mapIndex that Skill in Prefabs gives the same skill, so the Fireball
            // button passes 8.
            int mapIndex = i + 1;
            panel.buttons.Add(IconButton(go, Prefabs.SKILLS[i], Prefabs.SKILLS[i], () => panel.OnButtonClick(mapIndex)));
        }
        panel.text_name = Label(go, "SkillName", string.Empty);
        panel.text_description = Label(go, "SkillDescription", string.Empty);
        NewButton(go, "Done", "Done", panel.OnDoneClick);
        return panel;
    }

    static void StatsPanel(GameObject canvas, UIStatsState state)
    {
        GameObject go = UIChild(canvas, "StatsPanel");
        PanelSTATS panel = go.AddComponent<PanelSTATS>();
        // The state, not PanelSTATS, holds the pane and every text; the PanelSTATS component is
        // used here only for the Done button.
        state.pane = go;
        state.text_level = Label(go, "Level", string.Empty);
        state.text_xp = Label(go, "Experience", string.Empty);
        state.text_xpNeeded = Label(go, "ToNextLevel", string.Empty);
        // Names for the values, line by line in the order that UIStatsState writes them.
        Label(go, "StatNames", "\nStrength\nDexterity\nVitality\nIntelligence\n\nCritical chance\nCritical multiplier\nArmor penetration\n" +
            "Accuracy\nRetribution\nFire penetration\nCold penetration\nLightning penetration\nPoison penetration\nMovement speed\n" +
            "Attack speed\nSpell speed\n\nArmor\nArmor hardiness\nBlock chance\nBlock amount\nEvasion\nFire resist\nCold resist\n" +
            "Lightning resist\nPoison resist\n\nMax life\nLife per turn\nLife leech\nLife per kill\nLife per hit\nHealing\n\nMax mana\n" +
            "Mana per turn\nMana leech\nMana per kill\nMana per hit\nMana mod\n\nMagic find\nExperience mod\nVision range\nLight radius");
        // StatValues starts empty and sits beside StatNames; the blank lines in the names keep the
        // stat groups apart.
        state.label_statsValues = Label(go, "StatValues", string.Empty);
        NewButton(go, "Done", "Done", panel.OnDoneClick);
    }
    #endregion

    #region Scenes 1 to 5
    static void MainMenu()
    {
        // Each menu scene creates its handler first, so its buttons can take the handler's methods
        // as listeners.
        Menu_main_handler menu = new GameObject("Menu").AddComponent<Menu_main_handler>();
        GameObject canvas = Canvas("MenuCanvas");
        Label(canvas, "Title", "Into the caves");
        NewButton(canvas, "Play", "Play", menu.OnPlay);
        NewButton(canvas, "Tutorial", "Tutorial", menu.OnTutorial);
        NewButton(canvas, "Quit", "Quit", menu.OnQuitButton);
    }

    static void Game()
    {
        // The game scene adds only a Test object of its own.
        new GameObject("Test").AddComponent<Test>();
    }

    static void Death()
    {
        Menu_death_handler menu = new GameObject("DeathMenu").AddComponent<Menu_death_handler>();
        GameObject canvas = Canvas("DeathCanvas");
        Label(canvas, "Death", "You died.");
        NewButton(canvas, "MainMenu", "Main menu", menu.OnLoadMainMenu);
        NewButton(canvas, "Quit", "Quit", menu.OnGameEnd);
    }

    static void End()
    {
        // The end scene uses a StateDeadMenu handler with a single main-menu button.
        StateDeadMenu menu = new GameObject("EndMenu").AddComponent<StateDeadMenu>();
        GameObject canvas = Canvas("EndCanvas");
        Label(canvas, "End", "You climb the last stairs and step out into daylight. You got out!");
        NewButton(canvas, "MainMenu", "Main menu", menu.OnMainMenuButton);
    }

    static void Tutorial()
    {
        // Play calls Load on this LoadGame component, under a label listing the controls.
        LoadGame load = new GameObject("Tutorial").AddComponent<LoadGame>();
        GameObject canvas = Canvas("TutorialCanvas");
        Label(canvas, "Controls", "W A S D: move, or attack the monster in the way\n" +
            "Space: take the exit you stand on, or wait a turn\n" +
            "Skill buttons: choose a skill, then click its target or tile\n" +
            "I: inventory   T: skills   F: stats   Escape: quit");
        NewButton(canvas, "Play", "Play", load.Load);
    }
    #endregion
}
