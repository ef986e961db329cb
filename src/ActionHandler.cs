/*
 * Collects every IAction on this object and its children in Awake, sorts them, and maps each
 * action's concrete type to its index in the sorted list. Lookups by type, by index or by action
 * instance all read that list, so they only work after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionHandler : MonoBehaviour
{
    public List<IAction> bufferActions = new List<IAction>();
    Dictionary<System.Type, int> actionDictionary = new Dictionary<System.Type, int>();

    void Awake()
    {
        IAction[] actions = GetComponentsInChildren<IAction>();

        for (int i = 0; i < actions.Length; i++)
        {
            // An unset map index of zero becomes 50, which keeps the action out of
            // GetAllMappedActions, since only indices below 12 count as mapped.
            if (actions[i].mapIndex == 0)
            {
                actions[i].mapIndex = 50;
            }
            AddAction(actions[i]);
        }

        bufferActions.Sort();

        for (int i = 0; i < bufferActions.Count; i++)
        {
            // The map is keyed by concrete type, so two actions of the same type make Add throw
            // here.
            actionDictionary.Add(bufferActions[i].GetType(), i);
        }

    }

    void AddAction(IAction action)
    {
        bufferActions.Add(action);
    }

    public T GetAction<T>() where T : IAction
    {
        int index;
        if (actionDictionary.TryGetValue(typeof(T), out index))
        {
            return bufferActions[index] as T;
        }
        return null;
    }

    public IAction GetAction(int index)
    {
        if (index < 0 || index >= bufferActions.Count)
        {
            throw new System.Exception("Attempted to get an action outside of boundary");
        }
        return bufferActions[index];
    }

    public int GetActionIndex(IAction action)
    {
        int index;
        if(actionDictionary.TryGetValue(action.GetType(), out index))
        {
            return index;
        }
        return -1;
    }

    public List<IAction> GetAllMappedActions()
    {
        List<IAction> MappedActions = new List<IAction>();

        for (int i = 0; i < bufferActions.Count; i++)
        {
            if (bufferActions[i].mapIndex < 12)
            {
                MappedActions.Add(bufferActions[i]);
            }
        }

        return MappedActions;
    }
}
