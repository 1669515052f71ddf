// What a member reads: one text view's text, or in a list every visible text view with one id on the top screen, in screen order.
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Health4Me.Host;

namespace Health4Me.Tests
{
    static class ScreenTexts
    {
        // The text of the visible text view with that id name (or text), null where there is none.
        public static string Text(this AndroidHost host, string target) => (host.Find(target) as TextView)?.Text;

        public static string[] Texts(this AndroidHost host, int id) =>
            host.OnUi(() => Visible(host.Top.ContentFrame).OfType<TextView>().Where(t => t.Id == id).Select(t => t.Text).ToArray());

        static IEnumerable<View> Visible(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.Children.SelectMany(Visible)) yield return c;
        }
    }
}
