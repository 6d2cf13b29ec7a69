// Stand-in for the Unity engine's platform services (UnityEngine): Application, PlayerPrefs,
// Resources, SceneManager, SystemInfo and the Android bridge (AndroidJavaClass), whose one class
// here is the phone's host app stand-in. No device, renderer or host app runs here.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityStub;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's application, preferences, resources, device and Android bridge services.
    /// Preferences, the device id and screenshots are kept as files under persistentDataPath.
    /// </summary>
    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
        public static string persistentDataPath
        {
            get => dataPath;
            // Unity's persistentDataPath is read-only. Here it can be set, and setting it reloads
            // PlayerPrefs from the new folder.
            set { dataPath = value; PlayerPrefs.Load(); }
        }
        /// <summary>
        /// Always Android, unlike Unity, which reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>
        /// Settable here. In Unity this property is read-only and reflects the device's connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool quit;

        public static void OpenURL(string url) => Engine.Print("Application.OpenURL: " + url);
        /// <summary>
        /// Unity ends the player, while here the call only sets quit and prints.
        /// </summary>
        public static void Quit() { quit = true; Engine.Print("Application.Quit"); }

        /// <summary>No renderer: the screenshot is a blank PNG of the screen's size, relative to persistentDataPath as on Android.</summary>
        public static void CaptureScreenshot(string filename) => WriteBlankPng(Path.Combine(persistentDataPath, filename.TrimStart('/')));

        internal static void WriteBlankPng(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            int w = Engine.ScreenWidth, h = Engine.ScreenHeight;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + w * 3];
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", raw.ToArray()); Chunk(png, "IEND", new byte[0]);
            File.WriteAllBytes(path, png.ToArray());
            Engine.Print("Screenshot written: " + Path.GetFullPath(path));
        }

        static void BE(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4]; BE(len, 0, data.Length); s.Write(len);
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var c = new byte[4]; BE(c, 0, (int)~crc); s.Write(c);
        }
    }

    /// <summary>Kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int i = line.IndexOf('\t');
                if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Each set writes the file at once, whereas Unity keeps changes in memory until they are
        /// saved.
        /// </summary>
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static void SetInt(string key, int value) { values[key] = value.ToString(); Save(); }
    }

    /// <summary>Reads src/Resources (copied beside the program); prefabs loaded by path are registered by the example.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void Register(string path, Object asset) => registered[path] = asset;

        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out var o)) return o as T;
            var file = Directory.Exists(Path.GetDirectoryName(Path.Combine(Root, path)))
                ? Directory.GetFiles(Path.GetDirectoryName(Path.Combine(Root, path)), Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            return file == null ? null : Asset(file) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(Asset).OfType<T>().ToArray();
        }

        static Object Asset(string file)
        {
            var name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".png": return new Sprite { name = name };
                case ".mp3": return AudioClip.FromMp3(name, File.ReadAllBytes(file));
                default: return null;
            }
        }
    }

    public sealed class Sprite : Object { }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => AndroidJavaClass.DeviceId();
    }

    /// <summary>
    /// The Android bridge. Its one class here, com.braroto.utils.unity.SDKUtil, stands in for the
    /// phone's host app: GetAndroidID gives this device's id, _ShowWndTest(n) hands control back.
    /// </summary>
    public class AndroidJavaClass : IDisposable
    {
        const string HostApp = "com.braroto.utils.unity.SDKUtil";
        readonly string className;

        public AndroidJavaClass(string className)
        {
            if (className != HostApp) throw new Exception("java.lang.ClassNotFoundException: " + className);
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            if (methodName != "_ShowWndTest") throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            Engine.Print("Host app: _ShowWndTest(" + args[0] + "): the host app takes over with window " + args[0]);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName != "GetAndroidID") throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return (T)(object)DeviceId();
        }

        /// <summary>The device's id, made once and kept with the app's data, as Android keeps ANDROID_ID.</summary>
        internal static string DeviceId()
        {
            var file = Path.Combine(Application.persistentDataPath, "android_id");
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 16));
            }
            return File.ReadAllText(file).Trim();
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame: the scene's objects end and the example builds the scene anew.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Print("SceneManager.LoadScene: " + sceneName);
            Engine.pendingScene = sceneName;
        }
    }
}
