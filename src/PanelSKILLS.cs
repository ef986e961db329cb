/*
 * Skills screen for the current active actor. Refresh puts each mapped action's icon on the button
 * matching its mapIndex and shows the first mapped action's name and description. OnButtonClick
 * shows the name and description of the action whose mapIndex equals the clicked number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelSKILLS : MonoBehaviour {

    public List<Button> buttons; //1,skillpoint, 2. 3,4,5
    public Text text_description;
    public Text text_name;

    public void Refresh()
    {
        //lay het action ra.
        Actor actor = GameEngine.turnBasedSystem.currentActiveActor;
        List<IAction> mappedActions = actor.actionHandler.GetAllMappedActions();

        // Button i gets the action with mapIndex i + 1; for example, mapIndex 3 lands on
        // buttons[2]. Only mapIndex values from 1 up to the action count are placed.
        for (int i = 0; i < mappedActions.Count; i++)
        {
            for (int j = 0; j < mappedActions.Count; j++)
            {
                if (i + 1 == mappedActions[j].mapIndex)
                {
                    buttons[i].GetComponentsInChildren<Image>()[1].sprite = mappedActions[j].GetComponent<SpriteRenderer>().sprite;
                    
                }
            }
        }

        //hien thi basic selected desc va text.
        text_name.text = mappedActions[0].Name;
        text_description.text = mappedActions[0].GetDescription();
    }

    /// <summary>
    /// cai nay ko co gi de nhat boi vi button ko phai huu dung gi.
    /// </summary>
    public void OnDoneClick()
    {
        GameEngine.UI.ActivateState<UIGamePlayState>();
    }

    /// <summary>
    /// buttonIndex is compared with mapIndex as it is; when no action matches, the texts stay
    /// unchanged.
    /// </summary>
    public void OnButtonClick(int buttonIndex)
    {
        Actor actor = GameEngine.turnBasedSystem.currentActiveActor;
        List<IAction> mappedActions = actor.actionHandler.GetAllMappedActions();
        IAction action = null;
        
        for (int i = 0; i < mappedActions.Count; i++)
        {
            if(mappedActions[i].mapIndex == buttonIndex)
            {
                action = mappedActions[i];
                break;
            }               
        }

        if (action == null)
        {
            return;
        }

        text_name.text = action.Name;
        text_description.text = action.GetDescription();

    }
}
