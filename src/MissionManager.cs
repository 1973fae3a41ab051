/*
 * Tracks cleared missions and unlocked groups in save data and derives each mission's lock state
 * from the mission table. A mission is unlocked once every mission in its _UnlockGroupe group is
 * cleared. GetUnlockMissionList uses that rule to find the missions that a given mission's group
 * opens up. The add methods save only when they actually add something.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using UnityEngine;
using DG.Tweening;
using UniRx;

public class MissionManager : SingletonMonoBehaviour<MissionManager>
{
    public Google2u.MissionRow data;

    public Google2u.Mission missionData;


    private TSaveDataManager sm;


    /// <summary>
    /// base.Awake runs first, then the save manager and mission table are cached for the other
    /// methods.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        sm = TSaveDataManager.Instance;
        missionData = Google2u.Mission.Instance;
    }

    //最先端ミッションのタイトル
    //どこまで説明したか分かるように
    public string NonTitleMission()
    {
        string text = SingletonMonoBehaviour<TextManager>.instance.GetText(38);
        return text;
    }

    /// <summary>
    /// ステージを開放しているかどうかを返す
    /// </summary>
    /// <param name="data">ロックチェック対象のミッション</param>
    /// <returns></returns>
    public bool IsUnLock(Google2u.MissionRow data)
    {
        // Starts true and turns false on the first uncleared mission of the unlock group. A group
        // with no missions leaves it unlocked.
        bool check = true;

        List<Google2u.MissionRow> unlockStageList =
            missionData.Rows.Where(x => x._GroupeID == data._UnlockGroupe).ToList();


        unlockStageList.ForEach(x =>
        {
            if (!IsStageClear(x._MissionID))
            {
                check = false;
            }
        });

        // Mission 0 is always unlocked, whatever its unlock group says.
        if (data._MissionID == 0)
        {
            check = true;
        }


        return check;
    }

    public bool IsStageClear(int missionID)
    {
        // Returns true only when the ID is in the cleared list.
        if (sm.data.clearMissionIDList.Count > 0 &&
            sm.data.clearMissionIDList.Contains(missionID))
        {
            return true;
        }

        return false;
    }

    public void SetClearStage(int missionID)
    {
        // Adds and saves only when the mission is not yet cleared, so the list never holds
        // duplicates. SetUnlockGroupe below works the same way.
        if (!IsStageClear(missionID))
        {
            sm.data.clearMissionIDList.Add(missionID);
            sm.Save();
        }
    }

    public bool IsUnlockGroupe(int groupeID)
    {
        return sm.data.unlockGroupList.Contains(groupeID);
    }

    public void SetUnlockGroupe(int groupeID)
    {
        if (!IsUnlockGroupe(groupeID))
        {
            sm.data.unlockGroupList.Add(groupeID);
            sm.Save();
        }
    }

    /// <summary>
    /// 指定したミッションをクリアしたときに解放されるミッションのリストを生成
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public List<Google2u.MissionRow> GetUnlockMissionList(Google2u.MissionRow data)
    {
        // Takes the missions whose unlock group is this mission's group and keeps those that
        // IsUnLock now passes.
        List<Google2u.MissionRow> unlockList = new List<Google2u.MissionRow>();
        List<Google2u.MissionRow> tmpList = missionData.Rows.Where(x => x._UnlockGroupe == data._GroupeID).ToList();
        tmpList.ForEach(x =>
        {
            if (IsUnLock(x))
            {
                unlockList.Add(x);
            }
        });


        return unlockList;
    }
}
