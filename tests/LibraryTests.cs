/*
 * Checks MultiKeyDictionary's indexer and ContainsKey, and NetWorkReach_Z's tips panel on objects
 * built by hand without a scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStub;
using Xunit;

public class LibraryTests : SceneTest
{
    [Fact]
    public void MultiKeyDictionaryReadAddsEmptyMapAndContainsKeyAddsNothing()
    {
        var d = new MultiKeyDictionary<string, int, string>();
        // Reading a missing outer key creates and stores an empty inner map, as the Same check
        // shows. ContainsKey on a missing key stores nothing, so the count stays one.
        var inner = d["a"];
        Assert.Empty(inner);
        inner[1] = "x";
        Assert.Same(inner, d["a"]);
        Assert.True(d.ContainsKey("a", 1));
        Assert.False(d.ContainsKey("a", 2));
        Assert.False(d.ContainsKey("b", 1));
        Assert.False(d.ContainsKey("b"));
        Assert.Single(d);
    }

    [Fact]
    public void NetWorkReachShowsTipsUntilReachableUnlessAServerErrorWasShown()
    {
        Engine.Reset();
        Engine.Echo = false;
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.BeginLoad();
        var tips = new GameObject("Tips", typeof(RectTransform));
        tips.SetActive(false);
        var text = new GameObject("Text", typeof(RectTransform), typeof(Text));
        text.transform.SetParent(tips.transform, false);
        new GameObject("Net").AddComponent<NetWorkReach_Z>().tipsUI = tips;
        Engine.EndLoad();
        // The tips must be showing as soon as loading ends with the network unreachable.
        Assert.True(tips.activeSelf);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Run(3.1f);
        Assert.False(tips.activeSelf);

        NetWorkReach_Z.instance.ServerConnect("x");
        Assert.True(tips.activeSelf);
        Assert.Equal("服务器开小差了!请稍后重试！x", text.GetComponent<Text>().text);
        // After a server error the tips stay up past 6 seconds even though the network is
        // reachable.
        Engine.Run(6.1f);
        Assert.True(tips.activeSelf);
    }
}
