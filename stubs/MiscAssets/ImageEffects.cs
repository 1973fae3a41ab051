// Stand-ins for camera image effects (no rendering): Amplify Color/Occlusion, FXAA and Unity's standard ImageEffects are components that are only switched on and off.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour { }
public class AmplifyOcclusionEffect : MonoBehaviour { }
public class FXAA : MonoBehaviour { }

namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : MonoBehaviour { }
	public class MotionBlur : MonoBehaviour { }
	public class Antialiasing : MonoBehaviour { }
}
