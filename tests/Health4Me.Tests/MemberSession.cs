// The app's job tests start here: the replacement server holding the test member's documents
// (tests/data/member, one file per host and path), and the app launched in the host and signed in as that member.
// One app and one server port per process: every test that uses them is in the "App" collection.
using System;
using System.IO;
using System.Reflection;
using CrossCarrier.Droid;
using Health4Me.Host;
using Health4Me.Server;
using Xunit;

namespace Health4Me.Tests
{
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }

    public sealed class MemberSession : IDisposable
    {
        readonly ReplacementServer server;
        public readonly AndroidHost Host = new AndroidHost(typeof(LoginActivity).Assembly);

        MemberSession(string dataFolder)
        {
            server = ReplacementServer.Start(dataFolder, ReplacementServer.DefaultPort());
        }

        public static string DataFolder(string name = "member")
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Health4Me.slnx"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "tests", "data", name);
        }

        // The login screen of a freshly launched app, with the member's documents on the server.
        public static MemberSession Launch(string dataFolder = null)
        {
            var session = new MemberSession(dataFolder ?? DataFolder());
            // On a phone a launch is a new process: the member documents the app kept in memory (DataHolder) are gone, as the
            // process's DataHolder is a new one (the app's own logout() leaves some emptied, not unloaded: an edited address
            // would then open blank).
            typeof(CrossCarrier.DataHolder.DataHolder).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            SentRequests.Clear();
            session.Host.Launch();
            return session;
        }

        // Launched and signed in: the dashboard (MainActivity) is on screen.
        public static MemberSession SignIn(string dataFolder = null)
        {
            var session = Launch(dataFolder);
            session.EnterCredentials();
            session.Host.Tap("signInButton");
            session.PassFirstSignInHelp();
            return session;
        }

        // The sign-in form filled in (the HSID stand-in signs any member in).
        public void EnterCredentials(string userName = "avery.quinn")
        {
            Host.Type("userName", userName);
            Host.Type("password", "secret");
        }

        // The first sign-in on the device shows the help pages (InstructionalActivity) before the dashboard: skipped.
        public void PassFirstSignInHelp()
        {
            Assert.True(Host.WaitFor(() => Host.Top is MainActivity || Host.Top is InstructionalActivity, 20000), Host.Screen());
            if (Host.OnUi(() => Host.Top is InstructionalActivity))
                Host.Tap("skip_button");
            Assert.True(Host.WaitFor(() => Host.Top is MainActivity), Host.Screen());
        }

        // The dashboard's prescriptions card; the first visit shows the cabinet's instructions over it, closed by a tap.
        public void OpenMedicineCabinet()
        {
            Assert.True(Host.WaitFor(() => Host.Find("View My Medicine Cabinet") != null), Host.Screen());
            Host.Tap("View My Medicine Cabinet");
            if (Host.OnUi(() => Host.Top is MedCabInstructionsActivity))
                Host.Tap("imageViewInstructions");
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
