/*
 * Command-line tool that reads a link path and a target path from two required options and creates
 * a Windows shortcut through the Windows Script Host shell. Main starts logging before any work
 * and stops it in a finally block, so every run is bracketed by STARTED and STOPPED entries in a
 * daily rolling log file. The process exit code comes from CreateShortcut: 1 for missing or empty
 * options, 2 for a failure while creating or saving the shortcut, and 0 otherwise.
 */
using System;
using System.IO;
using CommandLine;
using Serilog;

namespace LantaRa.CreateShortcut
{
   class Program
   {
      private static readonly string companyName = "LantaRa";
      private static readonly string productName = "ShortcutMaker"; 

      /// <summary>
      /// Create shortcut.
      /// </summary>
      /// <param name="args">Command line parameters.</param>
      /// <returns>0 on success, 1 on invalid command line parameters, 2 on operational failure.</returns>
      private static int CreateShortcut(string[] args)
      {
         // Both values start empty, so if parsing fails and WithParsed never runs, the checks
         // below return 1.
         string shortcutLink = string.Empty;
         string shortcutTargetPath = string.Empty;

         Parser.Default.ParseArguments<Options>(args)
                        .WithParsed<Options>(o =>
                                             {
                                                shortcutLink = o.ShortcutLink;
                                                shortcutTargetPath = o.ShortcutTargetPath;
                                             });

         if (String.IsNullOrEmpty(shortcutLink))
         {
            Log.Error("Link must not be null or empty");
            return 1; // Invalid command line parameters.
         }

         if (String.IsNullOrEmpty(shortcutTargetPath))
         {
            Log.Error("Target path must not be null or empty");
            return 1; // Invalid command line parameters.
         }

         Log.Information("Making link {0}, targetPath {1}", shortcutLink, shortcutTargetPath);

         try
         {
            var shell = new IWshRuntimeLibrary.WshShell();
            // The shell's CreateShortcut result is cast to IWshShortcut to reach TargetPath and
            // Save.
            var shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutLink);
            shortcut.TargetPath = shortcutTargetPath;
            shortcut.Save();
         }
         catch (Exception e)
         {
            Log.Error(e.Message);
            return 2; // Operational failure.
         }

         Log.Information("Shortcut has been created");
         return 0; // Success.
      }

      private static void InitializeLogging()
      {
         // Builds a folder such as LocalApplicationData\LantaRa\ShortcutMaker.
         var logDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), companyName, productName);
         // With daily rolling, Serilog puts a date stamp before the extension, so each day writes
         // to its own ShortcutMaker-<date>.log file.
         var logFileName = productName + "-.log";
         var logPath = Path.Combine(logDirectory, logFileName);
         var dirInfo = new DirectoryInfo(logDirectory);
         if (!dirInfo.Exists)
         {
            dirInfo.Create();
         }

         Log.Logger = new LoggerConfiguration()
                      .WriteTo.File(path: logPath, rollingInterval: RollingInterval.Day)
                      .CreateLogger();

         // An empty entry separates this run from earlier runs logged to the same file.
         Log.Information(String.Empty);
         Log.Information("************************************************************");
         Log.Information("STARTED: " + productName);
         Log.Information("************************************************************");
      }


      private static void TerminateLogging()
      {
         Log.Information("STOPPED: " + productName);
         // Flushes buffered events so the last entries reach the file before the process exits.
         Log.CloseAndFlush();
      }


      /// <summary>
      /// Main method. 
      /// </summary>
      /// <param name="args">Command line parameters.</param>
      /// <returns>0 on success, 1 on invalid command line parameters, 2 on operational failure.</returns>
      static int Main(string[] args)
      {
         try
         {
            InitializeLogging();
            return CreateShortcut(args);
         }
         finally
         {
            // Runs whether CreateShortcut returns or throws, so the STOPPED entry is always
            // attempted.
            TerminateLogging();
         }
      }


      public class Options
      {
         /// <summary>
         /// Because both options are Required, the parser reports a missing one itself and the
         /// parsed callback is skipped.
         /// </summary>
         [Option('l', "link", HelpText = "Shortcut link.", Required = true)]
         public string ShortcutLink { get; set; }

         [Option('t', "target-path", HelpText = "Shortcut target path.", Required = true)]
         public string ShortcutTargetPath { get; set; }
      }
   }
}
