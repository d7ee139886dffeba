/*
 * Shows a modal art-picker dialog in the property grid, starting at the current value read as an
 * int art id. When the dialog returns OK, the value is replaced by the chosen id boxed as a
 * ushort. Otherwise the value comes back unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Drawing.Design;
namespace X.Projects.GWP
{
    public class ArtViewerEditor : UITypeEditor
    {
        #region Field
        protected IWindowsFormsEditorService edSvc;
        #endregion

        #region Edit Value
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without an editor service no dialog is shown and the incoming value is returned as
            // is.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                    ArtViewerDialog frm = new ArtViewerDialog();
                    // Convert.ToInt32 turns a null value into 0, so the dialog then opens at id 0.
                    frm.SelectedArtID = Convert.ToInt32(value);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    value = (ushort)frm.SelectedArtID;
                }
                // The dialog is disposed on both OK and cancel.
                frm.Dispose();
            }
            return value;
        }
        #endregion
        #region GetEditStyle
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        #endregion
    }
}
