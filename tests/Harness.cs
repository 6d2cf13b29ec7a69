/*
 * Shared base for the scene tests. One story server on a free loopback port serves every test
 * class, while each test instance gets its own temporary folder, which Load makes the app's
 * persistent data path. Load resets the static engine, builds the scene through Scenes.Build and
 * runs one step. Do then drives it command by command. Tests run one at a time because the engine
 * and the server are static.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene with the example's own scene code and drives it with the example's commands.</summary>
public abstract class SceneTest : IDisposable
{
    static HttpListener server;
    protected static int Port;
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "ar-test-" + Guid.NewGuid().ToString("N"));

    public static int FreePort()
    {
        // Binding port 0 makes the system pick a free port, which is read back and released for
        // the server to bind.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    protected static void StartServer()
    {
        if (server != null) return;
        Port = FreePort();
        server = StoryServer.Start(Port, Path.Combine(AppContext.BaseDirectory, "data"));
    }

    protected void Load(string scene, string serverUrl = null)
    {
        Engine.Echo = false;
        Engine.Reset();
        Application.quit = false;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.persistentDataPath = Data;
        Scenes.Server = serverUrl ?? "http://127.0.0.1:" + Port;
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Step();
    }

    protected static void Do(params string[] lines)
    {
        // A command that reports failure fails the test with the line as the message. The one
        // exception is quit.
        foreach (var l in lines) Assert.True(Commands.Execute(l) || l == "quit", l);
    }

    protected static GameObject Go(string path) => Commands.Resolve(path) ?? throw new Exception("no object " + path);
    protected static T C<T>(string path) => Go(path).GetComponent<T>();
    protected static bool Shown(string path) => Go(path).activeInHierarchy;
    protected static bool Logged(string text) => Engine.Log.Any(l => l.Contains(text));

    /// <summary>The screen point where the main camera sees a world point.</summary>
    protected static string ScreenOf(Vector3 p)
    {
        var cam = Camera.main.transform;
        var v = Quaternion.Inverse(cam.rotation) * (p - cam.position);
        // This is a pinhole projection with a 60-degree vertical field of view (tan 30°), with x
        // also scaled by the aspect w/h. A point straight ahead, v.x = v.y = 0, lands at the
        // centre (w/2, h/2).
        float t = (float)Math.Tan(Math.PI / 6), w = Engine.ScreenWidth, h = Engine.ScreenHeight;
        float x = (v.x / v.z / (t * w / h) + 1) / 2 * w, y = (v.y / v.z / t + 1) / 2 * h;
        // The invariant culture keeps a dot as the decimal separator in the command text.
        return FormattableString.Invariant($"{x} {y}");
    }

    public void Dispose()
    {
        Engine.Reset();
        // A folder that cannot be deleted is left in place instead of failing the test.
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
