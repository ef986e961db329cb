using System.Collections.Generic;
using UnityEngine;
using Xunit;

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
        for (int i = 0; i < 300; i++)
        {
            Item ring = GameEngine.spawner.SpawnItemOfName("Ring", spot, 0, 100, 0, 1, 4);
            names.Add(ring.fullName);
            GameEngine.items.DestroyItem(ring);
        }
        // At level 4 the strength, intelligence and life suffix families fit their tiers 0, 1
        // and 3; tier 2 ("Might", "Brilliance", "the Fox") is a level 6 tier.
        Assert.DoesNotContain(names, name => name.Contains("Might") || name.Contains("Brilliance") || name.Contains("the Fox"));
        Assert.Contains(names, name => name.Contains("the Ox") || name.Contains("Sorcery") || name.Contains("the Hope"));
        Assert.Equal(0, Host.Exceptions);
    }
}
