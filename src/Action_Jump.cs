/*
 * Moves the caster to the position passed as info after starting the cooldown, then spends mana.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_Jump : IAction
{
	public Action_Jump()
	{
		
	}
	
	public override bool  CanPerform(Actor actor, object info)
	{
		// Only the cooldown is tested; range and whether the tile is empty are not checked here.
		return CanPerform ();
    }
	public override void  Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		// info must be a boxed Vector2 or this unboxing cast throws.
		Vector2 pos = (Vector2)info;
		GameEngine.actors.MoveActorTo (actor, pos);
		actor.stats.mana.Modify (-manaCost);
	}
	
	public override string  GetDescription()
	{
		return Constants.TEXT_COLOR_BLUE + "Cooldown: " + cooldown + " turns\n" +
			"Range: " + range + "\n" + "Mana Cost: " + manaCost + "\n\n" + 
				Constants.TEXT_COLOR_END + 
				"Nimbly jump up to " + range + " tiles away. Must jump on an empty tile.";
	}


}
