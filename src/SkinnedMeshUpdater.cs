/*
 * Replaces the mesh of the first SkinnedMeshRenderer under this object with another renderer's
 * mesh, then rebuilds its bone array from this object's own transforms, matched by name. Pressing
 * Space applies the serialized source renderer.
 */
using UnityEngine;
using System;

/// <summary>
/// SkinnedMeshRendererの更新用
/// </summary>
public class SkinnedMeshUpdater : MonoBehaviour
{
    [SerializeField]
    private SkinnedMeshRenderer original;

    void Update()
    {
        //スペースキーを押した時に読み込んだデータで更新
        if (Input.GetKeyDown(KeyCode.Space))
        {
            UpdateMeshRenderer(original);
        }
    }

    public void UpdateMeshRenderer(SkinnedMeshRenderer newMeshRenderer)
    {
        // コンポーネントを取得、キャッシュ
        var skinnedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();

        // SkinnedMeshRendererのメッシュを上書き
        skinnedMeshRenderer.sharedMesh = newMeshRenderer.sharedMesh;

        // すべてのTransformを取得、キャッシュ
        var transforms = GetComponentsInChildren<Transform>(true);

        //スケルトンの数分Transformを作成
        Transform[] bones = new Transform[newMeshRenderer.bones.Length];

        // Slots follow the source's bone order so they line up with the new mesh's weights; a name
        // with no match among the child transforms, inactive ones included, leaves that slot null.
        for (int boneOrder = 0; boneOrder < newMeshRenderer.bones.Length; ++boneOrder)
        {
            // 名前が一致するTransformを取得
            bones[boneOrder] = Array.Find(transforms, c => c.name == newMeshRenderer.bones[boneOrder].name);
        }

        // SkinnedMeshRendererのボーンを上書き
        skinnedMeshRenderer.bones = bones;
    }
}
