/*
 * Base for nodes wrapping exactly one child; a later AddChild replaces it, and SetBT needs a child
 * already set.
 */
using UnityEngine;

public abstract class Node_Decorator : INode
{
    protected INode child;
    protected BehaviourTree bt;

    public abstract void Init();
    public abstract NodeState Tick();

    public INode AddChild(INode node)
    {
        this.child = node;
        return node;
    }

    public void SetBT(BehaviourTree bt)
    {
        this.bt = bt;
        child.SetBT(bt);

    }
}
