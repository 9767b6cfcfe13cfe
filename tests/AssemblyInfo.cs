using System;
using System.IO;
using System.Runtime.CompilerServices;

// The program keeps state in statics (the main-thread queue, user defaults, undo tags, the
// figure factory), so test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    internal static class TestHome
    {
        /// <summary>
        /// The program keeps its documents and defaults under the user's home: the tests give it
        /// a home of their own, a fresh temporary folder.
        /// </summary>
        [ModuleInitializer]
        internal static void Initialize()
        {
            string vHome = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "td-home-" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.SetEnvironmentVariable("HOME", vHome);
            foreach (string vXdg in new[] { "XDG_DATA_HOME", "XDG_CONFIG_HOME", "XDG_DOCUMENTS_DIR" })
                Environment.SetEnvironmentVariable(vXdg, null);
        }
    }
}
