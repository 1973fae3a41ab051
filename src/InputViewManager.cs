/*
 * Holds the on-screen action, attack, jump, weapon pickup and target lock button objects.
 */
using UnityEngine;

public class InputViewManager : SingletonMonoBehaviour<InputViewManager>
{
    public GameObject actionButton;
    public GameObject attackButton;
    public GameObject jumpButton;
    public GameObject weaponGetButton;
    public GameObject targetLockButton;
}
