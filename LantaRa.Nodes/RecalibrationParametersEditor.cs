/*
 * Provides a read-only modal editor for a recalibration parameter that holds XML text. EditValue
 * formats the XML into a readable summary through MakePrettyTextForRecalibrationXml and shows it
 * in a message box. The value passed in is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Magellan.Processing.Parameters;

namespace LantaRa.Nodes
{
    public class RecalibrationParametersEditor : UITypeEditor
    {
        private readonly Parameter m_parameter;
        private readonly IApplicationController m_controller;
        private readonly ICommonProvider m_commonProvider;

        public RecalibrationParametersEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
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
            // Nothing is displayed when the grid supplies no instance or no Windows Forms editor
            // service.
            if (context.Instance != null && (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                string xml = ((MultilineStringParameter)m_parameter).Value;
                string pretty = RecalibrationParametersEditor.MakePrettyTextForRecalibrationXml(xml);
                MessageBox.Show(pretty, "Recalibration Details");
            }
            return base.EditValue(context, provider, value);
        }
        /// <summary>
        /// The MSMS_data_file tag decides the layout. When it is missing or empty, the summary is a
        /// single line saying recalibration is disabled. Otherwise the summary names the data file
        /// and lists three precursor and three fragment coefficients, m00, m11 and m22, each
        /// indented under its heading.
        /// </summary>
        private static string MakePrettyTextForRecalibrationXml(string xml)
        {
            string pretty = "";
            string mSMS_data_file = StringUtils.FindTagContents(xml, "MSMS_data_file");
            if (!string.IsNullOrEmpty(mSMS_data_file))
            {
                pretty = pretty + "Recalibration (from Preview) specific for\n" + StringUtils.FindTagContents(xml, "MSMS_data_file") + "\n";
                pretty = pretty + "\n";
                pretty = pretty + "Precursor coefficients:\n";

                // Each coefficient line reads its own tag; for example, precursor_coeff_m00
                // containing 1.5 and no precursor_coeff_m11 tag yield "m00 = 1.5" and "m11 = 0".
                pretty = pretty + "          m00 = " + GetRecalCoeff(xml, "precursor_coeff_m00") + "\n";
                pretty = pretty + "          m11 = " + GetRecalCoeff(xml, "precursor_coeff_m11") + "\n";
                pretty = pretty + "          m22 = " + GetRecalCoeff(xml, "precursor_coeff_m22") + "\n";
                pretty = pretty + "\n";
                pretty = pretty + "Fragment coefficients:\n";

                pretty = pretty + "          m00 = " + GetRecalCoeff(xml, "fragment_coeff_m00") + "\n";
                pretty = pretty + "          m11 = " + GetRecalCoeff(xml, "fragment_coeff_m11") + "\n";
                pretty = pretty + "          m22 = " + GetRecalCoeff(xml, "fragment_coeff_m22") + "\n";
            }
            else
            {
                pretty = pretty + "Recalibration disabled - no Preview run";
            }
            return pretty;
        }

        /// <summary>
        /// Returns the raw tag text without parsing it, and substitutes "0" when the tag is absent
        /// or empty, so a partial XML still shows every coefficient line.
        /// </summary>
        private static string GetRecalCoeff(string xml, string tag)
        {
            string coeff = StringUtils.FindTagContents(xml, tag);
            if (string.IsNullOrEmpty(coeff))
            {
                coeff = "0";
            }
            return coeff;
        }
    }
}
