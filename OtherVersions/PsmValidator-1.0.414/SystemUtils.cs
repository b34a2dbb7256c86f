using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace LantaRa.Nodes
{
    public static class SystemUtils
    {
        /// <summary>
        /// Runs an exe, returns immediately (does not wait for the exe to exit)
        /// </summary>
        /// <param name="exe">The exe to run.</param>
        /// <param name="arguments">Any arguments to start the exe with.</param>
        /// <param name="redirectStdin">true to redirect standard input.</param>
        /// <param name="dataReceivedEventHandler">OutputDataReceived to be called as stdout is received if not null</param>
        public static System.Diagnostics.Process LaunchExe(string exe, IEnumerable<string> arguments, bool redirectStdin = false, DataReceivedEventHandler dataReceivedEventHandler = null)
        {
            StringBuilder argumentsStringBuilder = new StringBuilder();

            // Create the arguments list
            if (arguments != null)
            {
                foreach (string argument in arguments)
                {
                    // Every argument is quoted and followed by a space, so a trailing space always
                    // ends the line; an empty argument still passes as "".
                    argumentsStringBuilder.Append(StringUtils.SurroundWithDoubleQuotes(argument) + " ");
                }
            }

            // The exe path is quoted too, so a path containing spaces starts as a single file
            // name.
            ProcessStartInfo startInfo = new ProcessStartInfo(StringUtils.SurroundWithDoubleQuotes(exe), argumentsStringBuilder.ToString())
            {
                UseShellExecute = false,
                RedirectStandardInput = redirectStdin
            };

            if (dataReceivedEventHandler != null)
            {
                // Stdout is only redirected when a handler exists to consume it; otherwise it
                // stays on the parent's console.
                startInfo.RedirectStandardOutput = true;
            }

            Process process = Process.Start(startInfo);

            if (dataReceivedEventHandler != null)
            {
                // The handler is attached before BeginOutputReadLine so no early line is dropped;
                // it gets a final null Data when the stream closes.
                process.OutputDataReceived += dataReceivedEventHandler;
                process.BeginOutputReadLine();
            }

            return process;
        }

        /// <summary>
        /// Lauches and runs an exe, waits for the exe to exit and returns the contents of stdout (or an empty string)
        /// </summary>
        /// <param name="exe">The exe to run.</param>
        /// <param name="arguments">Any arguments to start the exe with.</param>
        public static string LaunchExeAndWaitForExit(string exe, IEnumerable<string> arguments)
        {
            StringBuilder argumentsStringBuilder = new StringBuilder();

            // Create the arguments list
            if (arguments != null)
            {
                foreach (string argument in arguments)
                {
                    argumentsStringBuilder.Append(StringUtils.SurroundWithDoubleQuotes(argument) + " ");
                }
            }

            Process process = Process.Start(new ProcessStartInfo(StringUtils.SurroundWithDoubleQuotes(exe), argumentsStringBuilder.ToString())
            {
                UseShellExecute = false,
                RedirectStandardInput = false,
                RedirectStandardOutput = true
            });

            // Stdout is read to the end before waiting; waiting first can deadlock once the child
            // fills the pipe buffer and blocks on its writes.
            string standardOut = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Dispose();

            return standardOut;
        }

        public static string GetRegistryKeyValue(RegistryView registryView, RegistryHive registryHive, string subKeyString, string subKeyValueNameString)
        {
            // The base key is chosen by view, so a 32-bit process can still read the 64-bit
            // registry.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(registryHive, registryView))
            using (RegistryKey registryKey = baseKey.OpenSubKey(subKeyString))
            {
                if (registryKey != null)
                {
                    object value = registryKey.GetValue(subKeyValueNameString);
                    if(value != null)
                    {
                        return value.ToString();
                    }
                }
            }

            // Null here means either a missing subkey or a missing value.
            return null;
        }
    }
}
