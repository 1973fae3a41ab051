// Stand-in for RootMotion PuppetMaster (no physics puppet): holds the puppet's mode and state and the get-up switch.
using UnityEngine;

namespace RootMotion.Dynamics
{
	public class PuppetMaster : MonoBehaviour
	{
		public enum Mode { Active, Disabled }
		public enum State { Alive, Dead }

		public Mode mode = Mode.Active;
		public State state = State.Alive;
	}

	public class BehaviourPuppet : MonoBehaviour
	{
		public bool canGetUp = true;
	}
}

namespace RootMotion.Demos
{
	public class IKBeforePhysics : MonoBehaviour
	{
	}
}
