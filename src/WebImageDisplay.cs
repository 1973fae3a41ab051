using UnityEngine;
using System.Collections;

public class WebImageDisplay : MonoBehaviour {

    public delegate void loadOnComplete(WebImageDisplay wid);
    public UITexture sprite;
    public loadOnComplete complete;
    public string imageUrl = string.Empty;
    public Texture texture;

    void Start() {
        if (sprite == null) {
            sprite = GetComponent<UITexture>();

            if (sprite == null) {
                return;
            }
        }
    }

    public void Load() {
        Debug.Log("[LOAD URL]:" + imageUrl);
        //ローカルから読み込むためにfile://を付ける
        var url = "file://" + imageUrl;

        StartCoroutine(LoadImage(url));//設定したURLからしゅとくする
    }

    public IEnumerator LoadImage(string imageUrl) {
        //WWWから画像の情報を取得する
        var loader = new WWW(imageUrl);
        // Yielding the WWW suspends the coroutine until the load finishes or fails.
        yield return loader;

        //エラー出なかったら
        if (loader.error == null) {
            //NGUI標準のUnlit/Transparent Coloredの色付きシェーダーを探す
            Shader shader = Shader.Find("Unlit/Transparent Colored");
            if (shader != null) {
                Material material = new Material(shader);
                //読み込んだ画像をマテリアルのメインテクスチャーに設定
                material.mainTexture = loader.texture;
                //UITexture描画用のマテリアルを宣言したマテリアルに設定
                sprite.material = material;
                sprite.color = Color.white;
                //UITextureのサイズ最適化
                sprite.MakePixelPerfect();
            }
            //Textureの横幅を強引に480に再設定
            sprite.width = 480;

            if (complete != null) {
                complete(this);
            }
        }
        loader.Dispose();
    }
}
