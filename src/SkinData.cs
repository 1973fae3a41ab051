using UnityEngine;

/// <summary>
/// One switchable body part of the player (a top, bottoms or a face), shown by SkinManager.
/// </summary>
[System.Serializable]
public class SkinData
{
    public enum SKIN_TYPE
    {
        TOPS,
        BOTTOMS,
        FACE
    }

    public int skinID;
    public SKIN_TYPE type;
    public GameObject model;
}
