// Stand-in for UnityEngine's Animator, StateMachineBehaviour, Animation and their data types: parameters and current states kept, time advanced per frame, no posing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal = 0, UnscaledTime = 2 }
	public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
	public enum HumanBodyBones
	{
		Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
		LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand, LeftToes, RightToes
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal int path, shortName, tag;
		internal float time;
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == path || h == shortName; }
		public bool IsTag(string t) { return Animator.StringToHash(t) == tag; }
		public float normalizedTime { get { return time; } }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		[Serializable] class Layer { public string name, state = ""; public float time, transition; }
		[Serializable] class StateData { public string name, tag; public float length; }
		readonly Dictionary<int, float> floats = new Dictionary<int, float>();
		readonly Dictionary<int, int> ints = new Dictionary<int, int>();
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		List<Layer> layers = new List<Layer>();
		List<KeyValuePair<StateMachineBehaviour, string>> behaviours = new List<KeyValuePair<StateMachineBehaviour, string>>();
		List<StateData> states = new List<StateData>();
		readonly object token = new object();
		object smbToken;
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		readonly HashSet<int> triggers = new HashSet<int>();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		public AnimatorUpdateMode updateMode;

		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
			names[(int)h] = name ?? "";
			return (int)h;
		}
		Layer L(int i)
		{
			if (i < 0) i = 0;
			while (layers.Count <= i) layers.Add(new Layer { name = layers.Count == 0 ? "Base Layer" : "Layer " + layers.Count });
			return layers[i];
		}
		string Name(int hash) { string s; return names.TryGetValue(hash, out s) ? s : hash.ToString(); }

		public void SetFloat(string n, float v) { floats[StringToHash(n)] = v; }
		public void SetInteger(string n, int v) { ints[StringToHash(n)] = v; }
		public int GetInteger(string n) { return GetInteger(StringToHash(n)); }
		public int GetInteger(int id) { int v; ints.TryGetValue(id, out v); return v; }
		public void SetBool(string n, bool v) { bools[StringToHash(n)] = v; }
		public void SetTrigger(string n) { SetTrigger(StringToHash(n)); }
		/// <summary>
		/// In Unity a trigger only acts through the controller's transitions; this stub switches
		/// layer 0 at once into a state named after the trigger, firing the exit and enter
		/// callbacks.
		/// </summary>
		public void SetTrigger(int id) { bools[id] = true; triggers.Add(id); ChangeState(0, Name(id), 0f, 0f); }
		public void ResetTrigger(string n) { ResetTrigger(StringToHash(n)); }
		public void ResetTrigger(int id) { bools[id] = false; }

		public void AddBehaviour(StateMachineBehaviour b, string stateName = null) { Own(); behaviours.Add(new KeyValuePair<StateMachineBehaviour, string>(b, stateName)); }
		public void SetStateLength(string stateName, float seconds) { Data(stateName).length = seconds; }
		StateData Data(string n) { StateData d = states.Find(x => x.name == n); if (d == null) states.Add(d = new StateData { name = n }); return d; }
		KeyValuePair<StateMachineBehaviour, string>[] Own()
		{
			if (smbToken != token)
			{
				if (smbToken != null) for (int i = 0; i < behaviours.Count; i++) behaviours[i] = new KeyValuePair<StateMachineBehaviour, string>(Instantiate(behaviours[i].Key), behaviours[i].Value);
				smbToken = token;
			}
			return behaviours.ToArray();
		}

		float Length(string state)
		{
			StateData d = states.Find(x => x.name == state);
			if (d != null && d.length > 0f) return d.length;
			if (runtimeAnimatorController != null) foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c != null && c.name == state) return Math.Max(c.length, 0.0001f);
			return 1f;
		}
		AnimatorStateInfo Info(int layer, string state, float time)
		{
			Layer l = L(layer);
			StateData d = states.Find(x => x.name == state);
			string tag = d != null && d.tag != null ? d.tag : state;
			float len = Length(state);
			return new AnimatorStateInfo { path = StringToHash(l.name + "." + state), shortName = StringToHash(state), tag = StringToHash(tag), time = time / len };
		}
		void Fire(int layer, string state, bool enter)
		{
			AnimatorStateInfo info = Info(layer, state, L(layer).time);
			foreach (var b in Own())
				if (b.Value == null || b.Value == state)
				{
					if (enter) b.Key.OnStateEnter(this, info, layer); else b.Key.OnStateExit(this, info, layer);
				}
		}
		void ChangeState(int layer, string state, float normalizedTime, float transition)
		{
			Layer l = L(layer);
			if (l.state != "") Fire(layer, l.state, false);
			l.state = state ?? "";
			l.time = float.IsInfinity(normalizedTime) || float.IsNaN(normalizedTime) ? 0f : normalizedTime * Length(l.state);
			l.transition = transition;
			Fire(layer, l.state, true);
		}
		public void Play(string state, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (float.IsNegativeInfinity(normalizedTime) && L(layer).state == state) return;
			ChangeState(layer, state, normalizedTime, 0f);
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { Layer l = L(layer); return Info(layer, l.state, l.time); }
		public int GetLayerIndex(string name)
		{
			L(0);
			for (int i = 0; i < layers.Count; i++) if (layers[i].name == name) return i;
			// Unity returns -1 for an unknown layer name; this stub appends a layer with that name
			// and returns its index.
			L(layers.Count).name = name;
			return layers.Count - 1;
		}
		/// <summary>
		/// Unity maps bones through the humanoid Avatar; this stub returns the first descendant
		/// named after the enum value, or null.
		/// </summary>
		public Transform GetBoneTransform(HumanBodyBones bone) { return Find(transform, bone.ToString()); }
		static Transform Find(Transform t, string name)
		{
			foreach (Transform c in t) { if (c.name == name) return c; Transform r = Find(c, name); if (r != null) return r; }
			return null;
		}
		public void Update(float deltaTime)
		{
			float dt = deltaTime * speed;
			// Unity keeps a trigger set until a transition consumes it; this stub clears every
			// trigger on each advance.
			foreach (int id in triggers) bools[id] = false;
			triggers.Clear();
			for (int i = 0; i < layers.Count; i++)
			{
				Layer l = layers[i];
				l.time += dt;
				l.transition = Math.Max(0f, l.transition - dt);
				AnimatorStateInfo info = Info(i, l.state, l.time);
				foreach (var b in Own()) if (b.Value == null || b.Value == l.state) b.Key.OnStateUpdate(this, info, i);
			}
		}
		/// <summary>
		/// Unity advances the Animator between Update and LateUpdate; here it advances in the
		/// Animator's own LateUpdate.
		/// </summary>
		void LateUpdate() { if (enabled && gameObject.activeInHierarchy) Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime); }
	}
}
