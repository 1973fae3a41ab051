// Stand-in for the Exploder asset (no mesh fragments): exploding an object removes it and prints a note.
using UnityEngine;

namespace Exploder
{
	public class ExploderObject : MonoBehaviour
	{
		public void ExplodeObject(GameObject obj)
		{
			if (obj == null) return;
			Debug.Log("[explode] " + obj.name);
			Destroy(obj);
		}
	}
}
