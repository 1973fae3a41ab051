/*
 * Holds the alert's buttons and label, and calls scac.Show(0) on Start.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;


public class UpgradeAlert : MonoBehaviour
{

    public NguiButtonRx okButton;
    public NguiButtonRx canselButton;
    public UILabel label;
    public StateChangeActionCore scac;
    void Start()
    {

        scac.Show(0);
    }
}
