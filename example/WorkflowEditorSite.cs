using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LantaRa.Example
{
    /// <summary>
    /// What the host's workflow editor gives a parameter editor: the context of the edited object
    /// and the editor service that shows the editor's dialogs.
    /// </summary>
    public class WorkflowEditorSite : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        public WorkflowEditorSite(object instance)
        {
            Instance = instance;
        }

        public object Instance { get; }

        public IContainer Container => null;

        public PropertyDescriptor PropertyDescriptor => null;

        public bool OnComponentChanging() => true;

        public void OnComponentChanged()
        {
        }

        public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;

        public void CloseDropDown()
        {
        }

        public void DropDownControl(Control control)
        {
        }

        public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog();
    }
}
