// Stand-in for Android.Views.LayoutInflater: builds views from the app's res/layout XML and Android's item layouts
// (Android.Resource.Layout). Element name = Android widget short name (Android.Widget/Android.Views/Android.Webkit), a Java
// class name (android.support.v7.widget.Toolbar) or the app's own view class by full name; views are made with their
// (Context, IAttributeSet) constructor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public partial class LayoutInflater : Java.Lang.Object
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly Context context;

        protected LayoutInflater(Context context) { this.context = context; }
        protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public virtual Context Context => context;
        public LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var doc = ResourceTable.Xml(resource)
                ?? (Android.Resource.Layout.Framework.TryGetValue(resource, out var framework) ? XDocument.Parse(framework, LoadOptions.SetLineInfo) : null)
                ?? throw new InflateException("Resource ID #0x" + resource.ToString("x") + " (" + (ResourceTable.NameOf(resource) ?? "unknown") + ") is not a layout the host has");
            var el = doc.Root;
            if (el.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(el, root);
                return root;
            }
            var view = CreateView(el);
            var lp = LayoutParamsFor(el, root);
            InflateChildren(el, view as ViewGroup);
            view.FinishInflate();
            if (root != null && attachToRoot) { root.AddView(view, lp); return root; }
            view.LayoutParameters = lp;
            return view;
        }

        void InflateChildren(XElement parentEl, ViewGroup parent)
        {
            foreach (var el in parentEl.Elements())
            {
                var name = el.Name.LocalName;
                if (name == "requestFocus" || name == "fragment" || name == "tag") continue;
                if (parent == null) throw new InflateException(Where(el) + "child views under a view that is not a ViewGroup");
                if (name == "include")
                {
                    int layout = ResourceTable.IdOf((string)el.Attribute("layout"));
                    int before = parent.ChildCount;
                    Inflate(layout, parent, true);
                    var id = Attr(el, "id");
                    if (id != null && parent.ChildCount == before + 1) parent.GetChildAt(before).Id = ResourceTable.IdOf(id);
                    var vis = Attr(el, "visibility");
                    if (vis != null && parent.ChildCount == before + 1) parent.GetChildAt(before).Visibility = ParseVisibility(vis);
                    continue;
                }
                var view = CreateView(el);
                var lp = LayoutParamsFor(el, parent);
                InflateChildren(el, view as ViewGroup);
                view.FinishInflate();
                parent.AddView(view, lp);
            }
        }

        static string Attr(XElement el, string name) => (string)el.Attribute(XName.Get(name, AndroidNs));
        static string Where(XElement el) => "Binary XML file line #" + ((IXmlLineInfo)el).LineNumber + ": ";

        View CreateView(XElement el)
        {
            var name = el.Name.LocalName == "view" ? (string)el.Attribute("class") : el.Name.LocalName;
            var type = FindType(name) ?? throw new InflateException(Where(el) + "Error inflating class " + name + " (no such view in the host)");
            var attrs = new XmlAttributeSet(el);
            View view;
            try
            {
                var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                view = ctor != null ? (View)ctor.Invoke(new object[] { context, attrs })
                    : (View)Activator.CreateInstance(type, context);
            }
            catch (TargetInvocationException e) { throw new InflateException(Where(el) + "Error inflating class " + name, e.InnerException); }
            Apply(view, el);
            return view;
        }

        public static Type FindType(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                var candidates = new List<string>();
                if (name.IndexOf('.') < 0)
                    foreach (var ns in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }) candidates.Add(ns + name);
                else
                {
                    candidates.Add(name);
                    var parts = name.Split('.');
                    for (int i = 0; i < parts.Length - 1; i++) parts[i] = char.ToUpperInvariant(parts[i][0]) + parts[i].Substring(1);
                    candidates.Add(string.Join(".", parts));
                }
                var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
                    .Where(x => typeof(View).IsAssignableFrom(x)).ToList();
                t = candidates.Select(c => all.FirstOrDefault(x => x.FullName == c)).FirstOrDefault(x => x != null)
                    ?? all.FirstOrDefault(x => string.Equals(x.FullName, name, StringComparison.OrdinalIgnoreCase));
                if (t != null) types[name] = t;
                return t;
            }
        }

        static ViewStates ParseVisibility(string v) => v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;

        static int Size(string v) => v == null || v == "wrap_content" ? ViewGroup.LayoutParams.WrapContent
            : v == "match_parent" || v == "fill_parent" ? ViewGroup.LayoutParams.MatchParent
            : (int)Resources.ParseDimension(ResourceTable.Resolve(v));

        static ViewGroup.LayoutParams LayoutParamsFor(XElement el, ViewGroup parent)
        {
            int w = Size(Attr(el, "layout_width")), h = Size(Attr(el, "layout_height"));
            var lp = parent != null ? parent.GenerateLayoutParams(w, h) : new ViewGroup.MarginLayoutParams(w, h);
            if (lp is ViewGroup.MarginLayoutParams m)
            {
                int all = Size(Attr(el, "layout_margin") ?? "0");
                m.SetMargins(Size(Attr(el, "layout_marginLeft") ?? Attr(el, "layout_marginStart")) is int l && l >= 0 ? l : all,
                    Attr(el, "layout_marginTop") != null ? Size(Attr(el, "layout_marginTop")) : all,
                    Size(Attr(el, "layout_marginRight") ?? Attr(el, "layout_marginEnd")) is int r && r >= 0 ? r : all,
                    Attr(el, "layout_marginBottom") != null ? Size(Attr(el, "layout_marginBottom")) : all);
            }
            if (lp is LinearLayout.LayoutParams ll && Attr(el, "layout_weight") is string weight)
                ll.Weight = float.Parse(weight, System.Globalization.CultureInfo.InvariantCulture);
            return lp;
        }

        static Color ParseColor(string v) => Color.ParseColor(ResourceTable.Resolve(v));

        void Apply(View view, XElement el)
        {
            string v;
            if ((v = Attr(el, "id")) != null) view.Id = ResourceTable.IdOf(v);
            if ((v = Attr(el, "visibility")) != null) view.Visibility = ParseVisibility(v);
            if ((v = Attr(el, "enabled")) != null) view.Enabled = v != "false";
            if ((v = Attr(el, "clickable")) != null) view.Clickable = v == "true";
            if ((v = Attr(el, "contentDescription")) != null) view.ContentDescription = ResourceTable.Resolve(v);
            if ((v = Attr(el, "tag")) != null) view.Tag = ResourceTable.Resolve(v);
            if ((v = Attr(el, "background")) != null)
            {
                var r = ResourceTable.Resolve(v);
                if (r != null && r.StartsWith("#")) view.SetBackgroundColor(Color.ParseColor(r));
                else view.SetBackgroundResource(ResourceTable.IdOf(v));
            }
            if (view is TextView tv)
            {
                if ((v = Attr(el, "text")) != null) tv.Text = ResourceTable.Resolve(v);
                if ((v = Attr(el, "hint")) != null) tv.Hint = ResourceTable.Resolve(v);
                if ((v = Attr(el, "textColor")) != null && ResourceTable.Resolve(v) is string c && c.StartsWith("#")) tv.SetTextColor(Color.ParseColor(c));
            }
            if (view is CompoundButton cb && (v = Attr(el, "checked")) != null) cb.Checked = v == "true";
            if (view is ImageView iv && (v = Attr(el, "src")) != null) iv.SetImageResource(ResourceTable.IdOf(v));
            if (view is LinearLayout lin && (v = Attr(el, "orientation")) != null) lin.Orientation = v == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }
    }

    public partial class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
        public InflateException(string message, Exception inner) : base(message, inner) { }
    }

    public partial class View
    {
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();
    }
}
