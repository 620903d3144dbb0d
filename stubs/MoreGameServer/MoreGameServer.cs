// Stand-in for the cross-promotion server (MoreGameManager's c_UrlHost): answers appLaunch, adList, click and display
// on the loopback address, serves the ad's video, and keeps the click/display reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public sealed class MoreGameServer : IDisposable
{
    public const string SiteId = "site1";
    public const string AdId = "ad1";
    public const string Title = "Knife Hero";
    public const string Description = "Throw, pop, fly!";
    public const string Url = "https://play.google.com/store/apps/details?id=com.example.knifehero";
    public static readonly byte[] Video = Encoding.ASCII.GetBytes("stand-in video of " + AdId);

    private readonly HttpListener mListener = new HttpListener();

    // "display site1 ad1", "click site1 ad1", in the order they came.
    public readonly List<string> Reports = new List<string>();

    public MoreGameServer(int port)
    {
        Prefix = $"http://127.0.0.1:{port}/";
        mListener.Prefixes.Add(Prefix);
        mListener.Start();
        Task.Run(Serve);
    }

    public string Prefix { get; }

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = await mListener.GetContextAsync(); }
            catch (Exception) { return; }
            try { Answer(context); }
            catch (Exception e) { Console.WriteLine("[MoreGameServer] " + e.Message); }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        string api = context.Request.Url.Segments[^1];
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        Console.WriteLine($"[MoreGameServer] {context.Request.HttpMethod} {api} {body}");
        object data = null;
        switch (api)
        {
            case "appLaunch":
                data = new[] { SiteId };
                break;
            case "adList":
                data = new { adId = AdId, title = Title, description = Description, url = Url, video = Prefix + "video/" + AdId + ".mp4" };
                break;
            case "click":
            case "display":
                JsonElement report = JsonDocument.Parse(body).RootElement;
                lock (Reports) Reports.Add($"{api} {report.GetProperty("siteId")} {report.GetProperty("adId")}");
                break;
            case AdId + ".mp4":
                Send(context, "video/mp4", Video);
                return;
            default:
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
        }
        Send(context, "application/json", JsonSerializer.SerializeToUtf8Bytes(new { code = 0, msg = "ok", data }));
    }

    private static void Send(HttpListenerContext context, string contentType, byte[] body)
    {
        context.Response.ContentType = contentType;
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }

    public void Dispose()
    {
        mListener.Close();
    }
}
