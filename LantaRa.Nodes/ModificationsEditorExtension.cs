/*
 * Registers an IParameterEditorExtension with the workflow editor under its own
 * ApplicationExtension identifier; GetEditor returns a new ModificationsEditor on every call,
 * bound to the parameter, application controller and common provider it receives.
 */
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Magellan.Processing.Parameters;

namespace LantaRa.Nodes
{
    [ApplicationExtension("WorkflowEditor", "F9A3CAEF-9C5F-4A22-A5FA-BBA4DAD9A1B4", typeof(IParameterEditorExtension))]
    public class ModificationsEditorExtension : IParameterEditorExtension
    {
        public object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            return new ModificationsEditor(parameter, applicationController, commonProvider);
        }
    }
}
