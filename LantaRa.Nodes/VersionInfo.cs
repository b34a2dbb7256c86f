/*
 * Holds one const version string, which the compiler copies into every assembly that references it
 * when that assembly is built.
 */
namespace LantaRa.Nodes
{
    public class VersionInfo
    {
        public const string Version = "3.1.23";
    }
}
