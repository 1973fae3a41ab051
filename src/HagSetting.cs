using UnityEngine;

//プレーヤーの手にオブジェクトをくっつけてアニメーションを実行した際、アニメーションを実行するオブジェクトに
//追加しておくスクリプト
public class HagSetting : MonoBehaviour
{
    //ハグする際のトランスフォーム
    public Transform hagSetTransform;
}
