/*
 * Holds the editors' version string as a compile-time constant.
 */
namespace LantaRa.Nodes
{
    public class VersionInfo
    {
        public const string Version = "3.2.8";
    }
}
