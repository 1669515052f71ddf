// Stands in for the servers the app talks to and that can't be had here: the plan's gateway and every other host
// EnvManager names (global, Instamed, secure messaging, HCCE, RenmeFen ...). It serves only what it holds.
//
// Data folder layout: one JSON document per host and request path, the path as the request writes it:
//   <data>/<host>/<path>.json        e.g. <data>/gateway-stage.carrier.example/app/stage/xcm-api-gateway/v1/contactus.json
//   <data>/<host>/<path>?<query>.json for a request with a query (one without its own document gets the path's document)
//   <data>/<host>/<path>/index.json  for a path that ends in '/'
//   <data>/<host>/<path>.pdf         a PDF at its own path (as a site serves a file), application/pdf
//   <data>/<host>/<path>.post.pdf    a PDF file as the reply of a POST to that path (a report the site makes)
//   <data>/<host>/<path>.post.json   the reply document of a POST to that path (.put.json, .delete.json likewise; with a
//                                    query: <path>?<query>.post.json, else the path's reply document is used)
//   <data>/<host>/<path>.post.<word>.json  the reply document of a POST to that path whose body holds <word> (a lookup by
//                                    id answers for that id), before <path>.post.json
//   <data>/<host>/<path>.chat.json   a live chat: a web socket opened at that path speaks the chat's CometD (Bayeux) channel
//                                    as the Genesys chat server does (CometdChat.cs), with new ids per chat, the member's own
//                                    messages relayed back, and the agent of {"nickname": "<agent>", "lines": ["<text>", ...]}:
//                                    its first line greets the member as it joins, each next one answers a message of the
//                                    member; with the last one the agent leaves and the chat ends (as on the member's disconnect)
// Host in lower case, without port. The folder is read once at start; after that the server holds the documents in memory:
// GET/HEAD answer the document (200, application/json) or 404; a POST/PUT/DELETE with a reply document is answered with it
// (200) and changes nothing; without one, PUT/POST hold the request body at that path and answer it, DELETE drops the
// document (204, or 404). One line per request on standard output: method, host and path with query, status.
// As a web site does, a client that sends no cookie is given a session cookie ("session", a new random id).
//
// It is also an HTTP proxy, so the app's host names stay as they are (env.sh sets HTTPS_PROXY/HTTP_PROXY to it):
// "GET http://host/path" is served for that host; "CONNECT host:port" is answered with TLS for that host, with a
// certificate made for the name and signed by the CA in $H4M_CA_DIR/ca.crt + ca.key (made by env.sh, trusted via SSL_CERT_FILE).
//
// Run:   source stubs/Server/env.sh && dotnet run --project stubs/Server -- <data folder> [port]
// Tests: using (ReplacementServer.Start(dataFolder, ReplacementServer.DefaultPort())) { ... }
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Health4Me.Server
{
    public sealed class ReplacementServer : IDisposable
    {
        static readonly string[] ReplyMethods = { "POST", "PUT", "DELETE" };
        readonly ConcurrentDictionary<string, byte[]> documents = new ConcurrentDictionary<string, byte[]>();
        readonly Dictionary<string, byte[]> replies = new Dictionary<string, byte[]>();
        readonly Dictionary<string, List<KeyValuePair<string, byte[]>>> wordReplies = new Dictionary<string, List<KeyValuePair<string, byte[]>>>();
        readonly ConcurrentDictionary<string, X509Certificate2> certificates = new ConcurrentDictionary<string, X509Certificate2>();
        readonly TcpListener listener;
        X509Certificate2 ca;

        public int Port { get; }

        ReplacementServer(string dataFolder, int port)
        {
            if (Directory.Exists(dataFolder))
            {
                foreach (var file in Directory.EnumerateFiles(dataFolder, "*.*", SearchOption.AllDirectories))
                {
                    var key = Path.GetRelativePath(dataFolder, file).Replace(Path.DirectorySeparatorChar, '/');
                    if (!key.EndsWith(".json") && !key.EndsWith(".pdf"))
                        continue;
                    if (key.EndsWith(".json"))
                        key = key.Substring(0, key.Length - ".json".Length);
                    string replyMethod = null, word = null;
                    var post = key.IndexOf(".post.", key.LastIndexOf('/') + 1, StringComparison.OrdinalIgnoreCase);
                    if (file.EndsWith(".json") && post > 0)
                    {
                        word = key.Substring(post + ".post.".Length);
                        key = key.Substring(0, post) + ".post";
                    }
                    foreach (var method in ReplyMethods)
                    {
                        var suffix = "." + method + (key.EndsWith(".pdf") ? ".pdf" : "");
                        if (key.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                        {
                            replyMethod = method;
                            key = key.Substring(0, key.Length - suffix.Length);
                            break;
                        }
                    }
                    if (key == "index" || key.EndsWith("/index"))
                        key = key.Substring(0, key.Length - "index".Length);
                    var slash = key.IndexOf('/');
                    key = slash < 0 ? key.ToLowerInvariant() + "/" : key.Substring(0, slash).ToLowerInvariant() + key.Substring(slash);
                    if (replyMethod == null)
                        documents[key] = File.ReadAllBytes(file);
                    else if (word != null)
                    {
                        List<KeyValuePair<string, byte[]>> byWord;
                        if (!wordReplies.TryGetValue(replyMethod + " " + key, out byWord))
                            wordReplies[replyMethod + " " + key] = byWord = new List<KeyValuePair<string, byte[]>>();
                        byWord.Add(new KeyValuePair<string, byte[]>(word, File.ReadAllBytes(file)));
                    }
                    else
                        replies[replyMethod + " " + key] = File.ReadAllBytes(file);
                }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public static int DefaultPort()
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable("H4M_SERVER_PORT"), out port) ? port : 18080;
        }

        public static ReplacementServer Start(string dataFolder, int port)
        {
            var server = new ReplacementServer(dataFolder, port);
            Task.Run(server.AcceptLoop);
            return server;
        }

        // the connections open now: a server that stops closes them, so no kept-alive connection reaches a stopped server
        readonly ConcurrentDictionary<TcpClient, bool> open = new ConcurrentDictionary<TcpClient, bool>();

        public void Dispose()
        {
            listener.Stop();
            foreach (var client in open.Keys)
                client.Close();
        }

        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Server <data folder> [port]");
                Environment.Exit(2);
            }
            var server = Start(args[0], args.Length > 1 ? int.Parse(args[1]) : DefaultPort());
            Console.WriteLine("replacement server on 127.0.0.1:" + server.Port + ", " + server.documents.Count + " documents and "
                + server.replies.Count + " reply documents from " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                open[client] = true;
                _ = Task.Run(async () => { try { await Serve(client); } finally { open.TryRemove(client, out _); } });
            }
        }

        async Task Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                string tunnelHost = null;
                try
                {
                    while (true)
                    {
                        var requestLine = await ReadLine(stream);
                        if (string.IsNullOrEmpty(requestLine))
                            return;
                        var parts = requestLine.Split(' ');
                        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        string line;
                        while (!string.IsNullOrEmpty(line = await ReadLine(stream)))
                        {
                            var colon = line.IndexOf(':');
                            if (colon > 0)
                                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                        }
                        string method = parts[0].ToUpperInvariant(), target = parts.Length > 1 ? parts[1] : "/";

                        if (method == "CONNECT")
                        {
                            tunnelHost = HostOnly(target);
                            await Write(stream, "HTTP/1.1 200 Connection Established\r\n\r\n", null);
                            var tls = new SslStream(stream);
                            await tls.AuthenticateAsServerAsync(CertificateFor(tunnelHost));
                            stream = tls;
                            continue;
                        }

                        string value;
                        if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                            await Write(stream, "HTTP/1.1 100 Continue\r\n\r\n", null);
                        var body = await ReadBody(stream, headers);

                        string host, pathAndQuery;
                        if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        {
                            var uri = new Uri(target);
                            host = uri.Host.ToLowerInvariant();
                            pathAndQuery = uri.PathAndQuery;
                        }
                        else
                        {
                            host = tunnelHost ?? HostOnly(headers.TryGetValue("Host", out value) ? value : "localhost");
                            pathAndQuery = target;
                        }

                        byte[] chat;
                        if (headers.TryGetValue("Upgrade", out value) && value.Equals("websocket", StringComparison.OrdinalIgnoreCase)
                            && documents.TryGetValue(host + pathAndQuery.Split('?')[0] + ".chat", out chat))
                        {
                            await Chat(stream, headers["Sec-WebSocket-Key"], host + pathAndQuery, chat);
                            return;
                        }

                        var answer = Answer(method, host + pathAndQuery, body);
                        Console.WriteLine(method + " " + host + pathAndQuery + " " + answer.Key);
                        var close = headers.TryGetValue("Connection", out value) && value.Equals("close", StringComparison.OrdinalIgnoreCase);
                        await Write(stream, "HTTP/1.1 " + answer.Key + " " + (HttpStatusCode)answer.Key + "\r\nContent-Type: application/" + (IsPdf(answer.Value) ? "pdf" : "json") + "\r\nContent-Length: "
                            + (answer.Value == null ? 0 : answer.Value.Length) + (close ? "\r\nConnection: close" : "")
                            + (headers.ContainsKey("Cookie") ? "" : "\r\nSet-Cookie: session=" + Guid.NewGuid().ToString("N") + "; Path=/") + "\r\n\r\n",
                            method == "HEAD" ? null : answer.Value);
                        if (close)
                            return;
                    }
                }
                catch (Exception e)
                {
                    if (!(e is IOException || e is SocketException || e is ObjectDisposedException || e is WebSocketException))
                        Console.Error.WriteLine("replacement server: " + e.Message);
                }
            }
        }

        // a web socket at a path whose chat document the data folder holds: the server speaks that chat (CometdChat)
        static async Task Chat(Stream stream, string key, string address, byte[] chat)
        {
            Console.WriteLine("GET " + address + " 101");
            var accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            await Write(stream, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n", null);
            using (var socket = WebSocket.CreateFromStream(stream, true, null, TimeSpan.FromSeconds(30)))
                await CometdChat.Serve(socket, chat, address.Split('?')[0]);
        }

        KeyValuePair<int, byte[]> Answer(string method, string key, byte[] body)
        {
            byte[] document;
            List<KeyValuePair<string, byte[]>> byWord;
            var text = Encoding.UTF8.GetString(body);
            if (TryFind(wordReplies, method + " " + key, out byWord) && (document = byWord.Find(w => text.Contains(w.Key)).Value) != null)
                return new KeyValuePair<int, byte[]>(200, document);
            if (TryFind(replies, method + " " + key, out document))
                return new KeyValuePair<int, byte[]>(200, document);
            switch (method)
            {
                case "GET":
                case "HEAD":
                    if (TryFind(documents, key, out document))
                        return new KeyValuePair<int, byte[]>(200, document);
                    return new KeyValuePair<int, byte[]>(404, null);
                case "PUT":
                case "POST":
                    documents[key] = body;
                    return new KeyValuePair<int, byte[]>(200, body);
                case "DELETE":
                    return new KeyValuePair<int, byte[]>(documents.TryRemove(key, out document) ? 204 : 404, null);
                default:
                    return new KeyValuePair<int, byte[]>(405, null);
            }
        }

        // the document of the path and query, else the path's
        static bool TryFind<T>(IDictionary<string, T> held, string key, out T document)
        {
            var query = key.IndexOf('?');
            return held.TryGetValue(key, out document) || (query > 0 && held.TryGetValue(key.Substring(0, query), out document));
        }

        X509Certificate2 CertificateFor(string host)
        {
            return certificates.GetOrAdd(host, name =>
            {
                if (ca == null)
                {
                    var folder = Environment.GetEnvironmentVariable("H4M_CA_DIR") ?? Path.Combine(Path.GetTempPath(), "health4me-ca");
                    ca = X509Certificate2.CreateFromPemFile(Path.Combine(folder, "ca.crt"), Path.Combine(folder, "ca.key"));
                }
                using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
                {
                    var request = new CertificateRequest("CN=" + name, key, HashAlgorithmName.SHA256);
                    var names = new SubjectAlternativeNameBuilder();
                    IPAddress address;
                    if (IPAddress.TryParse(name, out address))
                        names.AddIpAddress(address);
                    else
                        names.AddDnsName(name);
                    request.CertificateExtensions.Add(names.Build());
                    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                    request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
                    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                    var serial = RandomNumberGenerator.GetBytes(16);
                    serial[0] &= 0x7f;
                    var notAfter = DateTimeOffset.UtcNow.AddDays(365) < ca.NotAfter ? DateTimeOffset.UtcNow.AddDays(365) : new DateTimeOffset(ca.NotAfter);
                    using (var certificate = request.Create(ca, new DateTimeOffset(ca.NotBefore), notAfter, serial))
                        return certificate.CopyWithPrivateKey(key);
                }
            });
        }

        // A document that is a PDF file (a .pdf at its own path, or a .post.pdf reply) goes out as one.
        static bool IsPdf(byte[] document)
        {
            return document != null && document.Length > 4 && Encoding.ASCII.GetString(document, 0, 5) == "%PDF-";
        }

        static string HostOnly(string hostAndPort)
        {
            if (hostAndPort.StartsWith("["))
                return hostAndPort.Substring(1, hostAndPort.IndexOf(']') - 1).ToLowerInvariant();
            var colon = hostAndPort.LastIndexOf(':');
            return (colon < 0 ? hostAndPort : hostAndPort.Substring(0, colon)).ToLowerInvariant();
        }

        static async Task<string> ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            var one = new byte[1];
            while (await stream.ReadAsync(one, 0, 1) == 1)
            {
                if (one[0] == '\n')
                    return Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd('\r');
                bytes.Add(one[0]);
            }
            return bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray());
        }

        static async Task<byte[]> ReadBody(Stream stream, Dictionary<string, string> headers)
        {
            string value;
            var body = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out value) && value.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                int size;
                while ((size = Convert.ToInt32((await ReadLine(stream) ?? "0").Split(';')[0].Trim(), 16)) > 0)
                {
                    await ReadExactly(stream, body, size);
                    await ReadLine(stream);
                }
                while (!string.IsNullOrEmpty(await ReadLine(stream)))
                {
                }
            }
            else if (headers.TryGetValue("Content-Length", out value))
                await ReadExactly(stream, body, int.Parse(value));
            return body.ToArray();
        }

        static async Task ReadExactly(Stream stream, MemoryStream into, int count)
        {
            var buffer = new byte[count];
            await stream.ReadExactlyAsync(buffer, 0, count);
            into.Write(buffer, 0, count);
        }

        static async Task Write(Stream stream, string head, byte[] body)
        {
            var bytes = Encoding.ASCII.GetBytes(head);
            await stream.WriteAsync(bytes, 0, bytes.Length);
            if (body != null)
                await stream.WriteAsync(body, 0, body.Length);
            await stream.FlushAsync();
        }
    }
}
