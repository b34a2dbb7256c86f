/*
 * Supplies a HelpEditor for a workflow parameter, and its attribute declares it as a parameter
 * editor extension of the workflow editor.
 */
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Magellan.Processing.Parameters;

namespace LantaRa.Nodes
{
    [ApplicationExtension("WorkflowEditor", "3286A178-F9F9-42AD-9AE4-147114DBC29A", typeof(IParameterEditorExtension))]
    public class PreviewHelpEditorExtensionExtension : IParameterEditorExtension
    {
        public object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            // A new editor is built on every call, so no editor instance is shared between
            // parameters or calls.
            return new HelpEditor(parameter, applicationController, commonProvider);
        }
    }
}
