/*
 * Collects the current active actor's mappable actions for a two-tab skills view: tab 0 takes
 * activated actions and tab 1 takes passive ones. Enabling the component and switching tabs each
 * clear lastTouchedAction and rebuild the lists from the actor's bufferActions.
 */
using UnityEngine;
using System.Collections.Generic;

public class TabbedSkills : MonoBehaviour
{
    private List<IAction> activeActions = new List<IAction>();
    private List<IAction> passiveActions = new List<IAction>();

    public IAction lastTouchedAction;

    private int tabIndex = 0;

	private void Start()
    {
	}
	
	private void OnEnable()
    {
        lastTouchedAction = null;

        UpdateSkills();
    }

    private void UpdateSkills()
    {
        // Both lists are cleared on every rebuild, so only the selected tab's list has entries
        // afterwards; with no active actor both stay empty.
        activeActions.Clear();
        passiveActions.Clear();
        Actor player = GameEngine.turnBasedSystem.currentActiveActor;

        if (player == null)
            return;

        // Counts the actions placed in the selected tab, in bufferActions order.
        int skillSlotIndex = 0;

        if (tabIndex == 0)
        {
            for (int i = 0; i < player.actionHandler.bufferActions.Count; i++)
            {
                IAction action = player.actionHandler.bufferActions[i];

                // Actions with canBeMapped false never appear in either tab.
                if (action.useMode == IAction.UseMode.Activated && action.canBeMapped)
                {
                    activeActions.Add(action);
                    skillSlotIndex++;
                }
            }
        }

        if (tabIndex == 1)
        {
            for (int i = 0; i < player.actionHandler.bufferActions.Count; i++)
            {
                IAction action = player.actionHandler.bufferActions[i];

                if (action.useMode == IAction.UseMode.Passive && action.canBeMapped)
                {
                    passiveActions.Add(action);
                    skillSlotIndex++;
                }
            }
        }

        for (int i = skillSlotIndex; i < 15; i++)
        {
        }

    }
	
    public void OnActiveTab()
    {
        lastTouchedAction = null;
        tabIndex = 0;
        UpdateSkills();
    }

    public void OnPassiveTab()
    {
        lastTouchedAction = null;
        tabIndex = 1;
        UpdateSkills();
    }

    public void OnSkillButtonClick(GameObject button)
    {
    }
}
