/*
 * Latches a click from the panel's static callback and consumes it on the next tick; assigning the
 * callback replaces any earlier one.
 */
using UnityEngine;

public class Node_IsMiddleButtonClicked : Node_Leaf
{
	private bool clicked;

	public Node_IsMiddleButtonClicked()
	{
		PanelMIDBUTTON.del_onMidClick = new PanelMIDBUTTON.OnMidButtonClick(OnClick);
	}

	void OnClick()
	{
		clicked = true;
	}

	public override NodeState Tick ()
	{
		if(clicked)
		{
			clicked = false;
			return NodeState.Success;
		}
		return NodeState.Failure;
	}
}
