/*
 * Shows a fixed-size About dialog with the program name and the executing assembly's version; its
 * OK button answers both Enter and Escape.
 */
using System.Windows.Forms;
using X.Framework;

namespace X.Projects.GWP
{
    /// <summary>
    /// The About dialog: the program's name and version.
    /// </summary>
    public class AboutGWP : Form
    {
        #region Fields
        private Label _Name;
        private Label _Version;
        private Button _OK;
        #endregion

        #region Constructors
        public AboutGWP()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates _Version.
            _Version.Text = Central.Version.FullVersionInfo;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._Name = new System.Windows.Forms.Label();
            this._Version = new System.Windows.Forms.Label();
            this._OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _Name
            // 
            this._Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this._Name.Location = new System.Drawing.Point(12, 12);
            this._Name.Name = "_Name";
            this._Name.Size = new System.Drawing.Size(260, 20);
            this._Name.Text = "Genesis World Project";
            this._Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _Version
            // 
            this._Version.Location = new System.Drawing.Point(12, 36);
            this._Version.Name = "_Version";
            this._Version.Size = new System.Drawing.Size(260, 20);
            this._Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _OK
            // 
            this._OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OK.Location = new System.Drawing.Point(105, 66);
            this._OK.Name = "_OK";
            this._OK.Size = new System.Drawing.Size(75, 23);
            this._OK.TabIndex = 0;
            this._OK.Text = "OK";
            this._OK.UseVisualStyleBackColor = true;
            // 
            // AboutGWP
            // 
            this.AcceptButton = this._OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._OK;
            this.ClientSize = new System.Drawing.Size(284, 101);
            this.Controls.Add(this._Name);
            this.Controls.Add(this._Version);
            this.Controls.Add(this._OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutGWP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
