/*
 * Provides a modal property-grid editor for a glycan list parameter. EditValue merges the
 * parameter's current text with the glycan database names held by the common provider and shows a
 * ByonicGlycanSelection dialog. It returns the dialog's text when the user confirms, or the
 * unchanged value otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Magellan.Processing.Parameters;
using LantaRa.ModificationUi;

namespace LantaRa.Nodes
{
    public class GlycansEditor : UITypeEditor
    {
        private readonly Parameter m_parameter;
        private readonly IApplicationController m_controller;
        private readonly ICommonProvider m_commonProvider;

        public GlycansEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            m_parameter = parameter;
            m_controller = applicationController;
            m_commonProvider = commonProvider;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The dialog opens only when the grid supplies an instance and a Windows Forms editor
            // service; otherwise the incoming value passes straight through.
            if (context.Instance != null && (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                // The parameter must be a MultilineStringParameter, or this cast throws.
                string glycansText = IOUtils.ConcatenateTextAndConfig(((MultilineStringParameter)m_parameter).Value, GetGlycanDatabasesConcatenated());
                ByonicGlycanSelection form = new ByonicGlycanSelection(glycansText, true, false, -1, -1);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    value = form.GetText();
                }
                form.Dispose();
            }
            // The base UITypeEditor returns the value it is given, so the result is either the
            // dialog text or the original value.
            return base.EditValue(context, provider, value);
        }

        private string GetGlycanDatabasesConcatenated()
        {
            var glycanDatabases = m_commonProvider.ServerDomainObjectCollectionHolder.GetData<string>(GlobalConstants.ByonicGlycanDatabases);
            // Builds one pipe-delimited string with a leading and a trailing pipe; for example,
            // names A and B give "|A|B|", and no names give "|".
            var specificGlycanDatabases = "|";
            foreach(var db in glycanDatabases)
                specificGlycanDatabases += db + "|";
            return specificGlycanDatabases;
        }
    }
}
