/*
 * A bite that attaches a new poison condition to its target, which arrives as the info object, and
 * charges the user mana.
 */
using UnityEngine;

public class Action_Snake_PoisonBite : IAction
{
    public Action_Snake_PoisonBite()
    {

    }

    public override bool CanPerform(Actor actor, object info)
    {
        return base.CanPerform(actor, info);
    }

    public override void Perform(Actor actor, object info)
    {
        Perform();

        Console.instance.WriteLine(actor.Name + " uses Poison Bite!");

        // Each poison gets a GameObject of its own because RemoveModifier destroys the modifier's
        // whole object.
        GameObject gameObjToAddModifier = new GameObject();
        Action_Poison poison = gameObjToAddModifier.AddComponent<Action_Poison>();
        poison.Clone(this);
        ((Actor)info).AddModifier(poison);

        actor.stats.mana.Modify(-manaCost);
    }

    public override string GetDescription()
    {
        return this.Name;
    }
}
