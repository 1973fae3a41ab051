// Stand-in for UnityEngine's renderers, meshes, materials, shaders, textures, sprites, cameras, lights, particles and IMGUI: data holders only, no drawing.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum BuiltinRenderTextureType { None = 0, CameraTarget = 2 }
	public enum CameraEvent { BeforeDepthTexture, AfterEverything = 14 }
	public class CommandBuffer : IDisposable
	{
		public void Blit(Texture source, BuiltinRenderTextureType dest) { }
		public void Dispose() { }
	}
}

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }
	public enum FilterMode { Point = 0, Bilinear = 1 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter }
	public enum FontStyle { Normal }

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new Shader carrying the given name, whereas Unity's Shader.Find returns
		/// null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { name = shader != null ? shader.name : ""; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		object Get(string n, object def) { object v; return props.TryGetValue(n, out v) ? v : def; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public Texture GetTexture(string n) { return Get(n, null) as Texture; }
	}

	public class Texture : Object
	{
		protected int w, h;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { w = width; h = height; }
		public bool Resize(int width, int height) { w = width; h = height; return true; }
		public bool LoadImage(byte[] data) { return LoadImage(data, false); }
		/// <summary>
		/// Reads only the size, from a PNG header or the first JPEG frame marker reached by
		/// skipping segments, and decodes no pixels, unlike Unity; data it cannot size leaves an
		/// 8x8 texture and false.
		/// </summary>
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') { Resize(BE(data, 16), BE(data, 20)); return true; }
			if (data[0] == 0xFF && data[1] == 0xD8)
				for (int i = 2; i + 9 < data.Length; )
				{
					if (data[i] != 0xFF) { i++; continue; }
					int m = data[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) { Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]); return true; }
					if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
					i += 2 + ((data[i + 2] << 8) | data[i + 3]);
				}
			Resize(8, 8);
			return false;
		}
		static int BE(byte[] d, int o) { return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]; }
	}

	public class RenderTexture : Texture
	{
		public bool useMipMap;
		public RenderTexture(int width, int height, int depth) { w = width; h = height; }
	}

	public class Mesh : Object
	{
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		public bool enabled = true;
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value != null ? (Material[])value.Clone() : new Material[0]; } }
		/// <summary>
		/// Returns the shared material itself, creating one with no shader when none is set,
		/// whereas Unity's Renderer.material gives the renderer its own copy; a change here reaches
		/// every renderer sharing it.
		/// </summary>
		public Material material { get { if (sharedMaterial == null) sharedMaterial = new Material((Shader)null); return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
	}

	public class Camera : Behaviour
	{
		readonly List<CommandBuffer> buffers = new List<CommandBuffer>();
		float? asp;
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public float aspect { get { return asp ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { asp = value; } }
		float FullW { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		float FullH { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public Rect pixelRect { get { return new Rect(rect.x * FullW, rect.y * FullH, rect.width * FullW, rect.height * FullH); } }
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		public static Camera[] allCameras
		{
			get { List<Camera> r = new List<Camera>(); foreach (Camera c in FindObjectsOfType<Camera>()) if (c.enabled && c.gameObject.activeInHierarchy) r.Add(c); return r.ToArray(); }
		}
		public static Camera main { get { foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c; return null; } }
		public void AddCommandBuffer(CameraEvent e, CommandBuffer b) { buffers.Add(b); }
		float Tan { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (orthographic) return new Vector3(0.5f + l.x / (orthographicSize * aspect) * 0.5f, 0.5f + l.y / orthographicSize * 0.5f, l.z);
			float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
			return new Vector3(0.5f + l.x / (z * Tan * aspect) * 0.5f, 0.5f + l.y / (z * Tan) * 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float sx = (v.x - 0.5f) * 2f, sy = (v.y - 0.5f) * 2f;
			Vector3 l = orthographic ? new Vector3(sx * orthographicSize * aspect, sy * orthographicSize, v.z) : new Vector3(sx * v.z * Tan * aspect, sy * v.z * Tan, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
	}

	public class GUIStyleState { public Color textColor = Color.black; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
		public bool wordWrap;
		public string name = "";
		public GUIStyle() { }
		public GUIStyle(GUIStyle o) { normal.textColor = o.normal.textColor; alignment = o.alignment; fontSize = o.fontSize; fontStyle = o.fontStyle; wordWrap = o.wordWrap; name = o.name; }
	}
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static void Label(Rect r, string text, GUIStyle style) { }
	}
}
