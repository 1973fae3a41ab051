/*
 * Holds inspector references to a character's shoulder, toe, root, head and hand transforms, with
 * no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class ItemTransform : MonoBehaviour {

    [Tooltip("左肩のトランスフォーム")]
    public Transform leftShoulder;
    [Tooltip("右肩のトランスフォーム")]
    public Transform rightShoulder;
    [Tooltip("右足先のトランスフォーム")]
    public Transform rightToe;
    [Tooltip("左足先のトランスフォーム")]
    public Transform leftToe;
    [Tooltip("ルートのトランスフォーム")]
    public Transform root;
    [Tooltip("頭のトランスフォーム")]
    public Transform head;
    [Tooltip("左手のトランスフォーム")]
    public Transform leftHand;
    [Tooltip("右手のトランスフォーム")]
    public Transform rightHand;
}
