using System;
using System.IO;

namespace Tests
{
    /// <summary>A new empty folder under the system's temp folder for one test.</summary>
    public static class TestFolder
    {
        public static string Make()
        {
            string path = Path.Combine(Path.GetTempPath(), "JuLIStageTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
