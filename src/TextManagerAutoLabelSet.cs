/*
 * Fills the UILabel on this object at Start with TextManager's text for messageID, and does
 * nothing when no UILabel is attached.
 */
using UnityEngine;

/// <summary>
/// テキストマネージャーで自動でテキストをセットするクラス
/// </summary>
public class TextManagerAutoLabelSet : MonoBehaviour {

  //----- params -----

  public int messageID;

  //----- method -----

  void Start () {
		UILabel l = this.gameObject.GetComponent<UILabel>();
		if(l != null)
		{
			l.text = SingletonMonoBehaviour<TextManager>.Instance.GetText(messageID);
		}
	}
	
}
