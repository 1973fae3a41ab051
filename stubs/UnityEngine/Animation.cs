// Stand-in for UnityEngine's Animator, StateMachineBehaviour, Animation and their data types: parameters and current states kept, time advanced per frame, no posing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2, BasedOnRenderers = 1 }
	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
	public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
	public enum AvatarIKHint { LeftKnee = 0, RightKnee = 1, LeftElbow = 2, RightElbow = 3 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum HumanBodyBones
	{
		Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
		LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand, LeftToes, RightToes,
		LeftEye, RightEye, Jaw, LeftThumbProximal, LeftThumbIntermediate, LeftThumbDistal, LeftIndexProximal, LeftIndexIntermediate, LeftIndexDistal,
		LeftMiddleProximal, LeftMiddleIntermediate, LeftMiddleDistal, LeftRingProximal, LeftRingIntermediate, LeftRingDistal,
		LeftLittleProximal, LeftLittleIntermediate, LeftLittleDistal, RightThumbProximal, RightThumbIntermediate, RightThumbDistal,
		RightIndexProximal, RightIndexIntermediate, RightIndexDistal, RightMiddleProximal, RightMiddleIntermediate, RightMiddleDistal,
		RightRingProximal, RightRingIntermediate, RightRingDistal, RightLittleProximal, RightLittleIntermediate, RightLittleDistal, UpperChest, LastBone
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public float frameRate = 30f;
		public WrapMode wrapMode;
		public bool legacy;
		public bool isLooping { get { return wrapMode == WrapMode.Loop; } }
		public AnimationEvent[] events = new AnimationEvent[0];
		public void AddEvent(AnimationEvent e) { List<AnimationEvent> l = new List<AnimationEvent>(events); l.Add(e); events = l.ToArray(); }
	}

	[Serializable]
	public class AnimationEvent
	{
		public string functionName, stringParameter;
		public float floatParameter, time;
		public int intParameter;
		public Object objectReferenceParameter;
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public AnimatorOverrideController() { }
		public AnimatorOverrideController(RuntimeAnimatorController c) { runtimeAnimatorController = c; }
		public AnimationClip this[string name] { get { AnimationClip c; overrides.TryGetValue(name, out c); return c; } set { overrides[name] = value; } }
		public AnimationClip this[AnimationClip clip] { get { return clip == null ? null : this[clip.name]; } set { if (clip != null) this[clip.name] = value; } }
	}

	public class Avatar : Object
	{
		public bool isHuman = true;
		public bool isValid = true;
	}

	public struct AnimatorStateInfo
	{
		internal int path, shortName, tag;
		internal float time, len, spd;
		internal bool lp;
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == path || h == shortName; }
		public bool IsTag(string t) { return Animator.StringToHash(t) == tag; }
		public int fullPathHash { get { return path; } }
		public int nameHash { get { return path; } }
		public int shortNameHash { get { return shortName; } }
		public int tagHash { get { return tag; } }
		public float normalizedTime { get { return time; } }
		public float length { get { return len; } }
		public float speed { get { return spd; } }
		public float speedMultiplier { get { return 1f; } }
		public bool loop { get { return lp; } }
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
		public float weight { get; internal set; }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		[Serializable] class Layer { public string name, state = ""; public float weight, time, transition; }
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
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;
		public Avatar avatar;
		public AnimatorCullingMode cullingMode;
		public AnimatorUpdateMode updateMode;
		public bool logWarnings = true, fireEvents = true, stabilizeFeet, layersAffectMassCenter;
		public float feetPivotActive;
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public Quaternion deltaRotation { get { return Quaternion.identity; } }
		public Vector3 bodyPosition { get { return transform.position; } set { } }
		public Quaternion bodyRotation { get { return transform.rotation; } set { } }
		public Vector3 rootPosition { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rootRotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public Vector3 velocity { get { return Vector3.zero; } }
		public bool isHuman { get { return avatar != null && avatar.isHuman; } }
		public bool hasRootMotion { get { return applyRootMotion; } }
		public bool isInitialized { get { return true; } }
		public int layerCount { get { L(0); return layers.Count; } }
		public float humanScale { get { return 1f; } }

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
			while (layers.Count <= i) layers.Add(new Layer { name = layers.Count == 0 ? "Base Layer" : "Layer " + layers.Count, weight = layers.Count == 0 ? 1f : 0f });
			return layers[i];
		}
		string Name(int hash) { string s; return names.TryGetValue(hash, out s) ? s : hash.ToString(); }

		public void SetFloat(string n, float v) { floats[StringToHash(n)] = v; }
		public void SetFloat(int id, float v) { floats[id] = v; }
		public void SetFloat(string n, float v, float dampTime, float deltaTime) { SetFloat(n, v); }
		public void SetFloat(int id, float v, float dampTime, float deltaTime) { SetFloat(id, v); }
		public float GetFloat(string n) { return GetFloat(StringToHash(n)); }
		public float GetFloat(int id) { float v; floats.TryGetValue(id, out v); return v; }
		public void SetInteger(string n, int v) { ints[StringToHash(n)] = v; }
		public void SetInteger(int id, int v) { ints[id] = v; }
		public int GetInteger(string n) { return GetInteger(StringToHash(n)); }
		public int GetInteger(int id) { int v; ints.TryGetValue(id, out v); return v; }
		public void SetBool(string n, bool v) { bools[StringToHash(n)] = v; }
		public void SetBool(int id, bool v) { bools[id] = v; }
		public bool GetBool(string n) { return GetBool(StringToHash(n)); }
		public bool GetBool(int id) { bool v; bools.TryGetValue(id, out v); return v; }
		public void SetTrigger(string n) { SetTrigger(StringToHash(n)); }
		public void SetTrigger(int id) { bools[id] = true; triggers.Add(id); ChangeState(0, Name(id), 0f, 0f); }
		public void ResetTrigger(string n) { ResetTrigger(StringToHash(n)); }
		public void ResetTrigger(int id) { bools[id] = false; }

		public void AddBehaviour(StateMachineBehaviour b, string stateName = null) { Own(); behaviours.Add(new KeyValuePair<StateMachineBehaviour, string>(b, stateName)); }
		public void SetStateTag(string stateName, string tag) { Data(stateName).tag = tag; }
		public void SetStateLength(string stateName, float seconds) { Data(stateName).length = seconds; }
		public T GetBehaviour<T>() where T : StateMachineBehaviour { foreach (var b in Own()) if (b.Key is T) return (T)b.Key; return null; }
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour { List<T> r = new List<T>(); foreach (var b in Own()) if (b.Key is T) r.Add((T)b.Key); return r.ToArray(); }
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
			return new AnimatorStateInfo { path = StringToHash(l.name + "." + state), shortName = StringToHash(state), tag = StringToHash(tag), time = time / len, len = len, spd = speed };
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
		public void Play(int stateHash, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(Name(stateHash), layer, normalizedTime); }
		public void PlayInFixedTime(string state, int layer = -1, float fixedTime = 0f) { ChangeState(layer, state, fixedTime / Length(state), 0f); }
		public void CrossFade(string state, float duration, int layer = -1, float normalizedTime = float.NegativeInfinity) { ChangeState(layer, state, normalizedTime, duration * Length(state)); }
		public void CrossFade(int stateHash, float duration, int layer = -1, float normalizedTime = float.NegativeInfinity) { CrossFade(Name(stateHash), duration, layer, normalizedTime); }
		public void CrossFadeInFixedTime(string state, float duration, int layer = -1, float fixedTime = 0f) { ChangeState(layer, state, fixedTime / Length(state), duration); }
		public void CrossFadeInFixedTime(int stateHash, float duration, int layer = -1, float fixedTime = 0f) { CrossFadeInFixedTime(Name(stateHash), duration, layer, fixedTime); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { Layer l = L(layer); return Info(layer, l.state, l.time); }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { Layer l = L(layer); return l.transition > 0f ? Info(layer, l.state, l.time) : new AnimatorStateInfo(); }
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer)
		{
			string s = L(layer).state;
			if (runtimeAnimatorController != null) foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c != null && c.name == s) return new[] { new AnimatorClipInfo { clip = c, weight = 1f } };
			return new AnimatorClipInfo[0];
		}
		public bool IsInTransition(int layer) { return L(layer).transition > 0f; }
		public int GetLayerIndex(string name)
		{
			L(0);
			for (int i = 0; i < layers.Count; i++) if (layers[i].name == name) return i;
			L(layers.Count).name = name;
			return layers.Count - 1;
		}
		public string GetLayerName(int i) { return L(i).name; }
		public void SetLayerWeight(int i, float w) { L(i).weight = w; }
		public float GetLayerWeight(int i) { return L(i).weight; }
		public Transform GetBoneTransform(HumanBodyBones bone) { return Find(transform, bone.ToString()); }
		static Transform Find(Transform t, string name)
		{
			foreach (Transform c in t) { if (c.name == name) return c; Transform r = Find(c, name); if (r != null) return r; }
			return null;
		}
		public void SetIKPosition(AvatarIKGoal g, Vector3 p) { }
		public void SetIKRotation(AvatarIKGoal g, Quaternion q) { }
		public void SetIKPositionWeight(AvatarIKGoal g, float w) { }
		public void SetIKRotationWeight(AvatarIKGoal g, float w) { }
		public void SetIKHintPosition(AvatarIKHint h, Vector3 p) { }
		public void SetIKHintPositionWeight(AvatarIKHint h, float w) { }
		public void SetLookAtPosition(Vector3 p) { }
		public void SetLookAtWeight(float w, float body = 0f, float head = 1f, float eyes = 0f, float clamp = 0.5f) { }
		public Vector3 GetIKPosition(AvatarIKGoal g) { return transform.position; }
		public Quaternion GetIKRotation(AvatarIKGoal g) { return transform.rotation; }
		public void MatchTarget(Vector3 p, Quaternion r, AvatarTarget t, MatchTargetWeightMask m, float start, float end = 1f) { }
		public void Rebind() { layers.Clear(); floats.Clear(); ints.Clear(); bools.Clear(); }
		public void Update(float deltaTime)
		{
			float dt = deltaTime * speed;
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
		void LateUpdate() { if (enabled && gameObject.activeInHierarchy) Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime); }
	}

	public enum AvatarTarget { Root = 0, Body = 1, LeftFoot = 2, RightFoot = 3, LeftHand = 4, RightHand = 5 }
	public struct MatchTargetWeightMask { public Vector3 positionXYZWeight; public float rotationWeight; public MatchTargetWeightMask(Vector3 p, float r) { positionXYZWeight = p; rotationWeight = r; } }

	[Serializable]
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f, weight, normalizedSpeed = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true, animatePhysics;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;
		public AnimationState this[string name] { get { foreach (AnimationState s in states) if (s.name == name) return s; return null; } }
		public bool isPlaying { get { foreach (AnimationState s in states) if (s.enabled) return true; return false; } }
		public int GetClipCount() { return states.Count; }
		public void AddClip(AnimationClip c, string name) { AnimationState s = this[name]; if (s == null) states.Add(s = new AnimationState { name = name }); s.clip = c; }
		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState s = this[name];
			if (s == null) { if (clip == null || clip.name != name) return false; AddClip(clip, name); s = this[name]; }
			Stop(); s.enabled = true; s.time = 0f; s.weight = 1f;
			return true;
		}
		public void CrossFade(string name, float fade = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(name, mode); }
		public AnimationState PlayQueued(string name, QueueMode q = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) { Play(name, mode); return this[name]; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }
		public void Sample() { }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		void LateUpdate()
		{
			if (!enabled) return;
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever) { s.enabled = false; s.time = 0f; }
			}
		}
	}

	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
}
