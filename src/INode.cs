using UnityEngine;

/// <summary>
/// A node reports only success or failure, with no running state, so each Tick must reach a result
/// before returning.
/// </summary>
public enum NodeState {
    Success,
    Failure,
}

/// <summary>
/// AddChild returns the node itself, so root.AddChild(a).AddChild(b) puts both a and b under root.
/// </summary>
public interface INode {

    /// <summary>
    /// BehaviourTree.SetRootNode calls this on the root, and each node passes it on to its children.
    /// </summary>
    /// <param name="bt"> BehaviourTree instance this node is in</param>
    void SetBT(BehaviourTree bt);

    /// <summary>
    /// Method for adding children. 
    /// </summary>
    /// <returns>It returns itself, so you can call multiple AddChild() functions with out going out to ruin your scope.</returns>
    INode AddChild(INode node);

    /// <summary>
    /// Initialize function. The parent node, or BehaviourTree.Perform for the root, calls it
    /// right before each Tick.
    /// </summary>
    void Init();

    /// <summary>
    /// Called in BehaviourTree script.
    /// </summary>
    NodeState Tick();
}
