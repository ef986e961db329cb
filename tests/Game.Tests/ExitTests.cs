/*
 * Plays a seeded game through its level exits. A helper strikes any actor on the exit tile with a
 * huge blow, moves the player onto the exit and spends a turn with Space. The tests check the
 * level counter, the story text, the final scene and a new game starting again at level 1. A
 * second test draws eight actors from the bestiary tagged Bestiary2 before descending.
 */
using UnityEngine;
using Xunit;

[Collection("game")]
public class ExitTests
{
    GameFixture game;

    public ExitTests(GameFixture game)
    {
        this.game = game;
    }

    static string StandOnExitAndPressSpace(GameFixture game)
    {
        // The cave 2 boss guards the exit.
        Vector2 exit = GameEngine.tileMap.GetToNext().position;
        // Any actor on the exit tile takes a 100000 physical blow before the player is moved
        // there.
        Actor guard = GameEngine.tileMap.GetActorAt((int)exit.x, (int)exit.y);
        if (guard != null)
        {
            Stat blow = new Stat();
            blow.damagePhysical.min = blow.damagePhysical.max = 100000;
            CombatSystem.Perform(guard, blow, 0);
        }
        GameEngine.actors.MoveActorTo(GameEngine.mainActor, GameEngine.tileMap.GetToNext().position);
        // Space on the exit tile moves the game to the next level, and the returned text holds
        // that step's log and screen.
        return game.Type("Space");
    }

    [Fact]
    public void ExitsLeadThroughTheFourLevelsAndOut()
    {
        game.NewGame(5);
        // Off the exit, Space only spends the turn.
        Vector3 start = GameEngine.mainActor.transform.position;
        game.Type("Space");
        Assert.Equal(1, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Equal(start, GameEngine.mainActor.transform.position);

        string output = StandOnExitAndPressSpace(game);
        Assert.Equal(2, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Contains("As you climb down the ladder", output);
        output = StandOnExitAndPressSpace(game);
        Assert.Equal(3, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Contains("no longer the same", output);
        output = StandOnExitAndPressSpace(game);
        Assert.Equal(4, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Contains("Someone is here.", output);
        output = StandOnExitAndPressSpace(game);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Contains("You got out!", output);
        game.Type("click MainMenu");
        output = game.Type("click Play");
        Assert.Contains("While walking home", output);
        Assert.Equal(1, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void ALevelWhoseBestiaryIsSpentIsStillBuilt()
    {
        game.NewGame(5);
        Bestiary bestiary = GameObject.FindWithTag("Bestiary2").GetComponent<Bestiary>();
        for (int i = 0; i < 8; i++)
            bestiary.GetRandomActor();
        // The count is taken after the draws, so the test fails only on exceptions raised while
        // the next level is built.
        int exceptions = Host.Exceptions;
        string output = StandOnExitAndPressSpace(game);
        Assert.Equal(2, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Contains("As you climb down the ladder", output);
        Assert.Equal(exceptions, Host.Exceptions);
    }
}
