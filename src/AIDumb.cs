/*
 * AI whose tree is a single do-nothing node, set after base setup.
 */
using UnityEngine;

public class AIDumb : AI
{
	public override void Awake()
	{
		base.Awake ();
		
		INode rootNode = new Node_Perform_DoNothing();
		bt.SetRootNode (rootNode);
	}
}
