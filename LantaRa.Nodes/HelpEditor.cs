/*
 * A modal property-grid editor: pressing its button launches a bundled PDF guide with the
 * machine's default viewer, and if launching fails it shows an error box instead. Launching
 * happens only when the grid supplies an edited instance and a Windows Forms editor service, and
 * the edited value itself is always handed back unchanged through the base editor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Discoverer.Infrastructure.Interface.Services;

namespace LantaRa.Nodes
{
	public class HelpEditor : UITypeEditor
	{
		private readonly Parameter m_parameter;
		private readonly IApplicationController m_controller;
		private readonly ICommonProvider m_commonProvider;

		public HelpEditor(
			Parameter parameter,
			IApplicationController applicationController,
			ICommonProvider commonProvider)
		{
			m_parameter = parameter;
			m_controller = applicationController;
			m_commonProvider = commonProvider;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal makes the property grid show an ellipsis button whose click calls EditValue.
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			if ((context.Instance != null) &&
				((IWindowsFormsEditorService)provider.GetService(
					typeof(IWindowsFormsEditorService))) != null)
			{
				try
				{
					// Open the help file with the default PDF viewer software for this machine
					// (Mono's shell execute never reaches the desktop's opener, seen here, so on
					// Unix the guide is handed to xdg-open).
					if (Environment.OSVersion.Platform == PlatformID.Unix)
						Process.Start("xdg-open", "\"JALVEVO Proteome Discoverer Byonic Nodes Guide Spring 2025.pdf\"");
					else
                    Process.Start("JALVEVO Proteome Discoverer Byonic Nodes Guide Spring 2025.pdf");
				}
				catch
				{
					// Any exception from Process.Start lands here, such as a missing file or no
					// associated viewer.
					MessageBox.Show("Unable to open help file.", "Error");
				}
			}
			// The base UITypeEditor returns the incoming value as is, so opening the guide never
			// alters the parameter.
			return base.EditValue(context, provider, value);
		}
	}
}
