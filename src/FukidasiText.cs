/*
 * Shows the fukidashi sprite and label over a target while the player is within 5 units of it and
 * the target lies inside the main camera's horizontal view cone, and hides both otherwise. Each
 * frame with a target set, the target's world position is mapped through main-camera viewport
 * coordinates into the NGUI camera's world space to place the sprite. The whole object destroys
 * itself 5 seconds after Start, or earlier through DeleteItem.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public class FukidasiText : MonoBehaviour
{
    public Transform player;
    public Transform target;

    // UI
    // UI上での吹き出しの場所
    public UISprite fukidashi;

    // 吹き出しに表示するテキスト
    public UILabel fukidashiText;

    public Camera mainCam;
    public Camera nguiCam;
    public Vector3 offset = Vector3.zero;

    public float lineOfSightAngle = 90;

    void Start()
    {
        this.UpdateAsObservable()
            .Where(x => target != null)
            .Subscribe(x =>
            {
                var distance = Math.Abs(Vector3.Distance(player.transform.position, target.transform.position));
                if (distance > 5 || !LineOfSightCheck())
                {
                    fukidashi.enabled = false;
                    fukidashiText.enabled = false;
                }
                else
                {
                    fukidashi.enabled = true;
                    fukidashiText.enabled = true;
                    UpdateUiLocalPosFromTargetPos();
                }
            }
            ).AddTo(gameObject);

        //5秒後に自動的に削除する
        Observable.Return(0)
        .Delay(TimeSpan.FromSeconds(5))
        .First()
        .Subscribe(x =>
        {
            Destroy(gameObject);
        }).AddTo(gameObject);
    }

    private void UpdateUiLocalPosFromTargetPos()
    {
        //３Ｄ座標上のオブジェクトの位置取得
        Vector3 pos = mainCam.WorldToViewportPoint(target.transform.position);

        Vector3 uiPos = nguiCam.ViewportToWorldPoint(pos);

        float camDistance = Vector3.Distance(mainCam.transform.position, target.position);

        fukidashi.transform.position = uiPos + offset;
        fukidashi.transform.position = new Vector3(fukidashi.transform.position.x, fukidashi.transform.position.y, 0);

        Vector3 localPos = fukidashi.transform.localPosition;
        // Caps the local y at 200, so a target high above the view keeps the sprite at that height
        // rather than pushing it further up.
        if (localPos.y > 200)
        {
            fukidashi.transform.localPosition = new Vector3(fukidashi.transform.localPosition.x, 200, fukidashi.transform.localPosition.z);
        }
    }

    private bool LineOfSightCheck()
    {
        bool inSight = false;

        // Drops the y of both positions so only the horizontal offset to the target's root is
        // compared with the camera's forward direction.
        Vector3 forwardLine = new Vector3(mainCam.transform.position.x, 0, mainCam.transform.position.z);
        Vector3 targetLine = new Vector3(target.root.transform.position.x, 0, target.root.transform.position.z);

        float diff = Vector3.Angle(targetLine - forwardLine, mainCam.transform.forward);

        // Vector3.Angle is already 0 to 180, so this is a half-angle test: with lineOfSightAngle
        // 90, anything under 45 degrees from forward passes.
        if (Mathf.Abs(diff) < lineOfSightAngle * 0.5f)
        {
            inSight = true;
        }

        return inSight;
    }

    public void DeleteItem()
    {
        Destroy(this.gameObject);
    }
}
