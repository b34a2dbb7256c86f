using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Discoverer.Infrastructure.Interface.Services;

namespace LantaRa.Nodes
{
    /// <summary>
    /// An extension that provides an editor for modifications parameters.
    /// </summary>
    [ApplicationExtension("WorkflowEditor", "F9A3CAEF-9C5F-4A22-A5FA-BBA4DAD9A1B5", typeof(IParameterEditorExtension))]
    public class ModificationsEditorExtension2 : IParameterEditorExtension
    {
        /// <summary>
        /// Gets a modifications editor for the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter to provide the modifications editor for.</param>
        /// <param name="applicationController">An application controller.</param>
        /// <param name="commonProvider">A common provider.</param>
        /// <returns>The modifications editor.</returns>
        public object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            // A new editor is built on every call, so no editor state is shared between
            // parameters; the parameter, controller and provider are handed through unchanged.
            return new ModificationsEditor(parameter, applicationController, commonProvider);
        }
    }
}
