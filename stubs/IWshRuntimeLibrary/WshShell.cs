// Stand-in for Windows Script Host's shell object (WshShell), which is a COM server that only
// Windows has. CreateShortcut builds the shortcut in memory and Save writes it as a small text
// file at the shortcut's path that names its target.
using System.IO;

namespace IWshRuntimeLibrary
{
   internal class WshShell
   {
      public object CreateShortcut(string pathLink)
      {
         return new WshShortcut(pathLink);
      }

      private class WshShortcut : IWshShortcut
      {
         public WshShortcut(string fullName)
         {
            FullName = fullName;
         }

         public string FullName { get; }

         public string TargetPath { get; set; }

         public void Save()
         {
            File.WriteAllText(FullName, "[Shortcut]\nTargetPath=" + TargetPath + "\n");
         }
      }
   }
}
