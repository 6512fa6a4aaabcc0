// Stand-in for the game's servers (the config CDN, the song CDN with its trial, cover and avatar
// files, the rank service): serves the files of a folder, and keeps the scores posted to
// …/song/update to answer …/song/list. Plain HttpListener on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public sealed class GameServer : IDisposable
{
    sealed class Score
    {
        public string uid;
        public int stars;
        public int score;
        public long time;
    }

    readonly string m_Root;
    readonly HttpListener m_Listener = new HttpListener();
    // songId -> userId -> the user's best score for that song.
    readonly Dictionary<string, Dictionary<string, Score>> m_Scores = new Dictionary<string, Dictionary<string, Score>>();

    GameServer(string folder, int port)
    {
        m_Root = Path.GetFullPath(folder);
        url = "http://127.0.0.1:" + port + "/";
        m_Listener.Prefixes.Add(url);
    }

    /// <summary>The base URL to point the game's hosts at, e.g. http://127.0.0.1:8080/.</summary>
    public string url { get; private set; }

    /// <summary>Serves folder on 127.0.0.1:port (port 0 takes a free one) until disposed.</summary>
    public static GameServer Start(string folder, int port = 0)
    {
        var server = new GameServer(folder, port == 0 ? FreePort() : port);
        server.m_Listener.Start();
        new Thread(server.Listen) { IsBackground = true }.Start();
        return server;
    }

    public static void Main(string[] args)
    {
        var folder = Option(args, "--folder", ".");
        var port = int.Parse(Option(args, "--port", "8080"));
        using (var server = Start(folder, port))
        {
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            Console.WriteLine("Serving " + server.m_Root + " at " + server.url + " (Ctrl+C stops)");
            stop.WaitOne();
        }
    }

    static string Option(string[] args, string name, string fallback)
    {
        var i = Array.IndexOf(args, name);
        return i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    void Listen()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = m_Listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
        }
    }

    void Answer(HttpListenerContext context)
    {
        var response = context.Response;
        try
        {
            var path = context.Request.Url.AbsolutePath;
            byte[] body;
            if (context.Request.HttpMethod == "POST" && path.EndsWith("/song/update"))
                body = Json(Update(Form(context.Request)));
            else if (context.Request.HttpMethod == "POST" && path.EndsWith("/song/list"))
                body = Json(List(Form(context.Request)));
            else
                body = ReadFile(path);
            if (body == null)
                response.StatusCode = 404;
            else
                response.OutputStream.Write(body, 0, body.Length);
        }
        catch (Exception e) when (!(e is ObjectDisposedException || e is HttpListenerException))
        {
            Console.Error.WriteLine(e);
            response.StatusCode = 500;
        }
        catch (Exception)
        {
            // The request was cut off (the client left or the server stopped): no one is left to answer.
            response.Abort();
            return;
        }
        response.Close();
    }

    byte[] ReadFile(string path)
    {
        var file = Path.GetFullPath(Path.Combine(m_Root, Uri.UnescapeDataString(path).TrimStart('/')));
        return file.StartsWith(m_Root + Path.DirectorySeparatorChar) && File.Exists(file) ? File.ReadAllBytes(file) : null;
    }

    static Dictionary<string, string> Form(HttpListenerRequest request)
    {
        string text;
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            text = reader.ReadToEnd();
        var form = new Dictionary<string, string>();
        foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = pair.Split('=', 2);
            form[Unescape(parts[0])] = parts.Length > 1 ? Unescape(parts[1]) : "";
        }
        return form;
    }

    static string Unescape(string text)
    {
        return Uri.UnescapeDataString(text.Replace('+', ' '));
    }

    static byte[] Json(object value)
    {
        return JsonSerializer.SerializeToUtf8Bytes(value);
    }

    static string Field(Dictionary<string, string> form, string name)
    {
        string value;
        return form.TryGetValue(name, out value) ? value : "";
    }

    /// <summary>Keeps the user's best score; answers the score groups above it ("hight") and below it ("low").</summary>
    object Update(Dictionary<string, string> form)
    {
        var score = int.Parse(Field(form, "score"));
        lock (m_Scores)
        {
            Dictionary<string, Score> song;
            if (!m_Scores.TryGetValue(Field(form, "songId"), out song))
                m_Scores[Field(form, "songId")] = song = new Dictionary<string, Score>();
            Score best;
            var uid = Field(form, "userId");
            if (!song.TryGetValue(uid, out best) || best.score < score)
                song[uid] = new Score { uid = uid, stars = int.Parse(Field(form, "stars")), score = score, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
            var groups = Groups(song);
            return new
            {
                code = 0,
                data = new { hight = groups.Where(g => g.score > score).ToArray(), low = groups.Where(g => g.score < score).ToArray() }
            };
        }
    }

    /// <summary>Answers the song's score groups, best first, at most 50.</summary>
    object List(Dictionary<string, string> form)
    {
        lock (m_Scores)
        {
            Dictionary<string, Score> song;
            m_Scores.TryGetValue(Field(form, "songId"), out song);
            return new { code = 0, data = Groups(song ?? new Dictionary<string, Score>()).Take(50).ToArray() };
        }
    }

    /// <summary>One group per score, in descending order; index is the group's rank.</summary>
    static List<RankGroup> Groups(Dictionary<string, Score> song)
    {
        return song.Values.GroupBy(s => s.score).OrderByDescending(g => g.Key).Select((g, i) => new RankGroup
        {
            index = i + 1,
            score = g.Key,
            userList = g.OrderBy(s => s.time).Select(s => new RankUser { rank = i + 1, time = s.time, stars = s.stars, score = s.score, uid = s.uid, headUrl = "", name = "" }).ToArray()
        }).ToList();
    }

    public sealed class RankGroup
    {
        public int index { get; set; }
        public int score { get; set; }
        public RankUser[] userList { get; set; }
    }

    public sealed class RankUser
    {
        public int rank { get; set; }
        public long time { get; set; }
        public int stars { get; set; }
        public int score { get; set; }
        public string uid { get; set; }
        public string headUrl { get; set; }
        public string name { get; set; }
    }

    public void Dispose()
    {
        m_Listener.Close();
    }
}
