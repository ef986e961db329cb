/*
 * Drives the running game through the shared fixture to check items and the screens around them:
 * affix rolls, drops from killed monsters, the pick-up panel, equipping and discarding in the
 * inventory, and the skills, stats and menu screens. Each test starts from game.NewGame with a
 * seed or from game.EndGame. It sends input through game.Type and reads back the text screen that
 * call returns. Three static helpers spawn a monster, gather an actor's carried items and find the
 * character drawn on a world tile. Every test ends by checking that Host.Exceptions is still zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The "game" collection gives every test class in it the one GameFixture, and xUnit runs those
/// tests one at a time against the same engine state.
/// </summary>
[Collection("game")]
public class ItemTests
{
    GameFixture game;

    public ItemTests(GameFixture game)
    {
        this.game = game;
    }

    [Fact]
    public void AffixTiersAreRolledAmongThoseThatFitTheItemLevel()
    {
        game.NewGame(1);
        Vector2 spot = GameEngine.mainActor.transform.position;
        List<string> names = new List<string>();
        // Three hundred rolls give each allowed tier many chances to appear. Each ring is
        // destroyed once its name is kept, so the items do not pile up on the tile.
        for (int i = 0; i < 300; i++)
        {
            Item ring = GameEngine.spawner.SpawnItemOfName("Ring", spot, 0, 100, 0, 1, 4);
            names.Add(ring.fullName);
            GameEngine.items.DestroyItem(ring);
        }
        // At level 4 the strength, intelligence and life suffix families fit their tiers 0, 1
        // and 3; tier 2 ("Might", "Brilliance", "the Fox") is a level 6 tier.
        Assert.DoesNotContain(names, name => name.Contains("Might") || name.Contains("Brilliance") || name.Contains("the Fox"));
        // This check stops the test passing with no suffix rolled at all: at least one name must
        // carry a suffix from an allowed tier.
        Assert.Contains(names, name => name.Contains("the Ox") || name.Contains("Sorcery") || name.Contains("the Hope"));
        Assert.Equal(0, Host.Exceptions);
    }

    /// <summary>
    /// What the text screen draws on world tile x,y.
    /// </summary>
    static char Cell(string screen, Vector3 tile)
    {
        string[] lines = screen.Substring(screen.LastIndexOf("world from ")).Split('\n');
        string[] corner = lines[0].Substring("world from ".Length).Split(',');
        int x = (int)tile.x - int.Parse(corner[0]);
        int y = (int)tile.y - int.Parse(corner[1]);
        // Rows run downward from the header, so a tile y rows above the corner is on line
        // ScreenHeight - y. For example, with a corner at 3,2 and a tile at 7,5, x = 4 and y = 3,
        // which reads line ScreenHeight - 3. A tile outside the drawn area throws.
        return lines[Host.ScreenHeight - y][x];
    }

    static Actor SpawnMonster(string name, Vector3 tile, bool spawnItems)
    {
        // spawnItems says whether the monster is spawned carrying items. Only the drop test passes
        // true.
        Bestiary.ActorInfo info = new Bestiary.ActorInfo();
        info.actorName = name;
        info.position = tile;
        info.spawnItems = spawnItems;
        return GameEngine.spawner.SpawnActor(info);
    }

    static List<Item> Carried(Actor actor)
    {
        List<Item> items = new List<Item>();
        // Walks the Item.Slot values in enum order from MainHand through Ring and appends each
        // slot's items. Only slots whose values lie in that range are included.
        for (Item.Slot slot = Item.Slot.MainHand; slot <= Item.Slot.Ring; slot++)
        {
            items.AddRange(actor.inventory.GetAllItemsOfSlot(slot));
        }
        return items;
    }

    [Fact]
    public void KilledMonsterDropsTheItemsItWasSpawnedWithOnItsTile()
    {
        game.NewGame(14);
        Vector3 tile = GameEngine.mainActor.transform.position + Vector3.right;
        Actor dummy = SpawnMonster("Dummy", tile, true);
        List<Item> carried = Carried(dummy);
        Assert.NotEmpty(carried);
        // The dummy's starting items are capped at Rare.
        Assert.All(carried, item => Assert.True(item.rarityType <= Item.RarityType.Rare));

        string output = string.Empty;
        // D steps right onto the dummy, which attacks it. The loop runs until the dummy dies or 30
        // turns pass. The outputs are joined so the kill message is found whichever turn printed
        // it.
        for (int turn = 0; turn < 30 && dummy.stats.life.Current > 0; turn++)
        {
            output += game.Type("D");
        }

        Assert.Contains("Dummy was killed.", output);
        // Comparing the two lists checks that the tile holds the very items the dummy carried, in
        // the same order.
        Assert.Equal(carried, GameEngine.tileMap.GetItemsAt(tile));
        // The text screen draws a tile by the first letter of its top item's sprite name.
        Assert.Equal(carried[0].GetComponent<SpriteRenderer>().sprite.name[0], Cell(output, tile));

        // A pick from levels that no item has drops nothing.
        TreasureClass treasure = SpawnMonster("Dummy", tile + Vector3.up, false).GetComponent<TreasureClass>();
        // A zero chanceOfNoDrop rules out the empty outcome, so an empty result can only come from
        // the level 9 range.
        treasure.chanceOfNoDrop = new int[] { 0 };
        treasure.minItemLevel = treasure.maxItemLevel = new int[] { 9 };
        Assert.Empty(GameEngine.itemSystem.PerformItemDrops(GameEngine.mainActor, treasure.GetComponent<Actor>()));
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void PickUpPanelDiscardsOrPicksUpTheFirstItemUnderfoot()
    {
        game.NewGame(1);
        Vector3 tile = GameEngine.mainActor.transform.position + Vector3.right;
        Item buckler = GameEngine.spawner.SpawnItemOfName("Buckler", tile, 0, 0, 0, 1, 3);
        Item sword = GameEngine.spawner.SpawnItemOfName("Short Sword", tile, 0, 0, 0, 1, 3);

        // Stepping right onto the shared tile opens the pick-up panel on the item spawned first,
        // the buckler.
        string output = game.Type("D");
        Assert.Contains("PickUpName: Buckler\nPickUpDescription: Block chance: 15%", output);

        output = game.Type("click Discard");
        // Unity's overloaded == reports a destroyed object as null, so this shows Discard
        // destroyed the buckler.
        Assert.True(buckler == null);
        Assert.Contains("PickUpName: Short Sword\nPickUpDescription: Physical damage: 3-6", output);
        // Another screen hides the panel; back in play it shows again.
        game.Type("I");
        Assert.False(PanelITEMPICKUP.instance.gameObject.activeSelf);
        // Leaving the inventory with Done redraws the panel for the sword still underfoot.
        Assert.Contains("PickUpName: Short Sword", game.Type("click Done"));

        game.Type("click PickUp");
        Assert.Contains(sword, Carried(GameEngine.mainActor));
        // With its last item taken, the tile is empty and the panel is closed.
        Assert.Empty(GameEngine.tileMap.GetItemsAt(tile));
        Assert.False(PanelITEMPICKUP.instance.isActive);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void InventoryEquipsUnequipsAndDiscardsTheItemsOfASlot()
    {
        game.NewGame(1);
        Actor player = GameEngine.mainActor;
        Item dagger = player.inventory.GetEquippedItemOfSlot(Item.Slot.MainHand);
        // Both items are spawned on the player's own tile and handed over at once with ItemPickUp,
        // so no pick-up panel is involved.
        Item buckler = GameEngine.spawner.SpawnItemOfName("Buckler", player.transform.position, 0, 0, 0, 1, 3);
        Item axe = GameEngine.spawner.SpawnItemOfName("Battle Axe", player.transform.position, 0, 0, 0, 1, 3);
        // Given as the game gives the first dagger.
        GameEngine.items.ItemPickUp(player, buckler);
        GameEngine.items.ItemPickUp(player, axe);

        Assert.Contains("Backpack: BACKPACK", game.Type("I"));
        // Clicking a slot lists that slot's items as Item1, Item2 and so on. Clicking one of them
        // shows it in the detail pane.
        Assert.Contains("Item1: Buckler\n", game.Type("click OffHand"));
        string output = game.Type("click Item1");
        Assert.Contains("ItemName: Buckler\nItemDescription: Block chance: 15%", output);
        Assert.Contains("Equip: EQUIP", output);
        output = game.Type("click Equip");
        Assert.Contains("Item1: Buckler [E]", output);
        Assert.Contains("Equip: UNEQUIP", output);
        // The 15 matches the block chance in the buckler's description.
        Assert.Equal(15, player.GetTotalStat().blockChance.CurrentValue);

        // Short of strength, the axe can only be read.
        Assert.Contains("Item1: Dagger [E]\nItem2: Battle Axe\n", game.Type("click MainHand"));
        game.Type("click Item1");
        Assert.Contains("Requires Strength: 8", game.Type("click Item2"));
        // The click fails because the Equip button is not active or not interactable while the
        // item's requirement is unmet.
        Assert.Contains("No active, interactable button named Equip.", game.Type("click Equip"));

        // Two level-ups' strength; the two-handed axe takes both hands.
        player.stats.strength.current = 9;
        game.Type("click Item2");
        Assert.Contains("Item1: Dagger\nItem2: Battle Axe [E]", game.Type("click Equip"));
        // Equipping the two-handed axe takes off both the dagger in the main hand and the buckler
        // in the off hand.
        Assert.True(axe.equipped && !dagger.equipped && !buckler.equipped);
        // The player's own 2 and the axe's 11.
        Assert.Equal(13, player.GetTotalStat().damagePhysical.MaxValue);

        // While the axe is worn, the same button reads UNEQUIP, so this click takes it off before
        // Discard.
        game.Type("click Equip");
        Assert.False(axe.equipped);
        game.Type("click Discard");
        Assert.True(axe == null);
        Assert.DoesNotContain(axe, Carried(player));

        // HP appears on the play screen, so finding it shows that Done went back to play.
        Assert.Contains("HP: ", game.Type("click Done"));
        Assert.True(UIGamePlayState.instance.enabled);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void SkillsScreenShowsTheClickedSkillAndGoesBackToPlay()
    {
        game.NewGame(1);
        // T opens the skills screen, and its detail pane starts on Smash.
        string output = game.Type("T");
        Assert.Contains("Wink: Wink", output);
        Assert.Contains("SkillName: Smash\nSkillDescription: Cooldown: 3 turns", output);
        output = game.Type("click Fireball");
        Assert.Contains("SkillName: Fireball\nSkillDescription: ", output);
        // Pressing T again goes back to play.
        Assert.Contains("HP: ", game.Type("T"));
        Assert.True(UIGamePlayState.instance.enabled);

        // The HUD's Skills button opens the same screen as T.
        game.Type("click Skills");
        Assert.True(UISkillsAndAttributesState.instance.enabled);
        game.Type("click Done");
        Assert.True(UIGamePlayState.instance.enabled && !UISkillsAndAttributesState.instance.enabled);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void StatsScreenShowsLevelExperienceAndTotals()
    {
        game.NewGame(1);
        Actor player = GameEngine.mainActor;
        Vector3 tile = player.transform.position + Vector3.right;
        Actor dummy = SpawnMonster("Dummy", tile, false);
        // The same attack loop as the drop test. Only the kill matters here, not the output.
        for (int turn = 0; turn < 30 && dummy.stats.life.Current > 0; turn++)
        {
            game.Type("D");
        }

        // The dummy yields 5 of the 40 that level 2 needs; the light radius is the last total.
        string output = game.Type("F");
        // Level 2 needs 40 in total: the 5 earned plus the 35 still to go.
        Assert.Contains("Level: 1\nExperience: 5\nToNextLevel: 35\n", output);
        Assert.Contains("Light radius", output);
        // Cuts the text at the Done button and checks that the last total row before it ends in 7,
        // the light radius value.
        Assert.EndsWith("\n  7", output.Substring(0, output.IndexOf("Done: Done")).TrimEnd());
        Assert.Contains("HP: ", game.Type("F"));

        game.Type("click Stats");
        Assert.True(UIStatsState.instance.enabled);
        game.Type("click Done");
        Assert.True(UIGamePlayState.instance.enabled && !UIStatsState.instance.enabled);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void MenuTutorialLeadsToAGameAndQuitEndsTheProgram()
    {
        // Ending the game leaves the menu on screen, so the next clicks reach its buttons.
        game.EndGame();
        Assert.Contains("Controls: W A S D", game.Type("click Tutorial"));
        // Scene 5 holds the tutorial, and Play from there loads scene 2, the game scene.
        Assert.Equal(5, Application.loadedLevel);
        // Seeds UnityEngine.Random before Play so the generated level comes out the same each run.
        Random.InitState(1);
        Assert.Contains("Loaded game", game.Type("click Play"));
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameEngine.mainActor);

        game.EndGame();
        // The finally block resets the flag even when the assertion throws.
        try
        {
            game.Type("click Quit");
            Assert.True(Host.HasQuit);
        }
        finally
        {
            // The stand-in stops running frames once the game quits; the other tests go on.
            Host.HasQuit = false;
        }
        Assert.Equal(0, Host.Exceptions);
    }
}
