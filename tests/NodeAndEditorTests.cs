/*
 * Checks nodes and editors that reach outside the process or the dialog: the PSM validator's
 * finished event, help editors that launch the system opener, the recalibration viewer's message
 * box, and shortcut creation. The help test puts a temp folder holding a shell script named
 * xdg-open at the front of PATH, then restores PATH in finally. Results are checked through files
 * or message box text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LantaRa.Example;
using LantaRa.Nodes;
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Magellan.BL.Data.Constants;
using Thermo.Magellan.BL.Processing;
using Thermo.Magellan.BL.Processing.Interfaces;
using Thermo.Magellan.Processing.Parameters.Attributes;
using Xunit;

namespace LantaRa.Tests
{
    public class NodeAndEditorTests
    {
        [Fact]
        public void PsmValidatorReportsPsmsWithTheParentAsSender()
        {
            var validator = new ByonicPsmValidatorNode();
            var parent = new PreviewNode();
            var finished = new List<ResultsArguments>();
            validator.ProcessingFinished += (node, results) => finished.Add(results);

            // The validator re-raises the parent's Psms result with the parent, not itself, as
            // Sender.
            validator.OnParentNodeFinished(parent, new SingleResultsArguments(new[] { WellKnownDataTypes.Psms }, parent));

            var result = Assert.Single(finished);
            Assert.Equal(new[] { WellKnownDataTypes.Psms }, result.ResultTypes);
            Assert.Same(parent, result.Sender);
        }

        [Fact]
        public void HelpEditorsOpenTheGuideWithTheDefaultOpenerOrSayTheyCannot()
        {
            var fakeOpenerFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var opened = Path.Combine(fakeOpenerFolder, "opened");
            // Each launch appends its arguments as one line to "opened", so two help openings must
            // leave two lines.
            File.WriteAllText(Path.Combine(fakeOpenerFolder, "xdg-open"), "#!/bin/sh\necho \"$@\" >> \"" + opened + "\"\n");
            Chmod("+x", Path.Combine(fakeOpenerFolder, "xdg-open"));
            var path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                // Prepending with ':' as the PATH separator makes the script the first xdg-open
                // found.
                Environment.SetEnvironmentVariable("PATH", fakeOpenerFolder + ":" + path);
                // The Preview node's Help parameter opens the extension registered under its EditorGuid.
                var editorGuid = typeof(PreviewNode).GetField("Help").GetCustomAttribute<MultilineStringParameterAttribute>().EditorGuid;
                // Single throws if no extension, or more than one, is registered under that Id.
                var previewHelp = typeof(PreviewNode).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ApplicationExtensionAttribute>()?.Id == editorGuid);
                // The help editor gives its input back unchanged.
                Assert.Equal("Click here", Program.EditParameter(previewHelp, "Click here"));
                Program.EditParameter(typeof(ByonicHelpEditorExtensionExtension), "Click here");
                // The opener runs without being waited for, so poll up to 50 × 100 ms = 5 s for
                // both lines.
                for (var i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++)
                    Thread.Sleep(100);
                Assert.Equal(new[] { "JALVEVO Proteome Discoverer Byonic Nodes Guide Spring 2025.pdf", "JALVEVO Proteome Discoverer Byonic Nodes Guide Spring 2025.pdf" }, File.ReadAllLines(opened));

                // With PATH reduced to the now-empty folder, no opener can be found, and the
                // editor reports this in a message box.
                Environment.SetEnvironmentVariable("PATH", fakeOpenerFolder);
                File.Delete(Path.Combine(fakeOpenerFolder, "xdg-open"));
                var shown = "";
                ModalDialogs.Run(() => Program.EditParameter(typeof(PreviewHelpEditorExtensionExtension), "Click here"), box => shown = ModalDialogs.MessageText(box));
                Assert.Contains("Unable to open help file.", shown);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void RecalibrationViewerShowsTheCoefficientsOrThatRecalibrationIsOff()
        {
            // Only m00 and m11 are given; a coefficient that is absent, such as m22, is shown as
            // 0.
            const string xml = "<MSMS_data_file>run1.raw</MSMS_data_file><precursor_coeff_m00>1.25</precursor_coeff_m00><fragment_coeff_m11>-0.01</fragment_coeff_m11>";
            var shown = "";
            var returned = ModalDialogs.Run(() => Program.EditParameter(typeof(RecalibrationParametersEditorExtension), xml), box => shown = ModalDialogs.MessageText(box));
            // The viewer returns the XML it was given; it only displays it.
            Assert.Equal(xml, returned);
            Assert.Contains("Recalibration (from Preview) specific for\nrun1.raw", shown);
            Assert.Contains("m00 = 1.25", shown);
            Assert.Contains("m11 = -0.01", shown);
            Assert.Contains("m22 = 0", shown);

            // An empty value means no recalibration data, which gets its own message.
            ModalDialogs.Run(() => Program.EditParameter(typeof(RecalibrationParametersEditorExtension), ""), box => shown = ModalDialogs.MessageText(box));
            Assert.Contains("Recalibration disabled - no Preview run", shown);
        }

        [Fact]
        public void ShortcutNextToTheResultFileIsMadeByTheShortcutProgram()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var link = Path.Combine(folder, "run1_summary.html.lnk");

            // The shortcut is written at the given path, which is returned, and the file records
            // the target.
            Assert.Equal(link, SystemUtils.CreateShortcutNextToMsf(link, "/results/run1_summary.html"));
            Assert.Contains("TargetPath=/results/run1_summary.html", File.ReadAllText(link));

            // An empty shortcut path returns "" instead of creating anything.
            Assert.Equal("", SystemUtils.CreateShortcutNextToMsf("", "/results/run1_summary.html"));
        }

        internal static void Chmod(string mode, string path)
        {
            SystemUtils.LaunchExeAndWaitForExit("chmod", new[] { mode, path });
        }
    }
}
