// Stand-in for more of Android.Graphics.Drawables.Drawable (colour filter, state, loading from res/drawable; see Android.Views/View.cs).
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        // Stand-in only: the colour filter set last (ARGB) and its mode, or null.
        public int? ColorFilterColor { get; private set; }
        public PorterDuff.Mode ColorFilterMode { get; private set; }
        // Stand-in only: the tint set last (ARGB), or null.
        public int? TintColor { get; set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilterColor = color.ToArgb(); ColorFilterMode = mode; }
        public void ClearColorFilter() { ColorFilterColor = null; ColorFilterMode = null; }
        public virtual Drawable Current => this;

        public virtual Drawable Mutate() => this;
        int[] state = new int[0];
        public int[] GetState() => state;
        public bool SetState(int[] stateSet) { state = stateSet ?? new int[0]; return OnStateChange(state); }
        protected virtual bool OnStateChange(int[] state) => false;

        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        // Stand-in only: the drawable of a res/drawable resource: <shape> → GradientDrawable, <layer-list> → LayerDrawable,
        // <selector> → StateListDrawable, an image → BitmapDrawable.
        public static Drawable FromResource(int id)
        {
            if (ResourceTable.KindOf(id) == "color") return new ColorDrawable(new Resources().GetColor(id)) { ResourceId = id };
            var doc = ResourceTable.Xml(id);
            if (doc == null)
            {
                if (ResourceTable.NameOf(id) == null) throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
                return new BitmapDrawable { ResourceId = id };
            }
            var d = FromXml(doc.Root);
            d.ResourceId = id;
            return d;
        }

        static string Attr(XElement e, string name) => (string)e.Attribute(XName.Get(name, AndroidNs));

        static Drawable FromXml(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "shape":
                    var g = new GradientDrawable();
                    var solid = e.Element("solid");
                    if (solid != null && Attr(solid, "color") is string c && ResourceTable.Resolve(c) is string cv && cv.StartsWith("#")) g.SetColor(Color.ParseColor(cv).ToArgb());
                    return g;
                case "layer-list":
                    var layers = e.Elements("item").Select(i => (Id: Attr(i, "id"), D: ItemDrawable(i))).ToList();
                    var l = new LayerDrawable(layers.Select(x => x.D).ToArray());
                    for (int i = 0; i < layers.Count; i++) if (layers[i].Id != null) l.SetId(i, ResourceTable.IdOf(layers[i].Id));
                    return l;
                case "selector":
                    var s = new StateListDrawable();
                    foreach (var i in e.Elements("item"))
                        s.AddState(i.Attributes().Where(a => a.Name.NamespaceName == AndroidNs && a.Name.LocalName.StartsWith("state_"))
                            .Select(a => StateId(a.Name.LocalName) * (a.Value == "false" ? -1 : 1)).ToArray(), ItemDrawable(i));
                    return s;
                case "color":
                    return new ColorDrawable(Color.ParseColor(ResourceTable.Resolve(Attr(e, "color") ?? "#00000000")));
                default:
                    return new Drawable();
            }
        }

        static Drawable ItemDrawable(XElement item)
        {
            var r = Attr(item, "drawable");
            if (r != null) { int id = ResourceTable.IdOf(r); return id != 0 ? FromResource(id) : new Drawable(); }
            var child = item.Elements().FirstOrDefault();
            return child != null ? FromXml(child) : new Drawable();
        }

        static int StateId(string name)
        {
            switch (name)
            {
                case "state_pressed": return 16842919;
                case "state_enabled": return 16842910;
                case "state_checked": return 16842912;
                case "state_selected": return 16842913;
                case "state_focused": return 16842908;
                case "state_activated": return 16843518;
                default: return 1;
            }
        }
    }
}
