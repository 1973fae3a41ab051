/*
 * A serializable record of the chosen part for each avatar slot. Every ID starts at -1, which
 * marks it as unset.
 */
using UnityEngine;

[System.Serializable]
public class AvatarData
{
	public int headID = -1;
	public int eyeID = -1;
	public int mouthID = -1;
	public int noseID = -1;
	public int earID = -1;
	public int faceID = -1;
	public int hairID = -1;
	public int spineID = -1;
	public int hipID = -1;
	public int handID = -1;
	public int lowArmID = -1;
	public int upperArmID = -1;
	public int footID = -1;
	public int lowerLegID = -1;

	public int skinID = -1;
	public int topsID = -1;
	public int bottomID = -1;
	public int faceTypeID = -1;
}
