// Stand-in for UnityEngine's renderers, meshes, materials, shaders, textures, sprites, cameras, lights, particles and IMGUI: data holders only, no drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
	public enum BuiltinRenderTextureType { None = 0, CurrentActive = 1, CameraTarget = 2 }
	public enum CameraEvent { BeforeDepthTexture, AfterDepthTexture, BeforeForwardOpaque = 6, AfterForwardOpaque, BeforeImageEffects = 12, AfterImageEffects = 13, AfterEverything = 14 }
	public class CommandBuffer : IDisposable
	{
		public string name = "";
		public void Blit(Texture source, BuiltinRenderTextureType dest) { }
		public void Clear() { }
		public void Release() { }
		public void Dispose() { }
	}
}

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, Default = 7, DefaultHDR = 9 }
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
		public int maximumLOD = 600;
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return Animator.StringToHash(name); }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 2000;
		public string[] shaderKeywords = new string[0];
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; name = source.name; CopyPropertiesFromMaterial(source); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return (Vector4)Get("_MainTex_ST_off", Vector4.zero); } set { props["_MainTex_ST_off"] = (Vector4)value; } }
		public Vector2 mainTextureScale { get { return (Vector4)Get("_MainTex_ST_scale", Vector4.one); } set { props["_MainTex_ST_scale"] = (Vector4)value; } }
		object Get(string n, object def) { object v; return props.TryGetValue(n, out v) ? v : def; }
		public bool HasProperty(string n) { return props.ContainsKey(n) || n == "_Color" || n == "_MainTex"; }
		public void SetColor(string n, Color c) { props[n] = c; }
		public Color GetColor(string n) { return (Color)Get(n, Color.white); }
		public void SetFloat(string n, float f) { props[n] = f; }
		public float GetFloat(string n) { return (float)Get(n, 0f); }
		public void SetInt(string n, int i) { props[n] = (float)i; }
		public int GetInt(string n) { return (int)GetFloat(n); }
		public void SetVector(string n, Vector4 v) { props[n] = v; }
		public Vector4 GetVector(string n) { return (Vector4)Get(n, Vector4.zero); }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public Texture GetTexture(string n) { return Get(n, null) as Texture; }
		public void EnableKeyword(string k) { }
		public void DisableKeyword(string k) { }
		public void CopyPropertiesFromMaterial(Material m) { foreach (var kv in m.props) props[kv.Key] = kv.Value; renderQueue = m.renderQueue; }
	}

	public class Texture : Object
	{
		protected int w, h;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
		public int anisoLevel = 1;
		public float mipMapBias;
	}

	public class Texture2D : Texture
	{
		Color32[] px;
		public TextureFormat format = TextureFormat.RGBA32;
		public int mipmapCount = 1;
		public Texture2D(int width, int height) { w = width; h = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { this.format = format; }
		public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
		public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Fill(16, new Color(0, 0, 0, 0))); return t; } }
		static Color[] Fill(int n, Color c) { Color[] a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
		Color32[] P() { if (px == null || px.Length != w * h) px = new Color32[w * h]; return px; }
		public Color GetPixel(int x, int y) { if (w == 0 || h == 0) return Color.clear; x = Mathf.Clamp(x, 0, w - 1); y = Mathf.Clamp(y, 0, h - 1); return P()[y * w + x]; }
		public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * w), (int)(v * h)); }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) P()[y * w + x] = c; }
		public Color[] GetPixels() { Color32[] p = P(); Color[] r = new Color[p.Length]; for (int i = 0; i < p.Length; i++) r[i] = p[i]; return r; }
		public void SetPixels(Color[] c) { Color32[] p = P(); for (int i = 0; i < p.Length && i < c.Length; i++) p[i] = c[i]; }
		public Color32[] GetPixels32() { return (Color32[])P().Clone(); }
		public void SetPixels32(Color32[] c) { Color32[] p = P(); Array.Copy(c, p, Math.Min(c.Length, p.Length)); }
		public bool Resize(int width, int height) { w = width; h = height; px = null; return true; }
		public bool Resize(int width, int height, TextureFormat f, bool mip) { format = f; return Resize(width, height); }
		public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
		public bool LoadImage(byte[] data) { return LoadImage(data, false); }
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
		public byte[] EncodeToJPG(int quality = 75) { return EncodeToPNG(); }
		public byte[] EncodeToPNG()
		{
			int ww = Math.Max(w, 1), hh = Math.Max(h, 1);
			Color32[] p = w > 0 && h > 0 ? P() : new Color32[1];
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = hh - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < ww; x++) { Color32 c = p[y * ww + x]; z.WriteByte(c.r); z.WriteByte(c.g); z.WriteByte(c.b); z.WriteByte(c.a); }
				}
			MemoryStream o = new MemoryStream();
			o.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			Chunk(o, "IHDR", new byte[] { (byte)(ww >> 24), (byte)(ww >> 16), (byte)(ww >> 8), (byte)ww, (byte)(hh >> 24), (byte)(hh >> 16), (byte)(hh >> 8), (byte)hh, 8, 6, 0, 0, 0 });
			Chunk(o, "IDAT", raw.ToArray());
			Chunk(o, "IEND", new byte[0]);
			return o.ToArray();
		}
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
			s.Write(new byte[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length }, 0, 4);
			s.Write(t, 0, 4); s.Write(data, 0, data.Length);
			uint c = 0xFFFFFFFF;
			foreach (byte[] part in new[] { t, data })
				foreach (byte b in part) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
			c ^= 0xFFFFFFFF;
			s.Write(new byte[] { (byte)(c >> 24), (byte)(c >> 16), (byte)(c >> 8), (byte)c }, 0, 4);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int depth, antiAliasing = 1;
		public RenderTextureFormat format;
		public bool useMipMap, autoGenerateMips = true;
		bool created;
		public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
		public bool Create() { created = true; return true; }
		public void Release() { created = false; }
		public bool IsCreated() { return created; }
		public void DiscardContents() { }
		public static RenderTexture GetTemporary(int width, int height, int depth = 0, RenderTextureFormat format = RenderTextureFormat.Default) { return new RenderTexture(width, height, depth, format); }
		public static void ReleaseTemporary(RenderTexture t) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0], uv2 = new Vector2[0];
		public Vector4[] tangents = new Vector4[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public int subMeshCount = 1;
		public int vertexCount { get { return vertices.Length; } }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateNormals() { }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void MarkDynamic() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		public bool enabled = true, receiveShadows = true;
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public int sortingOrder, sortingLayerID, lightmapIndex = -1;
		public string sortingLayerName = "Default";
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value != null ? (Material[])value.Clone() : new Material[0]; } }
		public Material material { get { if (sharedMaterial == null) sharedMaterial = new Material((Shader)null); return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> blend = new Dictionary<int, float>();
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public Transform rootBone;
		public SkinQuality quality;
		public bool updateWhenOffscreen;
		public Bounds localBounds;
		public void BakeMesh(Mesh mesh) { if (sharedMesh != null) { mesh.vertices = (Vector3[])sharedMesh.vertices.Clone(); mesh.triangles = (int[])sharedMesh.triangles.Clone(); mesh.bounds = sharedMesh.bounds; } }
		public float GetBlendShapeWeight(int i) { float v; blend.TryGetValue(i, out v); return v; }
		public void SetBlendShapeWeight(int i, float v) { blend[i] = v; }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] pts = new Vector3[0];
		public bool useWorldSpace = true, loop;
		public float startWidth = 1f, endWidth = 1f, widthMultiplier = 1f;
		public Color startColor = Color.white, endColor = Color.white;
		public int positionCount { get { return pts.Length; } set { Array.Resize(ref pts, value); } }
		public int numPositions { get { return positionCount; } set { positionCount = value; } }
		public void SetVertexCount(int n) { positionCount = n; }
		public void SetPosition(int i, Vector3 p) { pts[i] = p; }
		public Vector3 GetPosition(int i) { return pts[i]; }
		public void SetPositions(Vector3[] p) { pts = (Vector3[])p.Clone(); }
		public int GetPositions(Vector3[] p) { Array.Copy(pts, p, Math.Min(p.Length, pts.Length)); return pts.Length; }
		public void SetWidth(float s, float e) { startWidth = s; endWidth = e; }
		public void SetColors(Color s, Color e) { startColor = s; endColor = e; }
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f, startWidth = 1f, endWidth = 1f, minVertexDistance = 0.1f;
		public bool autodestruct, emitting = true;
		public void Clear() { }
	}

	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
		public Material trailMaterial;
	}

	public class Camera : Behaviour
	{
		readonly List<CommandBuffer> buffers = new List<CommandBuffer>();
		float? asp;
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public bool orthographic, useOcclusionCulling = true, hdr, allowHDR, allowMSAA = true;
		public int cullingMask = -1, eventMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public DepthTextureMode depthTextureMode;
		public static Camera current;
		public float aspect { get { return asp ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { asp = value; } }
		public void ResetAspect() { asp = null; }
		float FullW { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		float FullH { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public Rect pixelRect { get { return new Rect(rect.x * FullW, rect.y * FullH, rect.width * FullW, rect.height * FullH); } }
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		public static Camera[] allCameras
		{
			get { List<Camera> r = new List<Camera>(); foreach (Camera c in FindObjectsOfType<Camera>()) if (c.enabled && c.gameObject.activeInHierarchy) r.Add(c); return r.ToArray(); }
		}
		public static int allCamerasCount { get { return allCameras.Length; } }
		public static Camera main { get { foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c; return null; } }
		public void Render() { }
		public void CopyFrom(Camera o)
		{
			fieldOfView = o.fieldOfView; orthographicSize = o.orthographicSize; nearClipPlane = o.nearClipPlane; farClipPlane = o.farClipPlane; depth = o.depth;
			orthographic = o.orthographic; cullingMask = o.cullingMask; clearFlags = o.clearFlags; backgroundColor = o.backgroundColor; rect = o.rect; targetTexture = o.targetTexture;
			transform.position = o.transform.position; transform.rotation = o.transform.rotation;
		}
		public void AddCommandBuffer(CameraEvent e, CommandBuffer b) { buffers.Add(b); }
		public void RemoveCommandBuffer(CameraEvent e, CommandBuffer b) { buffers.Remove(b); }
		public void RemoveAllCommandBuffers() { buffers.Clear(); }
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
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / Math.Max(r.width, 1f), (s.y - r.y) / Math.Max(r.height, 1f), s.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
	}

	[Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1f, range = 10f, spotAngle = 30f, shadowStrength = 1f, bounceIntensity = 1f;
		public LightShadows shadows;
		public int cullingMask = -1;
	}

	public class Projector : Behaviour
	{
		public Material material;
		public float fieldOfView = 60f, orthographicSize = 10f, nearClipPlane = 0.1f, farClipPlane = 100f, aspectRatio = 1f;
		public bool orthographic;
		public int ignoreLayers;
	}

	public class Skybox : Behaviour { public Material material; }

	public class LODGroup : Component
	{
		public bool enabled = true;
		public float size = 1f;
		public int lodCount = 1;
		public int forcedLOD = -1;
		public void ForceLOD(int index) { forcedLOD = index; }
		public void RecalculateBounds() { }
	}

	public class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
		public bool wordWrap, richText = true;
		public string name = "";
		public GUIStyle() { }
		public GUIStyle(GUIStyle o) { normal.textColor = o.normal.textColor; alignment = o.alignment; fontSize = o.fontSize; fontStyle = o.fontStyle; wordWrap = o.wordWrap; name = o.name; }
	}
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }
	public class GUIContent { public string text, tooltip; public Texture image; public GUIContent() { } public GUIContent(string text) { this.text = text; } }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static void Label(Rect r, string text) { }
		public static void Label(Rect r, string text, GUIStyle style) { }
		public static bool Button(Rect r, string text) { return false; }
		public static void Box(Rect r, string text) { }
	}
}
