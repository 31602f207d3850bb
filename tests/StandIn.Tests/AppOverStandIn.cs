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
        public readonly StringWriter Log = new StringWriter();
        readonly SynchronizationContext main;

        public AppOverStandIn()
        {
            Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateTempSubdirectory("standin-tests-").FullName);
            Server = global::Server.StandIn.Start(0, TextWriter.Synchronized(Log));
            Environment.SetEnvironmentVariable(global::Server.StandIn.Variable, Server.Url);
            Boot = Host.Run(0, double.PositiveInfinity, TextWriter.Synchronized(Log));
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

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(global::Server.StandIn.Variable, null);
            Server.Dispose();
        }
    }

    [CollectionDefinition("App over the stand-in")]
    public class AppOverStandInCollection : ICollectionFixture<AppOverStandIn> { }
}
