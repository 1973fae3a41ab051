// Stand-in for Unity's WWW (Unity 5.4): no network here, so remote requests fail on the next frame; file:// URLs are read.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly int frame = Time.frameCount;
		readonly byte[] data;
		readonly string err;
		public WWW(string url)
		{
			try
			{
				if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) data = File.ReadAllBytes(new Uri(url).LocalPath);
				else err = "Cannot resolve destination host";
			}
			catch (Exception) { err = "Couldn't open file " + url; }
		}
		public bool isDone { get { return Time.frameCount > frame; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string error { get { return isDone ? err : null; } }
		public void Dispose() { }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(isDone && data != null ? data : new byte[0]); return t; } }
	}
}
