// Stand-in for the game's online score server, which cannot be had: a small HTTP server on the
// loopback address that keeps one score a player name (a post replaces it). A GET with ?name=N
// answers 22 lines: the top ten scores, their names, N's position (0 when N never posted) and the
// number of players, all computed from what was posted. Written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public sealed class ScoreServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, int> scores = new Dictionary<string, int>();

    /// <summary>The address to give the game, e.g. http://127.0.0.1:PORT/scores</summary>
    public string Url { get; }

    /// <summary>Starts listening on a free loopback port.</summary>
    public ScoreServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/scores";
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string answer;
            lock (scores) answer = context.Request.HttpMethod == "POST" ? Post(context.Request) : Board(context.Request.QueryString["name"]);
            using (var writer = new StreamWriter(context.Response.OutputStream)) writer.Write(answer);
        }
    }

    string Post(HttpListenerRequest request)
    {
        var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
        string name = form["name"];
        if (string.IsNullOrEmpty(name) || !int.TryParse(form["score"], out int score)) return "invalid";
        scores[name] = score;
        return "ok";
    }

    string Board(string name)
    {
        var ranking = scores.OrderByDescending(s => s.Value).ThenBy(s => s.Key, StringComparer.Ordinal).ToList();
        var top = ranking.Take(10).ToList();
        var lines = new List<string>();
        for (int i = 0; i < 10; i++) lines.Add(i < top.Count ? top[i].Value.ToString() : "");
        for (int i = 0; i < 10; i++) lines.Add(i < top.Count ? top[i].Key : "");
        lines.Add((ranking.FindIndex(s => s.Key == name) + 1).ToString());
        lines.Add(ranking.Count.ToString());
        return string.Join("\n", lines);
    }

    public void Dispose() => listener.Close();
}
