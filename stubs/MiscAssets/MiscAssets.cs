// Stand-ins for small display assets (no rendering): CompassNavigatorPro's CompassPro, Easy Touch Controls' ETCJoystick, FSG MeshAnimator, SimpleLOD's LODSwitcher, KriptoFX's PSMeshRendererUpdater.
using UnityEngine;

namespace CompassNavigatorPro
{
	public class CompassPro : MonoBehaviour
	{
		public float alpha = 1f;
	}
}

namespace FSG.MeshAnimator
{
	public class MeshAnimation : ScriptableObject
	{
	}

	public class MeshAnimator : MonoBehaviour
	{
		public MeshAnimation[] animations = new MeshAnimation[0];
		public MeshAnimation defaultAnimation;
	}
}

public class ETCJoystick : MonoBehaviour
{
}

public class LODSwitcher : MonoBehaviour
{
	public int lodLevel;

	public int GetLODLevel() { return lodLevel; }
}

public class PSMeshRendererUpdater : MonoBehaviour
{
	public bool IsActive;
	public void UpdateMeshEffect(GameObject go) { }
}
