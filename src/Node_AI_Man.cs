/*
 * Sets a do-nothing action and always reports failure to its parent.
 */
using UnityEngine;

public class Node_AI_Man : Node_Leaf
{
    public Node_AI_Man()
    {

    }

    public override NodeState Tick()
    {
        	bt.computedAction = bt.owner.GetAction<Action_DoNothing>();
            return NodeState.Failure;
    }
}
