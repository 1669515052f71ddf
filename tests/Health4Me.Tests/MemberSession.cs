// The app's job tests start here: the replacement server holding the test member's documents
// (tests/data/member, one file per host and path), and the app launched in the host and signed in as that member.
// One app and one server port per process: every test that uses them is in the "App" collection.
using System;
using System.IO;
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
            // On a phone a launch is a new process: the member documents the app kept in memory (DataHolder) are gone, the
            // holder made anew (its logout() leaves empty documents that the app takes as loaded).
            typeof(CrossCarrier.DataHolder.DataHolder).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            session.Host.Launch();
            return session;
        }

        // Launched and signed in: the dashboard (MainActivity) is on screen.
        public static MemberSession SignIn(string dataFolder = null)
        {
            var session = Launch(dataFolder);
            session.Host.Type("userName", "avery.quinn");
            session.Host.Type("password", "secret");
            session.Host.Tap("signInButton");
            Assert.True(session.Host.WaitFor(() => session.Host.Top is MainActivity), session.Host.Screen());
            return session;
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
