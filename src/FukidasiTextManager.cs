/*
 * Keeps at most one bubble per target transform. Each call first retires the target's existing
 * bubble, then asks the SpeechbubbleManager for a new one with its default lifetime and the shared
 * text colour. The text comes either from TextManager by ID or is passed in directly.
 * fukidashiList is created in Start, so these methods need Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using VikingCrewTools;

public class FukidasiTextManager : SingletonMonoBehaviour<FukidasiTextManager>
{
    public Transform player;
    public Camera mainCam;

    public SpeechbubbleManager speech;
    public Dictionary<Transform, SpeechbubbleBehaviour> fukidashiList;
    public Color textColor = Color.white;

    void Start()
    {
        fukidashiList = new Dictionary<Transform, SpeechbubbleBehaviour>();
    }

    //吹き出しを表示するオブジェクトと表示するIDを指定
    public void SetFukidashi(Transform fukidashiTarget, int textID, SpeechbubbleManager.SpeechbubbleType type = SpeechbubbleManager.SpeechbubbleType.ANGRY)
    {
        CheckFukidashi(fukidashiTarget);
        var text = SingletonMonoBehaviour<TextManager>.instance.GetTalkText(textID);
        var bubble = (speech.AddSpeechbubble(fukidashiTarget, text, type, speech.defaultTimeToLive, textColor, Vector3.zero));
        // A null bubble is not recorded, which leaves the target with no entry after
        // CheckFukidashi removed the old one.
        if(bubble != null) {
            fukidashiList[fukidashiTarget] = bubble;
        }
    }

    //吹き出しを表示するオブジェクトと表示するテキストを指定
    public void SetFukidashiMessage(Transform fukidashiTarget, string textMessage, SpeechbubbleManager.SpeechbubbleType type = SpeechbubbleManager.SpeechbubbleType.ANGRY)
    {
        CheckFukidashi(fukidashiTarget);
        var text = textMessage;
        var bubble = (speech.AddSpeechbubble(fukidashiTarget, text, type, speech.defaultTimeToLive, textColor, Vector3.zero));
        if (bubble != null)
        {
            fukidashiList[fukidashiTarget] = bubble;
        }
    }

    public void CheckFukidashi(Transform fukidashiTarget)
    {
        if (fukidashiList.ContainsKey(fukidashiTarget))
        {
            // Zeroing timeToLive ends the old bubble's lifetime before its entry is dropped.
            fukidashiList[fukidashiTarget].timeToLive = 0;
            fukidashiList.Remove(fukidashiTarget);
        }
    }
}
