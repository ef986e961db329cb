/*
 * AI whose tree comes from BehaviourTreeList.Condition_Fire, set after base Awake.
 */
using UnityEngine;

public class AI_Condition_Fire : AI
{
	public override void Awake()
	{
		base.Awake();
		INode rootNode = BehaviourTreeList.Condition_Fire();
		bt.SetRootNode(rootNode);
	}
}
