/*
 * Shows one of two objects by language: ja only when the system language is Japanese and
 * TextManager's debugEN flag is off, otherwise en. GetCurrentGameObject repeats the same test, so
 * it returns what Start showed while the language and flag stay unchanged.
 */
using UnityEngine;


public class LocalizeImg : MonoBehaviour {

	public GameObject ja;
	public GameObject en;

	void Start () {
    if(Application.systemLanguage == SystemLanguage.Japanese)
    {
      if(!SingletonMonoBehaviour<TextManager>.Instance.debugEN)
      {
        ja.gameObject.SetActive(true);
        en.gameObject.SetActive(false);
      }
      else
      {
        ja.gameObject.SetActive(false);
        en.gameObject.SetActive(true);
      }
    }
    else
    {
      ja.gameObject.SetActive(false);
      en.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Returns the object that Start shows.
  /// </summary>
  public GameObject GetCurrentGameObject()
  {
    if (Application.systemLanguage == SystemLanguage.Japanese && !SingletonMonoBehaviour<TextManager>.Instance.debugEN)
      return ja;
    else
      return en;
  }
}
