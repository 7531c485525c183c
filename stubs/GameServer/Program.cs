// Stand-in for the game's server (the PHP back end at game-server.example/index.php/ and the maker's
// www.maker.example/app/set_name.php): a plain in-memory HTTP/1.1 server on 127.0.0.1.
// Start: `dotnet run --project stubs/GameServer -- PORT` (port 0 picks a free one), then run the game with
// http_proxy=http://127.0.0.1:PORT so the hosts the code names are answered here; direct requests to the same
// paths are answered too. A TcpListener is used because HttpListener refuses proxy-form request lines.
// Gift codes it holds (each once per device): "lamber" = 1000 coins, "freecar" = car 3 (CarModel index),
// "telvelin" = Telvelin stuff 0; an unknown or used code answers a Gift with type -1 and a description.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        var server = new GameServer(port);
        server.Start();
        Console.WriteLine("listening on http://127.0.0.1:" + server.Port + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}

/// <summary>One parsed request: path, and the fields of its query string and form body.</summary>
public class Request
{
    public string Path;
    public Dictionary<string, string> Query = new Dictionary<string, string>();
    public Dictionary<string, string> Form = new Dictionary<string, string>();

    public string this[string name]
    {
        get
        {
            string v;
            if (Form.TryGetValue(name, out v) || Query.TryGetValue(name, out v)) return v;
            return string.Empty;
        }
    }
}

/// <summary>An answer: status code, content type and body text.</summary>
public class Response
{
    public int Status = 200;
    public string ContentType = "application/json; charset=utf-8";
    public string Body = string.Empty;
}

public class GameServer
{
    TcpListener listener;
    Thread acceptThread;

    public int Port { get; private set; }
    /// <summary>The game's data, in memory.</summary>
    public ServerState State { get; } = new ServerState();

    public GameServer(int port) { Port = port; }

    public void Start()
    {
        listener = new TcpListener(IPAddress.Loopback, Port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer" };
        acceptThread.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    void AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) { return; }
            ThreadPool.QueueUserWorkItem(_ => Serve(client));
        }
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 15000;
                Response res;
                Request req = Read(stream);
                if (req == null) return;
                try { res = State.Handle(req); }
                catch (Exception e) { res = new Response { Status = 500, ContentType = "text/plain", Body = e.Message }; }
                Write(stream, res);
            }
            catch (IOException) { }
            catch (SocketException) { }
        }
    }

    static Request Read(NetworkStream stream)
    {
        // Head: bytes up to the blank line.
        var head = new MemoryStream();
        int matched = 0, b;
        while (matched < 4)
        {
            b = stream.ReadByte();
            if (b < 0) return null;
            head.WriteByte((byte)b);
            matched = (b == (matched % 2 == 0 ? '\r' : '\n')) ? matched + 1 : (b == '\r' ? 1 : 0);
            if (head.Length > 65536) return null;
        }
        string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
        string[] first = lines[0].Split(' ');
        if (first.Length < 2) return null;
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 1; i < lines.Length; i++)
        {
            int c = lines[i].IndexOf(':');
            if (c > 0) headers[lines[i].Substring(0, c).Trim()] = lines[i].Substring(c + 1).Trim();
        }

        var req = new Request();
        string target = first[1];
        // Proxy form: an absolute URI (its host is not needed: each path has one meaning).
        if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase)) target = new Uri(target).PathAndQuery;
        int q = target.IndexOf('?');
        req.Path = q < 0 ? target : target.Substring(0, q);
        if (q >= 0) ParseUrlEncoded(target.Substring(q + 1), req.Query);

        string value;
        if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
        {
            byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
            stream.Write(cont, 0, cont.Length);
        }
        int length = headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0;
        byte[] body = new byte[length];
        for (int read = 0, n; read < length; read += n)
        {
            n = stream.Read(body, read, length - read);
            if (n <= 0) return null;
        }
        string type = headers.TryGetValue("Content-Type", out value) ? value : string.Empty;
        string text = Encoding.UTF8.GetString(body);
        if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase)) ParseMultipart(text, type, req.Form);
        else if (length > 0) ParseUrlEncoded(text, req.Form);
        return req;
    }

    public static void ParseUrlEncoded(string text, Dictionary<string, string> into)
    {
        foreach (string pair in text.Split('&'))
        {
            if (pair.Length == 0) continue;
            int e = pair.IndexOf('=');
            string k = e < 0 ? pair : pair.Substring(0, e), v = e < 0 ? string.Empty : pair.Substring(e + 1);
            into[Unescape(k)] = Unescape(v);
        }
    }

    public static string Unescape(string s)
    {
        return Uri.UnescapeDataString(s.Replace('+', ' '));
    }

    static void ParseMultipart(string text, string contentType, Dictionary<string, string> into)
    {
        int bi = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
        if (bi < 0) return;
        string boundary = "--" + contentType.Substring(bi + 9).Split(';')[0].Trim().Trim('"');
        foreach (string part in text.Split(boundary))
        {
            int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (split < 0) continue;
            string partHead = part.Substring(0, split);
            int ni = partHead.IndexOf("name=", StringComparison.OrdinalIgnoreCase);
            if (ni < 0) continue;
            string name = partHead.Substring(ni + 5).Split(';', '\r')[0].Trim().Trim('"');
            string value = part.Substring(split + 4);
            if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
            into[name] = value;
        }
    }

    static void Write(NetworkStream stream, Response res)
    {
        byte[] body = Encoding.UTF8.GetBytes(res.Body);
        string reason = res.Status == 200 ? "OK" : res.Status == 404 ? "Not Found" : res.Status == 500 ? "Internal Server Error" : "Error";
        string head = "HTTP/1.1 " + res.Status + " " + reason + "\r\nContent-Type: " + res.ContentType +
                      "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
        byte[] h = Encoding.ASCII.GetBytes(head);
        stream.Write(h, 0, h.Length);
        stream.Write(body, 0, body.Length);
        stream.Flush();
    }
}
