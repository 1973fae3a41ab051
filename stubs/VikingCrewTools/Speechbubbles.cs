// Stand-in for VikingCrewTools speech bubbles (no rendering): a bubble follows its target, keeps its text readable and goes away when its time to live runs out.
using UnityEngine;

namespace VikingCrewTools
{
	public class SpeechbubbleManager : MonoBehaviour
	{
		public enum SpeechbubbleType { NORMAL, ANGRY }

		public float defaultTimeToLive = 3f;

		public SpeechbubbleBehaviour AddSpeechbubble(Transform objectToFollow, string text, SpeechbubbleType type, float timeToLive, Color color, Vector3 offset)
		{
			var go = new GameObject("Speechbubble");
			go.transform.SetParent(transform, false);
			var b = go.AddComponent<SpeechbubbleBehaviour>();
			b.objectToFollow = objectToFollow;
			b.text = text;
			b.timeToLive = timeToLive;
			b.offset = offset;
			b.Follow();
			return b;
		}
	}

	public class SpeechbubbleBehaviour : MonoBehaviour
	{
		public Transform objectToFollow;
		public string text;
		public float timeToLive;
		public Vector3 offset;

		internal void Follow()
		{
			if (objectToFollow != null) transform.position = objectToFollow.position + offset;
		}

		void Update()
		{
			timeToLive -= Time.deltaTime;
			if (timeToLive <= 0f) { Destroy(gameObject); return; }
			Follow();
		}
	}
}
