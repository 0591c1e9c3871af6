/*
 * Starts a built program with dotnet and returns its output, and gives each test run an empty
 * folder of its own.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Tests
{
    static class ProgramRunner
    {
        // Starts a built program (copied beside the tests) in a folder and returns what it printed.
        public static string Run(string program, string folder, params string[] args)
        {
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            start.ArgumentList.Add(Path.Combine(System.AppContext.BaseDirectory, program + ".dll"));
            foreach (string arg in args) start.ArgumentList.Add(arg);
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before waiting for exit. Otherwise a full
                // pipe could block the child process while this side waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public static string NewFolder()
        {
            // A random file name makes each folder unique, so runs never see each other's files.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
