// Stand-in for the workflow host's processing-node SDK: the node base classes, the attributes a
// node is declared with, and the services the host gives a running node. The host's side is
// public here (settable data, SpectraSentForSearch, ProcessingFinished) so that a program can
// play the host; messages and progress are printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Thermo.Magellan.BL.DomainObjects;
using Thermo.Magellan.BL.Processing.Interfaces;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Magellan.Processing.Parameters.Attributes;
using Thermo.Magellan.Processing.Workflows;

namespace Thermo.Magellan.BL.Processing.Interfaces
{
    public interface IProcessingNode
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ProcessingNodeAttribute : Attribute
    {
        public ProcessingNodeAttribute(string guid)
        {
        }

        public string DisplayName { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public int MainVersion { get; set; }
        public int MinorVersion { get; set; }
        public bool Visible { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ProcessingNodeAppearanceAttribute : Attribute
    {
        public string BackgroundColor { get; set; }
        public string ImageSmallSource { get; set; }
        public string ImageLargeSource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ConnectionPointDataContractAttribute : Attribute
    {
        public ConnectionPointDataContractAttribute(string connectionPoint, string dataType)
        {
        }

        public string[] DataTypeAttributes { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PublisherInformationAttribute : Attribute
    {
        public string Publisher { get; set; }
    }

    public enum StandardLicenseTypes
    {
        UserLicense,
        Commercial,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class LegalInformationAttribute : Attribute
    {
        public StandardLicenseTypes LicenseType { get; set; }
        public string LegalNotice { get; set; }
        public string LicenseText { get; set; }
    }

    /// <summary>
    /// What a finished node hands on: the result types and the node they come from.
    /// </summary>
    public class ResultsArguments : EventArgs
    {
        public ResultsArguments(IList<string> resultTypes, IProcessingNode sender)
        {
            ResultTypes = resultTypes;
            Sender = sender;
        }

        public IList<string> ResultTypes { get; }
        public IProcessingNode Sender { get; }
    }

    public class ProcessingNodeInfo
    {
        public int ProcessingNodeNumber { get; set; }
    }

    public class ProcessingServices
    {
        public FastaFileService FastaFileService { get; } = new FastaFileService();
        public WorkflowHandle CurrentWorkflow { get; } = new WorkflowHandle();
    }

    public class FastaFileService
    {
        /// <summary>
        /// Writes the database's sequences to a plain FASTA file at the given path.
        /// </summary>
        public void CreateOriginalFastaFile(FastaFile fastaFile, string path, bool overwrite)
        {
            File.Copy(fastaFile.PhysicalFileName, path, overwrite);
        }
    }

    public class WorkflowHandle
    {
        public Workflow Workflow { get; } = new Workflow();

        public Workflow GetWorkflow()
        {
            return Workflow;
        }
    }

    public class Workflow
    {
        public List<WorkflowInputFile> InputFiles { get; } = new List<WorkflowInputFile>();

        public IList<WorkflowInputFile> GetWorkflowInputFiles()
        {
            return InputFiles;
        }
    }

    public class WorkflowInputFile
    {
        public string FullPhysicalFileName { get; set; }
    }
}

namespace Thermo.Magellan.BL.Data.Constants
{
    public static class WellKnownDataTypes
    {
        public const string Psms = "http://thermo.magellan.com/owl/DataTypes/Psms";
    }
}

namespace Thermo.Magellan.Processing.Workflows
{
    public enum MessageLevel
    {
        Info,
    }

    public static class ServerConfiguration
    {
        public static string WorkFlowScratchDirectory { get; set; } = Path.GetTempPath();
    }
}

namespace Thermo.Magellan.Processing.Workflows.ProcessingNodeScores
{
    public enum ScoreCategoryType
    {
        HigherIsBetter,
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ScoreAttribute : Attribute
    {
        public ScoreAttribute(string dataType, bool isMainScore, ScoreCategoryType category)
        {
        }

        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string FormatString { get; set; }
        public string Guid { get; set; }
    }

    public class Score
    {
    }
}

namespace Thermo.Magellan.Core.Exceptions
{
    public class MagellanProcessingException : Exception
    {
        public MagellanProcessingException(string message) : base(message)
        {
        }
    }
}

namespace Thermo.Magellan.Utilities
{
    public static class StringHelper
    {
        public static string GetDisplayString(TimeSpan timeSpan)
        {
            return timeSpan.TotalSeconds.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + " s";
        }
    }
}

namespace Thermo.Magellan.Services.Interfaces
{
    public interface IDbConnectionManager
    {
        string GetDbFileName(int workflowID);
    }

    /// <summary>
    /// The result file of each workflow the host runs.
    /// </summary>
    public class DbConnectionManager : IDbConnectionManager
    {
        public Dictionary<int, string> DbFileNames { get; } = new Dictionary<int, string>();

        public string GetDbFileName(int workflowID)
        {
            return DbFileNames[workflowID];
        }
    }

    public class GlobalServices
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static GlobalServices Instance { get; } = new GlobalServices();

        public void Register<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        public T Get<T>()
        {
            return (T)_services[typeof(T)];
        }
    }
}

namespace Thermo.Magellan.BL.Processing
{
    public abstract class ProcessingNode : IProcessingNode
    {
        /// <summary>
        /// Gives each parameter field its parameter, starting from its attribute's default.
        /// </summary>
        protected ProcessingNode()
        {
            foreach (var field in GetType().GetFields())
            {
                var attribute = field.GetCustomAttribute<ParameterAttribute>();
                if (attribute == null)
                    continue;
                var parameter = (Parameter)Activator.CreateInstance(field.FieldType);
                parameter.Initialize(attribute);
                field.SetValue(this, parameter);
            }
        }

        public int WorkflowID { get; set; }

        public ProcessingServices ProcessingServices { get; } = new ProcessingServices();

        public ProcessingNodeInfo ProcessingNodeInfo { get; } = new ProcessingNodeInfo();

        /// <summary>
        /// Raised when the node reports its results to the host.
        /// </summary>
        public event EventHandler<ResultsArguments> ProcessingFinished;

        public virtual void OnParentNodeFinished(IProcessingNode sender, ResultsArguments eventArgs)
        {
        }

        protected void FireProcessingFinishedEvent(ResultsArguments eventArgs)
        {
            ProcessingFinished?.Invoke(this, eventArgs);
        }

        protected void WriteLogMessage(MessageLevel level, string message, params object[] args)
        {
            Console.WriteLine("[Log " + level + "] " + (args.Length == 0 ? message : string.Format(message, args)));
        }

        protected void SendAndLogMessage(string message, bool writeToLog)
        {
            Console.WriteLine("[Message] " + message);
        }

        protected void SendAndLogHintMessage(string message, bool writeToLog)
        {
            Console.WriteLine("[Hint] " + message);
        }

        protected void SendAndLogWarningMessage(string message, bool writeToLog)
        {
            Console.WriteLine("[Warning] " + message);
        }

        protected void SendAndLogErrorMessage(string message, bool writeToLog)
        {
            Console.WriteLine("[Error] " + message);
        }

        protected void ReportSingleStepProgress(double fraction, string message)
        {
            Console.WriteLine("[Step progress] " + Math.Round(fraction * 100) + "% " + message);
        }

        protected void ReportTotalProgress(double fraction)
        {
            Console.WriteLine("[Total progress] " + Math.Round(fraction * 100) + "%");
        }
    }

    public class SingleResultsArguments : ResultsArguments
    {
        public SingleResultsArguments(IList<string> resultTypes, IProcessingNode sender) : base(resultTypes, sender)
        {
        }
    }
}

namespace Thermo.Magellan.PeptideIdentificationNodes
{
    /// <summary>
    /// A search node: the host sends it the spectra to search in batches, then tells it that all were sent.
    /// </summary>
    public abstract class PeptideAndProteinIdentificationNode : BL.Processing.ProcessingNode
    {
        public Stopwatch StopWatchTotalSearchTime { get; } = new Stopwatch();

        public void SpectraSentForSearch(IProcessingNode sender, MassSpectrumCollection spectraSent)
        {
            OnSpectraSentForSearch(sender, spectraSent);
        }

        public void AllSpectraSentForSearch()
        {
            OnAllSpectraSentForSearch();
        }

        protected abstract void OnSpectraSentForSearch(IProcessingNode sender, MassSpectrumCollection spectraSent);

        protected abstract void OnAllSpectraSentForSearch();
    }
}
