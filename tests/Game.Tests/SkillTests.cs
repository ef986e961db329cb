/*
 * Checks the player's skills from the known start of seed 1: casting from the HUD skill buttons
 * with a mouse click on a tile, mana costs, timed modifiers, burns, regeneration and the light
 * radius. Tests spawn dummies on fixed tiles of that layout and pass turns with Space. ScreenAt
 * reads the text screen, and Modifier finds an actor's modifier of a given type. Loop counts are
 * set to land just before or just after a modifier's last turn.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("game")]
public class SkillTests
{
    GameFixture game;

    public SkillTests(GameFixture game)
    {
        this.game = game;
    }

    // Seed 1 starts the player at 7,6 with floor from 7,5 up to 7,13 and from 8,6 to 11,6.
    const int SEED = 1;

    static Actor Spawn(string name, int x, int y)
    {
        Bestiary.ActorInfo info = new Bestiary.ActorInfo();
        info.actorName = name;
        info.position = new Vector2(x, y);
        return GameEngine.spawner.SpawnActor(info);
    }

    /// <summary>
    /// The character that the text screen in output draws at world tile x,y.
    /// </summary>
    static char ScreenAt(string output, int x, int y)
    {
        string[] lines = output.Replace("\r", string.Empty).Split('\n');
        // Takes the first "world from" header after stripping \r.
        int top = Array.FindIndex(lines, l => l.StartsWith("world from "));
        string[] corner = lines[top].Substring("world from ".Length).Split(',');
        int column = x - int.Parse(corner[0]);
        // The row is found as the header line plus ScreenHeight minus the tile's height above the
        // corner. For example, a corner y of 0 and a tile y of 6 read line top + ScreenHeight - 6.
        string row = lines[top + Host.ScreenHeight - (y - int.Parse(corner[1]))];
        // A tile past the end of its row reads as a space instead of throwing.
        return column < row.Length ? row[column] : ' ';
    }

    static T Modifier<T>(Actor actor) where T : IAction
    {
        // Find returns null when no modifier of type T is active, and the tests rely on that for
        // Assert.Null.
        return actor.modifiers.Find(m => m is T) as T;
    }

    [Fact]
    public void FireballFromTheHudFliesToItsTileAndHitsWhatItMeets()
    {
        game.NewGame(SEED);
        Actor dummy = Spawn("Dummy", 10, 6);

        // Clicking Skill8 starts aiming, which draws '+' between the player and the dummy.
        string aiming = game.Type("click Skill8");
        Assert.Equal('+', ScreenAt(aiming, 9, 6));

        string cast = game.Type("mouse 11 6");
        Assert.Contains("Player casts Fireball!", cast);
        Assert.Contains("MP: 60/65", cast);
        // Once the spell is cast, the aim mark is gone and the cell shows floor again.
        Assert.Equal('.', ScreenAt(cast, 9, 6));
        // Skill8's button is list_buttons[7]. It stays non-interactable until the check further
        // down shows it usable again.
        Assert.False(UIGamePlayState.instance.panelHUD.list_buttons[7].interactable);
        Assert.Contains("No active, interactable button named Skill8.", game.Type("click Skill8"));

        string flight = string.Empty;
        // Turns pass until the dummy's life leaves its full 30, at most 4 of them.
        for (int turn = 0; turn < 4 && dummy.stats.life.Current == 30; turn++)
        {
            flight += game.Type("Space");
        }
        Assert.Contains("Player hits Dummy for", flight);
        // A life of 20 to 24 means the fireball dealt 6 to 10 damage.
        Assert.InRange(dummy.stats.life.Current, 20, 24);
        Assert.DoesNotContain(GameEngine.registeredActors, a => a.Name == "Fireball");
        Assert.True(UIGamePlayState.instance.panelHUD.list_buttons[7].interactable);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void JumpAndJuggernautTakeTheirManaCost()
    {
        game.NewGame(SEED);
        game.Type("click Skill2");
        string jump = game.Type("mouse 7 9");
        // Jump lands on the clicked tile 7,9, which lies on the floor column noted for seed 1.
        Assert.Equal(new Vector3(7, 9, 0), GameEngine.mainActor.transform.position);
        // 65 - 5 and the 1.05 regained at the turn end.
        Assert.Contains("MP: 61/65", jump);
        Assert.Contains("MP: 52/65", game.Type("click Skill3"));
    }

    [Fact]
    public void BurningEuphoriaEndsAfterItsDuration()
    {
        game.NewGame(SEED);
        Actor player = GameEngine.mainActor;

        game.Type("click Skill7");
        Assert.NotNull(Modifier<Action_BurningEuphoria>(player));
        // Cast on the first of its 5 turns.
        for (int turn = 2; turn < 5; turn++)
        {
            game.Type("Space");
        }
        Assert.NotNull(Modifier<Action_BurningEuphoria>(player));
        game.Type("Space");
        Assert.Null(Modifier<Action_BurningEuphoria>(player));
    }

    [Fact]
    public void SearBurnsOverTurnsAndHotFootSpeedsUpUntilTheyEnd()
    {
        game.NewGame(SEED);
        Actor player = GameEngine.mainActor;
        Actor dummy = Spawn("Dummy", 9, 6);
        game.Type("Space");

        game.Type("click Skill4");
        game.Type("mouse 9 6");
        Assert.NotNull(Modifier<Action_Burn>(dummy));
        Assert.Equal(Color.red, dummy.GetComponent<SpriteRenderer>().color);

        game.Type("click Skill6");
        // Hot Foot raises movement speed from 100 to 200.
        Assert.Equal(200, player.GetTotalStat().movementSpeed.CurrentValue);
        // Two steps take one turn: the mana regained once a turn shows it.
        float mana = player.stats.mana.Current;
        game.Type("W");
        game.Type("S");
        // Two steps at double speed take one turn, so mana rises by exactly one regeneration of
        // 1.05, compared to 3 decimal places.
        Assert.Equal(mana + 1.05f, player.stats.mana.Current, 3);

        for (int turn = 0; turn < 5; turn++)
        {
            game.Type("Space");
        }
        // 14 burning damage over 7 turns, then the burn and the tint are gone.
        Assert.Null(Modifier<Action_Burn>(dummy));
        // 30 life minus 14 burning damage leaves 16.
        Assert.Equal(16, dummy.stats.life.Current, 3);
        Assert.Equal(Color.white, dummy.GetComponent<SpriteRenderer>().color);
        Assert.Null(Modifier<Action_SpeedIncrease>(player));
        Assert.Equal(100, player.GetTotalStat().movementSpeed.CurrentValue);
    }

    [Fact]
    public void AKillBySearGivesExperience()
    {
        game.NewGame(SEED);
        Actor dummy = Spawn("Dummy", 9, 6);
        // Taking 10 life first leaves 20, so the two casts of Sear and the turns between them kill
        // the dummy.
        dummy.stats.life.Modify(-10);
        game.Type("click Skill4");
        game.Type("mouse 9 6");
        for (int turn = 0; turn < 3; turn++)
        {
            game.Type("Space");
        }
        game.Type("click Skill4");
        Assert.Contains("Dummy was killed.", game.Type("mouse 9 6"));
        // The kill by Sear credits the same 5 experience that a melee kill of a dummy gives on the
        // stats screen.
        Assert.Equal(5, GameEngine.mainActor.experience.exp);
    }

    [Fact]
    public void ModifierEndingOnTheSameTurnAsAnotherKeepsItsDuration()
    {
        game.NewGame(SEED);
        Actor player = GameEngine.mainActor;

        // Fire Hands ends on the turn end that is Hot Foot's fourth.
        game.Type("click Skill5");
        game.Type("click Skill6");
        for (int turn = 2; turn < 5; turn++)
        {
            game.Type("Space");
        }
        Assert.Null(Modifier<Action_FireDamageByFireHands>(player));
        Assert.NotNull(Modifier<Action_SpeedIncrease>(player));
        game.Type("Space");
        Assert.Null(Modifier<Action_SpeedIncrease>(player));
    }

    [Fact]
    public void LifeAndManaRegenerateEachTurnOnTheHud()
    {
        game.NewGame(SEED);
        PanelHUD hud = UIGamePlayState.instance.panelHUD;
        GameEngine.mainActor.stats.life.Modify(-20);

        string cast = game.Type("click Skill5");
        // 85 + 0.55 life and 65 - 10 + 1.05 mana after the turn.
        Assert.Contains("HP: 86/105", cast);
        Assert.Contains("MP: 56/65", cast);
        // The bars use the exact values, 85.55 and 56.05, while the text rounds them to 86 and 56.
        Assert.Equal(85.55f / 105, hud.hpBar.fillAmount, 3);
        Assert.Equal(56.05f / 65, hud.mpBar.fillAmount, 3);

        game.Type("Space");
        string rest = game.Type("Space");
        // Two more turns give 85.55 + 1.1 = 86.65 life, shown as 87, and 56.05 + 2.1 = 58.15 mana,
        // shown as 58.
        Assert.Contains("HP: 87/105", rest);
        Assert.Contains("MP: 58/65", rest);
        Assert.Equal("+ 0.55", hud.hpRegen.text);
        Assert.Equal("+ 1.05", hud.mpRegen.text);
    }

    [Fact]
    public void OnlyWhatIsWithinTheLightRadiusIsShown()
    {
        string start = game.NewGame(SEED);
        // Far tiles were never seen: the text screen leaves them blank.
        Assert.Equal(' ', ScreenAt(start, 7, 0));
        // Tiles that were never seen are also tinted black.
        Assert.Equal(Color.black, GameEngine.tileMap.GetGeometryAt(7, 0).GetComponent<SpriteRenderer>().color);
        Actor dummy = Spawn("Dummy", 7, 13);

        string away = game.Type("S");
        // S moves the player from 7,6 to 7,5, which puts the dummy at 7,13 eight cells away. That
        // is past the light radius of 7, so its sprite is fully transparent.
        Assert.Equal(new Vector3(7, 5, 0), GameEngine.mainActor.transform.position);
        Assert.Equal(0, dummy.GetComponent<SpriteRenderer>().color.a);
        Assert.NotEqual('d', ScreenAt(away, 7, 13));

        string near = game.Type("W");
        // Back at 7,6 the dummy is seven cells away, within the radius, and is drawn as 'd'.
        Assert.Equal('d', ScreenAt(near, 7, 13));

        string awayAgain = game.Type("S");
        Assert.NotEqual('d', ScreenAt(awayAgain, 7, 13));
    }
}
