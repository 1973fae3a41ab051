/*
 * Gives scene scripts, such as the item shop, one LoadScene method that hands scene changes to
 * LevelManager's scene loader.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using DG.Tweening;
using UniRx;
using DarkTonic.MasterAudio;

public  class GameCore : MonoBehaviour
{
    

    public void LoadScene(string sceneName)
    {
		SingletonMonoBehaviour<LevelManager>.Instance.sceneManager.LoadScreen (sceneName);
    }

}
