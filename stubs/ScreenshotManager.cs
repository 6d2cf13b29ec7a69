// Stand-in for the ScreenshotManager plug-in: Save writes the screenshot (a blank PNG of the
// screen's size; there is no renderer) into the album folder and raises ScreenshotFinishedSaving
// when its flag says so.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    public static event Action ScreenshotFinishedSaving;

    public static IEnumerator Save(string albumName, string fileName, bool callback)
    {
        yield return null;
        var dir = Path.Combine(Application.persistentDataPath, albumName);
        int n = Directory.Exists(dir) ? Directory.GetFiles(dir).Length + 1 : 1;
        Application.WriteBlankPng(Path.Combine(dir, fileName + "_" + n + ".png"));
        if (callback && ScreenshotFinishedSaving != null) ScreenshotFinishedSaving();
    }
}
