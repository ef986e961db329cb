/*
 * Builds a behaviour tree for the sibling Actor; GetAction ticks it, and GetInfo then returns that
 * tick's info.
 */
using UnityEngine;

public abstract class AI : MonoBehaviour
{
	protected Actor owner;
	protected BehaviourTree bt;

	public virtual void Awake()
	{
		owner = GetComponent<Actor>();
		bt = new BehaviourTree (owner);
	}

	public IAction GetAction()
	{
		bt.Perform ();
		return bt.computedAction;
	}

	public object GetInfo()
	{
		return bt.computedInfo;
	}

}
