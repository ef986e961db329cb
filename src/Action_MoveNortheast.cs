/*
 * Steps the actor one tile diagonally, +1 on both x and y, through the actor manager, with an
 * energy cost tied to movement speed.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_MoveNortheast : IAction
{
	public Action_MoveNortheast()
	{

	}
	
	public override bool CanPerform(Actor actor, object info) 
	{
		// Only the cooldown is checked; the destination tile is not tested here.
		return CanPerform ();
	}
	
	public override void Perform(Actor actor, object info) 
	{
		base.Perform (actor, info);
		GameEngine.actors.MoveActorTo (actor, (actor.transform.position + Vector3.up + Vector3.right)); 
	}
	
	//Tool tip information
	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Moves northeast";
	}

	public override int GetEnergyCost(Actor actor)
	{
		// Movement speed 100 costs 1000 energy, and 200 costs 500.
		return (int)(1000f / (actor.GetTotalStat().movementSpeed.CurrentValue / 100f));
	}
}
