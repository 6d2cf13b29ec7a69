// The start: builds a scene (UI_Z by default), then runs frames and reads commands, one a line,
// from standard input. Options: --server URL (the server stand-in), --data DIR (the app's
// persistent data folder).
using System;
using System.IO;
using UnityEngine;
using UnityStub;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "UI_Z", data = Path.GetFullPath("persistent");
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--server") Scenes.Server = args[++i];
            else if (args[i] == "--data") data = Path.GetFullPath(args[++i]);
            else scene = args[i];
        }
        Application.persistentDataPath = data;
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Commands.Execute(line)) break;
        }
        return 0;
    }
}
