/*
 * Keeps an NGUI grid laid out as its children change. Awake uses UniRx to watch this object's
 * child count, and optionally activeCheckTarget's active flag, calling UpdateGrid on each change.
 * UpdateGrid resets each child's scale and position, snaps the scroll view back to its start, then
 * repositions the grid. The subscriptions end when this GameObject is destroyed.
 */
using UnityEngine;
using UniRx;
using System;


/// <summary>
/// Nguiグリットが張り付かない問題を解決するスクリプト
/// UpdateGrid:Nguiのグリットが張り付かない場合に呼び出す
/// sv:Scrollviewコンポーネント
/// grid:Gridコンポーネント
/// </summary>
public class NguiGridAutoSetting : MonoBehaviour {

    public UIScrollView sv;
    public UIGrid grid;

    public GameObject activeCheckTarget;

    void Awake () {
        if (sv == null) {
            sv = gameObject.GetComponent<UIScrollView>();
        }

        grid = gameObject.GetComponent<UIGrid>();
        this.ObserveEveryValueChanged(x => transform.childCount)
            .Subscribe(x => {
                UpdateGrid();
            }).AddTo(gameObject);

        if (activeCheckTarget != null) {
            this.ObserveEveryValueChanged(x => activeCheckTarget.activeSelf)
                .Subscribe(x => {
                    UpdateGrid();
                }).AddTo(gameObject);
        }
    }

    public void UpdateGrid() {
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).transform.localScale = Vector3.one;
            transform.GetChild(i).transform.localPosition = Vector3.zero;
        }

        if (sv != null) {
            sv.SetDragAmount(0f, 0f, false);
            sv.ResetPosition();
        }

        grid.Reposition();
    }
}
