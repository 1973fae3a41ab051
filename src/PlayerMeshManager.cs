using UnityEngine;

/// <summary>
/// Placeholder singleton with no behaviour.
/// </summary>
public class PlayerMeshManager : SingletonMonoBehaviour<PlayerMeshManager>
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
