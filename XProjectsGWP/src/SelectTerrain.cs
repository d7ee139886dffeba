/*
 * Shows a dialog where the user picks one terrain from Core.TerrainCollection, with a preview of
 * its land tile. Load fills the owner-drawn list, and each entry is drawn by its own terrain.
 * Changing the selection enables or disables Select and invalidates the preview, whose Paint
 * handler then draws the chosen tile. Select returns DialogResult OK and Cancel returns Cancel.
 */
#region Usings
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using X.Framework.Ultima;
using X.Projects.GWP.Transitions;
#endregion

namespace X.Projects.GWP
{
    public class SelectTerrain : System.Windows.Forms.Form
    {
        #region Constructor

        public SelectTerrain()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null when nothing is selected. The caller reads this after the dialog closes with OK.
        /// </summary>
        public X.Projects.GWP.Transitions.Terrain SelectedTerrain
        {
            // The cast gives null when SelectedItem is null. Load adds only Terrain objects, so
            // for any other item the cast holds.
            get { return (Terrain) x_TerrainList.SelectedItem; }
        }

        #endregion

        #region Methods

        private void x_ArtPicture_Paint(object sender, PaintEventArgs e)
        {
            // Checking the index first skips the property read and its cast when nothing is
            // selected.
            if (x_TerrainList.SelectedIndex == -1)
                return;

            if (SelectedTerrain != null)
            {
                try
                {
                    // Draws a copy of the land tile centred in the preview box. Any exception
                    // while loading or drawing is swallowed, so the preview stays empty.
                    Bitmap img = new Bitmap(Origin.Art.GetLand(SelectedTerrain.TileID));
                    e.Graphics.DrawImage(img, Framework.Utility.CenterImage(x_ArtPicture.Bounds, img.Size));
                    img.Dispose();
                }
                catch
                {
                }
            }
        }

        private void x_TerrainList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Select is the OK and Accept button, so it stays enabled only while an entry is
            // selected.
            if (x_TerrainList.SelectedIndex != -1)
                x_Select.Enabled = true;
            else
                x_Select.Enabled = false;

            // The preview is drawn only in its Paint handler, so it must be invalidated or it
            // keeps showing the previous terrain.
            x_ArtPicture.Invalidate();
        }

        private void SelectTerrain_Load(object sender, EventArgs e)
        {
            // Clearing first keeps repeated loads from duplicating entries.
            x_TerrainList.Items.Clear();
            // BeginUpdate stops the list from redrawing on every Add, and EndUpdate repaints it
            // once.
            x_TerrainList.BeginUpdate();

            // Entries are added in the collection's order, so a list index matches the
            // collection's order.
            foreach (Terrain terrain in Core.TerrainCollection.Terrains)
            {
                x_TerrainList.Items.Add(terrain);
            }

            x_TerrainList.EndUpdate();
        }

        /// <summary>
        /// The list is owner-drawn, so each entry is drawn by its terrain. Index is -1 when there
        /// is no item to draw.
        /// </summary>
        private void x_TerrainList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            // The cast holds because Load fills the list only with Terrain objects.
            Terrain terrain = (Terrain) x_TerrainList.Items[e.Index];
            if (terrain != null)
                terrain.DrawGraphicList(e);
        }

        #endregion

        #region Clean Up

        /// <summary>
        /// The components container is disposed only on an explicit Dispose(true). The child
        /// controls are left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// OwnerDrawFixed routes every entry through DrawItem. Select starts disabled until an
        /// entry is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTerrain));
            this.x_TerrainList = new System.Windows.Forms.ListBox();
            this.x_ArtPicture = new System.Windows.Forms.PictureBox();
            this.x_Select = new System.Windows.Forms.Button();
            this.x_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.x_ArtPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // x_TerrainList
            // 
            this.x_TerrainList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.x_TerrainList.FormattingEnabled = true;
            this.x_TerrainList.Location = new System.Drawing.Point(12, 12);
            this.x_TerrainList.Name = "x_TerrainList";
            this.x_TerrainList.Size = new System.Drawing.Size(150, 160);
            this.x_TerrainList.TabIndex = 0;
            this.x_TerrainList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.x_TerrainList_DrawItem);
            this.x_TerrainList.SelectedIndexChanged += new System.EventHandler(this.x_TerrainList_SelectedIndexChanged);
            // 
            // x_ArtPicture
            // 
            this.x_ArtPicture.BackColor = System.Drawing.Color.LightGray;
            this.x_ArtPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.x_ArtPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.x_ArtPicture.Location = new System.Drawing.Point(168, 12);
            this.x_ArtPicture.Name = "x_ArtPicture";
            this.x_ArtPicture.Size = new System.Drawing.Size(65, 65);
            this.x_ArtPicture.TabIndex = 1;
            this.x_ArtPicture.TabStop = false;
            this.x_ArtPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.x_ArtPicture_Paint);
            // 
            // x_Select
            // 
            this.x_Select.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.x_Select.Enabled = false;
            this.x_Select.Location = new System.Drawing.Point(168, 120);
            this.x_Select.Name = "x_Select";
            this.x_Select.Size = new System.Drawing.Size(65, 23);
            this.x_Select.TabIndex = 2;
            this.x_Select.Text = "Select";
            this.x_Select.UseVisualStyleBackColor = true;
            // 
            // x_Cancel
            // 
            this.x_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.x_Cancel.Location = new System.Drawing.Point(168, 149);
            this.x_Cancel.Name = "x_Cancel";
            this.x_Cancel.Size = new System.Drawing.Size(65, 23);
            this.x_Cancel.TabIndex = 3;
            this.x_Cancel.Text = "Cancel";
            this.x_Cancel.UseVisualStyleBackColor = true;
            // 
            // SelectTerrain
            // 
            this.AcceptButton = this.x_Select;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.x_Cancel;
            this.ClientSize = new System.Drawing.Size(246, 183);
            this.Controls.Add(this.x_Cancel);
            this.Controls.Add(this.x_Select);
            this.Controls.Add(this.x_ArtPicture);
            this.Controls.Add(this.x_TerrainList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SelectTerrain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SelectTerrain";
            this.Load += new System.EventHandler(this.SelectTerrain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.x_ArtPicture)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Vars
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox x_TerrainList;
        private System.Windows.Forms.PictureBox x_ArtPicture;
        private System.Windows.Forms.Button x_Select;
        private System.Windows.Forms.Button x_Cancel;
        #endregion
    }
}
