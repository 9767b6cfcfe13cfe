using System;
using System.IO;

namespace Program.Tests
{
    /// <summary>A fresh folder under the system's temp folder, deleted with the test.</summary>
    public sealed class TempFolder : IDisposable
    {
        public string Path { get; } = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "td-tests-" + Guid.NewGuid().ToString("N"))).FullName;

        public string Combine(params string[] aParts) => System.IO.Path.Combine(Path, System.IO.Path.Combine(aParts));

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
