// Stand-in only (no Android class): the app's resources at run time. Ids and names come from the app's
// generated CrossCarrier.Droid.Resource class (by reflection); layouts and values/*.xml from the resource
// files embedded in the app assembly as "res/<folder>/<file>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public static class ResourceTable
    {
        static Assembly app;
        // kind ("id", "layout", "string", … as the Resource nested classes name them, lower-case) -> name -> value
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<int, (string Kind, string Name)> names = new Dictionary<int, (string, string)>();
        // values/*.xml: "string/name" -> text, "color/name" -> "#…", …
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
        static readonly Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static Assembly AppAssembly => app;

        public static void Load(Assembly assembly)
        {
            if (app == assembly) return;
            app = assembly;
            ids.Clear(); names.Clear(); values.Clear(); arrays.Clear(); files.Clear();
            var resource = assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("Id") != null)
                ?? assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
            if (resource != null)
                foreach (var kind in resource.GetNestedTypes())
                {
                    var map = new Dictionary<string, int>();
                    ids[kind.Name.ToLowerInvariant()] = map;
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
                        if (f.FieldType == typeof(int))
                        {
                            int v = (int)f.GetValue(null);
                            map[f.Name] = v;
                            if (!names.ContainsKey(v) || kind.Name != "Styleable") names[v] = (kind.Name.ToLowerInvariant(), f.Name);
                        }
                }
            foreach (var n in assembly.GetManifestResourceNames())
                if (n.StartsWith("res/")) files[n.Substring(4)] = n;
            foreach (var f in files.Keys.Where(k => k.StartsWith("values/") && k.EndsWith(".xml")).ToList())
                LoadValues(Open(f));
        }

        static Stream Open(string path) => files.TryGetValue(path, out var n) ? app.GetManifestResourceStream(n) : null;

        static void LoadValues(Stream s)
        {
            if (s == null) return;
            using (s)
                foreach (var e in XDocument.Load(s).Root.Elements())
                {
                    var name = (string)e.Attribute("name");
                    if (name == null) continue;
                    var kind = e.Name.LocalName;
                    if (kind == "item") kind = (string)e.Attribute("type") ?? "item";
                    if (kind.EndsWith("-array") || kind == "array")
                        arrays[name.Replace('.', '_')] = e.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                    else
                        values[kind + "/" + name.Replace('.', '_')] = kind == "string" ? Unescape(e.Value) : e.Value.Trim();
                }
        }

        static string Unescape(string s) => s.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n").Trim('"');

        // Name of a resource id ("Dashboard_Fragment" for Resource.Layout.Dashboard_Fragment), or null.
        public static string NameOf(int id) => names.TryGetValue(id, out var n) ? n.Name : null;
        public static string KindOf(int id) => names.TryGetValue(id, out var n) ? n.Kind : null;

        // Value of "@+id/name", "@id/name", "@string/name", … (kind as the Resource class names it), 0 if none.
        public static int IdOf(string kind, string name)
        {
            var k = kind.ToLowerInvariant();
            if (k == "dimen") k = "dimension";
            if (k == "attr") k = "attribute";
            if (k == "anim") k = "animation";
            if (k == "bool") k = "boolean";
            return ids.TryGetValue(k, out var m) && m.TryGetValue(name.Replace('.', '_'), out var v) ? v : 0;
        }

        public static int IdOf(string reference)
        {
            if (reference != null && reference.StartsWith("@android:id/"))
            {
                // framework ids: Android.Resource.Id.Text1 for @android:id/text1
                var n = reference.Substring(12);
                var f = typeof(Android.Resource.Id).GetField(char.ToUpperInvariant(n[0]) + n.Substring(1));
                return f == null ? 0 : (int)f.GetValue(null);
            }
            var (kind, name) = Split(reference);
            return kind == null ? 0 : IdOf(kind, name);
        }

        static (string, string) Split(string reference)
        {
            if (reference == null || (!reference.StartsWith("@") && !reference.StartsWith("?"))) return (null, null);
            var r = reference.Substring(1).TrimStart('+');
            if (r.StartsWith("android:")) return (null, null);
            int slash = r.IndexOf('/');
            return slash < 0 ? (null, null) : (r.Substring(0, slash), r.Substring(slash + 1));
        }

        // A value of values/*.xml by id, references followed.
        public static string Value(int id)
        {
            if (!names.TryGetValue(id, out var n)) return null;
            var kind = n.Kind == "dimension" ? "dimen" : n.Kind == "boolean" ? "bool" : n.Kind;
            return Resolve(values.TryGetValue(kind + "/" + n.Name, out var v) ? v : null);
        }

        public static string[] Array(int id) => names.TryGetValue(id, out var n) && arrays.TryGetValue(n.Name, out var a) ? a.Select(Resolve).ToArray() : null;

        // Follows "@string/x", "@color/x" … to their value; other text is returned as is.
        public static string Resolve(string text)
        {
            for (int i = 0; i < 10 && text != null && text.StartsWith("@") && !text.StartsWith("@android:"); i++)
            {
                var (kind, name) = Split(text);
                if (kind == null || kind == "id" || kind == "drawable" || kind == "layout") return text;
                text = values.TryGetValue(kind + "/" + name.Replace('.', '_'), out var v) ? v : null;
            }
            return text;
        }

        // The XML of a file resource (layout, menu, xml, drawable) by id, or null.
        public static XDocument Xml(int id)
        {
            if (!names.TryGetValue(id, out var n)) return null;
            var folder = n.Kind == "animation" ? "anim" : n.Kind;
            var s = Open(folder + "/" + n.Name + ".xml");
            if (s == null) return null;
            using (s) return XDocument.Load(s, LoadOptions.SetLineInfo);
        }

        // The raw bytes of a file resource (raw/…), or null.
        public static Stream OpenRaw(int id)
        {
            if (!names.TryGetValue(id, out var n)) return null;
            var f = files.Keys.FirstOrDefault(k => k.StartsWith(n.Kind + "/" + n.Name + ".", StringComparison.OrdinalIgnoreCase));
            return f == null ? null : Open(f);
        }
    }
}
