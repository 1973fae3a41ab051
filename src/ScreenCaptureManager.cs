using System.Collections;
using System.IO;
using UnityEngine;
using NCMB;

/// <summary>
/// Takes the battle capture and uploads it to the NCMB file store as "<name>.jpg", the image the
/// battle log of that player later fetches.
/// </summary>
public class ScreenCaptureManager : MonoBehaviour
{
    /// <summary>
    /// Captures the screen now and uploads it once written, waiting at most n frames for the file.
    /// </summary>
    public void saveFile(string name, int n)
    {
        StartCoroutine(Upload(name + ".jpg", n));
    }

    IEnumerator Upload(string fileName, int n)
    {
        string path = Path.Combine(Application.persistentDataPath, fileName);
        Application.CaptureScreenshot(path);

        yield return new WaitForEndOfFrame();
        for (int i = 0; i < n && !File.Exists(path); i++)
        {
            yield return null;
        }

        if (!File.Exists(path))
        {
            Debug.Log("キャプチャ失敗:" + fileName);
            yield break;
        }

        NCMBFile file = new NCMBFile(fileName, File.ReadAllBytes(path));
        file.SaveAsync((NCMBException error) => {
            Debug.Log(error == null ? "キャプチャ保存完了:" + fileName : "キャプチャ保存失敗:" + error.Message);
        });
    }
}
