// Stand-in for NCMB's NCMBSettings component (on the "Data/NCMBSetting" prefab): holds the keys, which the local store does not use.
using UnityEngine;

namespace NCMB
{
    public class NCMBSettings : MonoBehaviour
    {
    }
}
