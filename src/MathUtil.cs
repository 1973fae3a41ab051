using UnityEngine;

/// <summary>
/// 数学系の処理をまとめたクラス
/// GetPercentage:パーセンテージを取得する
/// </summary>
public class MathUtil {

    /// <summary>
    /// 最小値
    /// </summary>
    public float minValue = 0f;

    /// <summary>
    /// 最大値
    /// </summary>
    public float maxValue = 100f;

    /// <summary>
    /// パーセンテージを取得する
    /// </summary>
    public float GetPercentage(float value) {
        // 値、minValueの方が大きかったらエラー吐かせる
        if (minValue > maxValue) throw new System.ArgumentException("[ERROR]minValueの値がmaxValueの値を超えています");

        float percentage;

        // value's place between minValue and maxValue: min 0, max 200, value 50 gives 25. With
        // min -224, max 365, value 100 gives about 55.0.
        if (minValue < 0) {
            percentage = (value - minValue) / (maxValue - minValue);
        } else {
            percentage = (value - minValue) / (maxValue - minValue);
        }

        return percentage * 100;
    }

    /// <summary>
    /// パーセンテージの数値を取得する
    /// percent:パーセントの数
    /// maxSize:スライダーのサイズとか
    /// </summary>
    public float GetPercentageValue(float percent, int maxSize) {
        // percent is clamped to 0..maxSize, not to 0..100.
        percent = Mathf.Clamp(percent, 0, maxSize);
        return GetOneSize(maxSize) * percent;
    }

    /// <summary>
    /// 一つ当たりのパーセンテージの量を取得する
    /// </summary>
    public float GetOneSize(int maxSize) {
        if (minValue > maxValue) throw new System.ArgumentException("[ERROR]minValueの値がmaxValueの値を超えています");
        // maxSize 0 gives float division by zero: Infinity, or NaN when both bounds are equal,
        // with no exception.
        return (maxValue - minValue) / maxSize;
    }

    /// <summary>
    /// 値を変換する
    /// 値のmin/maxから、指定したmin/maxの数値に変換する
    /// </summary>
    /// <param name="value"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public float GetConvertValue(float value, float min, float max) {
        if (min > max) throw new System.ArgumentException("[ERROR]minの値がmaxの値を超えています");
        if (minValue > maxValue) throw new System.ArgumentException("[ERROR]minValueの値がmaxValueの値を超えています");

        // With minValue 0 and maxValue 100, value 25 mapped to -100..100 gives 0.25 * 200 - 100 =
        // -50.
        var p = GetPercentage(value) * 0.01f;
        var w = (max - min);
        var margin = w * p;
        var total = min + margin;

        return total;
    }
}
