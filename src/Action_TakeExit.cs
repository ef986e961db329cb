/*
 * Always-allowed action that starts its cooldown and asks the level generator to create the next
 * level.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_TakeExit : IAction
{
	public Action_TakeExit()
	{

	}

	public override bool CanPerform(Actor actor, object info)
	{
		return true;
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		// The call is made after base Perform has reset the counters.
		GameEngine.generation.CreateNextLevel ();
	}

	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Does absolutely nothing.";
	}
}
