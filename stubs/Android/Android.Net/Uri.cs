// Stand-in for Android.Net.Uri: an immutable URI reference split the way android.net.Uri does it (scheme, opaque
// part or authority/path/query/fragment); Parse never throws.
using System;
using System.Text;
using Android.Runtime;

namespace Android.Net
{
    public abstract partial class Uri : Java.Lang.Object, IComparable, Android.OS.IParcelable
    {
        protected Uri() { }
        protected Uri(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract string Scheme { get; }
        public abstract string SchemeSpecificPart { get; }
        public abstract string Authority { get; }
        public abstract string Path { get; }
        public abstract string Query { get; }
        public abstract string EncodedQuery { get; }
        public abstract string Fragment { get; }
        public bool IsHierarchical => Scheme == null || SchemeSpecificPart.StartsWith("/");
        public bool IsOpaque => !IsHierarchical;
        public bool IsAbsolute => Scheme != null;
        public bool IsRelative => Scheme == null;
        public string Host { get { var a = Authority; if (a == null) return null; var at = a.LastIndexOf('@'); a = a.Substring(at + 1); var colon = a.LastIndexOf(':'); return colon >= 0 && !a.EndsWith("]") ? a.Substring(0, colon) : a; } }
        public int Port { get { var a = Authority; if (a == null) return -1; var colon = a.LastIndexOf(':'); return colon >= 0 && int.TryParse(a.Substring(colon + 1), out var p) ? p : -1; } }
        public string LastPathSegment { get { var p = Path; if (string.IsNullOrEmpty(p)) return null; var parts = p.TrimEnd('/').Split('/'); return Decode(parts[parts.Length - 1]); } }

        public string GetQueryParameter(string key)
        {
            var q = EncodedQuery;
            if (q == null) return null;
            foreach (var pair in q.Split('&'))
            {
                var eq = pair.IndexOf('=');
                var name = Decode(eq >= 0 ? pair.Substring(0, eq) : pair);
                if (name == key) return eq >= 0 ? Decode(pair.Substring(eq + 1).Replace('+', ' ')) : "";
            }
            return null;
        }

        public static readonly Uri Empty = new StringUri("");

        public static Uri Parse(string uriString) => new StringUri(uriString ?? throw new ArgumentNullException(nameof(uriString)));
        public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + Encode(file.AbsolutePath, "/"));

        const string Unreserved = "-_.!~*'()";
        public static string Encode(string s) => Encode(s, null);
        public static string Encode(string s, string allow)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || Unreserved.IndexOf(c) >= 0 || (allow != null && allow.IndexOf(c) >= 0))) sb.Append(c);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static string Decode(string s) => s == null ? null : System.Uri.UnescapeDataString(s);

        public int CompareTo(object obj) => string.CompareOrdinal(ToString(), obj?.ToString());
        public override bool Equals(object obj) => obj is Uri u && u.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();

        sealed class StringUri : Uri
        {
            readonly string text;
            readonly string scheme, ssp, authority, path, query, fragment;

            public StringUri(string text)
            {
                this.text = text;
                int colon = text.IndexOf(':');
                int firstDelim = text.IndexOfAny(new[] { '/', '?', '#' });
                if (colon > 0 && (firstDelim < 0 || colon < firstDelim)) scheme = text.Substring(0, colon);
                var rest = scheme == null ? text : text.Substring(colon + 1);
                int hash = rest.IndexOf('#');
                if (hash >= 0) { fragment = rest.Substring(hash + 1); rest = rest.Substring(0, hash); }
                ssp = rest;
                if (scheme != null && !rest.StartsWith("/")) return; // opaque, like tel:123 or mailto:a@b
                int q = rest.IndexOf('?');
                if (q >= 0) { query = rest.Substring(q + 1); rest = rest.Substring(0, q); }
                if (rest.StartsWith("//"))
                {
                    int slash = rest.IndexOf('/', 2);
                    authority = slash >= 0 ? rest.Substring(2, slash - 2) : rest.Substring(2);
                    rest = slash >= 0 ? rest.Substring(slash) : "";
                }
                path = rest;
            }

            public override string Scheme => scheme;
            public override string SchemeSpecificPart => Decode(ssp);
            public override string Authority => Decode(authority);
            public override string Path => Decode(path);
            public override string Query => Decode(query);
            public override string EncodedQuery => query;
            public override string Fragment => Decode(fragment);
            public override string ToString() => text;
        }
    }
}
