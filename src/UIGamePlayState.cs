/*
 * Gameplay screen state that drives the turn system once per frame and turns player input into
 * actions. Update switches on the last TurnState: most states just run another game step, and a
 * dead main player ends the run. NeedsUserInput runs the player behaviour tree until it produces
 * an action, then checks that action and hands it to the active actor on the following frame.
 * Activate and Deactivate show or hide the HUD, the middle button panel and the minimap, and the
 * camera eases toward the actor whose input is awaited.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGamePlayState : UIState
{
    public static UIGamePlayState instance;

    public float cameraInterpolationSpeed;
    public Camera mainCamera;

    public PanelHUD panelHUD;
    public ModifierPane modifierPane;

    public ActionBar ui_action_bar;

    public GameObject panel_itemPickup;

    private Actor currentActor;

    /// <summary>
    /// Given the player behaviour in Start and run on each input frame against currentActor.
    /// </summary>
    private BehaviourTree tree_manualActor = new BehaviourTree();
    /// <summary>
    /// Set after each handed-over action so the HUD is refreshed once per input wait, not every
    /// frame.
    /// </summary>
    private bool needsToUpdateUI = true;
    public override void Start()
    {
        base.Start();

        instance = this;

        // The HUD stays hidden until Activate shows it.
        panelHUD.gameObject.SetActive(false);

        tree_manualActor.SetRootNode(BehaviourTreeList.PlayerBehaviour());
    }

    public override void Activate()
    {
        this.enabled = true;

        PanelMIDBUTTON.instance.gameObject.SetActive(true);
        OnSceneChange.instance.miniMap.SetActive(true);
        
        panelHUD.gameObject.SetActive(true);
        // Deactivate hid the pick-up panel but left it marked open; closing it lets play show it again.
        panel_itemPickup.GetComponent<PanelITEMPICKUP>().Close();
    }

    public override void Deactivate()
    {
        this.enabled = false;

        PanelMIDBUTTON.instance.gameObject.SetActive(false);
        OnSceneChange.instance.miniMap.SetActive(false);

        panelHUD.gameObject.SetActive(false);

        panel_itemPickup.SetActive(false);
    }

    private IAction actionToPerform;
    private object infoForAction;
    
    /// <summary>
    /// -1 means no action index is chosen; it is reset whenever a pending action is checked.
    /// </summary>
    public int lastChosenActionIndex = -1;

    /// <summary>
    /// Defaults to NotYetPerformed, so the first Update runs a game step.
    /// </summary>
    private TurnBasedSystem.TurnState lastTurnState;

    private void Update()
    {
        MoveCamera();

        switch(lastTurnState)
        {
            case TurnBasedSystem.TurnState.MainPlayerDied:
                // A dead main player notifies GameEngine, loads the scene at build index 3 and
                // hides the console; the state goes back to NotYetPerformed so a later Update
                // starts again with a game step.
                GameEngine.OnPlayerDeath();
                Application.LoadLevel(3);
                Console.instance.Hide();
                lastTurnState = TurnBasedSystem.TurnState.NotYetPerformed;
                break;

            case TurnBasedSystem.TurnState.NotYetPerformed:
            case TurnBasedSystem.TurnState.NeedsAnimationTime:
            case TurnBasedSystem.TurnState.TurnElapsed:
            case TurnBasedSystem.TurnState.MiniTurnElapsed:
                // Any non-input state just advances the game again, and the returned state picks
                // the branch for the next frame.
                lastTurnState = GameEngine.PerformGameStep();

                break;
            case TurnBasedSystem.TurnState.NeedsUserInput:
                if (actionToPerform == null)
                {
                    if (needsToUpdateUI)
                    {
                        // currentActor is set only here, so the camera and HUD follow the actor
                        // whose input was last awaited.
                        currentActor = GameEngine.turnBasedSystem.currentActiveActor;
                        UpdateUI();
                        panelHUD.Refresh();
                        needsToUpdateUI = false;
                    }
                    
                    //only for PC
                    PollForUserInputPC();

                    // If the tree leaves computedAction null, the next frame runs this branch
                    // again.
                    tree_manualActor.Perform(currentActor);

                    actionToPerform = tree_manualActor.computedAction;

                    infoForAction = tree_manualActor.computedInfo;

                }
                else
                {
                    // The action is checked one frame after it was chosen; if it cannot be
                    // performed it is dropped and the tree runs again on the next frame.
                    if (!actionToPerform.CanPerform(currentActor, infoForAction))
                    {
                        actionToPerform = null;
                        infoForAction = null;
                        ResetLastChosenActionIndex();
                        break;
                    }
                    ResetLastChosenActionIndex();

                    // The action is set on the actor paused in the turn system before stepping, so
                    // the resumed turn performs it.
                    GameEngine.turnBasedSystem.currentActiveActor.SetAction(actionToPerform, infoForAction);
                    actionToPerform = null;
                    infoForAction = null;

                    needsToUpdateUI = true;

                    lastTurnState = GameEngine.PerformGameStep();
                }

                break;
        }
    }

    private void MoveCamera()
    {
        if (currentActor != null)
        {
            // Lerp clamps its factor to 0..1; with speed 5 at 60 frames per second each frame
            // covers about 8% of the remaining distance, and the camera sits 10 units back on z.
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, currentActor.transform.position - new Vector3(0, 0, 10), cameraInterpolationSpeed * Time.deltaTime);
        }
    }
    
    private void UpdateUI()
    {
        Stat stat = currentActor.GetTotalStat();

        panelHUD.hpBar.fillAmount = stat.life.Ratio;
        panelHUD.mpBar.fillAmount = stat.mana.Ratio;

        // Current values are rounded to whole numbers, so a life of 37.6 out of 50 shows "38/50".
        panelHUD.hpText.text = Mathf.RoundToInt(stat.life.Current) + "/" + stat.life.Max;
        panelHUD.mpText.text = Mathf.RoundToInt(stat.mana.Current) + "/" + stat.mana.Max;

        string hpPerTurnString = string.Empty;
        // A positive rate gets a "+ " prefix, a negative one keeps its own minus sign, and zero
        // shows nothing; 1.256 becomes "+ 1.26" and -0.5 becomes "-0.5".
        if (stat.lifePerTurn.CurrentValue > 0)
        {
            hpPerTurnString += "+ " + System.Math.Round(stat.lifePerTurn.CurrentValue, 2);
        }

        if (stat.lifePerTurn.CurrentValue < 0)
        {
            hpPerTurnString += string.Empty + System.Math.Round(stat.lifePerTurn.CurrentValue, 2);
        }

        string manaPerTurnString = string.Empty;
        if (stat.manaPerTurn.CurrentValue > 0)
        {
            manaPerTurnString += "+ " + System.Math.Round(stat.manaPerTurn.CurrentValue, 2);
        }

        if (stat.manaPerTurn.CurrentValue < 0)
        {
            manaPerTurnString += string.Empty + System.Math.Round(stat.manaPerTurn.CurrentValue, 2);
        }

        panelHUD.hpRegen.text = hpPerTurnString;
        panelHUD.mpRegen.text = manaPerTurnString;
    }

    //only for PC
    private void PollForUserInputPC()
    {
        // Each of these keys moves to another UI state, which then takes over input, and Escape
        // quits the application.
        if (Input.GetKeyDown(KeyCode.T))
        {
            GameEngine.UI.ActivateState<UISkillsAndAttributesState>();
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            GameEngine.UI.ActivateState<UIInventoryState>();
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            GameEngine.UI.ActivateState<UIStatsState>();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A left click clears the debug cubes and converts the mouse position into grid
            // coordinates.
            GameEngine.instance.ResetCubes();

			Vector2 gridPosition = Vector2.zero;

			Utilities.ConvertedMousePosition(ref gridPosition);
        }
    }

    /// <summary>
    /// Forgets the turn in progress when a run ends, so the next run starts with a game step.
    /// </summary>
    public void ResetTurn()
    {
        lastTurnState = TurnBasedSystem.TurnState.NotYetPerformed;
        actionToPerform = null;
        needsToUpdateUI = true;
    }

    public void ResetLastChosenActionIndex()
    {
        lastChosenActionIndex = -1;
    }
}
