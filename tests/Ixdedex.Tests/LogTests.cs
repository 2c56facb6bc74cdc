/*
 * Captures the console, writes one message before IxdedexUnity.Initialize and one of each Type
 * after, and expects the first in Log's own console format and the rest with Unity's Debug
 * prefixes.
 */
using System;
using System.IO;
using Ixdedex.Logging;
using Ixdedex.Unity;
using Xunit;

namespace Ixdedex.Tests
{
    /// <summary>
    /// Log's state is static and the console is shared, so everything that touches them stays here.
    /// </summary>
    public class LogTests
    {
        [Fact]
        public void InitializeForwardsEachTypeToItsUnityCall()
        {
            var console = new StringWriter();
            Console.SetOut(console);
            Log.Write(Log.Type.Info, "before");
            IxdedexUnity.Initialize();
            Log.Write(Log.Type.Debug, "debug");
            Log.Write(Log.Type.Info, "info");
            Log.Write(Log.Type.Warning, "warning");
            Log.Write(Log.Type.Error, "error");
            // Debug and Info both expect the plain [Unity] prefix; RemoveEmptyEntries drops the
            // empty piece after the final newline.
            Assert.Equal(
                new[] { "Info: before", "[Unity] debug", "[Unity] info", "[Unity warning] warning", "[Unity error] error" },
                console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
