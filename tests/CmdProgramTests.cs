/*
 * Runs the built CMD.exe under mono in a temporary folder that holds a C:/Windows/System32 tree,
 * with a stubs folder placed first on PATH. It checks that the program exits with 0 and prints the
 * System32 path, then the sfc and DISM command lines, in that order.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Cmd.Tests
{
    public class CmdProgramTests
    {
        [Fact]
        public void Cmd_RunsSfcThenDismInSystem32()
        {
            // tests/bin/<configuration>/net10.0/ holds this assembly
            var testBin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
            // Four parents up from tests/bin/<configuration>/net10.0 is the repository root;
            // testBin.Parent.Name is the configuration, so the program comes from the same build
            // configuration as the tests.
            var root = testBin.Parent.Parent.Parent.Parent.FullName;
            var program = Path.Combine(root, "src", "CMD", "bin", testBin.Parent.Name, "net48", "CMD.exe");

            var folder = Directory.CreateTempSubdirectory("cmd-test").FullName;
            // On a Unix host, "C:" becomes an ordinary folder name inside the temp folder.
            var system32 = Directory.CreateDirectory(Path.Combine(folder, "C:", "Windows", "System32")).FullName;
            var start = new ProcessStartInfo("mono", "\"" + program + "\"")
            {
                WorkingDirectory = folder,
                RedirectStandardOutput = true,
            };
            // The stubs folder comes first so its executables are found before the host's own; ':'
            // is the Unix PATH separator.
            start.Environment["PATH"] = Path.Combine(root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH");

            string output;
            using (var process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps a full output pipe from stalling the
                // child.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            Directory.Delete(folder, true);

            // RemoveEmptyEntries drops the empty piece after the final newline.
            Assert.Equal(new[] { system32, "sfc.exe /scannow", "DISM.exe /Online /Cleanup-Image /ScanHealth" },
                output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
