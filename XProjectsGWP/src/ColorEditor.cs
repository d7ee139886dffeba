/*
 * Loads either the terrain list or the altitude list from Core into an owner-drawn list, lets the
 * user recolour entries, edit a tile or Z value (and, for terrains, a name and a Random flag), and
 * writes the results to XML or to Photoshop swatch files. One of the two load buttons sets x_Type,
 * and every handler reads it to decide whether list items are cast to Terrain or Altitude.
 * Selecting a row copies its values into x_SelectedColor and the side fields. The picker and
 * Update then replace the item at that index. Save Colors copies every list item back into the
 * Core collection by ID before serializing it.
 */
using System;
using System.IO;
using X.Framework;
using X.Framework.IO;
using X.Framework.UO;
using X.Framework.Ultima;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using X.Projects.GWP.Transitions;
using X.Projects.GWP.Drawing;

namespace X.Projects.GWP
{
    /// <summary>
    /// The form opens with an empty list, and the picker, Update and both save buttons start
    /// disabled. The load buttons enable the save buttons, and a list selection enables the picker
    /// and Update.
    /// </summary>
    [GuidForm("AE13F09F-98D8-4ae7-A011-5B506FF610BA")]
    public class ColorEditor : System.Windows.Forms.Form
    {
        #region Designer
        /// <summary>
        /// The components container is disposed only on an explicit dispose, and only if the
        /// designer created it. The base call still runs in every case.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && this.components != null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }
		
        /// <summary>
        /// Builds and places the controls and wires every event handler used below. The name box,
        /// Random toggle, art preview and their labels start hidden, and the load handlers show
        /// them for the mode that applies.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorEditor));
            this.x_ColorSelect = new System.Windows.Forms.PictureBox();
            this.x_ColorList = new System.Windows.Forms.ListBox();
            this.x_LoadTerrains = new System.Windows.Forms.Button();
            this.x_SaveACOs = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.x_SaveColors = new System.Windows.Forms.Button();
            this.x_ColorPicker = new System.Windows.Forms.Button();
            this.x_Red = new System.Windows.Forms.TextBox();
            this.x_Green = new System.Windows.Forms.TextBox();
            this.x_Blue = new System.Windows.Forms.TextBox();
            this.x_Color = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.x_LoadAltitudes = new System.Windows.Forms.Button();
            this.x_Name = new System.Windows.Forms.TextBox();
            this.x_NameLabel = new System.Windows.Forms.Label();
            this.x_Update = new System.Windows.Forms.Button();
            this.x_SelectedID = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.x_TileIdLab = new System.Windows.Forms.Label();
            this.x_LandscapeLab = new System.Windows.Forms.Label();
            this.x_ArtPicture = new System.Windows.Forms.PictureBox();
            this.x_TileID = new System.Windows.Forms.ComboBox();
            this.x_Random = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.x_ColorSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.x_ArtPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // x_ColorSelect
            // 
            this.x_ColorSelect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.x_ColorSelect.Location = new System.Drawing.Point(12, 12);
            this.x_ColorSelect.Name = "x_ColorSelect";
            this.x_ColorSelect.Size = new System.Drawing.Size(175, 35);
            this.x_ColorSelect.TabIndex = 12;
            this.x_ColorSelect.TabStop = false;
            this.x_ColorSelect.Paint += new System.Windows.Forms.PaintEventHandler(this.x_ColorSelect_Paint);
            // 
            // x_ColorList
            // 
            this.x_ColorList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.x_ColorList.FormattingEnabled = true;
            this.x_ColorList.Location = new System.Drawing.Point(12, 55);
            this.x_ColorList.Name = "x_ColorList";
            this.x_ColorList.ScrollAlwaysVisible = true;
            this.x_ColorList.Size = new System.Drawing.Size(175, 251);
            this.x_ColorList.TabIndex = 13;
            this.x_ColorList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.x_ColorList_DrawItem);
            this.x_ColorList.SelectedIndexChanged += new System.EventHandler(this.x_ColorList_SelectedIndexChanged);
            // 
            // x_LoadTerrains
            // 
            this.x_LoadTerrains.Location = new System.Drawing.Point(198, 219);
            this.x_LoadTerrains.Name = "x_LoadTerrains";
            this.x_LoadTerrains.Size = new System.Drawing.Size(141, 23);
            this.x_LoadTerrains.TabIndex = 14;
            this.x_LoadTerrains.Text = "Load Terrains";
            this.x_LoadTerrains.UseVisualStyleBackColor = true;
            this.x_LoadTerrains.Click += new System.EventHandler(this.x_LoadTerrains_Click);
            // 
            // x_SaveACOs
            // 
            this.x_SaveACOs.Enabled = false;
            this.x_SaveACOs.Location = new System.Drawing.Point(347, 262);
            this.x_SaveACOs.Name = "x_SaveACOs";
            this.x_SaveACOs.Size = new System.Drawing.Size(151, 38);
            this.x_SaveACOs.TabIndex = 27;
            this.x_SaveACOs.Text = "Save Photoshop\r\nACO && ACT";
            this.x_SaveACOs.UseVisualStyleBackColor = true;
            this.x_SaveACOs.Click += new System.EventHandler(this.x_SaveACOs_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(190, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 35);
            this.label6.TabIndex = 28;
            this.label6.Text = "Sea Level Color";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // x_SaveColors
            // 
            this.x_SaveColors.Enabled = false;
            this.x_SaveColors.Location = new System.Drawing.Point(198, 277);
            this.x_SaveColors.Name = "x_SaveColors";
            this.x_SaveColors.Size = new System.Drawing.Size(141, 23);
            this.x_SaveColors.TabIndex = 31;
            this.x_SaveColors.Text = "Save Colors";
            this.x_SaveColors.UseVisualStyleBackColor = true;
            this.x_SaveColors.Click += new System.EventHandler(this.x_SaveColors_Click);
            // 
            // x_ColorPicker
            // 
            this.x_ColorPicker.Enabled = false;
            this.x_ColorPicker.Location = new System.Drawing.Point(340, 12);
            this.x_ColorPicker.Name = "x_ColorPicker";
            this.x_ColorPicker.Size = new System.Drawing.Size(158, 52);
            this.x_ColorPicker.TabIndex = 32;
            this.x_ColorPicker.Text = "Pick Color";
            this.x_ColorPicker.UseVisualStyleBackColor = true;
            this.x_ColorPicker.Click += new System.EventHandler(this.x_ColorPicker_Click);
            // 
            // x_Red
            // 
            this.x_Red.Location = new System.Drawing.Point(403, 179);
            this.x_Red.Name = "x_Red";
            this.x_Red.ReadOnly = true;
            this.x_Red.Size = new System.Drawing.Size(95, 20);
            this.x_Red.TabIndex = 33;
            this.x_Red.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // x_Green
            // 
            this.x_Green.Location = new System.Drawing.Point(403, 205);
            this.x_Green.Name = "x_Green";
            this.x_Green.ReadOnly = true;
            this.x_Green.Size = new System.Drawing.Size(95, 20);
            this.x_Green.TabIndex = 34;
            this.x_Green.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // x_Blue
            // 
            this.x_Blue.Location = new System.Drawing.Point(403, 231);
            this.x_Blue.Name = "x_Blue";
            this.x_Blue.ReadOnly = true;
            this.x_Blue.Size = new System.Drawing.Size(95, 20);
            this.x_Blue.TabIndex = 35;
            this.x_Blue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // x_Color
            // 
            this.x_Color.Location = new System.Drawing.Point(201, 164);
            this.x_Color.Name = "x_Color";
            this.x_Color.ReadOnly = true;
            this.x_Color.Size = new System.Drawing.Size(152, 20);
            this.x_Color.TabIndex = 36;
            this.x_Color.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(361, 182);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Red";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(361, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Green";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(361, 234);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "Blue";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(201, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 13);
            this.label4.TabIndex = 40;
            this.label4.Text = "Color";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // x_LoadAltitudes
            // 
            this.x_LoadAltitudes.Location = new System.Drawing.Point(198, 248);
            this.x_LoadAltitudes.Name = "x_LoadAltitudes";
            this.x_LoadAltitudes.Size = new System.Drawing.Size(141, 23);
            this.x_LoadAltitudes.TabIndex = 41;
            this.x_LoadAltitudes.Text = "Load Altitudes";
            this.x_LoadAltitudes.UseVisualStyleBackColor = true;
            this.x_LoadAltitudes.Click += new System.EventHandler(this.x_LoadAltitudes_Click);
            // 
            // x_Name
            // 
            this.x_Name.Location = new System.Drawing.Point(198, 70);
            this.x_Name.Name = "x_Name";
            this.x_Name.Size = new System.Drawing.Size(149, 20);
            this.x_Name.TabIndex = 42;
            this.x_Name.Visible = false;
            // 
            // x_NameLabel
            // 
            this.x_NameLabel.Location = new System.Drawing.Point(195, 44);
            this.x_NameLabel.Name = "x_NameLabel";
            this.x_NameLabel.Size = new System.Drawing.Size(141, 20);
            this.x_NameLabel.TabIndex = 43;
            this.x_NameLabel.Text = "Name";
            this.x_NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.x_NameLabel.Visible = false;
            // 
            // x_Update
            // 
            this.x_Update.Enabled = false;
            this.x_Update.Location = new System.Drawing.Point(198, 190);
            this.x_Update.Name = "x_Update";
            this.x_Update.Size = new System.Drawing.Size(141, 23);
            this.x_Update.TabIndex = 47;
            this.x_Update.Text = "Update";
            this.x_Update.UseVisualStyleBackColor = true;
            this.x_Update.Click += new System.EventHandler(this.x_Update_Click);
            // 
            // x_SelectedID
            // 
            this.x_SelectedID.Location = new System.Drawing.Point(198, 113);
            this.x_SelectedID.Name = "x_SelectedID";
            this.x_SelectedID.ReadOnly = true;
            this.x_SelectedID.Size = new System.Drawing.Size(151, 20);
            this.x_SelectedID.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(198, 93);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(151, 17);
            this.label8.TabIndex = 50;
            this.label8.Text = "Selected ID";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // x_TileIdLab
            // 
            this.x_TileIdLab.Location = new System.Drawing.Point(361, 130);
            this.x_TileIdLab.Name = "x_TileIdLab";
            this.x_TileIdLab.Size = new System.Drawing.Size(60, 20);
            this.x_TileIdLab.TabIndex = 52;
            this.x_TileIdLab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.x_TileIdLab.Visible = false;
            // 
            // x_LandscapeLab
            // 
            this.x_LandscapeLab.AutoSize = true;
            this.x_LandscapeLab.Location = new System.Drawing.Point(426, 67);
            this.x_LandscapeLab.Name = "x_LandscapeLab";
            this.x_LandscapeLab.Size = new System.Drawing.Size(61, 13);
            this.x_LandscapeLab.TabIndex = 56;
            this.x_LandscapeLab.Text = "Default Tile";
            this.x_LandscapeLab.Visible = false;
            // 
            // x_ArtPicture
            // 
            this.x_ArtPicture.BackColor = System.Drawing.Color.LightGray;
            this.x_ArtPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.x_ArtPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.x_ArtPicture.Location = new System.Drawing.Point(427, 83);
            this.x_ArtPicture.Name = "x_ArtPicture";
            this.x_ArtPicture.Size = new System.Drawing.Size(65, 65);
            this.x_ArtPicture.TabIndex = 57;
            this.x_ArtPicture.TabStop = false;
            this.x_ArtPicture.Visible = false;
            this.x_ArtPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.x_ArtPicture_Paint);
            // 
            // x_TileID
            // 
            this.x_TileID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_TileID.FormattingEnabled = true;
            this.x_TileID.Location = new System.Drawing.Point(359, 152);
            this.x_TileID.Name = "x_TileID";
            this.x_TileID.Size = new System.Drawing.Size(139, 21);
            this.x_TileID.TabIndex = 58;
            this.x_TileID.SelectedIndexChanged += new System.EventHandler(this.x_TileID_SelectedIndexChanged);
            // 
            // x_Random
            // 
            this.x_Random.Appearance = System.Windows.Forms.Appearance.Button;
            this.x_Random.Location = new System.Drawing.Point(363, 76);
            this.x_Random.Name = "x_Random";
            this.x_Random.Size = new System.Drawing.Size(57, 40);
            this.x_Random.TabIndex = 59;
            this.x_Random.Text = "Random";
            this.x_Random.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.x_Random.UseVisualStyleBackColor = true;
            this.x_Random.Visible = false;
            // 
            // ColorEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 310);
            this.Controls.Add(this.x_Random);
            this.Controls.Add(this.x_TileID);
            this.Controls.Add(this.x_ArtPicture);
            this.Controls.Add(this.x_LandscapeLab);
            this.Controls.Add(this.x_TileIdLab);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.x_SelectedID);
            this.Controls.Add(this.x_Update);
            this.Controls.Add(this.x_NameLabel);
            this.Controls.Add(this.x_Name);
            this.Controls.Add(this.x_LoadAltitudes);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.x_Color);
            this.Controls.Add(this.x_Blue);
            this.Controls.Add(this.x_Green);
            this.Controls.Add(this.x_Red);
            this.Controls.Add(this.x_ColorPicker);
            this.Controls.Add(this.x_SaveColors);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.x_SaveACOs);
            this.Controls.Add(this.x_LoadTerrains);
            this.Controls.Add(this.x_ColorList);
            this.Controls.Add(this.x_ColorSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ColorEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Color Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColorEditor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.x_ColorSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.x_ArtPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private PictureBox x_ColorSelect;
        /// <summary>
        /// This stays null unless the designer adds components, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox x_ColorList;
        private Button x_LoadTerrains;
        private Button x_SaveACOs;
        private Label label6;
        private Button x_SaveColors;
        private Button x_ColorPicker;
        private TextBox x_Red;
        private TextBox x_Green;
        private TextBox x_Blue;
        private TextBox x_Color;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button x_LoadAltitudes;
        private TextBox x_Name;
        private Label x_NameLabel;
        private Button x_Update;
        private TextBox x_SelectedID;
        private Label label8;
        private Label x_TileIdLab;
        private Label x_LandscapeLab;
        private PictureBox x_ArtPicture;
        private ComboBox x_TileID;
        private CheckBox x_Random;
        #endregion

        /// <summary>
        /// Black is shown until an entry is selected.
        /// </summary>
        private Color x_SelectedColor = Color.Black;
        /// <summary>
        /// This decides which cast the list, save and picker code use. The list holds only one kind
        /// of entry at a time, and every load clears it first.
        /// </summary>
        private RGBType x_Type;

        /// <summary>
        /// Only the controls are built here. The list stays empty, and x_Type keeps its default
        /// until a load button is pressed.
        /// </summary>
        public ColorEditor()
        {
            this.InitializeComponent();
        }  
        
        /// <summary>
        /// Fills the whole swatch with the current colour. The selection and picker handlers
        /// invalidate the swatch to trigger this.
        /// </summary>
        private void x_ColorSelect_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(x_SelectedColor);
        }

        /// <summary>
        /// This unregisters the form from the client when it closes.
        /// </summary>
        private void ColorEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Core.Client.RemoveForm<ColorEditor>(this);
        }

        /// <summary>
        /// Each entry draws its own row through DrawGraphicList. If x_Type matches neither case,
        /// rows are left undrawn.
        /// </summary>
        private void x_ColorList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list has no item to draw.
            if (e.Index != -1)
            {
                // The cast must match the kind of object the last load put in the list. An entry
                // of the other kind would throw InvalidCastException here.
                if (x_Type == RGBType.Terra)
                {
                    Terrain terr = (Terrain)x_ColorList.Items[e.Index];
                    terr.DrawGraphicList(e);
                }
                else if (x_Type == RGBType.Terraform)
                {
                    Altitude alt = (Altitude)x_ColorList.Items[e.Index];
                    alt.DrawGraphicList(e);
                }
            }
        }

        /// <summary>
        /// Resets both lists, fills the tile combo with land art indices, switches to terrain mode,
        /// fills the list from the Core terrain collection, and then shows the terrain-only
        /// controls.
        /// </summary>
        private void x_LoadTerrains_Click(object sender, EventArgs e)
        {
            x_SaveACOs.Enabled = true;
            x_SaveColors.Enabled = true;
            x_ColorList.Items.Clear();
            x_TileID.Items.Clear();

            // Land art indices go in as ushort. DoUpdate and x_ArtPicture_Paint unbox with that
            // exact type.
            for (int i = 0; i < ArtCache.LandArts.Count; i++)
                x_TileID.Items.Add((ushort)ArtCache.LandArts[i].Index);
           
            // This must be set before the list draws its items or a selection event casts them.
            x_Type = RGBType.Terra;

            // Rows appear in the collection's order. DoUpdate later derives each entry's ID from
            // this position.
            foreach (Terrain t in Core.TerrainCollection.Terrains)
                x_ColorList.Items.Add(t);

            x_LandscapeLab.Visible = true;
            x_ArtPicture.Visible = true;
            x_Random.Visible = true;
            x_TileID.Visible = true;
            x_TileIdLab.Text = "Tile ID";
            x_TileIdLab.Visible = true;
            x_Name.Visible = true;
            x_NameLabel.Visible = true;
            // The name box stays empty until a row is selected, because selection reloads it from
            // the entry.
            x_Name.Clear();
        }
        

        /// <summary>
        /// Writes the swatch files for whichever collection is loaded. The button is enabled only
        /// after a load, so x_Type has been set.
        /// </summary>
        private void x_SaveACOs_Click(object sender, EventArgs e)
        {
            // Child forms stay disabled while the swatch files are written and are re-enabled
            // afterwards.
            Core.Client.DisableChildForms();

            if (x_Type == RGBType.Terra)
                Core.TerrainCollection.SavePS();
            else if (x_Type == RGBType.Terraform)
                Core.AltitudeCollection.SavePS();

            Core.Client.EnableChildForms();

            // The same confirmation is shown for both modes.
            MessageBox.Show("All ACO & ACT Swatches Saved...");
        }        

        private void x_SaveColors_Click(object sender, EventArgs e)
        {
            // With nothing loaded the handler does nothing and shows no message.
            if (x_ColorList.Items.Count != 0)
            {
                if (x_Type == RGBType.Terra)
                {
                    // DoUpdate puts new objects into the list, so each entry is copied back into
                    // the collection by ID before the whole collection is serialized.
                    for (int i = 0; i < x_ColorList.Items.Count; i++)
                    {
                        Terrain terr = (Terrain)x_ColorList.Items[i];
                        // The collection is indexed by the entry's ID, not by its list position.
                        // For example, an entry with ID 3 overwrites slot 3 wherever it sits in
                        // the list.
                        Core.TerrainCollection[terr.ID] = terr;
                    }
                    
                    // This overwrites Terrains.xml in the system directory.
                    string path = Path.Combine(X.Framework.IO.Manager.GetDirectoryPath(GManagerGroup.System), "Terrains.xml");
                    
                    X.Framework.IO.Manager.XmlSerialize<TerrainCollection>(path, Core.TerrainCollection);
                    MessageBox.Show("Terrains.xml Saved!");
                }
                else if (x_Type == RGBType.Terraform)
                {
                    for (int i = 0; i < x_ColorList.Items.Count; i++)
                    {
                        Altitude alt = (Altitude)x_ColorList.Items[i];
                        Core.AltitudeCollection[alt.ID] = alt;
                    }
                    
                    // Same steps as the terrain branch, but the Core altitude collection is
                    // written over Altitudes.xml.
                    string path = Path.Combine(X.Framework.IO.Manager.GetDirectoryPath(GManagerGroup.System), "Altitudes.xml");
                    
                    X.Framework.IO.Manager.XmlSerialize<AltitudeCollection>(path, Core.AltitudeCollection);
                    MessageBox.Show("Altitudes.xml Saved!");
                }
            }
            
        }

        /// <summary>
        /// Copies the selected entry into the side fields so the picker and Update start from its
        /// current values.
        /// </summary>
        private void x_ColorList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = x_ColorList.SelectedIndex;
            // The picker and Update can only act on a selected row, so both are enabled or
            // disabled together from the index.
            x_ColorPicker.Enabled = (i != -1);
            x_Update.Enabled = (i != -1);

            if (x_Type == RGBType.Terra)
            {
                if (i != -1)
                {
                    Terrain terr = (Terrain)x_ColorList.SelectedItem;
                    // This becomes the colour the swatch paints and the starting colour the picker
                    // is given.
                    x_SelectedColor = terr.Color;
                    // Selects the item whose text matches, or none when the art files lack the tile.
                    x_TileID.SelectedIndex = x_TileID.FindStringExact(terr.Tile.ID.ToString());
                    x_Name.Text = terr.Name;
                    x_SelectedID.Text = terr.ID.ToString();
                    x_Red.Text = x_SelectedColor.R.ToString();
                    x_Green.Text = x_SelectedColor.G.ToString();
                    x_Blue.Text = x_SelectedColor.B.ToString();
                    x_Random.Checked = terr.Random;

                    // A colour with R 34, G 139 and B 34 is shown as "(34,139,34)".
                    x_Color.Text = string.Format("({0},{1},{2})", x_SelectedColor.R, 
                        x_SelectedColor.G, x_SelectedColor.B);
                }               
            }
            else if (x_Type == RGBType.Terraform)
            {
                if (i != -1)
                {
                    Altitude alt = (Altitude)x_ColorList.SelectedItem;
                    x_SelectedColor = alt.Color;
                    // For altitudes the combo holds Z values rather than tile IDs.
                    x_TileID.SelectedIndex = x_TileID.FindStringExact(alt.Z.ToString());
                    x_SelectedID.Text = alt.ID.ToString();
                    x_Red.Text = x_SelectedColor.R.ToString();
                    x_Green.Text = x_SelectedColor.G.ToString();
                    x_Blue.Text = x_SelectedColor.B.ToString();

                    x_Color.Text = string.Format("({0},{1},{2})", x_SelectedColor.R,
                        x_SelectedColor.G, x_SelectedColor.B);
                }
            }            
            // The swatch repaints even when nothing is selected, and keeps the last colour shown.
            x_ColorSelect.Invalidate();
        }        

        /// <summary>
        /// Opens the colour picker for the selected row. On OK, it warns if another entry already
        /// has that RGB, then stores the colour on the entry and reinserts the row.
        /// </summary>
        private void x_ColorPicker_Click(object sender, EventArgs e)
        {
            int i = x_ColorList.SelectedIndex;

            if (x_Type == RGBType.Terra)
            {
                if (i != -1)
                {
                    // The picker starts from the colour currently shown in the swatch.
                    AdobeColorPicker picker = new AdobeColorPicker(x_SelectedColor);
                    if (picker.ShowDialog() == DialogResult.OK)
                    {
                        x_SelectedColor = picker.PrimaryColor;
                        x_Red.Text = x_SelectedColor.R.ToString();
                        x_Green.Text = x_SelectedColor.G.ToString();
                        x_Blue.Text = x_SelectedColor.B.ToString();
                        x_Color.Text = string.Format("({0},{1},{2})", x_SelectedColor.R,
                            x_SelectedColor.G, x_SelectedColor.B);

                        Terrain old = (Terrain)x_ColorList.SelectedItem;

                        for (int j = 0; j < x_ColorList.Items.Count; j++)
                        {
                            Terrain entry = (Terrain)x_ColorList.Items[j];

                            // Only R, G and B are compared, so colours that differ only in alpha
                            // still count as a match.
                            if (entry.Color.R == x_SelectedColor.R && entry.Color.G == x_SelectedColor.G && entry.Color.B == x_SelectedColor.B)
                            {
                                MessageBox.Show("Warning: There is a color that has already been set, may want to choose another",
                                    "A Color is Already Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Stops at the first match, so at most one warning is shown per
                                // pick.
                                break;
                            }
                        }

                        // The duplicate scan above only warns and never blocks this assignment. It
                        // runs over every entry, including the selected one.
                        old.Color = x_SelectedColor;
                        // Removing and reinserting the same item makes the owner-drawn row repaint
                        // with its new colour.
                        x_ColorList.Items.RemoveAt(i);
                        x_ColorList.Items.Insert(i, old);
                    }
                    // The dialog is disposed whether it was accepted or cancelled.
                    picker.Dispose();

                    // The reinsert clears the selection. Selecting again raises
                    // SelectedIndexChanged, which reloads the fields from the item. This runs even
                    // when the picker is cancelled.
                    x_ColorList.SelectedIndex = i;
                    x_ColorSelect.Invalidate();
                }
            }
            else if (x_Type == RGBType.Terraform)
            {
                // Same flow as the terrain branch, applied to Altitude entries.
                if (i != -1)
                {
                    AdobeColorPicker picker = new AdobeColorPicker(x_SelectedColor);
                    if (picker.ShowDialog() == DialogResult.OK)
                    {
                        x_SelectedColor = picker.PrimaryColor;
                        x_Red.Text = x_SelectedColor.R.ToString();
                        x_Green.Text = x_SelectedColor.G.ToString();
                        x_Blue.Text = x_SelectedColor.B.ToString();
                        x_Color.Text = string.Format("({0},{1},{2})", x_SelectedColor.R,
                            x_SelectedColor.G, x_SelectedColor.B);

                        Altitude old = (Altitude)x_ColorList.SelectedItem;

                        for (int j = 0; j < x_ColorList.Items.Count; j++)
                        {
                            Altitude entry = (Altitude)x_ColorList.Items[j];

                            if (entry.Color.R == x_SelectedColor.R && entry.Color.G == x_SelectedColor.G && entry.Color.B == x_SelectedColor.B)
                            {
                                MessageBox.Show("Warning: There is a color that has already been set, may want to choose another",
                                    "A Color is Already Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }

                        // The colour is stored even if the warning above was shown.
                        old.Color = x_SelectedColor;
                        x_ColorList.Items.RemoveAt(i);
                        x_ColorList.Items.Insert(i, old);
                    }
                    picker.Dispose();

                    x_ColorList.SelectedIndex = i;
                    x_ColorSelect.Invalidate();
                }
            }
        }

        /// <summary>
        /// Switches the form to altitude mode. The Z values replace tile IDs in the combo, and the
        /// list is reloaded from the Core altitude collection.
        /// </summary>
        private void x_LoadAltitudes_Click(object sender, EventArgs e)
        {
            // These switch the panel to altitude mode. Name, art preview and Random do not apply
            // to altitudes.
            x_ArtPicture.Visible = false;
            x_LandscapeLab.Visible = false;
            x_Random.Visible = false;
            x_TileID.Visible = true;
            // The same label and combo are reused. In this mode they show Z values instead of tile
            // IDs.
            x_TileIdLab.Text = "Z";
            x_TileIdLab.Visible = true;
            x_NameLabel.Visible = false;
            x_Name.Visible = false;
            x_Name.Clear();

            x_Type = RGBType.Terraform;
            x_SaveACOs.Enabled = true;
            x_SaveColors.Enabled = true;
            x_ColorList.Items.Clear();
            x_TileID.Items.Clear();

            // This gives 240 Z values, from -112 to 127, added as sbyte so DoUpdate can unbox
            // them.
            for (int i = AltitudeCollection.StartZ; i <= AltitudeCollection.EndZ; i++)
                x_TileID.Items.Add((sbyte)i);
            
            // Rows appear in the collection's order, which DoUpdate relies on when it assigns IDs
            // from positions.
            foreach (Altitude t in Core.AltitudeCollection.Altitudes)
                x_ColorList.Items.Add(t);
        }

        /// <summary>
        /// All of Update's work is done in DoUpdate.
        /// </summary>
        private void x_Update_Click(object sender, EventArgs e)
        {
            DoUpdate();
        }

        /// <summary>
        /// Replaces the selected entry with a new object built from the side controls, keeping the
        /// entry's colour. For example, row 5 with tile 3 chosen becomes a terrain with ID 5, tile
        /// 3, the typed name, the old colour and the Random state. Unlike the picker, this method
        /// does not select the row again.
        /// </summary>
        private void DoUpdate()
        {
            // With no selection, SelectedIndex is -1 and nothing changes.
            if (x_ColorList.SelectedIndex >= 0)
            {
                if (x_Type == RGBType.Terra)
                {
                    // With no item selected the entry keeps its tile. The items are boxed ushort
                    // values, so the cast below only works while x_LoadTerrains_Click keeps adding
                    // ushort.
                    object tileid = x_TileID.SelectedItem;
                    int index = x_ColorList.SelectedIndex;

                    // The existing entry supplies the colour, and supplies the tile when the combo
                    // has no selection.
                    Terrain t = (Terrain)x_ColorList.Items[index];
                    // The entry's ID comes from its list position, so the list order must match
                    // the IDs. A position past 255 wraps in the byte cast. The new object replaces
                    // the old one only in the list; the collection is updated when the colours are
                    // saved.
                    Terrain n = new Terrain(x_Name.Text, (byte)index, (tileid != null) ? (ushort)tileid : t.TileID, t.Color, x_Random.Checked);

                    // The row is removed and inserted at the same index, so the list order and the
                    // position-derived IDs stay unchanged.
                    x_ColorList.Items.RemoveAt(index);
                    x_ColorList.Items.Insert(index, n);
                }
                else if (x_Type == RGBType.Terraform)
                {
                    // Altitude items are boxed sbyte values from x_LoadAltitudes_Click, so this
                    // unbox must stay sbyte. With none selected the entry keeps its Z.
                    object tileid = x_TileID.SelectedItem;
                    int index = x_ColorList.SelectedIndex;

                    // The existing altitude supplies the colour, and supplies the Z value when the
                    // combo has no selection.
                    Altitude t = (Altitude)x_ColorList.Items[index];
                    // Only the position, the Z value and the colour are carried into the new
                    // altitude.
                    Altitude n = new Altitude((byte)index, (tileid != null) ? (sbyte)tileid : t.Z, t.Color);

                    x_ColorList.Items.RemoveAt(index);
                    x_ColorList.Items.Insert(index, n);
                }
            }
        }

        /// <summary>
        /// Previews the land art for the tile chosen in the combo. Nothing is drawn in altitude
        /// mode.
        /// </summary>
        private void x_ArtPicture_Paint(object sender, PaintEventArgs e)
        {
            if (x_Type == RGBType.Terra)
            {
                // Only an index above 0 is drawn, so no selection and the first entry both leave
                // the preview empty.
                if (x_TileID.SelectedIndex > 0)
                {
                    // The copy is disposed right after drawing, so no bitmap outlives this paint
                    // call.
                    Bitmap b = new Bitmap(Origin.Art.GetLand((ushort)x_TileID.SelectedItem));
                    // The art is drawn at a rectangle that Utility.CenterImage works out from the
                    // preview's bounds and the bitmap's size.
                    e.Graphics.DrawImage(b, Utility.CenterImage(x_ArtPicture.Bounds, b.Size));
                    b.Dispose();
                }
            }
        }

        /// <summary>
        /// Every change of the tile choice repaints the preview, including changes made by row
        /// selection. The paint handler ignores them outside terrain mode.
        /// </summary>
        private void x_TileID_SelectedIndexChanged(object sender, EventArgs e)
        {
            x_ArtPicture.Invalidate();
        }
    }
}
