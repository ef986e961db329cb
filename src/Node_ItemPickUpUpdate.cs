/*
 * Keeps the item pickup panel in line with the owner's tile, and succeeds once after the panel
 * reports a pickup click.
 */
using UnityEngine;

public class Node_ItemPickUpUpdate : Node_Leaf
{
	private bool moveOn;

	public Node_ItemPickUpUpdate()
	{
		PanelITEMPICKUP.del_onItemPickUp = new PanelITEMPICKUP.OnItemPickUp(OnPickUpClick);
	}

	void OnPickUpClick()
	{
		moveOn = true;
	}

	public override NodeState Tick ()
	{
		// Consumes the click flag and sets a do-nothing action, so the pickup spends the turn.
		if(moveOn)
		{
			moveOn = false;
			bt.computedAction = bt.owner.GetAction<Action_DoNothing>();
			return NodeState.Success;
		}

		// Opens the panel when it is closed and items lie here, and closes it when it is open and
		// none remain; either way the node then fails.
		bool itemOn = GameEngine.tileMap.GetItemsAt(bt.owner.transform.position).Count > 0;

		if(itemOn && !PanelITEMPICKUP.instance.isActive)
		{
			PanelITEMPICKUP.instance.Refresh();
		}

		if(!itemOn && PanelITEMPICKUP.instance.isActive)
		{
			PanelITEMPICKUP.instance.Close();
		}

		return NodeState.Failure;
	}
}
