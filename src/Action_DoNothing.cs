/*
 * Action that only starts its cooldown: it can always be chosen, changes nothing in the world, and
 * describes itself by its Name.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_DoNothing : IAction 
{

	public Action_DoNothing()
	{
		
	}

	public override bool CanPerform(Actor actor, object info) 
	{
		return true;
	}

	/// <summary>
	/// Base Perform still resets the cooldown and active-turn counters.
	/// </summary>
	public override void Perform(Actor actor, object info) 
	{
		//Don't do anything. Literally
		base.Perform (actor, info);
	}

	//Tool tip information
	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Does absolutely nothing.";
	}
}
