/*
 * Runs the shortcut-maker executable beside the test assembly and checks that a missing -t target
 * yields exit code 1 and no file, while a given target yields code 0 and a link whose text names
 * it.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace LantaRa.Tests
{
    public class ShortcutMakerTests
    {
        private static int RunShortcutMaker(string arguments)
        {
            var exe = Path.Combine(Path.GetDirectoryName(typeof(ShortcutMakerTests).Assembly.Location), "LantaRa.CreateShortcut.exe");
            using (var process = Process.Start(new ProcessStartInfo(exe, arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Draining redirected stderr before waiting keeps a full pipe from blocking the
                // child.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void WritesTheLinkNamingItsTargetOrRefusesAMissingTarget()
        {
            // A fresh random folder keeps runs apart.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var link = Path.Combine(folder, "report.lnk");

            Assert.Equal(1, RunShortcutMaker("-l \"" + link + "\""));
            Assert.False(File.Exists(link));

            Assert.Equal(0, RunShortcutMaker("-l \"" + link + "\" -t /data/report.html"));
            Assert.Contains("TargetPath=/data/report.html", File.ReadAllText(link));
        }
    }
}
