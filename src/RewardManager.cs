/*
 * Works out the reward amount for missions and shows ads on a counter. GetReward takes the highest
 * cleared mission ID's _RcmLevel, or 1 when none is cleared, and reads the RcmLevel row two levels
 * higher. ShowAD counts calls in the save data and shows an ad on every rate-th call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

//ミッション報酬に表示されるRCMの最大値を計算するクラス
//ただし、最大値を払えるかどうかはユーザーの広告視聴に依存する
public class RewardManager : SingletonMonoBehaviour<RewardManager>
{
    /// <summary>
    /// Calls per ad: 10 when the system language is Japanese, 5 otherwise.
    /// </summary>
    public int showRewardRate_ja = 10;
    public int showRewardRate_en = 5;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public int GetReward()
    {
        int rcmlevel = 1;
        //1.  ターゲットミッション(ランキング更新時に実装されているクリアステージの最大値)のレベルを取得
        if (SingletonMonoBehaviour<TSaveDataManager>.instance.data.clearMissionIDList.Count > 0)
        {
            int lastmission = SingletonMonoBehaviour<TSaveDataManager>.instance.data.clearMissionIDList.OrderByDescending(x => x).First();
            Google2u.MissionRow mission = Google2u.Mission.Instance.Rows.Find(x => x._MissionID == lastmission);
            // Highest cleared ID 12 with _RcmLevel 3 reads the row for level 5.
            rcmlevel = mission._RcmLevel;
        }
        else
        {
            rcmlevel = 1;
        }

        //2.  取得したレベル + 2の個数をrcmList から取得する
        Google2u.RcmLevelRow rcm = Google2u.RcmLevel.Instance.Rows.Find(x => x._Level == rcmlevel + 2);

        return rcm._Value;
    }

    public void ShowAD(bool isReward = true)
    {
        string adtype = "rewardedVideo";
        if (!isReward)
        {
            adtype = "video";
        }
        
        int rate = showRewardRate_en;
        
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            rate = showRewardRate_ja;
        }
        
        // The counter grows on each call and resets only after an ad is shown. If no ad is ready
        // on a multiple of rate, the next multiple tries again.
        SingletonMonoBehaviour<TSaveDataManager>.instance.data.loadingRewardCount++;
        if (SingletonMonoBehaviour<TSaveDataManager>.instance.data.loadingRewardCount % rate == 0 &&
                    SingletonMonoBehaviour<TSaveDataManager>.instance.data.loadingRewardCount > 0 && Advertisement.IsReady())
                {
                    // Shows the "rewardedVideo" placement, or "video" when isReward is false.
                    Advertisement.Show(adtype);
                    
                    SingletonMonoBehaviour<TSaveDataManager>.instance.data.loadingRewardCount = 0;
                }
                //保存する
                SingletonMonoBehaviour<TSaveDataManager>.instance.Save();        
    }
}
