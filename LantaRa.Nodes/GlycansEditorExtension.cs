/*
 * Registers an IParameterEditorExtension with the workflow editor under its own
 * ApplicationExtension identifier; each GetEditor call returns a new GlycansEditor bound to the
 * given parameter, controller and common provider.
 */
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Magellan.Processing.Parameters;

namespace LantaRa.Nodes
{
    [ApplicationExtension("WorkflowEditor", "A8265064-BC77-4793-9A00-BBCE7E7985F6", typeof(IParameterEditorExtension))]
    public class GlycansEditorExtension : IParameterEditorExtension
    {
        public object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            return new GlycansEditor(parameter, applicationController, commonProvider);
        }
    }
}
