using UnityEngine;
using UniRx;

/// <summary>
/// Trigger action whose shown text comes from TextManager by actionTextID instead of the scene
/// value.
/// </summary>
public class vTriggerActionCustom : vTriggerAction
{
    //クエストIDをスクリプトで指定
    public int actionID;

	//アクション用オブジェクト 
	public GameObject sendCallObject;
	//アクション用メッセージ
	public string sendMessageName;
	//テキスト用のデーター
	public int actionTextID;


	//アニメーションを合わせて位置補正を開始する時間
	public float matchTargetStartTime = 0.2f;
	//アニメーションを合わせて位置補正を終了する時間
	public float matchTargetEndTime = 0.9f;

	// Use this for initialization
	void Start ()
	{
        //シーンから読み込むクエスト名を、スクリプトから取得して置き換えちゃう
		message = SingletonMonoBehaviour<TextManager>.Instance.GetText(actionTextID);


    }

}
