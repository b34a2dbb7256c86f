/*
 * Provides a modal property-grid editor for a string peak filtering parameter: EditValue reads the
 * parameter's current text, hands it to a PeakFilteringForm, and passes either the form's text or
 * the incoming value on to the base editor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using LantaRa.PeakFilteringUi;

namespace LantaRa.Nodes
{
    internal class PeakFilteringEditor : UITypeEditor
    {
        private readonly Parameter m_parameter;
        private readonly IApplicationController m_controller;
        private readonly ICommonProvider m_commonProvider;

        /// <summary>
        /// The parameter must be a StringParameter, because EditValue casts it to one.
        /// </summary>
        public PeakFilteringEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            m_parameter = parameter;
            m_controller = applicationController;
            m_commonProvider = commonProvider;
        }

        /// <summary>
        /// Modal style makes the property grid offer a button that opens EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The value changes only when the peak filtering form closes with OK.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context.Instance != null && (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                var form = new PeakFilteringForm();
                // The starting text comes from the stored parameter, not from the incoming value
                // argument.
                var peakFilteringText = ((StringParameter)m_parameter).Value;
                // The value is one string, so the join yields it unchanged. The form edits the
                // text as is.
                form.PeakFilteringText = string.Join(Environment.NewLine, peakFilteringText);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    value = form.PeakFilteringText;
                }
                // A form shown with ShowDialog is not disposed on closing, so it is released here
                // explicitly.
                form.Dispose();
            }
            return base.EditValue(context, provider, value);
        }
    }
}
