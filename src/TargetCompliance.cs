/*
 * Moves this object each frame to follow target on screen. Update projects target's world position
 * through the main camera into viewport coordinates of 0 to 1. It then maps these onto a stage
 * centred at the origin and adds the addX and addY offsets.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// ターゲットに追従するスクリプト
/// 主に、NGUIのオブジェクトを回転しているオブジェクトに近づける場合に使用する
/// </summary>
public class TargetCompliance : MonoBehaviour {

    /// <summary>
    /// ステージの横幅
    /// </summary>
    public float stageWidth;

    /// <summary>
    /// ステージの縦幅
    /// </summary>
    public float stageHeight;

    /// <summary>
    /// Xに足す値
    /// </summary>
    public float addX;

    /// <summary>
    /// Yに足す値
    /// </summary>
    public float addY;

    private float stageWidthHalf;
    private float stageHeightHalf;

    public GameObject target;
    public Vector3 convertPos;

    void Start () {
        stageWidthHalf = stageWidth / 2f;
        stageHeightHalf = stageHeight / 2f;
    }
	
	void Update () {
        convertPos = Camera.main.WorldToViewportPoint(target.transform.position);
        // Example: with stageWidth 800, viewport x 0.75 gives 600 - 400 = 200.
        transform.localPosition = new Vector3
        (
            ((stageWidth * convertPos.x) - stageWidthHalf) + addX,
            ((stageHeight * convertPos.y) - stageHeightHalf) + addY,
            1f
        );
    } 
}
