/*
 * Holds one root node, its owning Actor and a keyed store shared by all nodes; each Perform clears
 * the previous result, initializes and ticks the root, and leaves the chosen action and its info
 * in computedAction and computedInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class BehaviourTree 
{
	public class SharedData
	{
		private Dictionary<Constants.NodeVariables, object> sharedData = new Dictionary<Constants.NodeVariables, object>();
		public SharedData()
		{

		}

		/// <summary>
		/// Overwrites any value already stored under the key, keeping one entry per key.
		/// </summary>
		public void Set(Constants.NodeVariables key, object obj)
		{
			if (sharedData.ContainsKey (key))
			{
				sharedData.Remove(key);
			}
			sharedData.Add (key, obj);
		}

		/// <summary>
		/// A missing key yields default(T), such as null or 0; a stored value of another type makes
		/// the cast throw.
		/// </summary>
		public T Get<T>(Constants.NodeVariables key)
		{
			object obj;
			if (sharedData.TryGetValue(key, out obj))
			{
				return (T)obj;
			}
			return default(T);
		}
	}
	
	public SharedData data;
	public IAction computedAction;
	public object computedInfo;
	public INode rootNode;
	public Actor owner;

	public BehaviourTree()
	{
		data = new SharedData ();
	}

	public BehaviourTree(Actor owner)
	{
		this.owner = owner;
		data = new SharedData ();
	}

	public void SetOwner(Actor owner)
	{
		this.owner = owner;
	}

	public void SetRootNode(INode rootNode)
	{
		// SetBT propagates only to children already attached, so set the root after the whole node
		// tree is built.
		this.rootNode = rootNode;
		this.rootNode.SetBT (this);
	}

	public NodeState Perform()
	{
		// Cleared first, so a tick in which no node picks an action leaves both null.
		computedAction = null;
		computedInfo = null;
		rootNode.Init ();
		return rootNode.Tick ();
	}

	public NodeState Perform(Actor owner)
	{
		// Rebinds the owner before ticking, so one tree can be run for different actors.
		SetOwner (owner);

		computedAction = null;
		computedInfo = null;
		rootNode.Init ();
		return rootNode.Tick ();
	}
}
