/*
 * Starts external programs and reads the Windows registry. Both launch methods wrap every argument
 * in double quotes and join them with spaces. LaunchExe returns the running process and can stream
 * its output to a handler. LaunchExeAndWaitForExit blocks until the program ends and returns its
 * whole standard output. CreateShortcutNextToMsf runs a helper executable from the assembly's own
 * folder and checks the link file it should leave behind.
 */
using System.Diagnostics;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

namespace LantaRa.Nodes
{
    public static class SystemUtils
    {
        // returns a process so that the input and output can be redirected
        public static Process LaunchExe(string exe, IEnumerable<string> arguments, bool redirectStdin = false, DataReceivedEventHandler dataReceivedEventHandler = null)
        {
            var argumentString = new StringBuilder();
            if (arguments != null)
                foreach (var argument in arguments)
                    argumentString.Append(StringUtils.SurroundWithDoubleQuotes(argument) + " ");

            var startInfo = new ProcessStartInfo(exe, argumentString.ToString());

            // Redirecting input or output requires UseShellExecute to be false.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = redirectStdin;
            if (dataReceivedEventHandler != null)
                startInfo.RedirectStandardOutput = true;
            var process = Process.Start(startInfo);
            if (dataReceivedEventHandler != null)
            {
                process.OutputDataReceived += dataReceivedEventHandler;
                process.BeginOutputReadLine();
            }

            return process;
        }

        /// <summary>
        /// Standard output is read to the end before waiting, so a child that fills the pipe cannot
        /// stall the wait. The exit code is not returned, and standard error is not captured.
        /// </summary>
        public static string LaunchExeAndWaitForExit(string exe, IEnumerable<string> arguments)
        {
            var argumentString = new StringBuilder();
            if (arguments != null)
                foreach (var argument in arguments)
                    argumentString.Append(StringUtils.SurroundWithDoubleQuotes(argument) + " ");

            var startInfo = new ProcessStartInfo(exe, argumentString.ToString());

            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = false;
            startInfo.RedirectStandardOutput = true;
            
            var process = Process.Start(startInfo);

            string retVal = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Dispose();

            return retVal;
        }

        /// <summary>
        /// registryView chooses the 32- or 64-bit view. A missing key or value gives null, and
        /// values that are not strings come back through ToString.
        /// </summary>
        public static string GetRegistryKeyValue(RegistryView registryView, RegistryHive registryHive, string subKeyString, string subKeyValueNameString)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(registryHive, registryView))
            using (var registryKey = baseKey.OpenSubKey(subKeyString))
            {
                if (registryKey != null)
                {
                    var value = registryKey.GetValue(subKeyValueNameString);
                    if (value != null)
                        return value.ToString();
                }
            }

            return null;
        }
        
        /// <summary>
        /// Either argument empty returns "" without running anything. The helper must sit beside
        /// the executing assembly and receives "-l link -t target". Any failure, including a helper
        /// that cannot start, surfaces as one generic exception naming the target. On success the
        /// link path is returned.
        /// </summary>
        public static string CreateShortcutNextToMsf(string link, string targetPath)
        {
            if (string.IsNullOrEmpty(link) || string.IsNullOrEmpty(targetPath))
                return string.Empty;

            var directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            //Resolve shortcut file .
            var shortcutProgramPath = "LantaRa.CreateShortcut.exe";
            var shortcutExePath = Path.Combine(directoryName, shortcutProgramPath);

            var argumentList = new List<string> { "-l", link, "-t", targetPath };

            try
            {
                LaunchExeAndWaitForExit(shortcutExePath, argumentList);
                // The helper's exit code is not returned, so a missing link marks its failure.
                if (!File.Exists(link))
                    throw new FileNotFoundException(link);
            }
            catch
            {
                throw new Exception("Failed to create a shortcut for " + targetPath);
            }

            return link;
        }

    }
}
