/*
 * Lists the player's battle log records fetched from NCMB, newest first, with one BattleLogItem
 * row per record. Once the save manager exists, GetLog queries the server and CreateLogView builds
 * the rows, colors them alternately, and loads a thumbnail and highlight text for the newest
 * record. Clicking a row for an unread win calls UpdateBattleLogData, which saves the record as
 * read and adds reward experience to the save data. currentState changes hide the loading view.
 */
using UnityEngine;
using UniRx;
using NCMB;
using System.Collections.Generic;
using System;

public class BattleLogItem : MonoBehaviour {
    public UILabel label;
    public UISprite bg;
    public NguiButtonRx button;
    public NCMBBattleLogData logData;
    public NCMBBattleLogScene logScene;
    public bool isLastItem;

    void Start()
    {
        // A click passes only if the row has data with a non-empty id, the battle was a win,
        // isRead is still false, and the event is a Click.
        button.OnButtonClickObservable.Where(x=> logData != null && logData.id.Length > 0)
            .Where(x=>
            {
                // isRead is read at click time, so once the flag is set further clicks are
                // dropped.
                return !logData.isRead && logData.isWin == true;
            }).Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Subscribe(x=>
        {
            logScene.UpdateBattleLogData(this);
        }).AddTo(this.gameObject); ;
    }
}

public class NCMBBattleLogScene : GameCore {

    public enum STATE
    {
        IDLE,
        CONNECT,
        COMPLATE,
        ERROR,
    }



    public STATE currentState;

    public GameObject labelPrefab;
    public UIGrid grid;
    public NCMBUtil util;

    public bool isDebug;
    public GameObject loadingView;

    public Color oddRowColor;
    public Color evenRowColor;

    public UILabel titleLabel;
    public int limit = 30;
    public UILabel logNonText;

    public UIPanel lastBattlePreviewPanel;
    public UITexture lastBattleImg;
    public UILabel lastBattleInfo;
    public NguiButtonRx lastBattleCloseButton;
    public NguiButtonRx backButton; 

    void Awake()
    {
        // The title shows the fetch cap; with limit 30 it reads "最新30件".
        titleLabel.text = string.Format("課外活動記録(最新{0}件表示)",limit);
        logNonText.gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start () {
        currentState = STATE.IDLE;

        // Waits until the TSaveDataManager singleton exists, then loads the log once.
        this.ObserveEveryValueChanged(x=>SingletonMonoBehaviour<TSaveDataManager>.Instance)
            .Where(x=>x!=null)
            .First().Subscribe(x =>
        {
            GetLog();

        }).AddTo(this.gameObject);

        //簡易遷移処理
        backButton.OnButtonClickObservable.Where(x=>x.state == NguiButtonRx.ButtonState.Click)
            .Take(1).Subscribe(x=>
            {
                LoadScene("MainMenu");
            }).AddTo(this.gameObject);


        lastBattleCloseButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Subscribe(x =>
            {
                lastBattlePreviewPanel.gameObject.SetActive(false);

            }).AddTo(this.gameObject);


        //statechangeが更新されたら流れるストリーム
        var stateChange = this.ObserveEveryValueChanged(x => currentState).Publish();
        stateChange.Connect();

        stateChange.Where(x => x == STATE.COMPLATE)
            .Subscribe(x =>
            {
                loadingView.SetActive(false);
            }).AddTo(this.gameObject);

        stateChange.Where(x => x == STATE.ERROR)
            .Subscribe(x =>
            {
                loadingView.SetActive(false);
            }).AddTo(this.gameObject);

    }




    public void GetLog()
    {
        currentState = STATE.CONNECT;

        //NCMB設定
        GameObject.Instantiate(Resources.Load<GameObject>("Data/NCMBSetting"));

        string ncmbID = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.ncmbID;

        var query = new NCMBQuery<NCMBObject>(NCMBBattleLogData.ClassName);
        query.Limit = limit;

        // In debug mode the owner filter is skipped, so records from every player are listed.
        if (!isDebug)
        {
            //IDが自分のIDのものだけ
            query.WhereEqualTo("ncmbID", ncmbID);
        }
       
        //作成された日付で降順で取得
        query.OrderByDescending("createDate");



        // Both the result and the completion set COMPLATE. An error sets ERROR and builds no rows.
        ObservableNCMBObject.FindAsync(query).Subscribe(data =>
        {
            currentState = STATE.COMPLATE;
            CreateLogView(data);

        }, ex =>
        {
            currentState = STATE.ERROR;
            Debug.Log("NCMB BATTLELOG  ERROR");
        }, () =>
        {
            currentState = STATE.COMPLATE;
            Debug.Log("NCMB BATTLELOG COMPLATE");
        }).AddTo(this.gameObject);

    }

    public void CreateLogView(List<NCMBObject> data)
    {

        // An empty result shows the "no records" label instead of rows.
        if (data.Count > 0)
        {
            NCMBBattleLogData lastLogData = null;

            for (int i = 0; i < data.Count; i++)
            {
                GameObject rowObject = GameObject.Instantiate(labelPrefab);
                BattleLogItem item = rowObject.GetComponentInChildren<BattleLogItem>();
                item.logScene = this;

                NCMBBattleLogData log = util.NCMBLogObjectToData(data[i]);
                item.label.text = CreateText(log);

                item.logData = log;


                // The claim button stays visible only for wins that are not yet read.
                if (!log.isWin)
                {
                    item.button.gameObject.SetActive(false);
                }

                if (log.isRead)
                {
                    item.button.gameObject.SetActive(false);
                }
    
                //偶数なら偶数用背景色にする
                if (grid.GetChildList().Count % 2 == 0)
                {
                    item.bg.color = evenRowColor;
                }
                else
                {
                    item.bg.color = oddRowColor;
                }

                grid.AddChild(rowObject.transform);


                //最後の情報を保存
                if(i == 0)
                {
                    item.isLastItem = true;
                    lastLogData = log;
                }

            }

            //取得した最後の情報からサムネ情報を取ってくる
            if(lastLogData != null)
            {
                string ncmbID = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.ncmbID;
                // The thumbnail is looked up by the player's own ncmbID plus ".jpg", including in
                // debug mode.
                GetLastBattleImg(ncmbID + ".jpg");

                string battleText = SingletonMonoBehaviour<TextManager>.Instance.GetBattleHighLightText(lastLogData.targetSchool, lastLogData.targetName);
                lastBattleInfo.text = battleText;
            }


        }
        else
        {
             logNonText.gameObject.SetActive(true); 
        }


    }


    public string CreateText(NCMBBattleLogData log)
    {
        string str = string.Empty;

        // The first line is the creation time in local time, formatted as yyyy/MM/dd HH:mm:ss; the
        // second line is the result text.
        str =  log.create.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss")+"\n";
        str += SingletonMonoBehaviour<TextManager>.Instance.GetBattleLogText(log.targetSchool, log.targetName, log.isWin);

        return str;
    }

    //サムネ画像イメージがあったら取得してくる
    public  void GetLastBattleImg(string fileName)
    {
        NCMBFile file = new NCMBFile(fileName);

        //ファイル名を指定してダウンロードします
        file.FetchAsync((byte[] fileData, NCMBException error) =>
        {
            // A fetch error hides the preview panel, and a success shows it with the decoded
            // image.
            if (error != null)
            {
                Debug.Log("取得失敗");
                this.lastBattlePreviewPanel.gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("取得完了");
                this.lastBattlePreviewPanel.gameObject.SetActive(true);

                // LoadImage resizes the texture to the image's own size, so the label-sized start
                // only matters until the data loads.
                Texture2D t = new Texture2D(lastBattleImg.width, lastBattleImg.height);
                // データ型をbyte[]に変換してTexture2Dに読み込みます
                t.LoadImage(fileData);
                //こうやってuiに張り付ける
                lastBattleImg.mainTexture = t;


            }
        });
    }

    public void UpdateBattleLogData(BattleLogItem logitem)
    {
        // The flag is set before converting, so the saved object carries isRead true; a failed save
        // clears it again so the claim can be retried.
        logitem.logData.isRead = true;
        // The object keeps the record's id as its ObjectId, so the save updates the existing
        // server record.
        NCMBObject obj = util.DataToNCMBLogObject(logitem.logData);

        ObservableNCMBObject.SaveAsync(obj).First()
            .Subscribe(x =>
            {
                logitem.logData.isRead = true;
                logitem.button.gameObject.SetActive(false);

                //報酬獲得
                int rewardPoint =  SingletonMonoBehaviour<RewardManager>.Instance.GetReward();

                //トーストに表示
                string rewardText = SingletonMonoBehaviour<TextManager>.Instance.GetRewordPointGetText(rewardPoint);
                SingletonMonoBehaviour<UIToasts>.Instance.AddToasts(rewardText);



                //セーブデータに蓄積
                int exp = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.totalExp;
                // Experience gains twice the reward; for example, a reward of 50 adds 100 to
                // totalExp, which is then saved locally.
                int plusExp = exp + rewardPoint*2;

                SingletonMonoBehaviour<TSaveDataManager>.Instance.data.totalExp = plusExp;
                SingletonMonoBehaviour<TSaveDataManager>.Instance.Save();



                Debug.Log("通信成功;報酬取得");

                

            }, ex =>
            {
                logitem.logData.isRead = false;

            }, () =>
            {

            }).AddTo(this.gameObject);

    } 


}
