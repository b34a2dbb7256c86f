/*
 * Stateless static helpers that convert values to ints, comma lists and byte arrays, write one
 * spectrum as an MGF text block, group values into list dictionaries, and choose file or folder
 * paths that do not exist yet. The path helpers form a chain: GetPDResultFileBase asks the global
 * connection manager for the workflow's database file, GetUnusedWorkingDirectory shortens that
 * name with StringUtils.ShortenString, and GetUnusedFilePath then adds a numeric suffix until the
 * path is free.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.BL.Processing.Interfaces;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Magellan.Services.Interfaces;
using System.IO.Compression;

namespace LantaRa.Nodes
{
    public class MiscUtils
    {
        /// <summary>
        /// A missing file gives "" rather than an exception, so callers cannot tell a missing file
        /// from an empty one.
        /// </summary>
        public static string ReadTextFile(string filename)
        {
            if (!File.Exists(filename))
                return "";
            return File.ReadAllText(filename);
        }

        /// <summary>
        /// The loop stops one item short so the last number gets no trailing comma: [3, -1, 7]
        /// gives "3,-1,7", and an empty list gives "".
        /// </summary>
        public static string ConvertToCommaSeparatedList(List<int> ints)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < ints.Count - 1; i++)
            {
                builder.Append(ints[i].ToString(CultureInfo.InvariantCulture) + ",");
            }

            if (ints.Count > 0)
                builder.Append(ints[ints.Count - 1].ToString(CultureInfo.InvariantCulture));

            return builder.ToString();
        }

        /// <summary>
        /// Reads consecutive 4-byte groups. Trailing bytes that do not fill a group are ignored, so
        /// 10 bytes yield 2 ints.
        /// </summary>
        public static List<int> ConvertToIntList(byte[] bytes)
        {
            var ints = new List<int>();
            for (int i = 0; i < bytes.Length / 4; i++)
            {
                ints.Add(ConvertToInt(new List<byte>()
                    {bytes[i*4], bytes[i*4+1], bytes[i*4+2], bytes[i*4+3]}));
            }

            return ints;
        }

        /// <summary>
        /// Little-endian assembly from the first four bytes, so {1, 2, 0, 0} gives 1 + 2*256 = 513.
        /// A top byte of 128 or more overflows, and in the default unchecked context the result
        /// wraps negative: {255, 255, 255, 255} gives -1.
        /// </summary>
        public static int ConvertToInt(List<byte> bytes)
        {
            var intBytes = bytes.Select(b => (int) b).ToList();
            return intBytes[0] + intBytes[1]*256 + intBytes[2]*256*256 + intBytes[3]*256*256*256;
        }

        public static int ConvertToInt(bool x)
        {
            return x ? 1 : 0;
        }

        /// <summary>
        /// Yields the enum's underlying number, e.g. ByonicMachineType.HCD gives 2.
        /// </summary>
        public static int ConvertToInt(Enum x)
        {
            return Convert.ToInt32(x);
        }

        public static int ConvertToInt(BooleanParameter x)
        {
            return ConvertToInt(x.Value);
        }

        /// <summary>
        /// Returns the position of the selected value in Items, matched by string equality. With
        /// duplicate items the first match wins, and a value not among the items gives -1.
        /// </summary>
        public static int ConvertToInt(SimpleSelectionParameter<string> x)
        {
            int i = 0;

            foreach (string selectionParameterItem in x.Items)
            {
                if (selectionParameterItem == x.Value)
                    return i;
                i++;
            }

            return -1;
        }

        /// <summary>
        /// Null, empty or unparseable text returns the default. Parsing uses the current culture,
        /// because no format provider is passed.
        /// </summary>
        public static int ConvertToInt(string str, int defaultValueIfUnparseable = 0)
        {
            int retVal;

            if (!string.IsNullOrEmpty(str) && int.TryParse(str, out retVal))
                return retVal;

            return defaultValueIfUnparseable;
        }

        /// <summary>
        /// Parsing uses the current culture, so with a comma decimal separator "1.5" is not read as
        /// 1.5.
        /// </summary>
        public static double ConvertToDouble(string str, double defaultValueIfUnparseable = 0.0)
        {
            double retVal;

            if (!string.IsNullOrEmpty(str) && double.TryParse(str, out retVal))
                return retVal;

            return defaultValueIfUnparseable;
        }

        /// <summary>
        /// BitConverter gives 8 bytes per double in the machine's byte order, so three values make
        /// 24 bytes. The float overload below gives 4 bytes per value.
        /// </summary>
        public static byte[] GetByteArray(IEnumerable<double> doubleValues)
        {
            return doubleValues.SelectMany(BitConverter.GetBytes).ToArray();
        }

        public static byte[] GetByteArray(IEnumerable<float> floatValues)
        {
            return floatValues.SelectMany(BitConverter.GetBytes).ToArray();
        }

        /// <summary>
        /// Writes one MGF block to a writer the caller owns. It uses only the first retention time,
        /// multiplied by 60, so 12.5 becomes 750, and only the first monoisotopic precursor
        /// centroid. The charge gets a trailing '+', as in "2+". The blank line after END IONS
        /// separates consecutive blocks.
        /// </summary>
        public static void WriteSpectrumInMGFFormat(StreamWriter file, MassSpectrum spectrum, string spectrumTitle)
        {
            file.WriteLine("BEGIN IONS");
            file.WriteLine("TITLE=" + spectrumTitle);
            var retentionTimeSeconds = spectrum.Header.RetentionTimes[0] * 60;
            file.WriteLine("RTINSECONDS=" + retentionTimeSeconds.ToString(CultureInfo.InvariantCulture));
            file.WriteLine("PEPMASS=" + spectrum.Precursor.MonoisotopicPeakCentroids[0].Position.ToString(CultureInfo.InvariantCulture));
            file.WriteLine("CHARGE=" + spectrum.Precursor.Charge + "+");
            
            foreach (var massCentroid in spectrum.PeakCentroids)
            {
                file.WriteLine(massCentroid.Position.ToString(CultureInfo.InvariantCulture) + " " + massCentroid.Intensity.ToString(CultureInfo.InvariantCulture));
            }
            
            file.WriteLine("END IONS");
            file.WriteLine();
        }

        /// <summary>
        /// Appends to the key's list, creating a one-item list on first use. Repeated values are
        /// kept.
        /// </summary>
        public static void AddToDictionary<T1, T2>(Dictionary<T1, List<T2>> dictionary, T1 key, T2 value)
        {
            List<T2> existingValue;
            if (dictionary.TryGetValue(key, out existingValue))
            {
                existingValue.Add(value);
            }
            else
            {
                dictionary.Add(key, new List<T2>() { value });
            }
        }
        
        /// <summary>
        /// Tries the bare name first, then suffixes -01 to -09, then -10 upward to 1000000,
        /// returning null if all are taken. For example, if out.txt and out-01.txt exist, the
        /// result is out-02.txt. Existing files and existing directories both count as taken, so
        /// the method also fits folder names with an empty extension.
        /// </summary>
        public static string GetUnusedFilePath(string baseName, string extension)
        {
            const int maxNumberToTry = 1000000;

            string path = baseName + extension;
            if (IsUnusedFilePath(path))
                return path;

            for (int i = 1; i <= maxNumberToTry; i++)
            {
                path = baseName + "-" + (i < 10 ? "0" : "") + i.ToString(CultureInfo.InvariantCulture) + extension;
                if (IsUnusedFilePath(path))
                    return path;
            }

            return null;
        }

        private static bool IsUnusedFilePath(string filePath)
        {
            return !(File.Exists(filePath) || Directory.Exists(filePath));
        }

        /// <summary>
        /// Keeps the directory and drops only the extension of the workflow's database file, so
        /// C:\r\study.pdResult gives C:\r\study.
        /// </summary>
        public static string GetPDResultFileBase(int workflowID, ProcessingServices processingServices)
        {
            var dbFileName = GlobalServices.Instance.Get<IDbConnectionManager>().GetDbFileName(workflowID);
            return Path.Combine(Path.GetDirectoryName(dbFileName), Path.GetFileNameWithoutExtension(dbFileName));
        }


        /// <summary>
        /// The name part is cut to 15 characters, so longer names become their first 12 characters
        /// plus "...".
        /// </summary>
        public static string GetShortenedPDResultFileNameWithoutExtension(int workflowID, ProcessingServices processingServices)
        {
            const int maxResultFileNameLength = 15;
            return StringUtils.ShortenString(Path.GetFileName(GetPDResultFileBase(workflowID, processingServices)), maxResultFileNameLength);
        }

        /// <summary>
        /// The shortened base name stays in the result file's directory. The result is null when no
        /// suffix up to 1000000 is free.
        /// </summary>
        public static string GetUnusedWorkingDirectory(int workflowID, ProcessingServices processingServices, string extension, int fileBaseNameMaxLength = 15)
        {
            var pdResultFileWithoutExtension = GetPDResultFileBase(workflowID, processingServices);

            return GetUnusedFilePath(Path.Combine(Path.GetDirectoryName(pdResultFileWithoutExtension), StringUtils.ShortenString(Path.GetFileName(pdResultFileWithoutExtension), fileBaseNameMaxLength)), extension);
        }
        
        /// <summary>
        /// Compares major and minor only. Against (2, 9), version 2.9 and 3.0 pass and 2.8 fails.
        /// </summary>
        public static bool IsVersionGreaterOrEqual(Version version, int major, int minor)
        {
            return (version.Major == major && version.Minor >= minor) || (version.Major > major);
        }
    }
}
