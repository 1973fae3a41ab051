using System.Xml.Serialization;
using Slate;
using UniRx;
using UnityEngine;

/// <summary>
/// スレートのカットシーン用システム
///
/// カットシーンの管理を行っている
///
/// </summary>
public class CutSceneManager : SingletonMonoBehaviour<CutSceneManager>
{
    
    public Cutscene cut;

    float fullLength;

    /// <summary>
    /// カットシーンの座標を指定する
    /// </summary>
    /// <param name="player">プレイヤーのTransform</param>
    public void SetPostion(Transform player)
    { 
        this.cut.gameObject.transform.position = player.position;
    }

    /// <summary>
    /// カットシーンのプレイヤー指定
    /// </summary>
    /// <param name="player">プレイヤーPrefab</param>
    /// <param name="target">カットシーンに登場させる敵</param>
    /// <param name="cam">カメラ</param>
    public void SetActor(GameObject player, GameObject target, Camera cam)
    {
        // Group 1 must be the player group and group 2 the enemy group in the cutscene asset.
        this.cut.groups[1].actor = player;
        this.cut.groups[2].actor = target;
        this.cut.cameraTrack.exitCameraOverride = cam;
    }

    /// <summary>
    /// Limits the cutscene length to the end of the named section, so that only this section plays;
    /// an unknown name gives length 0. Section lengths are measured on the full length kept from the first call.
    /// </summary>
    public void Play(string movieName)
    {
        if (fullLength <= 0f) fullLength = this.cut.length;
        this.cut.length = fullLength;
        float last = 0f;
        for (int i = 0; i < this.cut.GetSections().Length; i++)
        {
            if (this.cut.GetSections()[i].name == movieName)
            {
                last = this.cut.GetSections()[i].time + this.cut.GetSectionLength(this.cut.GetSections()[i].name);
                break;
            }
        }

        this.cut.length = last;


        this.cut.PlayFromSection(movieName, Cutscene.WrapMode.Once , () =>
        {
            // The callback gives control back to the player, then stops the cutscene.
            ObjectManager.instance.player.FinishMoveComplate();
            cut.Stop();
        });
    }
}
