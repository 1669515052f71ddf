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

        // Runs an action on the UI thread, waits until the app is idle and lays the screen out.
        public void Run(Action action)
        {
            main.RunAndWait(action);
            main.RunAndWait(() =>
            {
                Top?.ContentFrame.HostLayout();
                lock (Dialog.Showing) foreach (var d in Dialog.Showing.ToList()) d.ContentView?.HostLayout();
            });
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
            if (root is ViewGroup g) foreach (var c in g.Children.ToList()) foreach (var v in Visible(c)) yield return v;
        }

        IEnumerable<View> Roots()
        {
            List<Dialog> dialogs;
            lock (Dialog.Showing) dialogs = Dialog.Showing.ToList();
            if (dialogs.Count > 0) { var d = dialogs.Last(); return new[] { d.ContentView }; }
            return new View[] { Top?.ContentFrame };
        }

        // The visible view with that id name, else with that text or content description.
        public View Find(string target) => OnUi(() =>
        {
            var views = Roots().SelectMany(Visible).ToList();
            return views.FirstOrDefault(v => IdName(v) == target)
                ?? views.FirstOrDefault(v => string.Equals(TextOf(v)?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                ?? views.FirstOrDefault(v => string.Equals(v.ContentDescription, target, StringComparison.OrdinalIgnoreCase));
        });

        // Taps a view (by id name or text), an options-menu item (by title) or "up" (the toolbar's navigation button).
        public bool Tap(string target)
        {
            var view = Find(target);
            if (view != null)
            {
                bool done = false;
                Run(() =>
                {
                    var v = view;
                    while (v != null && !v.HasClickHandler && !(v is Button) && v.Parent is View p) v = p;
                    done = (v ?? view).PerformClick() || true;
                });
                return done;
            }
            var item = OnUi(() => (Top?.OptionsMenu as Menu)?.Items.FirstOrDefault(i => i.IsVisible && string.Equals(i.TitleFormatted, target, StringComparison.OrdinalIgnoreCase)));
            if (item != null) { Run(() => { if (item.ActionView == null || !item.ActionView.PerformClick()) Top.OnOptionsItemSelected(item); }); return true; }
            if (target == "up" && Top != null)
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

        // Types text into a text field (by id name), replacing what it held; on a Spinner, selects the item with that text.
        public bool Type(string target, string text)
        {
            var view = Find(target);
            if (view is Spinner spinner) { bool found = false; Run(() => found = spinner.SelectText(text)); return found; }
            if (!(view is TextView field)) return false;
            Run(() => { field.RequestFocus(); field.Text = text; });
            return true;
        }

        // The keyboard's action key on a text field (by id name): EditorAction with the field's ImeOptions (Done if none).
        public bool Enter(string target)
        {
            if (!(Find(target) is TextView field)) return false;
            Run(() => field.OnEditorAction(field.ImeOptions == 0 ? Android.Views.InputMethods.ImeAction.Done : field.ImeOptions));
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

        // The screen as text: the top activity, its visible views with id names and texts, the options menu,
        // open dialogs, toasts shown since the last call and crashes.
        public string Screen() => OnUi(() =>
        {
            var sb = new StringBuilder();
            var top = Top;
            if (top == null) sb.AppendLine("(no activity: the app has finished)");
            else
            {
                var bar = top is Android.Support.V7.App.AppCompatActivity c ? c.SupportActionBar?.Title : null;
                var up = top is Android.Support.V7.App.AppCompatActivity u && u.SupportActionBar.DisplayHomeAsUp ? "  [up]" : "";
                sb.AppendLine("== " + top.GetType().Name + (string.IsNullOrEmpty(bar ?? top.Title) ? "" : "  \"" + (bar ?? top.Title) + "\"") + up);
                Print(sb, top.ContentFrame, 1);
                var menu = (top.OptionsMenu as Menu)?.Items.Where(i => i.IsVisible).Select(i => "[" + i.TitleFormatted + "]").ToList();
                if (menu != null && menu.Count > 0) sb.AppendLine("  menu: " + string.Join(" ", menu));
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
            bool show = id != null || !string.IsNullOrEmpty(text) || (v is TextView && v is EditText);
            if (show)
            {
                sb.Append(new string(' ', depth * 2)).Append(v.GetType().Name);
                if (id != null) sb.Append(" #").Append(id);
                if (v is CompoundButton cb) sb.Append(cb.Checked ? " [x]" : " [ ]");
                if (text != null) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                if (v is TextView tv && string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(tv.Hint)) sb.Append(" (hint: ").Append(tv.Hint).Append(')');
                if (!v.Enabled) sb.Append(" (disabled)");
                sb.AppendLine();
            }
            if (v is Android.Support.V7.Widget.Toolbar tb && !string.IsNullOrEmpty(tb.Title)) sb.Append(new string(' ', depth * 2 + 2)).AppendLine("title \"" + tb.Title + "\"");
            if (v is ViewGroup g) foreach (var c in g.Children) Print(sb, c, show ? depth + 1 : depth);
        }
    }
}
