using System;
using System.IO;
using System.Threading;
using Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StandIn.Tests
{
    /// <summary>
    /// One run of the app for the whole test process, as a user starts it against the server stand-in: a fresh data
    /// folder, the stand-in on a free port, its setting set, then the start chain (scene builders, resources,
    /// Engine.Start()); the tests step the frame loop themselves.
    /// </summary>
    public sealed class AppOverStandIn : IDisposable
    {
        public readonly Server.StandIn Server;
        public readonly Host.Result Boot;
        public readonly SharedLog Log = new SharedLog();
        readonly SynchronizationContext main;

        public AppOverStandIn()
        {
            Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateTempSubdirectory("standin-tests-").FullName);
            Server = global::Server.StandIn.Start(0, Log);
            Environment.SetEnvironmentVariable(global::Server.StandIn.Variable, Server.Url);
            Boot = Host.Run(0, double.PositiveInfinity, Log);
            main = SynchronizationContext.Current;
        }

        /// <summary>Steps the frame loop, 60 frames a second, until <paramref name="done"/> holds; false after the limit.</summary>
        public bool Until(Func<bool> done, int maxFrames = 1200)
        {
            SynchronizationContext.SetSynchronizationContext(main);
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                UnityEngine.Engine.Step();
                Thread.Sleep(16);
            }
            return done();
        }

        public void Frames(int n) => Until(() => false, n);

        /// <summary>
        /// Home's login, as a user comes back to it from a room: the room's return loads the server scene, Home logs the
        /// last user in again, and a test logs its own user in only after that login is done.
        /// </summary>
        public Components.Login.LoginCtrler HomeLogin()
        {
            Components.HomeScene.HomeSceneController Home() => Components.App.controllerHub.GetSceneController(SceneType.Home) as Components.HomeScene.HomeSceneController;
            if (Components.App.controllerHub?.GetSceneController(SceneType.RoomScene) != null)
            {
                var done = false;
                using (Components.App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done = true))
                {
                    Common.AppController.Instance.LoadServerScene();
                    Until(() => done && Home()?.loginCtrler != null, 1800);
                }
            }
            Until(() => Home()?.loginCtrler != null, 3000);
            return Home()?.loginCtrler;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(global::Server.StandIn.Variable, null);
            Server.Dispose();
        }
    }

    [CollectionDefinition("App over the stand-in")]
    public class AppOverStandInCollection : ICollectionFixture<AppOverStandIn> { }

    /// <summary>The stand-in's and the app's log in one text, written from their threads and read by the tests under one lock.</summary>
    public sealed class SharedLog : TextWriter
    {
        readonly System.Text.StringBuilder text = new System.Text.StringBuilder();
        public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
        public override void Write(char value) { lock (text) text.Append(value); }
        public override void Write(string value) { lock (text) text.Append(value); }
        public override void Write(char[] buffer, int index, int count) { lock (text) text.Append(buffer, index, count); }
        public override void WriteLine(string value) { lock (text) text.Append(value).Append(CoreNewLine); }
        public override string ToString() { lock (text) return text.ToString(); }
    }
}
