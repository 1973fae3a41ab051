/*
 * Inspector data that maps talk situations to arrays of text IDs, plus ActionTalkData pairs that
 * link an action ID to a text ID.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable ]
public class ActionTalkData
{
	public int actionID;
	public int textID;
}

public class TalkData : MonoBehaviour 
{
	public int[] canSeeNeutralText;

	public int[] canSeeChaseText;

	public int[] canSeeFleeText;

	public int[] dmgNeutralAttackerText;

	public int[] dmgNeutralCowardice;

	public int[] dmgCowardice;
	public int[] dmgAttacker;

	public int[] attackText;

	public int[] killNeutralText;
	public int[] killChaseText;
	public int[] killFleeText;

	public int[] deadText;

	public int[] simpleFleeText;
	public int[] simpleDmgText;
	public int[] simpleKillText;

	/// <summary>
	/// Unlike the other entries, these two are single strings, not ID arrays.
	/// </summary>
	public string canSeeInvader;
	public string deadInvader;

	public int[] callPolice;

	public List<ActionTalkData> actionText;
}
