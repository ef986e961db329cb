/*
 * Base for nodes with an ordered child list; SetBT hands the tree to this node and to every child
 * already added.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Node_Composite : INode 
{
	protected BehaviourTree bt;
	protected List<INode> children = new List<INode>();

	public abstract void Init();
	public abstract NodeState Tick();

	/// <summary>
	/// Returns the added child so nested trees can be built in chained calls.
	/// </summary>
	public INode AddChild(INode node)
	{
		children.Add(node);
		return node;
	}

	public void SetBT(BehaviourTree bt)
	{
		this.bt = bt;
		for (int i = 0; i < children.Count; ++i)
		{
			children[i].SetBT(bt);
		}
	}
}
