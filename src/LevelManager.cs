/*
 * Awake builds the scene manager from the configuration loaded at filePath and gives it a fresh
 * level progress object. The SceneManager property then exposes it to other scripts.
 */
using UnityEngine;

public class LevelManager : SingletonMonoBehaviour<LevelManager>
{
    public SMSceneManager sceneManager;
    public string filePath = string.Empty;

    public SMSceneManager SceneManager {
        get {
            return this.sceneManager;
        }
    }

    // Use this for initialization
    void Awake()
    {
        sceneManager = new SMSceneManager(
            SMSceneConfigurationLoader.LoadActiveConfiguration(this.filePath)
        );
        sceneManager.LevelProgress = new SMLevelProgress();
    }
}
