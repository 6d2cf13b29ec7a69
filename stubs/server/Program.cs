// Stand-in for the app's server (a game's server is not rebuilt here). It answers the endpoints
// that the scripts call from data/stories.json and the blank placeholder mp3s in data/audio, and
// from what devices did during the run. checkMacCode and checkCdKey are the app's licence checks:
// this stand-in refuses every device and every key, always.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

public static class StoryServer
{
    class Story { public int stId { get; set; } public string stName { get; set; } public string fileName { get; set; } public int status { get; set; } }
    class Data { public string version { get; set; } public List<Story> stories { get; set; } }

    static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static void Main(string[] args)
    {
        int port = 7012;
        int i = Array.IndexOf(args, "--port");
        if (i >= 0 && i + 1 < args.Length) port = int.Parse(args[i + 1]);
        Start(port, Path.Combine(AppContext.BaseDirectory, "data"));
        Console.WriteLine("Server stand-in listening on http://127.0.0.1:" + port + "/");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    /// <summary>Listens on 127.0.0.1:port and answers from the data folder until the listener is stopped.</summary>
    public static HttpListener Start(int port, string dataDir)
    {
        var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(dataDir, "stories.json")));
        var devices = new Dictionary<string, List<int>>();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                try
                {
                    lock (devices) Answer(ctx, data, devices, dataDir);
                }
                catch (Exception e)
                {
                    Reply(ctx, 500, Encoding.UTF8.GetBytes(e.Message), "text/plain");
                }
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext ctx, Data data, Dictionary<string, List<int>> devices, string dataDir)
    {
        var req = ctx.Request;
        string path = req.Url.AbsolutePath;
        // Form bodies are read as the scripts send them: not URL-encoded.
        var form = new Dictionary<string, string>();
        if (req.HttpMethod == "POST")
            foreach (var pair in new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd().Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) form[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
        string audioBase = "http://" + req.Url.Authority + "/audio/";
        object Row(Story s) => new { stId = s.stId, stName = s.stName, fileName = s.fileName, stPlayUrl = audioBase + s.fileName + ".mp3", stDownloadUrl = audioBase + s.fileName + ".mp3" };
        List<int> Held(string mac) => devices.TryGetValue(mac ?? "", out var l) ? l : devices[mac ?? ""] = new List<int>();

        switch (req.HttpMethod + " " + path)
        {
            case "POST /api/queryNewVersion":
                Json(ctx, new { result = new { version = data.version } });
                return;
            case "POST /api/checkMacCode":
                Json(ctx, new { result = "false" });
                return;
            case "POST /api/checkCdKey":
                Json(ctx, new { result = -1 });
                return;
            case "GET /api/getStoryPushListByParams":
                var status = req.QueryString["status"];
                Json(ctx, new { result = data.stories.Where(s => status == null || s.status.ToString() == status).Select(Row).ToList() });
                return;
            case "GET /api/getStoryMacList":
                var held = Held(req.QueryString["macCode"]);
                Json(ctx, new { result = held.Select(id => Row(data.stories.First(s => s.stId == id))).ToList() });
                return;
            case "POST /api/staStoryDownload":
                if (!int.TryParse(form.GetValueOrDefault("stId"), out int stId) || data.stories.All(s => s.stId != stId)) break;
                var list = Held(form.GetValueOrDefault("macCode"));
                if (!list.Contains(stId)) list.Add(stId);
                Json(ctx, new { result = true });
                return;
            case "POST /api/deleteStoryMac":
                var ids = (form.GetValueOrDefault("stIds") ?? "").Split(',').Select(s => int.TryParse(s, out int n) ? n : -1).ToList();
                Held(form.GetValueOrDefault("macCode")).RemoveAll(ids.Contains);
                Json(ctx, new { result = true });
                return;
        }
        if (req.HttpMethod == "GET" && path.StartsWith("/audio/"))
        {
            var name = Path.GetFileNameWithoutExtension(Uri.UnescapeDataString(path.Substring("/audio/".Length)));
            if (data.stories.Any(s => s.fileName == name))
            {
                Reply(ctx, 200, File.ReadAllBytes(Path.Combine(dataDir, "audio", name + ".mp3")), "audio/mpeg");
                return;
            }
        }
        Reply(ctx, 404, Encoding.UTF8.GetBytes("not found: " + path), "text/plain");
    }

    static void Json(HttpListenerContext ctx, object value) => Reply(ctx, 200, JsonSerializer.SerializeToUtf8Bytes(value, json), "application/json; charset=utf-8");

    static void Reply(HttpListenerContext ctx, int code, byte[] body, string type)
    {
        ctx.Response.StatusCode = code;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }
}
