/*
 * Registers a parameter editor with the workflow editor through the ApplicationExtension
 * attribute; whenever the host asks for an editor, GetEditor builds a new HelpEditor for the given
 * parameter.
 */
using LantaRa.ModificationUi;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Magellan.Processing.Parameters;

namespace LantaRa.Nodes
{
    [ApplicationExtension("WorkflowEditor", "8A0DC40E-D449-4E29-BC02-D3833034C379", typeof(IParameterEditorExtension))]
    public class ByonicHelpEditorExtensionExtension : IParameterEditorExtension
    {
        public object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            // Each call returns a fresh editor and passes all three host arguments on unchanged.
            return new HelpEditor(parameter, applicationController, commonProvider);
        }
    }
}
