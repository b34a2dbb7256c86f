/*
 * Builds the absolute paths of support files from the folder that holds the running assembly. The
 * unimod XML and the four parameter images are expected right beside the assembly. The glycan
 * database folder is found three directory levels up, then under data\GlycanDatabases. No method
 * checks that a path exists, so a missing file surfaces only when the caller opens it.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LantaRa.ModificationUi
{
    public static class SupportingFilesManager
    {
        public static string GetUnimodXML()
        {
            var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return executingDirectory + Path.DirectorySeparatorChar + "unimod.xml";
        }

        public static string GetGlycanDBDirectory()
        {
            // The first GetDirectoryName gives the assembly folder and the next two climb two
            // levels. An assembly at root\a\b\module.dll gives root\data\GlycanDatabases.
            return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))) + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "GlycanDatabases"; 
        }
        
        public static string GetModificationsFileParameterImage()
        {
            var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return executingDirectory + Path.DirectorySeparatorChar + "ModificationsFileParameter.png";
        }

        public static string GetModificationsFileParameterZoomedImage()
        {
            var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return executingDirectory + Path.DirectorySeparatorChar + "ModificationsFileParameterZoomed.png";
        }

        public static string GetGlycansFileParameterImage()
        {
            var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return executingDirectory + Path.DirectorySeparatorChar + "GlycansFileParameter.png";
        }

        public static string GetGlycansFileParameterZoomedImage()
        {
            var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return executingDirectory + Path.DirectorySeparatorChar + "GlycansFileParameterZoomed.png";
        }
    }
}
