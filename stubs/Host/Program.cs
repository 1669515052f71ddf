// The host's console: launches the app and takes commands on standard input, printing the screen after each.
using System;
using System.Reflection;

namespace Health4Me.Host
{
    static class Program
    {
        const string DeviceHelp = "push <key=value ...> (body=<text>: a push message), notification [words] (taps a posted notification)";
        const string Help = "commands: tap <id-name|text>, type <id-name> <text>, enter <id-name>, press <dialog button text>, back, screen, quit";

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
            Console.WriteLine(Help + "\n" + DeviceHelp);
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
                        int s2 = arg.IndexOf(' ');
                        ok = host.Type(s2 < 0 ? arg : arg.Substring(0, s2), s2 < 0 ? "" : arg.Substring(s2 + 1));
                        break;
                    case "enter": ok = host.Enter(arg); break;
                    case "press": ok = host.Press(arg); break;
                    case "back": host.Back(); break;
                    case "push": ok = host.Push(arg); break;
                    case "notification": ok = host.OpenNotification(arg); break;
                    case "screen": break;
                    default: Console.WriteLine(Help + "\n" + DeviceHelp); continue;
                }
                if (!ok) Console.WriteLine("?? nothing to " + cmd + ": " + arg);
                Console.WriteLine(host.Screen());
                if (host.Top == null) return 0;
            }
            return 0;
        }
    }
}
