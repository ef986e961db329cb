using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Turns, bump attacks, monsters, experience and death, played from the menu on seed 4. There the
/// player starts at (7,6) with floor above (7,7), a straight floor line to the right up to (15,6)
/// and below down to (7,1), and no monster within sight.
/// </summary>
[Collection("game")]
public class CombatTests
{
    const int SEED = 4;
    static readonly Vector3 UP = new Vector3(0, 1, 0), RIGHT = new Vector3(1, 0, 0);

    GameFixture game;

    public CombatTests(GameFixture game)
    {
        this.game = game;
    }

    static Actor Player
    {
        get { return GameEngine.mainActor; }
    }

    /// <summary>
    /// Spawns a monster through the game's spawner on the floor tile at the given offset from the
    /// player.
    /// </summary>
    static Actor Spawn(string name, Vector3 offset)
    {
        Vector3 at = Player.transform.position + offset;
        Assert.True(GameEngine.tileMap.IsTileWalkable((int)at.x, (int)at.y));
        Bestiary.ActorInfo info = new Bestiary.ActorInfo();
        info.actorName = name;
        info.position = at;
        return GameEngine.spawner.SpawnActor(info);
    }

    static float Distance(Actor monster)
    {
        return (monster.transform.position - Player.transform.position).magnitude;
    }

    /// <summary>
    /// Types the key until the monster is dead; returns all that was shown.
    /// </summary>
    string AttackUntilDead(Actor monster, string key)
    {
        string output = string.Empty;
        for (int i = 0; i < 20 && !monster.stats.life.ReachedMin(); i++)
        {
            output += game.Type(key);
        }
        Assert.True(monster.stats.life.ReachedMin());
        return output;
    }

    [Fact]
    public void MonstersActAfterEachPlayerActionByItsEnergyCost()
    {
        game.NewGame(SEED);
        Spawn("Dummy", UP);
        Actor snake = Spawn("Snake", RIGHT * 5);
        // The snake joins the turn order during this turn, so it has not gathered enough energy
        // to act yet.
        game.Type("Space");
        Assert.Equal(5, Distance(snake));

        // An attack at attack speed 100 takes a full turn: the snake moves once.
        game.Type("W");
        Assert.Equal(4, Distance(snake));

        // At attack speed 200 two attacks take one turn between them.
        Player.stats.attackSpeed.current = 200;
        game.Type("W");
        Assert.Equal(3, Distance(snake));
        game.Type("W");
        Assert.Equal(3, Distance(snake));

        // At movement speed 200 the snake moves twice in one wait.
        snake.stats.movementSpeed.current = 200;
        game.Type("Space");
        Assert.Equal(1, Distance(snake));
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void MovingIntoAMonsterAttacksItUntilItDiesAndDropsWhatItCarried()
    {
        game.NewGame(SEED);
        Actor snake = Spawn("Snake", RIGHT);
        Item ring = GameEngine.itemSystem.RequestItem("Ring", snake.transform.position, 0, 0, 0, 1, 1);
        snake.inventory.AddItem(ring);
        UnityEngine.UI.Image lifeBar = snake.lifeBar.GetComponentInChildren<UnityEngine.UI.Image>();

        string first = game.Type("D");
        Assert.Equal(new Vector3(7, 6, 0), Player.transform.position);
        Assert.Matches("Player (hits|CRITS) Snake for|Player missed!|Snake dodged!|Snake blocks!", first);
        string output = first + AttackUntilDead(snake, "D");

        Assert.Matches(new Regex("Player (hits|CRITS) Snake for [0-9.]+ physical damage[^\n]*\n(.*\n)*CombatLabel\\(Clone\\): [0-9]"), output);
        Assert.True(lifeBar.fillAmount <= 0);
        Assert.Contains("Snake was killed.", output);
        Assert.Equal(20, Player.experience.exp);
        // The ring lies where the snake died, and shows there.
        Assert.Contains(ring, GameEngine.tileMap.GetItemsAt(8, 6));
        Assert.Contains("\n         #@=", output);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void StrengthAddsItsDamageBonusOnce()
    {
        game.NewGame(SEED);
        Actor dummy = Spawn("Dummy", RIGHT);
        Player.stats.accuracy.current = 100;
        Player.stats.criticalChance.current = 0;
        Player.inventory.UnEquipItem(Player.inventory.GetAllEquippedItems()[0]);
        Player.stats.damagePhysical.min = Player.stats.damagePhysical.max = 10;
        game.Type("D");
        // Strength 5 adds 5 percent.
        Assert.Equal(30 - 10.5f, dummy.stats.life.Current, 3);
    }

    [Fact]
    public void BattyBiteStealsLifeOnlyOnAHit()
    {
        game.NewGame(SEED);
        Player.stats.dexterity.current = 0;
        Actor batty = Spawn("Batty", RIGHT);
        batty.stats.life.Modify(-15);
        batty.stats.accuracy.current = 100;
        for (int turn = 0; turn < 5; turn++)
        {
            game.Type("Space");
        }
        // A bite has hit and stolen life.
        float life = batty.stats.life.Current;
        Assert.True(life > 5);

        // Every later blow misses, so the bites that follow steal nothing.
        batty.stats.accuracy.current = 0;
        string output = string.Empty;
        for (int turn = 0; turn < 12; turn++)
        {
            output += game.Type("Space");
        }
        Assert.Contains("Batty uses Bite!\n  Batty missed!", output);
        Assert.Equal(life, batty.stats.life.Current);
    }

    [Fact]
    public void MonstersThatSeeThePlayerComeAndAttackAndTheDummyDoesNothing()
    {
        // Each stands at the edge of its light radius; the player dodges every blow.
        string[] names = { "Batty", "Snake", "Bull" };
        string[] attacks = { "Batty uses Bite!", "Snake uses Poison Bite!", "Player dodged!" };
        int[] radius = { 5, 5, 6 };
        for (int m = 0; m < names.Length; m++)
        {
            game.NewGame(SEED);
            Player.stats.dexterity.current = 100;
            Actor dummy = Spawn("Dummy", -UP * 2);
            Actor monster = Spawn(names[m], RIGHT * radius[m]);
            string output = string.Empty;
            bool poisoned = false;
            for (int turn = 0; turn < 15 && !(output.Contains(attacks[m]) && (m != 1 || poisoned)); turn++)
            {
                float life = Player.stats.life.Current;
                bool bitten = Player.HasModifier<Action_Poison>();
                output += game.Type("Space");
                if (bitten)
                {
                    // The bite's poison tints the player green and hurts on the following turn.
                    Assert.Equal(Color.green, Player.GetComponent<SpriteRenderer>().color);
                    Assert.True(Player.stats.life.Current < life);
                    poisoned = true;
                }
            }
            Assert.Equal(1, Distance(monster));
            Assert.Contains(attacks[m], output);
            Assert.True(m != 1 || poisoned);
            Assert.Equal(new Vector3(7, 4, 0), dummy.transform.position);
            Assert.DoesNotContain("Dummy", output);
        }
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void KillsGiveExperienceAndCrossingAThresholdLevelsUp()
    {
        game.NewGame(SEED);
        Player.stats.damagePhysical.min = Player.stats.damagePhysical.max = 100;

        string output = AttackUntilDead(Spawn("Snake", RIGHT), "D");
        Assert.Contains("Snake was killed.", output);
        Assert.Equal(20, Player.experience.exp);
        Assert.Equal(1, Player.experience.level);
        Assert.DoesNotContain("reached level", output);

        // The bull's 40 takes the player past 40, the threshold of level 2.
        output = AttackUntilDead(Spawn("Bull", RIGHT), "D");
        Assert.Equal(60, Player.experience.exp);
        Assert.Equal(2, Player.experience.level);
        Assert.Contains("Player reached level 2!", output);
        Assert.Contains("CombatLabel(Clone): LV up!", output);
        Assert.Equal(7, Player.stats.strength.current);
        Assert.Equal(7, Player.stats.dexterity.current);
        Assert.Equal(7, Player.stats.vitality.current);
        Assert.Equal(7, Player.stats.intelligence.current);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void DeathLeadsToTheMenuAndANewGameOrQuitsAndEscapeQuits()
    {
        string output = Die();
        Assert.Contains("Loaded death!", output);
        Assert.Contains("Death: You died.", output);

        Assert.Contains("Title: Into the caves", game.Type("click MainMenu"));
        Assert.Equal(1, Application.loadedLevel);
        game.Type("click Play");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(new Vector3(7, 6, 0), Player.transform.position);
        Assert.True(Player.stats.life.ReachedMax());

        try
        {
            game.Type("Escape");
            Assert.True(Host.HasQuit);
            Host.HasQuit = false;

            Die();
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

    /// <summary>
    /// A new game where a bull beside the player hits it at 1 life until the death scene loads.
    /// </summary>
    string Die()
    {
        game.NewGame(SEED);
        Spawn("Bull", RIGHT);
        Player.stats.life.Set(1, Player.stats.life.Max);
        string output = string.Empty;
        for (int i = 0; i < 10 && Application.loadedLevel == 2; i++)
        {
            output += game.Type("Space");
        }
        Assert.Equal(3, Application.loadedLevel);
        return output;
    }
}
