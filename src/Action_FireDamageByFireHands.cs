/*
 * Modifier placed by Action_FireHands; performing it does nothing, and it only counts its turns
 * until it removes itself.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Action_FireDamageByFireHands : IAction
{
	public Action_FireDamageByFireHands()
	{
		isActive = true;
		Name = "Condition_FireHands";
	}
	
	public override bool CanPerform(Actor actor, object info)
	{
		return true;
	}
	
	public override void Perform(Actor actor, object info)
	{
		
	}
	
	public override string GetDescription()
	{
		return "Your hands are on fire!";
	}
	
	public override void OnTurnEnd(Actor me)
	{
		
		// Unlike Action_Burn there is no isActive check, so every turn end counts down and may
		// remove it.
		base.OnTurnEnd (me);
		turnsActiveCount++;

		if (RemainingModifierTurns () == 0) 
		{
			me.RemoveModifier(this);
		}
	}
}
