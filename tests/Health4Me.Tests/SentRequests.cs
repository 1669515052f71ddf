// What the app sent: each request of its HttpClients (method, address and a body held in memory), as .NET's HTTP
// diagnostics report it before sending; the replacement server keeps no body where it has a reply document.
// Listening starts at the first launch (MemberSession.Launch), which also forgets the requests of the launch before.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;

namespace Health4Me.Tests
{
    sealed class SentRequests : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static readonly List<(string method, string address, string body)> sent = new List<(string, string, string)>();

        static SentRequests()
        {
            DiagnosticListener.AllListeners.Subscribe(new SentRequests());
        }

        public static void Clear()
        {
            lock (sent) sent.Clear();
        }

        // The requests sent with that method to an address that (without its query) ends with that path, oldest first.
        public static (string address, string body)[] To(string method, string path)
        {
            lock (sent) return sent.Where(r => r.method == method && r.address.Split('?')[0].EndsWith(path)).Select(r => (r.address, r.body)).ToArray();
        }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key != "System.Net.Http.Request") return;
            var request = (HttpRequestMessage)e.Value.GetType().GetProperty("Request").GetValue(e.Value);
            var body = request.Content is ByteArrayContent content ? content.ReadAsStringAsync().Result : null;
            lock (sent) sent.Add((request.Method.Method, request.RequestUri.ToString(), body));
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}
