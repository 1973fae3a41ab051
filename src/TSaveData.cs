/*
 * Serializable records for saved player data. SaveData holds progress, stat levels, graphics and
 * camera options, profile strings, unlock and mission lists, and purchases. Its field initializers
 * give a new instance level 1, stat levels of 1, schoolScale 3, showNavigator on, and empty lists
 * and strings. ResultScene adds to totalExp and keeps reviewInterval between 0 and 99, showing a
 * review when it is a multiple of five. BuyItem is the element type of itemData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class SaveData
{

    public int useStudentCouncilPointTotal;

    //動作タイプ
    public bool skillRoll;
    public bool skillParry;
    public bool skillItemThrow;
    public bool skillParryCounter;

    //レベル
    public int level = 1;

    /// <summary>
    /// Grows by the mission's level value on each result screen, and by the same amount again after
    /// a finished rewarded video.
    /// </summary>
    public int totalExp;
    public int totalKill;

    //モザイク無しで使っていいか？
    public bool isBeautiful;
    //AAに対応するか？
    public bool isAA;
    //解像度半分
    public bool isResolutionHalf;
    //ブルームを使うか
    public bool isBloom;
    //カメラの左右反転
    public bool camXReversal;
    //カメラの上下反転
    public bool camYReversal;
    //垂直同期
    public bool isVSync;
    //fps表示
    public bool showFPS;
    //フォトフィルター
    public bool isPhotoFilter;
    //ナビ
    public bool showNavigator = true;

    //名前
    public string name = string.Empty;
    //メッセージ
    public string message = string.Empty;
    //学校名
    public string schoolName = string.Empty;
    //ユーザーID
    public string ncmbID = string.Empty;

    //購入したアイテムの総数
    public int shopItemTotal;

    //解放したグループリスト
    public List<int> unlockGroupList = new List<int>();
    //クリアしたミッションIDリスト
    public List<int> clearMissionIDList = new List<int>();
    
    //各ステータスレベル
    public int lifeLv = 1;
    public int staminaLv = 1;
    public int attackLv = 1;
    public int techniqueLevel = 1;

    //購入したアイテムデーターリスト
    public List<BuyItem> itemData = new List<BuyItem>();

    //持ってる武器ID
    public int weaponID;

    //カットシーンのシナリオ名
    public string cutSceneName = "Cutscene1";

    //校舎フィールドの開放状態
    public int schoolScale = 3;

    //オンライン順位データー
    public int specType;

    public int tutorialID;


    //レビューを書いたらY
    public bool hasReview;
    //任意タイミングのレビュー間隔
    public int reviewInterval;

    //選択した武器ポジション
    public int lastSelectWeaponPosition;

    //ローカルアイコンリスト
    public List<AvatarUnlock> avatarDataList = new List<AvatarUnlock>();

    //ローカルアイコン
    public AvatarData avaterData;

    //ローディング画像報酬で、ギフト受け取った回数
    public int loadingRewardCount;

    //最終ギフト受け取り時間
    public string lastRewardTime = "0";

}

/// <summary>
/// SaveData has no field of this type; it is serialized on its own.
/// </summary>
[Serializable]
public class OnlineParam
{
    public int id;
    public string name;
    public string schoolName;
    public string countryName;
    public int win;
    public int lose;
    public int even;
}

[Serializable]
public class BuyItem
{
    //ステータス込みの武器データーでまとめる
    public int itemID;

    //購入してない=0 ローカルサーバー=1　クラウド=2
    public int state;

    public string buyTime;

    public int deliveryTime;
}
