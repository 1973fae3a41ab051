using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the player's SaveData and writes it whole, as JSON, to a file under
/// Application.persistentDataPath, so a later run reads what an earlier one saved.
/// </summary>
public class TSaveDataManager : SingletonMonoBehaviour<TSaveDataManager>
{
    public SaveData data = new SaveData();

    public string fileName = "savedata.json";

    /// <summary>
    /// The game's date helper, used to keep times in the save as strings.
    /// </summary>
    public DateTimeManager sm
    {
        get
        {
            if (DateTimeManager.Instance == null)
            {
                gameObject.AddComponent<DateTimeManager>();
            }
            return DateTimeManager.Instance;
        }
    }

    string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, fileName); }
    }

    protected override void Awake()
    {
        base.Awake();
        // Loaded here so every screen's Start already finds the saved data.
        Load();
    }

    /// <summary>
    /// Makes sure there is data to show, without dropping changes not yet saved.
    /// </summary>
    public void Init()
    {
        if (data == null)
        {
            Load();
        }
    }

    public void Save()
    {
        Init();
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Reads the save file; a missing or unreadable file starts a new SaveData.
    /// </summary>
    public void Load()
    {
        SaveData loaded = null;
        if (File.Exists(FilePath))
        {
            try
            {
                loaded = JsonUtility.FromJson<SaveData>(File.ReadAllText(FilePath));
            }
            catch (Exception e)
            {
                Debug.LogError("Save data could not be read: " + e.Message);
            }
        }

        data = loaded ?? new SaveData();

        // Unity's serializer never leaves these null, and the screens rely on that.
        if (data.avaterData == null) data.avaterData = new AvatarData();
        if (data.itemData == null) data.itemData = new List<BuyItem>();
        if (data.unlockGroupList == null) data.unlockGroupList = new List<int>();
        if (data.clearMissionIDList == null) data.clearMissionIDList = new List<int>();
        if (data.avatarDataList == null) data.avatarDataList = new List<AvatarUnlock>();
    }
}
