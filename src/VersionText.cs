/*
 * Writes Application.version into a label, using the UILabel on this object when none is assigned.
 */
using UnityEngine;

/// <summary>
/// バージョン表記クラス
/// </summary>
public class VersionText : MonoBehaviour {

  //----- params -----

  public UILabel versionLabel;

  //----- method -----

  void Start () {
		if(versionLabel == null)
		{
			versionLabel = this.gameObject.GetComponent<UILabel>();
		}
		versionLabel.text = Application.version;

	}
}
