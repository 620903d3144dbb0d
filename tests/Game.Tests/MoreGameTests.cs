/*
 * Runs MoreGameManager against a local HTTP server on a loopback port. The manager is pointed at
 * it through the MOREGAME_URL_HOST environment variable, which is set before any test runs. Each
 * test makes a new manager and calls Setup. WaitUntil then pumps short frames while the requests
 * complete in real time. The tests cover three things: the downloaded material and the cached
 * video, showing the ad in a node with its display and click reports, and retries that double
 * their delay when nothing listens on the port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class MoreGameTests : GameTest
{
    // MoreGameManager reads the setting once: every test uses this port; the server runs on it only in the tests that start it.
    static readonly int Port = FreePort();

    /// <summary>
    /// Static field initializers run before the static constructor body, so Port already holds the
    /// chosen port here.
    /// </summary>
    static MoreGameTests()
    {
        Environment.SetEnvironmentVariable("MOREGAME_URL_HOST", $"http://127.0.0.1:{Port}/api/sdk/v3/");
    }

    static int FreePort()
    {
        // Binding to port 0 lets the system choose a free port. The listener is stopped at once so
        // that the test server can bind the same port later.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // The manager is a DontDestroyOnLoad singleton: a new one takes over in Awake; the views' static events drop the old ones.
    static MoreGameManager NewManager()
    {
        // These static events still hold the handlers of managers made by earlier tests, so they
        // are cleared before a new manager subscribes.
        MoreGameView.onClick = null;
        MoreGameView.onDisplay = null;
        var manager = new GameObject("__moregamemanager__").AddComponent<MoreGameManager>();
        // Awake makes the newest manager the singleton instance.
        Assert.Same(manager, MoreGameManager.Instance);
        return manager;
    }

    // Runs short frames until the condition holds, waiting in real time for the HTTP requests.
    static void WaitUntil(Func<bool> condition)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            // After ten seconds the test fails instead of hanging.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
            // The sleep gives the request threads time to progress; the short frame runs the
            // manager's update code and its pending delayed calls.
            Thread.Sleep(5);
            EngineLoop.Frame(0.01f);
        }
    }

    static MoreGameManager ReadyManager()
    {
        var manager = NewManager();
        manager.Setup("apiKey", "channel");
        // Ready means the server's site has finished loading its ad.
        WaitUntil(() => manager.IsReady(MoreGameServer.SiteId));
        return manager;
    }

    static Transform Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.transform;
    }

    [Fact]
    public void SetupMakesTheSiteReadyWithItsMaterialAndCachedVideo()
    {
        // Disposing the server at the end of the test frees the port for the next test.
        using var server = new MoreGameServer(Port);
        var group = ReadyManager().GetComponent<MoreGameGroup>();

        Assert.Equal(MoreGameServer.SiteId, group.siteId);
        Assert.Equal(MoreGameState.Completed, group.state);
        Assert.Equal(MoreGameServer.AdId, group.material.adId);
        Assert.Equal(MoreGameServer.Title, group.material.title);
        Assert.Equal(MoreGameServer.Description, group.material.description);
        Assert.Equal(MoreGameServer.Url, group.material.url);
        // GetFullPath normalizes the stored path before the compare. The video is cached under
        // persistentDataPath in a "MoreGame" folder.
        Assert.Equal(Path.Combine(Application.persistentDataPath, "MoreGame", "ad1.mp4"), Path.GetFullPath(group.material.videoFilePath));
        // The cached file must hold exactly the bytes the server sent.
        Assert.Equal(MoreGameServer.Video, File.ReadAllBytes(group.material.videoFilePath));
    }

    [Fact]
    public void ShowInNodeFillsTheViewReportsTheDisplayAndAClickOpensTheUrl()
    {
        using var server = new MoreGameServer(Port);
        var manager = ReadyManager();
        var group = manager.GetComponent<MoreGameGroup>();
        var node = new GameObject("MoreGame");
        var button = node.AddComponent<Button>();
        var title = Child(node, "Title").gameObject.AddComponent<Text>();
        var description = Child(node, "Description").gameObject.AddComponent<Text>();
        var video = Child(node, "VideoPlayer").gameObject;
        video.AddComponent<RectTransform>();
        video.AddComponent<RawImage>();
        var player = video.AddComponent<VideoPlayer>();

        // A successful show returns non-null. It fills the Title and Description texts, points the
        // VideoPlayer at the cached file and starts it, and counts one play.
        Assert.NotNull(manager.ShowInNode(node));
        Assert.Equal(MoreGameServer.Title, title.text);
        Assert.Equal(MoreGameServer.Description, description.text);
        Assert.Equal(group.material.videoFilePath, player.url);
        Assert.True(player.isPlaying);
        Assert.Equal(MoreGameState.Displaying, group.state);
        Assert.Equal(1, group.playTimes);
        // While the site is displaying, a second node gets nothing.
        Assert.Null(manager.ShowInNode(new GameObject("Second")));
        // Reports are sent asynchronously, so the test waits for them in real time.
        WaitUntil(() => server.Reports.Count == 1);
        Assert.Equal("display site1 ad1", server.Reports[0]);

        // A click opens the material's URL and then sends a click report.
        button.onClick.Invoke();
        Assert.Equal(MoreGameServer.Url, Application.lastOpenedURL);
        WaitUntil(() => server.Reports.Count == 2);
        Assert.Equal("click site1 ad1", server.Reports[1]);

        // Hidden, the site is free and loads its ad again.
        manager.Hide();
        // After Hide the site is free. The keyless IsReady turns true again once its ad has loaded
        // anew.
        Assert.Equal(MoreGameState.Free, group.state);
        WaitUntil(() => manager.IsReady());
    }

    [Fact]
    public void AnUnreachableServerIsAskedAgainAfterADelayThatDoubles()
    {
        // Failures are counted from the text written to the console, which is captured here and
        // restored in the finally block.
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        try
        {
            // Splitting on the message gives one more piece than the number of times it occurs.
            int Failures() => log.ToString().Split("failed to get moregame data").Length - 1;
            var manager = NewManager();
            manager.Setup("apiKey", "channel");
            // No server is started in this test, so the first request fails.
            WaitUntil(() => Failures() == 1);

            // The retry delays are 2 and then 4 seconds. A frame 0.1 s short of the delay leaves
            // the count unchanged with OnLaunch still pending; 0.2 s more passes the delay and
            // brings exactly one further failure.
            foreach (float delay in new[] { 2f, 4f })
            {
                int failures = Failures();
                EngineLoop.Frame(delay - 0.1f);
                Assert.Equal(failures, Failures());
                Assert.True(manager.IsInvoking("OnLaunch"));
                EngineLoop.Frame(0.2f);
                WaitUntil(() => Failures() == failures + 1);
            }
            // After three failed requests the manager is still not ready.
            Assert.False(manager.IsReady());
        }
        finally
        {
            Console.SetOut(stdout);
        }
    }
}
