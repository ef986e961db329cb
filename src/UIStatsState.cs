/*
 * UI state that shows the active actor's level, experience and a column of stat values. Start
 * hides it. Activate shows the pane and builds the text once, so the values are a snapshot from
 * activation and don't update while it is open. Pressing F while active returns to the gameplay
 * state. ShowActorStats reads the combined stats from GetTotalStat and writes one value per line
 * in a fixed order, with blank lines between groups, into label_statsValues.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStatsState : UIState {

	public static UIStatsState instance;

	public GameObject pane;

	public Text label_statsValues;

	public Text text_level;
	public Text text_xp;
	public Text text_xpNeeded;

	
	public override void Start ()
	{
		// base.Start disables the component; Deactivate then also hides the pane, so the state
		// starts fully closed.
		base.Start ();
		instance = this;
		Deactivate();
	}

	public override void Activate ()
	{
		this.enabled = true;
		this.pane.SetActive (true);
		ShowActorStats ();
	}
	public override void Deactivate ()
	{
		this.enabled = false;
		this.pane.SetActive (false);
	}


	void Update()
	{
		if (Input.GetKeyDown (KeyCode.F))
		{
			GameEngine.UI.ActivateState<UIGamePlayState>();
		}
	}


	void ShowActorStats()
	{
		// Uses the turn system's current active actor, which need not be the main actor.
		Stat stat = GameEngine.turnBasedSystem.currentActiveActor.GetTotalStat ();

		// update experience
		text_level.text = ""+GameEngine.turnBasedSystem.currentActiveActor.experience.level;
		// Concatenating with "" turns the number into text.
		text_xp.text = ""+GameEngine.turnBasedSystem.currentActiveActor.experience.exp;
		text_xpNeeded.text = ""+GameEngine.turnBasedSystem.currentActiveActor.experience.ToNext();

		// update description stuff
		string text = "<color=#FF9900>\n";

		// Each value takes one line in a fixed order, so adding or removing a stat shifts every
		// later line.
		text += stat.strength.CurrentValue+"\n";
		text += stat.dexterity.CurrentValue+"\n";
		text += stat.vitality.CurrentValue+"\n";
		text += stat.intelligence.CurrentValue+"\n";

		text += "\n";
		
		// Percentage stats get a % suffix; a CurrentValue of 5 prints as "5%".
		text += stat.criticalChance.CurrentValue+"%\n";
		text += stat.criticalMultiplier.CurrentValue+"%\n";
		text += stat.armorPenetration.CurrentValue+"\n";
		text += stat.accuracy.CurrentValue+"%\n";
		text += stat.retribution.CurrentValue+"\n";

		text += stat.fireResistPenetration.CurrentValue+"%\n";
		text += stat.coldResistPenetration.CurrentValue+"%\n";
		text += stat.lightResistPenetration.CurrentValue+"%\n";
		text += stat.poisonResistPenetration.CurrentValue+"%\n";

		text += stat.movementSpeed.CurrentValue+"%\n";
		text += stat.attackSpeed.CurrentValue+"%\n";
		text += stat.spellSpeed.CurrentValue+"%\n";

		text += "\n";

		text += stat.armor.CurrentValue+"\n";
		text += stat.armorHardiness.CurrentValue+"%\n";
		text += stat.blockChance.CurrentValue+"%\n";
		text += stat.blockAmount.CurrentValue+"\n";
		text += stat.evasion.CurrentValue+"%\n";

		text += stat.fireResist.CurrentValue+"%\n";
		text += stat.coldResist.CurrentValue+"%\n";
		text += stat.lightResist.CurrentValue+"%\n";
		text += stat.poisonResist.CurrentValue+"%\n";

		text += "\n";

		text += stat.maxLife.CurrentValue+"\n";
		text += stat.lifePerTurn.CurrentValue+"\n";
		text += stat.lifeLeech.CurrentValue+"%\n";
		text += stat.lifePerKill.CurrentValue+"\n";
		text += stat.lifePerHit.CurrentValue+"\n";
		text += stat.healingMod.CurrentValue+"%\n";

		text += "\n";

		text += stat.maxMana.CurrentValue+"\n";
		text += stat.manaPerTurn.CurrentValue+"\n";
		text += stat.manaLeech.CurrentValue+"%\n";
		text += stat.manaPerKill.CurrentValue+"\n";
		text += stat.manaPerHit.CurrentValue+"\n";
		text += stat.manaMod.CurrentValue+"%\n";
		
		text += "\n";

		text += stat.magicFind.CurrentValue+"%\n";
		text += stat.experienceMod.CurrentValue+"%\n";
		text += stat.visionRange.CurrentValue+"\n";
		// The last value has no trailing newline before the colour tag closes.
		text += stat.lightRadius.CurrentValue;

		// Closes the colour tag opened at the start of the text.
		text += Constants.TEXT_COLOR_END;
		
		
		// set description labels
		SetDescriptionLabel(text);

	}
	
	void SetDescriptionLabel(string text)
	{
		// Replaces the whole label text on every call.
		this.label_statsValues.text = text;
	}

}
