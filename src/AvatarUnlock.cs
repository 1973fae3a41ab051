/*
 * Serializable pairing of an avatar ID with its unlock state value.
 */
using UnityEngine;
using UniRx;
using System;
[Serializable]
public class AvatarUnlock
{
  public int avatarID;

  public int unlockState;

}
