/*
 * Holds a version string as a compile-time constant for other code.
 */
namespace LantaRa.Nodes
{
    public class VersionInfo
    {
        /// <summary>
        /// Being const, its value is copied into callers when they compile.
        /// </summary>
        public const string Version = "1.0.414";
    }
}
