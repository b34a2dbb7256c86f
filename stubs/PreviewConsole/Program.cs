// Stand-in for JalveVo-Preview-Console.exe, the standalone Preview search engine, which is an
// external program not rebuilt here. It does what the Preview node relies on: answers --version;
// given the .prv parameter file, reads the spectra (.mgf) and the FASTA it names, prints its
// progress in tags, and writes into one subfolder of OutputFolder an HTML summary and detail
// report counting what it read, a .recal.mgf and a .byparms file of the parameters it suggests
// for the Byonic search, derived from the .prv. A missing input gives an <Error> line and exit 1.
// It searches nothing: the tolerances and recalibration coefficients it reports are fixed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Kajabity.Tools.Java;

namespace PreviewConsole
{
    public static class Program
    {
        private static readonly string[][] StaticModificationTargets =
        {
            new[] { "CysMod", "C" }, new[] { "LysMod", "K" }, new[] { "ArgMod", "R" }, new[] { "NTermMod", "NTerm" }, new[] { "CTermMod", "CTerm" },
        };

        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "--version")
            {
                Console.WriteLine("JalveVo-Preview-Console (stand-in) 1.0");
                return 0;
            }

            var parameters = new Hashtable();
            using (var stream = File.OpenRead(args[0]))
                new JavaPropertyReader(parameters).Parse(stream);
            string Get(string key) => parameters[key] as string ?? "";

            var mgfPath = Get("SpectraFiles");
            var fastaPath = Get("DatabaseFiles");
            foreach (var path in new[] { mgfPath, fastaPath })
            {
                if (!File.Exists(path))
                {
                    Console.WriteLine("<Error>" + path + " not found</Error>");
                    return 1;
                }
            }

            Console.WriteLine("<ProgressTitle>Running initial search</ProgressTitle>");
            var mgfLines = File.ReadAllLines(mgfPath);
            var titles = mgfLines.Where(l => l.StartsWith("TITLE=")).Select(l => l.Substring(6)).ToList();
            var precursors = mgfLines.Where(l => l.StartsWith("PEPMASS=")).Select(l => l.Substring(8)).ToList();
            var proteins = File.ReadLines(fastaPath).Count(l => l.StartsWith(">"));
            Console.WriteLine("Read " + titles.Count + " spectra and " + proteins + " proteins.");
            Console.WriteLine("<ProgressPercent>100</ProgressPercent>");
            Console.WriteLine("<ProgressTitle>Running modification search</ProgressTitle>");
            Console.WriteLine("<ProgressPercent>100</ProgressPercent>");

            var name = Path.GetFileNameWithoutExtension(mgfPath);
            var resultFolder = Directory.CreateDirectory(Path.Combine(Get("OutputFolder"), name)).FullName;
            var resultBase = Path.Combine(resultFolder, name);

            File.WriteAllText(resultBase + "_summary.html",
                "<html><body><h1>Preview summary</h1><p>Spectra: " + titles.Count + "</p><p>Proteins: " + proteins + "</p></body></html>\n");
            File.WriteAllText(resultBase + "_detail.html",
                "<html><body><h1>Preview detail</h1><table><tr><th>Title</th><th>Precursor m/z</th></tr>" +
                string.Concat(titles.Zip(precursors, (t, p) => "<tr><td>" + t + "</td><td>" + p + "</td></tr>")) + "</table></body></html>\n");
            File.WriteAllLines(resultBase + ".recal.mgf", new[] { "# Recalibrated (coefficients 0) from " + Path.GetFileName(mgfPath) }.Concat(mgfLines));

            var suggested = new List<KeyValuePair<string, string>>
            {
                Pair("DigestType", Get("DigestType")),
                Pair("machine_type", Get("FragType") == "1" ? "3" : "2"),
                Pair("precursor_mass_error", "10"),
                Pair("precursor_unit", "0"),
                Pair("fragment_mass_error", "20"),
                Pair("fragment_unit", "0"),
                Pair("common_max", Get("phospho_search") == "1" ? "3" : "2"),
                Pair("mod_text", string.Join("\n", ModificationLines(Get))),
                Pair("recal_coeffs", "<MSMS_data_file>" + Path.GetFileName(mgfPath) + "</MSMS_data_file>" +
                                     "<precursor_coeff_m00>0</precursor_coeff_m00><precursor_coeff_m11>0</precursor_coeff_m11><precursor_coeff_m22>0</precursor_coeff_m22>" +
                                     "<fragment_coeff_m00>0</fragment_coeff_m00><fragment_coeff_m11>0</fragment_coeff_m11><fragment_coeff_m22>0</fragment_coeff_m22>"),
            };
            File.WriteAllLines(resultBase + ".byparms", new[] { "# Suggested by Preview" }.Concat(suggested.Select(p => p.Key + "=" + Escape(p.Value))));

            Console.WriteLine("<preview_run_status>success</preview_run_status>");
            return 0;
        }

        private static KeyValuePair<string, string> Pair(string key, string value) => new KeyValuePair<string, string>(key, value);

        /// <summary>
        /// A fixed line per static modification chosen as "+mass (name)" or a custom mass, and a
        /// variable phosphorylation when the phospho search is on.
        /// </summary>
        private static IEnumerable<string> ModificationLines(Func<string, string> get)
        {
            foreach (var target in StaticModificationTargets)
            {
                var words = get(target[0]).Split(new[] { ' ' }, 2);
                if (!double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var mass) || mass == 0)
                    continue;
                var modificationName = words.Length > 1 ? words[1].Trim('(', ')') + " / " : "";
                yield return modificationName + words[0] + " @ " + target[1] + " | fixed";
            }
            if (get("phospho_search") == "1")
                yield return "Phospho / +79.966331 @ S, T, Y | common2";
        }

        private static string Escape(string value)
        {
            var builder = new StringBuilder();
            foreach (var c in value)
            {
                if (c == '\n')
                    builder.Append("\\n");
                else
                    builder.Append("\\:=#!".IndexOf(c) >= 0 ? "\\" + c : c.ToString());
            }
            return builder.ToString();
        }
    }
}
