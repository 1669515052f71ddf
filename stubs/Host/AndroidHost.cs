// The Android host: reads the app's [Application] and [Activity(MainLauncher = true)] classes, starts the one
// UI thread, creates the application, launches the launcher activity, and lets a user (Program) or a test
// tap, type, press dialog buttons and go back; Screen() shows the top activity as text.
// One app per process, as on Android: the stand-in's state (activity stack, dialogs, toasts, preferences) is static;
// Launch() again destroys the activities and starts over (tests that use it belong in one xunit collection).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Health4Me.Host
{
    public sealed partial class AndroidHost
    {
        readonly Assembly app;
        Looper main;
        int crashesShown, intentsShown;

        public AndroidHost(Assembly app) { this.app = app; }

        public Type ApplicationType => app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
        public Type LauncherType => app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        public Activity Top => ActivityThread.Top;
        public IReadOnlyList<Exception> Crashes => Looper.Crashes;

        // Starts the application and its launcher activity (or the given activity type).
        public void Launch(Type activity = null)
        {
            ResourceTable.Load(app);
            var manifest = app.GetManifestResourceStream("AndroidManifest.xml");
            if (manifest != null)
                using (manifest)
                {
                    var root = XDocument.Load(manifest).Root;
                    XNamespace a = "http://schemas.android.com/apk/res/android";
                    ActivityThread.PackageName = (string)root.Attribute("package");
                    ActivityThread.VersionName = (string)root.Attribute(a + "versionName") ?? "1.0";
                    ActivityThread.VersionCode = (int?)root.Attribute(a + "versionCode") ?? 1;
                    ActivityThread.Label = (string)root.Element("application")?.Attribute(a + "label");
                }
            var launcher = activity ?? LauncherType ?? throw new InvalidOperationException("No [Activity(MainLauncher = true)] in " + app.GetName().Name);
            main = Looper.StartMainThread();
            lock (Looper.Crashes) Looper.Crashes.Clear();
            Run(() =>
            {
                ActivityThread.Reset();
                var application = ActivityThread.CreateApplication(ApplicationType);
                ActivityThread.Launch(null, new Intent(application, launcher) { Action = Intent.ActionMain }, -1);
            });
        }

        // Runs an action on the UI thread on the screen laid out (as Android's next frame comes before a touch), waits until
        // the app is idle and lays the screen out.
        public void Run(Action action)
        {
            main.RunAndWait(Layout);
            main.RunAndWait(action);
            main.RunAndWait(Layout);
        }

        void Layout()
        {
            Top?.ContentFrame.HostLayout();
            lock (Dialog.Showing) foreach (var d in Dialog.Showing.ToList()) d.ContentView?.HostLayout();
        }

        public T OnUi<T>(Func<T> f) => main.Invoke(f);

        // Waits (laying the screen out again) until the condition, checked on the UI thread, holds; false after the timeout.
        // For work the host cannot see finishing (a Task started without await, a long delayed post).
        public bool WaitFor(Func<bool> condition, int timeoutMillis = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            while (true)
            {
                Run(null);
                if (OnUi(condition)) return true;
                if (DateTime.UtcNow > end) return false;
                System.Threading.Thread.Sleep(50);
            }
        }

        static string IdName(View v) => v.Id > 0 ? ResourceTable.NameOf(v.Id) : null;
        static string TextOf(View v) => v is TextView t ? t.Text : null;

        IEnumerable<View> Visible(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible) yield break;
            yield return root;
            if (root is ViewGroup g) foreach (var c in Drawn(g)) foreach (var v in Visible(c)) yield return v;
        }

        // The children of a group that a user sees: in a FrameLayout a filled child that fills it with a background of its
        // own is drawn over the children before it; of a ViewPager's pages, the one it shows.
        static List<View> Drawn(ViewGroup g)
        {
            if (g is Android.Support.V4.View.ViewPager pager) return pager.HostShownPage == null ? new List<View>() : new List<View> { pager.HostShownPage };
            var children = g.Children.ToList();
            int top = g is FrameLayout ? children.FindLastIndex(c => c.Visibility == ViewStates.Visible && c is ViewGroup cg && cg.ChildCount > 0
                && (c.Background != null || (c.BackgroundColor ?? 0) >> 24 != 0) && c.LayoutParameters?.Width == ViewGroup.LayoutParams.MatchParent
                && c.LayoutParameters.Height == ViewGroup.LayoutParams.MatchParent) : -1;
            return top > 0 ? children.GetRange(top, children.Count - top) : children;
        }

        IEnumerable<View> Roots()
        {
            List<Dialog> dialogs;
            lock (Dialog.Showing) dialogs = Dialog.Showing.ToList();
            if (dialogs.Count > 0) { var d = dialogs.Last(); return new[] { d.ContentView }; }
            return DropDowns().Select(a => (View)a.HostDropDown).Concat(new View[] { Top?.ContentFrame });
        }

        // The auto-complete fields on screen whose suggestions show (above the screen).
        IEnumerable<AutoCompleteTextView> DropDowns() => Visible(Top?.ContentFrame).OfType<AutoCompleteTextView>().Where(a => a.IsPopupShowing).ToList();

        // The visible view with that id name, else with that text, content description, hint or view type (its class or a
        // base class: "EditText"); "<target> #n" is the n-th of the views that match (1-based, in screen order).
        public View Find(string target)
        {
            if (!main.IsCurrentThread) main.RunAndWait(Layout);   // on the screen laid out, as Android's next frame comes before a touch
            return OnUi(() => FindLaidOut(target));
        }

        View FindLaidOut(string target)
        {
            int n = Nth(ref target);
            var views = Roots().SelectMany(Visible).ToList();
            Func<View, bool>[] ways =
            {
                v => IdName(v) == target,
                v => string.Equals(TextOf(v)?.Trim(), target, StringComparison.OrdinalIgnoreCase),
                v => string.Equals(v.ContentDescription, target, StringComparison.OrdinalIgnoreCase),
                v => v is TextView t && string.Equals(t.Hint?.Trim(), target, StringComparison.OrdinalIgnoreCase),
                v => { for (var t = v.GetType(); t != typeof(View); t = t.BaseType) if (t.Name == target) return true; return false; },
            };
            foreach (var way in ways)
            {
                var matches = views.Where(way).ToList();
                if (matches.Count > 0) return n <= matches.Count ? matches[n - 1] : null;
            }
            return null;
        }

        // "<target> #n": n, and the target without it; else 1.
        static int Nth(ref string target)
        {
            var m = System.Text.RegularExpressions.Regex.Match(target ?? "", @"^(.*\S)\s+#(\d{1,4})$");
            if (!m.Success || int.Parse(m.Groups[2].Value) < 1) return 1;
            target = m.Groups[1].Value;
            return int.Parse(m.Groups[2].Value);
        }

        // Taps a view (by id name or text), an options-menu item (by title) or "up" (the toolbar's navigation button); for a
        // view, whether it or its nearest clickable parent took the tap (as on Android, a view not clickable passes the touch
        // to its parent, and one not enabled does nothing with it).
        public bool Tap(string target)
        {
            var view = Find(target);
            if (view is Android.Support.V4.View.ViewPager pager)   // a tap on a pager lands on the page it shows
                view = OnUi(() => pager.HostShownPage) ?? view;
            if (view != null)
            {
                bool done = false;
                Run(() =>
                {
                    var v = view;
                    while (!v.Clickable && !v.LongClickable && v.Parent is View p) v = p;
                    done = (v.Clickable || v.LongClickable) && v.PerformClick();
                });
                return done;
            }
            var item = OnUi(() => (Top?.OptionsMenu as Menu)?.Items.FirstOrDefault(i => i.IsVisible && string.Equals(i.TitleFormatted, target, StringComparison.OrdinalIgnoreCase)));
            if (item != null) { Run(() => { if (item.ActionView == null || !item.ActionView.PerformClick()) Top.OnOptionsItemSelected(item); }); return true; }
            if (target == "up" && Top != null && OnUi(() => !(Top is Android.Support.V7.App.AppCompatActivity h) || h.SupportActionBar.IsShowing))
            {
                // the action bar's up button: the toolbar's navigation click, else OnOptionsItemSelected(Home),
                // else Android goes to the [Activity] ParentActivity (finishing this one)
                var toolbar = OnUi(() => Visible(Top?.ContentFrame).OfType<Android.Support.V7.Widget.Toolbar>().FirstOrDefault());
                Run(() =>
                {
                    if (toolbar != null && toolbar.PerformNavigationClick()) return;
                    var top = Top;
                    if (!top.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home, "up")) && top.GetType().GetCustomAttribute<ActivityAttribute>()?.ParentActivity != null)
                        top.Finish();
                });
                return true;
            }
            return false;
        }

        // Types text into a text field (a target as for Find), replacing what it held; on a Spinner, selects the item with that text.
        public bool Type(string target, string text)
        {
            var view = Find(target);
            if (view is Spinner spinner) { bool found = false; Run(() => found = spinner.SelectText(text)); return found; }
            if (!(view is TextView field)) return false;
            Run(() => { field.RequestFocus(); field.HostType(text); });
            return true;
        }

        // The keyboard's action key on a text field (by id name): EditorAction with the field's ImeOptions (Done if none).
        public bool Enter(string target)
        {
            if (!(Find(target) is TextView field)) return false;
            Run(() => field.OnEditorAction(field.ImeOptions == 0 ? Android.Views.InputMethods.ImeAction.Done : field.ImeOptions));
            return true;
        }

        // Sets the date ("2025-03-14") or time ("14:30") picker on screen (a date or time picker dialog's), as the user turns
        // its wheels; a date is held to the picker's limits. The dialog's OK then sets it.
        public bool SetPicker(string value)
        {
            var date = DateTime.TryParseExact(value, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d);
            var time = TimeSpan.TryParseExact(value, @"h\:mm", System.Globalization.CultureInfo.InvariantCulture, out var t);
            var picker = OnUi(() => Roots().SelectMany(Visible).FirstOrDefault(v => date && v is DatePicker || time && v is TimePicker));
            if (picker == null) return false;
            Run(() =>
            {
                if (picker is DatePicker dp) dp.UpdateDate(d.Year, d.Month - 1, d.Day);
                else { ((TimePicker)picker).Hour = t.Hours; ((TimePicker)picker).Minute = t.Minutes; }
            });
            return true;
        }

        // Presses a button of the top dialog by its text.
        public bool Press(string buttonText)
        {
            Dialog d;
            lock (Dialog.Showing) d = Dialog.Showing.LastOrDefault();
            if (d == null) return false;
            bool done = false;
            Run(() => done = d.Press(buttonText));
            return done;
        }

        // The back key: cancels the top dialog, else goes to the top activity.
        public void Back()
        {
            Run(() =>
            {
                var d = Dialog.Showing.LastOrDefault();
                if (d != null) { if (d.Cancelable) d.Cancel(); }
                else Top?.OnBackPressed();
            });
        }

        // Pulls a list down to refresh it (SwipeRefreshLayout): the one around the view named, else the first on screen; its
        // Refresh listener runs as after a pull. False when there is none or it does not take the pull (disabled, refreshing).
        public bool Pull(string target = null)
        {
            var named = string.IsNullOrEmpty(target) ? null : Find(target);
            if (named == null && !string.IsNullOrEmpty(target)) return false;
            var layout = OnUi(() => (named != null ? Ancestors(named) : Roots().SelectMany(Visible)).OfType<Android.Support.V4.Widget.SwipeRefreshLayout>().FirstOrDefault());
            bool pulled = false;
            if (layout != null) Run(() => pulled = layout.HostPullDown());
            return pulled;
        }

        // Drags the row of a list (RecyclerView with an ItemTouchHelper) that holds the view named to the place of the row
        // that holds the view named by `to`, as a long press and a move would.
        public bool Drag(string target, string to)
        {
            View from = Find(target), onto = Find(to);
            bool moved = false;
            if (from != null && onto != null)
                Run(() =>
                {
                    var list = Ancestors(from).OfType<Android.Support.V7.Widget.RecyclerView>().FirstOrDefault();
                    var helper = list == null ? null : Enumerable.Range(0, list.ItemDecorationCount).Select(list.GetItemDecorationAt).OfType<Android.Support.V7.Widget.Helper.ItemTouchHelper>().FirstOrDefault();
                    var row = Ancestors(onto).FirstOrDefault(v => v.Parent == list);
                    if (helper != null && row != null)
                        moved = helper.HostDrag(list.GetChildAdapterPosition(Ancestors(from).First(v => v.Parent == list)), list.GetChildAdapterPosition(row));
                });
            return moved;
        }

        // The web page on screen (or the WebView named) goes to an address as its own link or redirect would: through its
        // WebViewClient (ShouldOverrideUrlLoading, then OnPageStarted/OnPageFinished).
        public bool Go(string url, string target = null)
        {
            var page = string.IsNullOrEmpty(target) ? Page : Find(target) as Android.Webkit.WebView;
            if (page != null) Run(() => page.HostNavigate(url));
            return page != null;
        }

        // The page calls a method of the object the app gave it by WebView.AddJavascriptInterface ("name.method"), with the
        // values JavaScript passes (strings, numbers, booleans); on a thread of its own, as Android's JavaBridge does.
        public bool CallJavascriptInterface(string call, params object[] args)
        {
            int dot = call.LastIndexOf('.');
            var obj = OnUi(() => WebViews().Select(w => w.JavascriptInterfaces.TryGetValue(call.Substring(0, Math.Max(dot, 0)), out var o) ? o : null).FirstOrDefault(o => o != null));
            var method = obj?.GetType().GetMethods().FirstOrDefault(m => m.Name == call.Substring(dot + 1) && m.GetParameters().Length == args.Length
                && m.GetCustomAttribute<Android.Webkit.JavascriptInterfaceAttribute>() != null);
            if (method == null) return false;
            var values = method.GetParameters().Select((p, i) => args[i] == null ? null : Convert.ChangeType(args[i], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            try { System.Threading.Tasks.Task.Run(() => method.Invoke(obj, values)).Wait(); }
            catch (AggregateException) { }   // as on Android, the method's exception goes back to the page's script
            Run(null);
            return true;
        }

        // The web page of the top activity: its WebView, a shown one first (a page may be hidden while it loads), else the
        // page the app last loaded and holds off the screen (taken out of its view tree).
        public Android.Webkit.WebView Page => OnUi(() => WebViews().FirstOrDefault());

        // The WebViews of the top activity, shown ones first, then the one held off the screen.
        IEnumerable<Android.Webkit.WebView> WebViews()
        {
            var all = (Top == null ? Enumerable.Empty<View>() : Descendants(Top.ContentFrame)).OfType<Android.Webkit.WebView>().ToList();
            var held = Android.Webkit.WebView.HostLastLoaded;
            return all.Where(w => w.IsShown).Concat(all.Where(w => !w.IsShown)).Concat(held != null && !held.IsAttachedToWindow ? new[] { held } : new Android.Webkit.WebView[0]);
        }

        static IEnumerable<View> Ancestors(View v) { for (; v != null; v = v.Parent as View) yield return v; }
        static IEnumerable<View> Descendants(View v) => new[] { v }.Concat(v is ViewGroup g ? g.Children.ToList().SelectMany(Descendants) : Enumerable.Empty<View>());

        // The screen as text: the top activity, its visible views with id names and texts, the options menu,
        // open dialogs, toasts shown since the last call and crashes.
        public string Screen() => OnUi(() =>
        {
            var sb = new StringBuilder();
            var top = Top;
            if (top == null) sb.AppendLine("(no activity: the app has finished)");
            else
            {
                var bar = top is Android.Support.V7.App.AppCompatActivity c ? (c.SupportActionBar.IsShowing ? c.SupportActionBar.Title : "") : null;
                var up = top is Android.Support.V7.App.AppCompatActivity u && u.SupportActionBar.DisplayHomeAsUp && u.SupportActionBar.IsShowing ? "  [up]" : "";
                sb.AppendLine("== " + top.GetType().Name + (string.IsNullOrEmpty(bar ?? top.Title) ? "" : "  \"" + (bar ?? top.Title) + "\"") + up);
                Print(sb, top.ContentFrame, 1);
                var menu = (top.OptionsMenu as Menu)?.Items.Where(i => i.IsVisible).Select(i => "[" + i.TitleFormatted + "]").ToList();
                if (menu != null && menu.Count > 0) sb.AppendLine("  menu: " + string.Join(" ", menu));
                foreach (var a in DropDowns())
                {
                    sb.AppendLine("-- suggestions of " + (IdName(a) ?? "AutoCompleteTextView"));
                    Print(sb, a.HostDropDown, 2);
                }
            }
            lock (Dialog.Showing)
                foreach (var d in Dialog.Showing)
                {
                    sb.AppendLine("-- dialog" + (string.IsNullOrEmpty(d.HostTitle) ? "" : ": " + d.HostTitle));
                    if (!string.IsNullOrEmpty(d.HostMessage)) sb.AppendLine("   " + d.HostMessage.Replace("\n", "\n   "));
                    if (d.ContentView != null) Print(sb, d.ContentView, 2);
                    if (d.HostButtons.Count > 0) sb.AppendLine("   " + string.Join(" ", d.HostButtons.Select(b => "[" + b.Text + "]")));
                }
            lock (Toast.Shown) { foreach (var t in Toast.Shown) sb.AppendLine("-- toast: " + t); Toast.Shown.Clear(); }
            PrintNotifications(sb);
            for (intentsShown = Math.Min(intentsShown, ActivityThread.ExternalIntents.Count); intentsShown < ActivityThread.ExternalIntents.Count; intentsShown++)
                sb.AppendLine("-- to " + DeviceApps.Describe(ActivityThread.ExternalIntents[intentsShown]));
            lock (Looper.Crashes)
                for (; crashesShown < Looper.Crashes.Count; crashesShown++)
                    sb.AppendLine("!! crash: " + Looper.Crashes[crashesShown].GetType().Name + ": " + Looper.Crashes[crashesShown].Message);
            return sb.ToString();
        });

        static void Print(StringBuilder sb, View v, int depth)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            var id = IdName(v);
            var text = TextOf(v);
            bool show = id != null || !string.IsNullOrEmpty(text) || (v is TextView && v is EditText) || v is Android.Webkit.WebView || v is DatePicker || v is TimePicker;
            if (show)
            {
                sb.Append(new string(' ', depth * 2)).Append(v.GetType().Name);
                if (id != null) sb.Append(" #").Append(id);
                if (v is CompoundButton cb) sb.Append(cb.Checked ? " [x]" : " [ ]");
                else if (v.Selected || v.Activated) sb.Append(" [selected]");
                if (text != null) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                if (v is TextView tv && string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(tv.Hint)) sb.Append(" (hint: ").Append(tv.Hint).Append(')');
                if (!v.Enabled) sb.Append(" (disabled)");
                sb.Append(Shown(v));
                sb.AppendLine();
            }
            if (v is Android.Support.V7.Widget.Toolbar tb && !string.IsNullOrEmpty(tb.Title)) sb.Append(new string(' ', depth * 2 + 2)).AppendLine("title \"" + tb.Title + "\"");
            if (v is ViewGroup g) foreach (var c in Drawn(g)) Print(sb, c, show ? depth + 1 : depth);
        }

        // What a user sees of a view besides its text: a text field's error, a web page's address, a picker's date or time.
        static string Shown(View v)
        {
            if (v is TextView t && !string.IsNullOrEmpty(t.Error)) return " (error: " + t.Error + ")";
            if (v is DatePicker d) return string.Format(" {0:D4}-{1:D2}-{2:D2}", d.Year, d.Month + 1, d.DayOfMonth);
            if (v is TimePicker p) return string.Format(" {0:D2}:{1:D2}", p.Hour, p.Minute);
            if (!(v is Android.Webkit.WebView w)) return "";
            var url = w.Url ?? "about:blank";
            return " (page: " + (url.StartsWith("data:") ? url.Substring(0, Math.Max(url.IndexOf(','), 5)) + ",…" : url) + ")";
        }
    }
}
