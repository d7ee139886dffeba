/*
 * A property-grid editor that lets the user pick a static piece file (*.gsp) through a modal
 * open-file dialog. The dialog starts in the statics directory, and the chosen path becomes the
 * new property value.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using X.Framework.IO;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.ComponentModel;

namespace X.Projects.GWP
{
	public class StaticFileEditor : UITypeEditor
	{
		protected IWindowsFormsEditorService edSvc;

		[PermissionSetAttribute(SecurityAction.Demand, Name="FullTrust")]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// If the editor service is missing, no dialog is shown and the value comes back
			// unchanged. The same happens when the user cancels the dialog.
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc != null) 
			{
				OpenFileDialog of = new OpenFileDialog();
				of.Filter = "GWP Static Piece (*.gsp) | *.gsp";
				of.Title = "GWP Static Piece File";
				of.RestoreDirectory = true;
				of.InitialDirectory = Manager.GetDirectoryPath(GManagerGroup.Statics);
				
				if (of.ShowDialog() == DialogResult.OK)
				{
					value = of.FileName;
				}
				of.Dispose();
			}
			return value;
		}
		[PermissionSetAttribute(SecurityAction.Demand, Name="FullTrust")]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal makes the grid show an ellipsis button, which calls EditValue.
			return UITypeEditorEditStyle.Modal;
		}
	}
}
