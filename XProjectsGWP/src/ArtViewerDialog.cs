/*
 * Lets the user pick one entry from a grid of static art and hands back its art ID through
 * SelectedArtID. The constructor wires four events of the inner ArtViewer. Hover, leave and
 * selection changes rewrite the info label with the entry's name, ID and size, and a double-click
 * ends the dialog with OK. The search button scans Items for a name containing the search text,
 * starting after the current selection and wrapping to the start once. It then selects the match
 * and scrolls the grid to its row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Menus;
using X.Framework;
using X.Framework.Drawing;
using X.Framework.Ultima;

namespace X.Projects.GWP
{
    public class ArtViewerDialog : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label _ItemInfo;
        private System.Windows.Forms.Button _SearchNow;
        private System.Windows.Forms.TextBox _SearchBox;
        private Label label1;
        private ArtViewerControl _ArtViewer;

        protected override void Dispose(bool disposing)
        {
            // components is only ever assigned null here, so this branch is skipped and the child
            // controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArtViewerDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._SearchBox = new System.Windows.Forms.TextBox();
            this._SearchNow = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._ItemInfo = new System.Windows.Forms.Label();
            this._ArtViewer = new X.Framework.Drawing.ArtViewerControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._SearchBox);
            this.groupBox1.Controls.Add(this._SearchNow);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._ItemInfo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 406);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(513, 51);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // _SearchBox
            // 
            this._SearchBox.Location = new System.Drawing.Point(304, 19);
            this._SearchBox.Name = "_SearchBox";
            this._SearchBox.Size = new System.Drawing.Size(149, 20);
            this._SearchBox.TabIndex = 6;
            // 
            // _SearchNow
            // 
            this._SearchNow.Location = new System.Drawing.Point(459, 17);
            this._SearchNow.Name = "_SearchNow";
            this._SearchNow.Size = new System.Drawing.Size(42, 23);
            this._SearchNow.TabIndex = 5;
            this._SearchNow.Text = "GO";
            this._SearchNow.UseVisualStyleBackColor = true;
            this._SearchNow.Click += new System.EventHandler(this._SearchNow_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(257, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Search";
            // 
            // _ItemInfo
            // 
            this._ItemInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this._ItemInfo.Location = new System.Drawing.Point(3, 16);
            this._ItemInfo.Name = "_ItemInfo";
            this._ItemInfo.Size = new System.Drawing.Size(248, 32);
            this._ItemInfo.TabIndex = 3;
            this._ItemInfo.Text = "Name: {0}  \r\nArtID: {1} (0x{1:X4})  Size: ({2}x{3})";
            // 
            // _ArtViewer
            // 
            this._ArtViewer.ArtType = X.Framework.Drawing.ArtType.Statics;
            this._ArtViewer.BackColor = System.Drawing.Color.Gray;
            this._ArtViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ArtViewer.GridColor = System.Drawing.Color.Black;
            this._ArtViewer.Location = new System.Drawing.Point(0, 0);
            this._ArtViewer.Name = "_ArtViewer";
            this._ArtViewer.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this._ArtViewer.SelectionColorBorder = System.Drawing.Color.Green;
            this._ArtViewer.Size = new System.Drawing.Size(513, 406);
            this._ArtViewer.TabIndex = 0;
            // 
            // ArtViewerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 457);
            this.Controls.Add(this._ArtViewer);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArtViewerDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select an Art";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This is the art ID (ArtEntry.Index), not the position in Items.
        /// </summary>
        public int SelectedArtID
        {
            get
            {
                return _ArtViewer.ArtViewer.SelectedArtIndex;
            }
            set
            {
                _ArtViewer.ArtViewer.SelectedArtIndex = value;
            }
        }
    
        private System.ComponentModel.IContainer components = null;
        

        public ArtViewerDialog()
        {
            this.InitializeComponent();

            // Handlers are attached after InitializeComponent because _ArtViewer does not exist
            // before it runs.
            _ArtViewer.ArtViewer.ArtHover += new ArtViewer.HoverArtEventHandler(ArtViewer_ArtHover);
            _ArtViewer.ArtViewer.ArtSelectedChanged += new ArtViewer.ArtSelectionEventHandler(ArtViewer_ArtSelectedChanged);
            _ArtViewer.ArtViewer.ArtLeave += new ArtViewer.HoverArtEventHandler(ArtViewer_ArtLeave);
            _ArtViewer.ArtViewer.ArtDoubleClick += new EventHandler(ArtViewer_ArtDoubleClick);
        }

        /// <summary>
        /// Limits the retry in _SearchNow_Click to one nested call.
        /// </summary>
        private bool _AlreadySearching;

        private void _SearchNow_Click(object sender, EventArgs e)
        {
            int loc = -1;
            int sel;

            // SelectedIndex is a position in Items, with -1 meaning nothing is selected.
            if (_ArtViewer.ArtViewer.SelectedIndex != -1)
            {
                // Starting one past the selection lets repeated clicks step through successive
                // matches. With the last entry selected, sel equals the item count, nothing is
                // scanned, and the wrap below takes over.
                sel = _ArtViewer.ArtViewer.SelectedIndex + 1;
            }
            else
            {
                sel = 0;
            }

            // Case-insensitive substring match, scanned from the entry after the selection, or
            // from the start of Items when nothing is selected. An empty search box matches the
            // first entry scanned.
            loc = Array.FindIndex<ArtEntry>(_ArtViewer.ArtViewer.Items, sel, delegate(ArtEntry entry)
            {
                return entry.Name.ToLower().Contains(_SearchBox.Text.ToLower());
            });

            // If nothing matches after the selection, the selection is cleared and the search runs
            // once more from the start.
            if (loc == -1 && sel > 0 && !_AlreadySearching)
            {
                // If the retry also finds nothing, the selection stays at -1, and the scroll below
                // computes -1 divided by the column count, which integer division truncates to row
                // 0.
                _ArtViewer.ArtViewer.SelectedIndex = -1;
                _AlreadySearching = true;
                // The nested call scrolls and clears _AlreadySearching itself. This call then
                // carries on with loc still -1 and scrolls again to the same row.
                _SearchNow_Click(sender, e);
            }

            if (loc != -1)
            {
                // loc is a list position. SelectedArtIndex expects the art ID stored in
                // Items[loc].Index.
                _ArtViewer.ArtViewer.SelectedArtIndex = _ArtViewer.ArtViewer.Items[loc].Index;
            }
            // Scrolls to the row of the selection, e.g. index 25 with 8 columns gives row 3.
            // Setting Value in code does not raise Scroll, so the handler is called directly.
            _ArtViewer.ScrollBar.Value = _ArtViewer.ArtViewer.SelectedIndex/_ArtViewer.TotalCols;
            _ArtViewer._VScrollBar_Scroll(_ArtViewer.ScrollBar, null);
            _AlreadySearching = false;
        }

        void ArtViewer_ArtDoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog, and the caller then reads SelectedArtID.
            this.DialogResult = DialogResult.OK;
        }

        void ArtViewer_ArtLeave(object sender, ArtViewer.HoverArtEventArgs e)
        {
            _ItemInfo.Text = string.Format("Name: {0}\r\nArtID: {1} (0x{1:X4})  Size: ({2}x{3})", e.Item.Name, e.Item.Index, e.Item.Width, e.Item.Height);
        }

        void ArtViewer_ArtHover(object sender, ArtViewer.HoverArtEventArgs e)
        {
            _ItemInfo.Text = string.Format("Name: {0}\r\nArtID: {1} (0x{1:X4})  Size: ({2}x{3})", e.Item.Name, e.Item.Index, e.Item.Width, e.Item.Height);
        }

        void ArtViewer_ArtSelectedChanged(object sender, ArtViewer.ArtSelectionEventArgs e)
        {
            // e.NewIndex is a position in Items, so the label shows the newly selected entry's own
            // art ID.
            ArtEntry art = ((ArtViewer)sender).Items[e.NewIndex];
            _ItemInfo.Text = string.Format("Name: {0}\r\nArtID: {1} (0x{1:X4})  Size: ({2}x{3})", art.Name, art.Index, art.Width, art.Height);
        }
    }
}
