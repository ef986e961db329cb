/*
 * UI state for the skills panel. Start publishes the instance and hides it. Activate enables the
 * component, shows the panel and refreshes it. Pressing T while active switches back to the
 * gameplay state.
 */
using UnityEngine;

public class UISkillsAndAttributesState : UIState {

	public static UISkillsAndAttributesState instance;

	public PanelSKILLS panel;

	public override void Start ()
	{
		instance = this;
		base.Start ();
		Deactivate();
	}

	public override void Activate ()
	{
		this.enabled = true;
		this.panel.gameObject.SetActive (true);

		panel.Refresh ();
	}
	
	public override void Deactivate ()
	{
		this.enabled = false;
		this.panel.gameObject.SetActive (false);
	}


	/// <summary>
	/// Runs only while enabled, which Activate turns on and Deactivate turns off.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.T))
		{
			GameEngine.UI.ActivateState<UIGamePlayState>();
		}
	}

	public void SetDescriptionLabel(string text)
	{
	}
}
