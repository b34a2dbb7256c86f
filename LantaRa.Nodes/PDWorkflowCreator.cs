using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LantaRa.Nodes
{
    /// <summary>
    /// Writes the suggested Byonic search workflow: a copy of the workflow template with the
    /// parameters that Preview found set on the search node and on the spectrum selector node.
    /// </summary>
    public static class PDWorkflowCreator
    {
        /// <summary>
        /// The template's nodes, named by their ProcessingNodeName attribute.
        /// </summary>
        public const string ByonicNodeName = "ByonicNode";
        public const string SpectrumSelectorNodeName = "SpectrumSelector";

        private static readonly string[] SpectrumSelectorActivationTypes = { "CID", "HCD", "ETD", "EThcD" };

        /// <summary>
        /// The workflow named PreviewNode.ByonicWorkflowTemplateName is renamed
        /// PreviewNode.ByonicFromPreviewWorkflowName. Each override sets the named parameter of its
        /// node, adding it where the template lacks it; furtherByonicNodeParams (null for none)
        /// are set on the search node last.
        /// </summary>
        public static void Create(string templatePath, string outputPath, Dictionary<string, string> byonicNodeParams,
                                  Dictionary<string, string> spectrumSelectorNodeParams, Dictionary<string, string> furtherByonicNodeParams)
        {
            var workflow = XDocument.Load(templatePath);
            foreach (var element in workflow.Descendants("Workflow").Where(w => (string)w.Attribute("Name") == PreviewNode.ByonicWorkflowTemplateName))
                element.SetAttributeValue("Name", PreviewNode.ByonicFromPreviewWorkflowName);

            SetNodeParameters(workflow, ByonicNodeName, byonicNodeParams);
            SetNodeParameters(workflow, SpectrumSelectorNodeName, spectrumSelectorNodeParams);
            SetNodeParameters(workflow, ByonicNodeName, furtherByonicNodeParams);
            workflow.Save(outputPath);
        }

        private static void SetNodeParameters(XDocument workflow, string nodeName, Dictionary<string, string> parameters)
        {
            if (parameters == null)
                return;
            var nodeParameters = workflow.Descendants("WorkflowNode")
                                         .First(n => (string)n.Attribute("ProcessingNodeName") == nodeName)
                                         .Element("ProcessingNodeParameters");
            foreach (var parameter in parameters)
            {
                var element = nodeParameters.Elements("ProcessingNodeParameter").FirstOrDefault(e => (string)e.Attribute("Name") == parameter.Key);
                if (element == null)
                {
                    element = new XElement("ProcessingNodeParameter", new XAttribute("Name", parameter.Key));
                    nodeParameters.Add(element);
                }
                element.Value = parameter.Value;
            }
        }

        /// <summary>
        /// The cleavage specificity of a Preview digest code (see PreviewNode.GetDigestType) as the
        /// Enzyme parameter words it.
        /// </summary>
        public static string ConvertToDigestionSpecificityStringPD2Point0(int digestType)
        {
            switch (digestType)
            {
                case 1:
                    return "Semi(C-Term)";
                case 3:
                    return "Semi(N-Term)";
                case 4:
                    return "Unspecific";
                default:
                    return "Full";
            }
        }

        public static string ConvertToFragmentationTypeStringForByonicNode(int machineType)
        {
            return Common.ByonicMachineTypeUtils.DescriptionFromInt(machineType);
        }

        public static string ConvertToPPMOrDaString(int unit)
        {
            return (ByonicParameterSet.ByonicMassToleranceUnitEnum)unit == ByonicParameterSet.ByonicMassToleranceUnitEnum.Da ? "Da" : "ppm";
        }

        /// <summary>
        /// The activation type of the first fragmentation method of a machine type code, e.g. HCD
        /// for "Both: HCD &amp; ETD".
        /// </summary>
        public static string ConvertToFragmentationTypeStringForSpectrumSelectorNode(int machineType)
        {
            var words = Common.ByonicMachineTypeUtils.DescriptionFromInt(machineType).Split(' ', ':', '&');
            return words.First(w => SpectrumSelectorActivationTypes.Contains(w));
        }
    }
}
