using UnityEngine;
using UnityEngine.UI;

public class UIInventoryState : UIState
{
    public static UIInventoryState instance;

    public PanelINVENTORY inventoryPane;

    public override void Start()
    {
        base.Start();

        instance = this;
        // Deactivating in Start leaves the pane hidden until the state is activated.
        Deactivate();
    }

    public override void Activate()
    {
        this.enabled = true;

        inventoryPane.gameObject.SetActive(true);
        inventoryPane.Refresh();
    }

    public override void Deactivate()
    {
        this.enabled = false;
        inventoryPane.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            GameEngine.UI.ActivateState<UIGamePlayState>();
        }
    }

    public void SetDescriptionLabel(string text)
    {
    }
}
