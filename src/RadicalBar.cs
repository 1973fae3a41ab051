/*
 * Drives a sprite's fill amount as a gauge: SetValue sets it, AddValue adds to it and caps it at
 * 1, and GetValue reads it back. Start builds a MathUtil with a -224 to 365 range and logs sample
 * conversions.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// HP用のゲージをだーだー動かすやつ
/// </summary>
public class RadicalBar : MonoBehaviour {
    /// <summary>
    /// ターゲットの画像
    /// </summary>
    public UISprite targetImg;

    public MathUtil mu = null;
    public float value = 1f;
    public float tmp = 100f;

    void Start() {
        mu = new MathUtil();
        mu.maxValue = 365f;
        mu.minValue = -224f;
        Debug.Log("1メモリの値:" + mu.GetPercentageValue(25, 100));
        Debug.Log(tmp + "のパーセンテージ:" + mu.GetPercentage(tmp) + "%");
        Debug.Log(mu.GetConvertValue(tmp, -100, 100));
    }

    public void SetValue(float val) {
        targetImg.fillAmount = val;
    }

    /// <summary>
    /// Valueの値を加える
    /// </summary>
    /// <param name="val"></param>
    public void AddValue(float val) {
        targetImg.fillAmount += val;
        // Only the upper bound is capped; a negative val lowers the fill.
        if (targetImg.fillAmount >= 1f) {
            targetImg.fillAmount = 1f;
        }
    }

    public float GetValue() {
        return targetImg.fillAmount;
    }

    void Update() {
    }
}
