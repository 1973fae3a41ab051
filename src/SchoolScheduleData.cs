/*
 * Serializable record of one schedule entry: start and end times as separate hour and minute ints,
 * the object type involved, display text, sound names, and a state that begins at IDLE.
 */
using UnityEngine;

[System.Serializable]
public class SchoolScheduleData
{
    //スケジュールID
    public int eventID; 
    
    //スケジュール開始時間
    public int startHour;
    
    //スケジュール開始分
    public int startMin;
    
    //スケジュール終了時間
    public int endHour;
    
    //スケジュール終了分
    public int endMin;
    
    //殺到するゲームオブジェクトのタイプ
    public SchoolObjectManager.ObjectType eventType;
    
    //スケジュールの記載情報
    public string info;
    
    //今どういう状態か
    public SchoolScheduleType eventState = SchoolScheduleType.IDLE;
    
    //教師かどうか
    public bool isTeacher;
    
    //開始サウンド
    public string startSoundName;
    
    //終了サウンド
    public string endSoundName;

    

    
    public enum SchoolScheduleType
    {
        IDLE = 0,
        PLAY = 1,
        END = 2
    }
    
}
