/*
 * Gameplay HUD panel. Refresh redraws the skill buttons from the main actor's mapped actions, and
 * only while that actor has the turn. The click handlers either store the chosen skill index on
 * UIGamePlayState or switch the UI to the inventory, skills or stats state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelHUD : MonoBehaviour {

    public List<Button> list_buttons = new List<Button>();
    public Text hpText;
    public Text mpText;
    public Text hpRegen;
    public Text mpRegen;
    public Image hpBar;
    public Image mpBar;

    public void Refresh()
    {
        UpdateButtons();
    }

    public void OnSkillClick(int index)
    {
        UIGamePlayState.instance.lastChosenActionIndex = index;
    }

    public void OnInventoryClick()
    {
        GameEngine.UI.ActivateState<UIInventoryState>();
    }

    public void OnSkillsClick()
    {
        GameEngine.UI.ActivateState<UISkillsAndAttributesState>();
    }

    public void OnStatsClick()
    {
        GameEngine.UI.ActivateState<UIStatsState>();
    }
    private void UpdateButtons()
    {
        Actor currentActor = GameEngine.turnBasedSystem.currentActiveActor;
        // On other actors' turns the buttons keep whatever they last showed.
        if (currentActor != GameEngine.mainActor)
            return;

        List<IAction> mappedActions = currentActor.actionHandler.GetAllMappedActions();

        for (int i = 0; i < list_buttons.Count; i++)
        {
            // Button i shows mapped action i, so the mapped list needs at least as many entries as
            // list_buttons.
            IAction action = mappedActions[i];

            Image[] images = list_buttons[i].GetComponentsInChildren<Image>();
            // images lists the button's own Image first and its child Images after it; index 1
            // receives the action's sprite.
            images[1].sprite = action.GetComponent<SpriteRenderer>().sprite;

            list_buttons[i].GetComponentInChildren<Text>().text = string.Empty;

            // The button is greyed and disabled while the action is on cooldown, short of mana, or
            // above the actor's level.
            if (action.IsOnCooldown() || (!action.HasEnoughMana(currentActor)) || action.levelRequirement > currentActor.experience.level)
            {
                list_buttons[i].interactable = false;
                foreach (Image image in images)
                {
                    image.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
                }
            }
            else
            {
                list_buttons[i].interactable = true;
                Image[] foreImages = list_buttons[i].GetComponentsInChildren<Image>();
                foreach (Image image in foreImages)
                {
                    image.color = Color.white;
                }
            }

            // The cooldown number is written after the text was emptied above, so only actions on
            // cooldown show a count.
            if (action.IsOnCooldown())
            {
                list_buttons[i].GetComponentInChildren<Text>().text = string.Empty + action.RemainingCooldown();
            }
        }
    }
}
