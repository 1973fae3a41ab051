/*
 * A serializable description of one avatar item: its models, an optional skin material, and the
 * body areas it covers.
 */
using UnityEngine;

[System.Serializable]
public class AvatarModelData
{
	public int avatarID;
	public GameObject defaultModel;
	public GameObject leftModel;
	public GameObject rightModel;
	public Material skinMaterial;
	public bool isTwoItem;
	public bool isSkinMaterial;
	public bool isTop;
	public bool isBottoms;
	public bool isFace;
	public int skinID;
}
