/*
 * Builds the mission selection list. Start clears the current mission and creates one
 * MissionUIView per unlocked mission whose ID is at most missionLockID, then adds a free-mission
 * entry. Once an entry to focus is chosen, the grid centres on it one frame later. Each entry
 * receives the start sound name so it can play it when tapped, and the back button plays a sound
 * and returns to the main menu.
 */
using UnityEngine;
using System.Linq;
using Google2u;
using UniRx;
using DarkTonic.MasterAudio;

public class MissionSelectScene : GameCore
{
	public MainMenuScene menuScene;
	public Mission missionData;
	public GameObject missionView;
	public UIGrid grid;
	public UICenterOnChild ucc;
	public NguiButtonRx backButton;
	/// <summary>
	/// Upper bound on listed mission IDs, and also the fallback entry to focus when every listed
	/// mission is cleared.
	/// </summary>
	public int missionLockID = 15;
	public Transform lastCreateItem;

	private TSaveDataManager sm;
	public string backSoundName;
	public string missionStartSoundName;

	void Start ()
	{
		// Clears any mission picked earlier. A MissionUIView sets it again when its entry is
		// tapped.
		MissionManager.Instance.data = null;

		sm = TSaveDataManager.Instance;

		missionData = Mission.Instance;
		lastCreateItem = null;

			// Row order in the table decides the order of entries in the grid.
			missionData.Rows.FindAll (x => x._MissionID <= missionLockID).ForEach (x => {
				if (MissionManager.Instance.IsUnLock (x)) {
					var item = GameObject.Instantiate (missionView);
					item.GetComponent<MissionUIView> ().data = x;
					item.GetComponent<MissionUIView>().missionStartSoundName = missionStartSoundName;
					// Cleared missions get the clear icon, and the first uncleared one becomes the
					// focus. Example: with missions 1 and 2 cleared and 3 not, entry 3 is centred.
					if (MissionManager.Instance.IsStageClear (x._MissionID)) {
						item.GetComponent<MissionUIView> ().clearIcon.enabled = true;
					} else if (lastCreateItem == null) {
						lastCreateItem = item.transform;
					} 
					// When every listed mission is cleared, the entry for missionLockID is
					// focused, but only if that mission is unlocked.
					if(x._MissionID == missionLockID && lastCreateItem == null)
					{
						lastCreateItem = item.transform;
					}
					grid.AddChild(item.transform);
				}
			});
			// The free mission is added after the loop, so it always sits last and is listed
			// whatever the unlock state.
			CreateFreeMission();
		// Fires whenever lastCreateItem becomes non-null. DelayFrame makes centring run a frame
		// after the children were added. If nothing is focused, no centring happens.
		this.ObserveEveryValueChanged(x => lastCreateItem)
		    .Where(x => x != null)
		    .DelayFrame(1)
		    .Subscribe(x =>
	        {
			        ucc.CenterOn(lastCreateItem);
		  }).AddTo(this.gameObject);

		backButton.OnButtonClickObservable
			.Where (x => x.state == NguiButtonRx.ButtonState.Click)
			.Subscribe (x => {
			MasterAudio.PlaySound(backSoundName);
			menuScene.ShowMenu();
		}).AddTo (this.gameObject);
	}

    public void CreateFreeMission() 
    {
       var item = GameObject.Instantiate (missionView);

       // A row built in code rather than read from Mission.Instance, carrying its title and
       // description in many languages for TextManager to choose from.
       MissionRow row = new MissionRow("t99999",
                                        "99999",
                                        "99999",
                                        "0",
                                        "1",
                                         "Free Mission","フリーミッション","免费使命","무료 미션","Свободная Миссия",
                                         "Free Mission","Mission Gratuit","Free Mission","ฟรีภารกิจ","免费使命","免費使命",
                                         "There Is No Purpose, Let'S Free To Enjoy The Campus Life","目的はありません、自由に学園生活を楽しみましょう",
                                         "没有什么目的，让我们自由地享受校园生活","어떤 목적이없는,하자 무료 캠퍼스 생활을 즐길 수",
                                         "Там Нет Цели, Давайте Свободно Пользоваться Campus Life",
                                         "Es Gibt Keinen Zweck, Lassen Sie Uns Kostenlose Der Campus-Leben Genießen",
                                         "Il N'Y A Pas De But, Let Libre Pour Profiter De La Vie Sur Le Campus",
                                         "Non C'È Scopo, Diamo Libero Per Godersi Il Campus Life",
                                         "ไม่มีวัตถุประสงค์คือให้ของฟรีเพื่อสนุกกับมหาวิทยาลัยชีวิต",
                                         "没有什么目的，让我们自由地享受校园生活",
                                         "沒有什麼目的，讓我們自由地享受校園生活","1","free","e1","6",string.Empty);
       item.GetComponent<MissionUIView> ().data = row;
       item.GetComponent<MissionUIView>().missionStartSoundName = missionStartSoundName;
       grid.AddChild(item.transform);

    }


}
