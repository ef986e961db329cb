/*
 * Always-allowed action that logs the pickup by the item's full name and hands the item to the
 * item manager for the actor.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class Action_PickUpItem : IAction
{
	public Action_PickUpItem()
	{
	}

	public override bool CanPerform(Actor actor, object info)
	{
		return true;
	}

	public override void Perform(Actor actor, object info)
	{
		base.Perform (actor, info);
		
		// info must be an Item for this cast.
		Item item = (Item)info;
		Console.instance.WriteLine ("You have picked up " + item.fullName);
		GameEngine.items.ItemPickUp (actor, item);
	}

	public override string GetDescription()
	{
		return Name + "\n\n" +
			"Does absolutely nothing.";
	}
}
