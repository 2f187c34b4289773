// Stand-in of the game's server: answers POST /api/<endpoint> from answers/<endpoint>.json, images and pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>One request as the game sent it.</summary>
    public sealed class Request
    {
        public string Endpoint { get; init; }
        public string Body { get; init; }
        public IReadOnlyDictionary<string, string> Headers { get; init; }
    }

    public sealed class Server : IDisposable
    {
        const string Unknown = "{\"code\":0,\"msg\":\"unknown endpoint\"}";
        static readonly byte[] Png = BlankPng(64, 64);
        static readonly JsonSerializerOptions Relaxed = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly Dictionary<string, string> answers = new Dictionary<string, string>();
        readonly List<Request> requests = new List<Request>();
        HttpListener listener;

        public int Port { get; private set; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        /// <summary>Loads answers/ beside the assembly; files in answersDir replace those of the same name.</summary>
        public Server(string answersDir = null)
        {
            string home = Path.GetDirectoryName(typeof(Server).Assembly.Location);
            if (string.IsNullOrEmpty(home)) home = AppContext.BaseDirectory;
            Load(Path.Combine(home, "answers"));
            if (answersDir != null) Load(answersDir);
        }

        void Load(string dir)
        {
            if (!Directory.Exists(dir)) return;
            foreach (string file in Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories))
            {
                string name = Path.GetRelativePath(dir, file).Replace('\\', '/');
                answers[name.Substring(0, name.Length - 5)] = File.ReadAllText(file);
            }
        }

        public void SetAnswer(string endpoint, string json)
        {
            lock (answers) answers[endpoint] = json;
        }

        public IReadOnlyList<Request> Requests
        {
            get { lock (requests) return requests.ToArray(); }
        }

        public void ClearRequests()
        {
            lock (requests) requests.Clear();
        }

        /// <summary>Listens on http://127.0.0.1:port/; port 0 picks a free loopback port.</summary>
        public void Start(int port = 0)
        {
            for (int tries = 0; ; tries++)
            {
                int p = port;
                if (p == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    p = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                var l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    l.Start();
                }
                catch (HttpListenerException) when (port == 0 && tries < 10)
                {
                    l.Close();
                    continue;
                }
                listener = l;
                Port = p;
                break;
            }
            _ = Task.Run(Loop);
        }

        async Task Loop()
        {
            var l = listener;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await l.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                var req = ctx.Request;
                string body;
                using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                string path = req.Url.AbsolutePath.TrimStart('/');
                bool api = path.StartsWith("api/");
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string key in req.Headers.AllKeys) headers[key.ToLowerInvariant()] = req.Headers[key];
                string endpoint = api ? path.Substring(4).TrimEnd('/') : path + req.Url.Query;
                lock (requests) requests.Add(new Request { Endpoint = endpoint, Body = body, Headers = headers });

                byte[] bytes;
                if (api)
                {
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    bytes = Encoding.UTF8.GetBytes(Answer(endpoint, headers.GetValueOrDefault("user-token")));
                }
                else if (new[] { ".png", ".jpg", ".jpeg" }.Any(e => path.EndsWith(e, StringComparison.OrdinalIgnoreCase)))
                {
                    ctx.Response.ContentType = "image/png";
                    bytes = Png;
                }
                else
                {
                    ctx.Response.ContentType = "text/html; charset=utf-8";
                    bytes = Encoding.UTF8.GetBytes("<html><body>" + WebUtility.HtmlEncode(path + req.Url.Query) + "</body></html>");
                }
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                ctx.Response.Abort();
            }
        }

        string Answer(string endpoint, string token)
        {
            string json;
            lock (answers)
            {
                if (!answers.TryGetValue(endpoint, out json)) return Unknown;
            }
            if (endpoint != "index/initParams") return json;
            var node = JsonNode.Parse(json);
            if (node?["data"] is JsonObject data)
            {
                data["token_is_valid"] = !string.IsNullOrEmpty(token) && token == AccountToken() ? 1 : 0;
            }
            return node.ToJsonString(Relaxed);
        }

        /// <summary>The account's token: the one that the login answers hand out.</summary>
        string AccountToken()
        {
            string json;
            lock (answers) answers.TryGetValue("user/wechat_register", out json);
            try { return (string)JsonNode.Parse(json ?? "{}")?["data"]?["userinfo"]?["user_token"]; }
            catch (Exception) { return null; }
        }

        public void Dispose()
        {
            var l = listener;
            listener = null;
            if (l != null && l.IsListening) l.Close();
        }

        /// <summary>A valid grey-white PNG of the given size.</summary>
        static byte[] BlankPng(int width, int height)
        {
            var raw = new byte[(width + 1) * height];
            for (int y = 0; y < height; y++) Array.Fill(raw, (byte)0xFF, y * (width + 1) + 1, width);
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, (uint)width);
            BigEndian(ihdr, 4, (uint)height);
            ihdr[8] = 8; // bit depth; colour type 0 (grey), no interlace
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", zipped.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[4];
            BigEndian(head, 0, (uint)data.Length);
            s.Write(head);
            var typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(typed);
            BigEndian(head, 0, Crc32(typed));
            s.Write(head);
        }

        static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
