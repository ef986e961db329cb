/*
 * AI whose tree is BehaviourTreeList.Projectile_Straight_Behaviour, set after base Awake.
 */
using UnityEngine;

public class AI_Projectile_Straight: AI 
{
	public override void Awake()
	{
		base.Awake ();

		INode rootNode = BehaviourTreeList.Projectile_Straight_Behaviour ();
		
		bt.SetRootNode (rootNode);
	}
}
