// The host's console: launches the app and takes commands on standard input, printing the screen after each.
using System;
using System.Reflection;

namespace Health4Me.Host
{
    static class Program
    {
        const string Help = "commands: tap <view>, type <view> <text>, enter <view>, press <dialog button text>, back, screen, quit,\n"
            + "pull [<view>] (pull to refresh), drag <view> to <view> (a list row), go <address> (the web page goes there), js <name>.<method>(<JSON values>),\n"
            + "push <key=value ...> (body=<text>: a push message), notification [words] (taps a posted notification),\n"
            + "set <yyyy-mm-dd> | <hh:mm> (the date or time picker on screen; then press OK);\n"
            + "a <view> is an id name, a text, a hint or a view type (EditText), \"in quotes\" for type; <view> #n is the n-th of them";

        static int Main(string[] args)
        {
            // Host [--assembly Name] [ActivityClass]: the app's launcher activity, or the activity named
            var assembly = "CrossCarrier.Droid";
            string activity = null;
            for (int i = 0; i < args.Length; i++)
                if (args[i] == "--assembly" && i + 1 < args.Length) assembly = args[++i]; else activity = args[i];
            var app = Assembly.Load(assembly);
            var host = new AndroidHost(app);
            Type start = null;
            if (activity != null)
                foreach (var t in app.GetTypes()) if (t.Name == activity || t.FullName == activity) start = t;
            if (activity != null && start == null) { Console.Error.WriteLine("no activity " + activity + " in " + assembly); return 1; }
            if (start == null && host.LauncherType == null) { Console.Error.WriteLine("no [Activity(MainLauncher = true)] in " + assembly + " yet: give an activity class name"); return 1; }
            host.Launch(start);
            Console.WriteLine(host.Screen());
            Console.WriteLine(Help);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                int sp = line.IndexOf(' ');
                var cmd = sp < 0 ? line : line.Substring(0, sp);
                var arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
                bool ok = true;
                switch (cmd)
                {
                    case "quit": case "exit": return 0;
                    case "tap": ok = host.Tap(arg); break;
                    case "type":
                        var typed = System.Text.RegularExpressions.Regex.Match(arg, @"^(""[^""]*""|\S+)(\s+#\d+)?(?:\s(.*))?$");
                        ok = host.Type(typed.Groups[1].Value.Trim('"') + typed.Groups[2].Value, typed.Groups[3].Value);
                        break;
                    case "enter": ok = host.Enter(arg); break;
                    case "press": ok = host.Press(arg); break;
                    case "pull": ok = host.Pull(arg); break;
                    case "drag":
                        int to = arg.IndexOf(" to ");
                        ok = to > 0 && host.Drag(arg.Substring(0, to).Trim('"'), arg.Substring(to + 4).Trim().Trim('"'));
                        break;
                    case "go": ok = host.Go(arg); break;
                    case "js": ok = CallJavascript(host, arg); break;
                    case "back": host.Back(); break;
                    case "push": ok = host.Push(arg); break;
                    case "notification": ok = host.OpenNotification(arg); break;
                    case "set": ok = host.SetPicker(arg); break;
                    case "screen": host.Run(null); break;
                    default: Console.WriteLine(Help); continue;
                }
                if (!ok) Console.WriteLine("?? nothing to " + cmd + ": " + arg);
                Console.WriteLine(host.Screen());
                if (host.Top == null) return 0;
            }
            return 0;
        }

        // "name.method(arguments)", the arguments as JSON values ("text", numbers, true/false, null).
        static bool CallJavascript(AndroidHost host, string call)
        {
            int open = call.IndexOf('(');
            if (open < 0 || !call.EndsWith(")")) return false;
            System.Text.Json.JsonDocument args;
            try { args = System.Text.Json.JsonDocument.Parse("[" + call.Substring(open + 1, call.Length - open - 2) + "]"); }
            catch (System.Text.Json.JsonException) { return false; }
            using (args)
            {
                var values = new System.Collections.Generic.List<object>();
                foreach (var a in args.RootElement.EnumerateArray())
                    values.Add(a.ValueKind == System.Text.Json.JsonValueKind.String ? a.GetString()
                        : a.ValueKind == System.Text.Json.JsonValueKind.True || a.ValueKind == System.Text.Json.JsonValueKind.False ? a.GetBoolean()
                        : a.ValueKind == System.Text.Json.JsonValueKind.Number ? a.GetDouble() : (object)null);
                return host.CallJavascriptInterface(call.Substring(0, open).Trim(), values.ToArray());
            }
        }
    }
}
