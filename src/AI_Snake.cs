/*
 * AI whose tree is the improved enemy chase built around Node_AI_Snake.
 */
using UnityEngine;

public class AI_Snake : AI 
{
	public override void Awake()
	{
		base.Awake ();
		
		INode rootNode = BehaviourTreeList.ImprovedEnemyChase(new Node_AI_Snake());
		
		bt.SetRootNode (rootNode);
	}
}
