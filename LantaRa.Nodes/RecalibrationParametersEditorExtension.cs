/*
 * Registers an IParameterEditorExtension with the workflow editor under its own
 * ApplicationExtension identifier; each GetEditor call creates a new RecalibrationParametersEditor
 * from the parameter, application controller and common provider passed in by the host.
 */
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Magellan.Processing.Parameters;

namespace LantaRa.Nodes
{
    [ApplicationExtension("WorkflowEditor", "19BC19B5-C4F2-4941-B51A-DC7B88BB6936", typeof(IParameterEditorExtension))]
    public class RecalibrationParametersEditorExtension : IParameterEditorExtension
    {
        public object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            return new RecalibrationParametersEditor(parameter, applicationController, commonProvider);
        }
    }
}
