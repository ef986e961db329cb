/*
 * Action that logs a wink at the Actor passed as info and spends mana; allowed whenever not on
 * cooldown.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_Wink : IAction {

	public Action_Wink()
	{
		
	}

	public override bool CanPerform(Actor actor, object info) 
	{
		if (!CanPerform()) 
		{
			return false;
		}
		
		return true;
	}

	public override void Perform(Actor actor, object info) 
	{
		base.Perform (actor, info);
		// info must be an Actor for this cast.
		Actor target = (Actor)info;
		Debug.Log ("Winking at " + target + " :3");
		actor.stats.mana.Modify (-manaCost);

	}

	//Tool tip information
	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Winks at the target :3";
	}
}
