/*
 * Runs the upgrade screen as a small state machine. Stat buttons set state, and a single observer
 * of state shows or hides the power-up button, grid and alert, then refreshes the texts. The
 * power-up button is enabled only while the next level is affordable and the level is not
 * levelLimit. Clicking it upgrades the stat matching state and saves. The back button sets HIDE
 * and returns to the main menu ten frames later.
 */
using UnityEngine;
using System.Linq;
using UniRx;
using DarkTonic.MasterAudio;


public class UpgradeScene : GameCore
{
	public MainMenuScene menuScene;
	public UILabel titleLabel;
	public UILabel infoLabel;

	public NguiButtonRx powerupButton;

	public UpgradeState state;

	public UpgradeButton[] buttonList;

	public enum UpgradeState
	{
		IDLE,
		LIFE_UP,
		STAMINA_UP,
		ATTACK_UP,
		TECHNIQUE_UP,
		ALERT,
		HIDE
	}

	public GameObject alert;
	public UILabel alertText;
	private TSaveDataManager sm;
	public NguiButtonRx backButton;

	public GameObject grid;
	public UILabel paramLabel;

	public UILabel pointLabel;

	public int levelLimit = 500;
	public ParamManager pm;

	public string backSoundName;
	public string selectSoundName;
	public string upgradeSoundName;

	/// <summary>
	/// Resets to IDLE each time the screen is enabled, so a stat must be picked again.
	/// </summary>
	void OnEnable()
	{
		state = UpgradeState.IDLE;

	}

	void Awake ()
	{
		// Hidden until a stat is chosen; the state observer shows them.
		powerupButton.gameObject.SetActive(false);
		alert.SetActive(false);
		grid.SetActive(false);
	}

	void Start ()
	{

		pm = ParamManager.Instance;
		sm = TSaveDataManager.Instance;
		powerupButton.OnButtonClickObservable
			.Where(x=>x.state == NguiButtonRx.ButtonState.Click)
			.Where(x=>pm.IsBuy(pm.GetNextLevelExp(sm.data.level+1)))
			.Subscribe(x=>
		{
			MasterAudio.PlaySound(upgradeSoundName);
			PowerUp();
		}).AddTo(this.gameObject);

		buttonList.ToList().ForEach(x=>
		{
			x.OnButtonClickObservable
				.Where(xx=>xx.state == NguiButtonRx.ButtonState.Click)
				.Subscribe(xx=>
			{
				MasterAudio.PlaySound(selectSoundName);
				// The emitted value is the clicked button itself, cast to read the state it
				// selects.
				var bb = xx as UpgradeButton;
				state = bb.buttonType;
			}).AddTo(this.gameObject);
		});

		// Runs once at subscription and then on every change. Once shown, the grid is never hidden
		// again here.
		this.ObserveEveryValueChanged (x => state)
			.Subscribe (x => {
			if (x == UpgradeState.IDLE) {
				powerupButton.gameObject.SetActive(false);
			} else {
				powerupButton.gameObject.SetActive(true);
				grid.gameObject.SetActive(true);
			}


			if(x == UpgradeState.ALERT)
			alert.SetActive(true);
			else 
			alert.SetActive(false);

			// Texts follow every state change, including the switch back to IDLE.
			UpdateText();
		}).AddTo (this.gameObject);

		backButton.OnButtonClickObservable
			.Where (x => x.state == NguiButtonRx.ButtonState.Click)
			.Do(x=>	{
				MasterAudio.PlaySound(backSoundName);
				state = UpgradeState.HIDE;
			}).DelayFrame (10)
			.Subscribe (x => {
			menuScene.ShowMenu();
		}).AddTo (this.gameObject);

		// Re-evaluates the button whenever the saved level changes, for example after an upgrade.
		this.ObserveEveryValueChanged (x => TSaveDataManager.Instance.data.level)
				.Subscribe (x => {
			ButtonStateUpdate ();
		}).AddTo (this.gameObject);
		
		// Each time the button shows, it is checked against the points and level of that moment.
		this.ObserveEveryValueChanged (x => powerupButton.gameObject.activeSelf)
		    .Where(x=>x == true)
				.Subscribe (x => {
			ButtonStateUpdate ();
		}).AddTo (this.gameObject);
	}

	/// <summary>
	/// Disables the upgrade button when the next level is too expensive or the level equals
	/// levelLimit, and enables it otherwise.
	/// </summary>
	public void ButtonStateUpdate ()
	{
		// The cost is for level + 1. Example: at level 4 it asks IsBuy(GetNextLevelExp(5)). At
		// exactly levelLimit (500) the button is disabled even when affordable; the test is
		// equality only.
		var canUpgrade = pm.IsBuy(pm.GetNextLevelExp(sm.data.level+1));
		if (sm.data.level == levelLimit)
			canUpgrade = false;
		if(!canUpgrade)
		{
			// Turning off the component and setting Disabled keeps the button's look in step with
			// whether it accepts clicks.
			powerupButton.button.enabled = false;
			powerupButton.button.state = UIButtonColor.State.Disabled;
		}
		else
		{
			powerupButton.button.enabled = true;
			powerupButton.button.state = UIButtonColor.State.Normal;
		}
	}

	public void UpdateText ()
	{

		// pointLabel shows text 14 with the next level's cost in every stat state, whichever
		// branch runs.
		var canUpgrade = pm.IsBuy(pm.GetNextLevelExp(sm.data.level+1));
		switch (state) {
		case UpgradeState.LIFE_UP:
			infoLabel.text = TextManager.Instance.GetText(9);
			if(!canUpgrade)
			{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));
			}else{

				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));
			}
			// Life and stamina show values from ParamManager for the current and next stat level.
			// Attack and technique below show the raw levels instead.
			paramLabel.text = string.Format ("LIFE:{0}>{1}", ParamManager.Instance.GetLife (sm.data.lifeLv), ParamManager.Instance.GetLife (sm.data.lifeLv + 1));
			break;
		case UpgradeState.STAMINA_UP:
			infoLabel.text = TextManager.Instance.GetText(10);
			if(!canUpgrade)
			{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));
			}else{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));
			}
			paramLabel.text = 	string.Format ("STAMINA:{0}>{1}", ParamManager.Instance.GetStamina (sm.data.staminaLv), ParamManager.Instance.GetStamina (sm.data.staminaLv + 1));
			break;
		case UpgradeState.ATTACK_UP:
			infoLabel.text = TextManager.Instance.GetText(11);
			if(!canUpgrade)
			{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));
			}else{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));		
			}
			paramLabel.text = string.Format ("Attack:{0}>{1}", sm.data.attackLv,sm.data.attackLv + 1);
			break;
		case UpgradeState.TECHNIQUE_UP:
			infoLabel.text = TextManager.Instance.GetText(12);
			if(!canUpgrade)
			{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));
			}else{
				pointLabel.text = string.Format("{0}:{1}", TextManager.Instance.GetText(14),pm.GetNextLevelExp(sm.data.level+1));		
			}

			paramLabel.text = string.Format ("Technique:{0}>{1}", sm.data.techniqueLevel,sm.data.techniqueLevel + 1);
			break;
		// IDLE, ALERT and HIDE set only the info text, leaving the point and parameter labels as
		// they were.
		default:
			infoLabel.text = TextManager.Instance.GetText(4);
			break;
		}
	}

	/// <summary>
	/// Upgrades the stat for the current state. For any other state nothing is upgraded, but texts
	/// are still refreshed and the data saved.
	/// </summary>
	public void PowerUp ()
	{
		switch (state) {
		case UpgradeState.LIFE_UP:
			ParamManager.Instance.UpgradeLife ();
			break;
		case UpgradeState.STAMINA_UP:
			ParamManager.Instance.UpgradeStamina ();
			break;
		case UpgradeState.ATTACK_UP:
			ParamManager.Instance.UpgradeAttack ();
			break;
		case UpgradeState.TECHNIQUE_UP:
			ParamManager.Instance.UpgradeTechniqueLevel ();
			break;

		}
		UpdateText ();
		// Saves after every upgrade so the new stat level and spent points persist.
		sm.Save ();
	}
}
