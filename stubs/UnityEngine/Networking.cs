// Stand-in for Unity's WWW (Unity 5.4) and UnityEngine.Networking.UnityWebRequest: no network here, so remote requests fail on a later frame; WWW still reads file:// URLs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly int frame = Time.frameCount;
		readonly byte[] data;
		readonly string err;
		public string url { get; private set; }
		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) data = File.ReadAllBytes(new Uri(url).LocalPath);
				else err = "Cannot resolve destination host";
			}
			catch (Exception) { err = "Couldn't open file " + url; }
		}
		public WWW(string url, byte[] postData) : this(url) { }
		public WWW(string url, WWWForm form) : this(url) { }
		public bool isDone { get { return Time.frameCount > frame; } }
		public override bool keepWaiting { get { return !isDone; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? err : null; } }
		public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		public void LoadImageIntoTexture(Texture2D t) { t.LoadImage(bytes); }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string name, string value) { fields[name] = value; }
		public void AddField(string name, int value) { fields[name] = value.ToString(); }
		public void AddBinaryData(string name, byte[] contents, string fileName = null, string mimeType = null) { }
		public byte[] data { get { return new byte[0]; } }
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		public byte[] data { get { return new byte[0]; } }
		public string text { get { return ""; } }
		public bool isDone { get; internal set; }
		public void Dispose() { }
	}

	public class UnityWebRequest : IDisposable
	{
		class Pump : MonoBehaviour { void Update() { foreach (UnityWebRequest r in pending.ToArray()) r.Tick(); } }
		static readonly List<UnityWebRequest> pending = new List<UnityWebRequest>();
		static Pump pump;
		static UnityWebRequest() { Engine.OnReset += () => { pending.Clear(); pump = null; }; }
		AsyncOperation op;
		int frame;
		public string url, method;
		public DownloadHandler downloadHandler = new DownloadHandler();
		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public static UnityWebRequest Get(string url) { return new UnityWebRequest(url, "GET"); }
		public static UnityWebRequest Post(string url, string data) { return new UnityWebRequest(url, "POST"); }
		public static UnityWebRequest Post(string url, WWWForm form) { return new UnityWebRequest(url, "POST"); }
		public bool isDone { get { return op != null && op.isDone; } }
		public bool isError { get { return isDone; } }
		public bool isNetworkError { get { return isDone; } }
		public bool isHttpError { get { return false; } }
		public string error { get { return isDone ? "Cannot resolve destination host" : null; } }
		public long responseCode { get { return 0; } }
		public float downloadProgress { get { return isDone ? 1f : 0f; } }
		public void SetRequestHeader(string name, string value) { }
		public string GetResponseHeader(string name) { return null; }
		public AsyncOperation SendWebRequest() { return Send(); }
		public AsyncOperation Send()
		{
			if (op != null) return op;
			op = new AsyncOperation();
			frame = Time.frameCount;
			pending.Add(this);
			if (pump == null) { GameObject g = new GameObject("UnityWebRequestPump"); Object.DontDestroyOnLoad(g); pump = g.AddComponent<Pump>(); }
			return op;
		}
		void Tick() { if (Time.frameCount <= frame) return; pending.Remove(this); downloadHandler.isDone = true; op.Finish(); }
		public void Abort() { pending.Remove(this); if (op != null) op.Finish(); }
		public void Dispose() { pending.Remove(this); }
	}
}
