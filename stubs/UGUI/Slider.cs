// Stand-in for uGUI's Slider, used by vHUDController: holds its value range and value.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float maxValue = 1f;
		public float value;
	}
}
