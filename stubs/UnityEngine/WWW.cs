// Stand-in for UnityEngine.WWW over local files (file://, jar:file:// or a plain path); no network is reached.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private byte[] vBytes;

        /// <summary>
        /// The file is read at once and isDone is set before the constructor returns, where Unity's
        /// WWW loads in the background.
        /// </summary>
        public WWW(string url)
        {
            this.url = url;
            string path = url;
            if (path.StartsWith("jar:")) path = path.Substring(4);
            if (path.StartsWith("file://")) path = path.Substring(7);
            int bang = path.IndexOf("!/");
            if (bang >= 0) path = path.Substring(bang + 2);
            if (path.StartsWith("http://") || path.StartsWith("https://")) error = "Cannot resolve destination host";
            else if (!File.Exists(path)) error = "404 Not Found: " + path;
            else vBytes = File.ReadAllBytes(path);
            isDone = true;
        }

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public float progress { get { return 1f; } }
        public ThreadPriority threadPriority { get; set; }
        public byte[] bytes { get { return vBytes ?? new byte[0]; } }
        public string text { get { return vBytes == null ? string.Empty : Encoding.UTF8.GetString(vBytes); } }
        public AssetBundle assetBundle { get { return vBytes == null ? null : AssetBundle.fromBytes(vBytes, url); } }
        public override bool keepWaiting { get { return !isDone; } }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public void Dispose() { }
    }
}
