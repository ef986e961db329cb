/*
 * Base for childless nodes: AddChild ignores the node and returns null, and SetBT stores the tree
 * and then calls OnCreation.
 */
using UnityEngine;

public abstract class Node_Leaf : INode
{
    protected BehaviourTree bt;
    protected Node_Leaf()
    {
    }

    public abstract NodeState Tick();


    public INode AddChild(INode node)
    {
        return null;
    }

    public void SetBT(BehaviourTree bt)
    {
        this.bt = bt;
        OnCreation();

    }

	/// <summary>
	/// Runs each time SetBT is called, so a leaf can read the tree's owner and shared data here.
	/// </summary>
	virtual protected void OnCreation()
	{

	}

    public virtual void Init()
    {

    }
}
