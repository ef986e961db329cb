/*
 * Starts the cooldown and then deregisters the performing actor from the engine; allowed whenever
 * not on cooldown.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_RemoveSelf : IAction {

	public Action_RemoveSelf()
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
		
		// Deregistration comes after base Perform has reset the counters.
		GameEngine.registration.DeRegisterActor(actor);
	}

	//Tool tip information
	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Winks at the target :3";
	}
}
