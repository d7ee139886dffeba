/*
 * A dialog for creating a new map project. The user enters a name and map ID, picks a size in
 * blocks (directly or from a preset in Core.DefaultMaps), and chooses a default terrain from
 * Core.TerrainCollection. Create disables the enabled controls and queues the build on a
 * thread-pool worker. The worker reads the terrain back through GetTerrain, runs
 * Core.Compiler.CreateProject with the progress bar, then adds the new MapInfo to Core.Maps and
 * saves it. Completed is called at the end on both success and failure, and it marshals back to
 * the UI thread to turn Cancel into Close.
 */
#region References

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using X.Framework;
using X.Framework.Drawing;
using X.Framework.IO;
using X.Framework.Ultima;
using X.Projects.GWP.Transitions;

#endregion

namespace X.Projects.GWP
{
    /// <summary>
    ///     <para>Class NewMap</para>
    ///     <para>Public Necessary to Instantiate</para>
    /// </summary>
    [GuidForm("3AB5EFA2-AA3B-45da-86B4-919862DF7BA1")]
    public class NewMap : Form
    {
        #region Delegates

        /// <summary>
        /// Signature for GetTerrain, so the worker thread can Invoke it on the UI thread.
        /// </summary>
        internal delegate Terrain DelGetTerrain();

        /// <summary>
        /// Signature for Completed, used to marshal it onto the UI thread.
        /// </summary>
        internal delegate void CompleteHandler();

        #endregion

        #region Variables

        /// <summary>
        ///     <para Description="Delegate for BeginInvoke this._GetTerrain();">Delegate for BeginInvoke
        ///         this._GetTerrain();</para>
        /// </summary>
        internal DelGetTerrain _GetTerrain;

        /// <summary>
        ///     <para Description="Delegate for BeginInvoke">Delegate for BeginInvoke</para>
        /// </summary>
        internal CompleteHandler _Completed;

        /// <summary>
        ///     <para Description="Create new MapInfo structure">Create new MapInfo structure</para>
        /// </summary>
        private MapInfo _NewMap;

        /// <summary>
        ///     <para Description="TerraformMap">TerraformMap</para>
        /// </summary>
        private string TerraformMap;

        /// <summary>
        ///     <para Description="AltitudeMap">AltitudeMap</para>
        /// </summary>
        private string AltitudeMap;

        /// <summary>
        ///     <para Description="x_ProjectNameBox">x_ProjectNameBox</para>
        /// </summary>
        private TextBox x_ProjectNameBox;

        /// <summary>
        ///     <para Description="label1">label1</para>
        /// </summary>
        private Label label1;

        /// <summary>
        ///     <para Description="label2">label2</para>
        /// </summary>
        private Label label2;

        /// <summary>
        ///     <para Description="x_TerrainList">x_TerrainList</para>
        /// </summary>
        private ComboBox x_TerrainList;

        /// <summary>
        ///     <para Description="label3">label3</para>
        /// </summary>
        private Label label3;

        /// <summary>
        ///     <para Description="x_DungeonArea">x_DungeonArea</para>
        /// </summary>
        private CheckBox x_DungeonArea;

        /// <summary>
        ///     <para Description="x_MakeMap">x_MakeMap</para>
        /// </summary>
        private Button x_MakeMap;

        /// <summary>
        ///     <para Description="x_Cancel">x_Cancel</para>
        /// </summary>
        private Button x_Cancel;

        /// <summary>
        ///     <para Description="m_ProgressBar">m_ProgressBar</para>
        /// </summary>
        private ThreadProgressBar m_ProgressBar;

        /// <summary>
        ///     <para Description="m_KeyColor">m_KeyColor</para>
        /// </summary>
        private CheckBox m_KeyColor;

        /// <summary>
        ///     <para Description="x_Width">x_Width</para>
        /// </summary>
        private NumericUpDown x_Width;

        /// <summary>
        ///     <para Description="x_Height">x_Height</para>
        /// </summary>
        private NumericUpDown x_Height;

        /// <summary>
        ///     <para Description="label4">label4</para>
        /// </summary>
        private Label label4;

        /// <summary>
        ///     <para Description="label5">label5</para>
        /// </summary>
        private Label label5;

        /// <summary>
        ///     <para Description="x_MapID">x_MapID</para>
        /// </summary>
        private NumericUpDown x_MapID;

        /// <summary>
        ///     <para Description="pixelSize">pixelSize</para>
        /// </summary>
        private Label pixelSize;

        /// <summary>
        ///     <para Description="components">Required designer variable.</para>
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///     <para Description="_MapList">_MapList</para>
        /// </summary>
        private ComboBox _MapList;

        #endregion

        #region Constructors ( .ctors )

        public NewMap()
        {
            InitializeComponent();
            // Handle is read after InitializeComponent. Reading it creates the window handle if
            // none exists yet.
            System.Menus.SystemMenu.DisableX(Handle);
        }

        #endregion

        #region Public-Access `Functions and/or Methods' 

        /// <summary>
        /// Safe to call from any thread. From the worker it caches itself in _Completed and
        /// re-enters through Invoke, which blocks until the UI-thread branch has run.
        /// </summary>
        public void Completed()
        {
            if (x_Cancel.InvokeRequired)
            {
                if (_Completed == null) _Completed = Completed;
                Invoke(_Completed);
            }
            else
            {
                // Only Cancel is re-enabled here, and it now reads Close. The other controls
                // disabled by x_MakeMap_Click stay disabled.
                x_Cancel.Text = @"Close";
                x_Cancel.Enabled = true;
            }
        }

        private void NewMap_Load(object sender, EventArgs e)
        {
            // Null entries in the terrain collection are skipped, so every item in the list can be
            // cast to Terrain when it is drawn.
            foreach (Terrain terrain in Core.TerrainCollection.Terrains)
                if (terrain != null)
                    x_TerrainList.Items.Add(terrain);

            foreach (MapInfo mapInfo in Core.DefaultMaps)
                _MapList.Items.Add(mapInfo);
        }

        #endregion

        #region | Event Handlers |

        /// <summary>
        /// The list is OwnerDrawFixed, so each Terrain draws its own entry.
        /// </summary>
        private void x_TerrainList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // WinForms raises DrawItem with Index -1 when there is no item to draw, for example
            // when nothing is selected.
            if (e.Index == -1) return;
            
            ((Terrain)x_TerrainList.Items[e.Index]).DrawGraphicList(e);
        }

        /// <summary>
        ///     <para Description="Delegate to Get Terrain">Delegate to Get Terrain</para>
        /// </summary>
        /// <returns></returns>
        internal Terrain GetTerrain()
        {
            // On the worker thread this Invokes itself on the UI thread, caching the delegate in
            // _GetTerrain, and returns that result. On the UI thread it returns SelectedItem,
            // which may be null.
            return
                x_TerrainList.InvokeRequired
                    ? (Terrain)x_TerrainList.Invoke(_GetTerrain ?? (_GetTerrain = GetTerrain))
                    : (Terrain)x_TerrainList.SelectedItem;
        }

        /// <summary>
        /// Make the map project
        /// </summary>
        private void x_MakeMap_Click(object sender, EventArgs e)
        {
            /* A valid entry was made for the Terrain
             * and it will save t for later use
             */
            if (x_TerrainList.SelectedItem != null)
            {
                // The size in blocks is multiplied by 8 to get pixels. With the defaults, 896 x
                // 512 becomes 7168 x 4096. The map ID control's maximum is 65535, so the ToUInt16
                // conversion fits.
                _NewMap = new MapInfo(Convert.ToUInt16(x_MapID.Value), x_ProjectNameBox.Text,
                    new Size2D(Convert.ToInt32(x_Width.Value)*8, Convert.ToInt32(x_Height.Value)*8), Maps.All);

                // Only controls that are enabled at this point are tagged "FLAGED" and disabled.
                // The progress bar is left alone so it can keep reporting.
                foreach (Control c in Controls)
                {
                    if (c is ThreadProgressBar)
                        continue;
                    if (!c.Enabled) continue;
                    c.Tag = "FLAGED";
                    c.Enabled = false;
                }

                // The build runs on a thread-pool thread so the dialog stays responsive. Touching
                // any control from here must go through Invoke, which is what GetTerrain and
                // Completed do.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        var watch = new Stopwatch();
                        watch.Start();

                        Core.Client.WriteLine("Creating a new Project Map...");

                        // The terrain is fetched through GetTerrain because this code runs off the
                        // UI thread.
                        var terra = new Map(GetTerrain().ID, x_DungeonArea.Checked);
                        var terraform = new Map();

                        #region Creating Project Map

                        // The progress bar is handed in so the compiler can report progress. terra
                        // and terraform are passed by ref, so CreateProject may replace them.
                        Core.Compiler.CreateProject(new[] {m_ProgressBar}, _NewMap, ref terra, ref terraform, m_KeyColor.Checked);

                        #endregion

                        watch.Stop();

                        // The elapsed build time is shown in a notification.
                        Core.Client.RefreshNotify(500,
                            $"Your Project {_NewMap.MapName} has been created, it took {Utility.ReturnTimeStampInfo(watch.Elapsed)}",
                            String.Concat(X.Framework.Central.Project.ShortName, " - New Map Creation Message"), ToolTipIcon.Info);

                        // The map is registered and saved only after CreateProject returns without
                        // throwing. On an exception this step is skipped.
                        Core.Maps.Add(_NewMap);
                        Core.SaveMaps();
                    }
                    catch (Exception ex)
                    {
                        // A failure, such as a disk error, goes to the log, and Close is still enabled.
                        Core.Client.WriteLine(" -- The project could not be created: {0}", ex.Message);
                    }

                    // Sits outside the try, so it runs whether the build succeeded or failed.
                    Completed();
                });
            }
            else
            {
                // Reached only when no terrain is selected. The size controls always hold a value
                // within their limits.
                Core.Client.WriteLine(
                    $" -- Either the Map Size or the Default Terrain List was not selected, please select one or some other error was caused to not allow you to create a new project, fix this and you can conitnue.",
                    Color.Red);
            }
        }

        private void x_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Derives two companion names from the project name. An empty name gives "Terrain" and
        /// "Altitude"; "Foo" gives "Foo [Terrain]" and "Foo [Altitude]".
        /// </summary>
        private void x_ProjectNameBox_TextChanged(object sender, EventArgs e)
        {
            // TextBox.Text returns an empty string rather than null, so the empty check is the one
            // that applies.
            var noName = x_ProjectNameBox.Text == "" || x_ProjectNameBox.Text == null;

            TerraformMap = $"{x_ProjectNameBox.Text}{(noName ? "Terrain" : " [Terrain]")}";
            AltitudeMap = $"{x_ProjectNameBox.Text}{(noName ? "Altitude" : " [Altitude]")}";
        }

        private void NewMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Handing the form to Core.Client happens on every close, whether it comes from
            // Cancel/Close or elsewhere.
            Core.Client.CloseForm(this);
        }

        /// <summary>
        /// Handles ValueChanged for both width and height, so the pixel label follows either
        /// control. For example, 100 x 50 blocks shows 800 x 400.
        /// </summary>
        private void x_Width_ValueChanged(object sender, EventArgs e)
        {
            pixelSize.Text = $"Map Size: {x_Width.Value*8} x {x_Height.Value*8}";
        }

        #region Map Selection

        private void _MapList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, so there is no preset to apply.
            if (_MapList.SelectedIndex <= -1)
                return;

            var preset = (MapInfo)_MapList.SelectedItem;

            // Assigning a value outside a NumericUpDown's Minimum/Maximum throws
            // ArgumentOutOfRangeException. Preset values must therefore fit within 0–65535 for the
            // ID, 2–8191 for width and 1–8191 for height.
            x_MapID.Value = preset.MapID;
            // Setting width and height raises ValueChanged, which refreshes the pixel-size label.
            x_Width.Value = preset.BlockWidth;
            x_Height.Value = preset.BlockHeight;
        }

        #endregion

        #endregion

        #region Protected Functions 

        /// <summary>
        /// Standard designer disposal. It releases the components container only when disposing is
        /// true, then defers to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     <para Description="Required method for Designer support - do not modify">Required method for Designer support -
        ///         do not modify</para>
        ///     <para Description="* the contents of this method with the code editor.">* the contents of this method with the
        ///         code editor.</para>
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewMap));
            this.x_ProjectNameBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.x_TerrainList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.x_DungeonArea = new System.Windows.Forms.CheckBox();
            this.x_MakeMap = new System.Windows.Forms.Button();
            this.x_Cancel = new System.Windows.Forms.Button();
            this.m_ProgressBar = new X.Framework.Drawing.ThreadProgressBar();
            this.m_KeyColor = new System.Windows.Forms.CheckBox();
            this.x_Width = new System.Windows.Forms.NumericUpDown();
            this.x_Height = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.x_MapID = new System.Windows.Forms.NumericUpDown();
            this.pixelSize = new System.Windows.Forms.Label();
            this._MapList = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.x_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.x_Height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.x_MapID)).BeginInit();
            this.SuspendLayout();
            // 
            // x_ProjectNameBox
            // 
            this.x_ProjectNameBox.Location = new System.Drawing.Point(92, 11);
            this.x_ProjectNameBox.MaxLength = 30;
            this.x_ProjectNameBox.Name = "x_ProjectNameBox";
            this.x_ProjectNameBox.Size = new System.Drawing.Size(172, 20);
            this.x_ProjectNameBox.TabIndex = 0;
            this.x_ProjectNameBox.TextChanged += new System.EventHandler(this.x_ProjectNameBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Project Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Map Block Size";
            // 
            // x_TerrainList
            // 
            this.x_TerrainList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.x_TerrainList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_TerrainList.FormattingEnabled = true;
            this.x_TerrainList.Location = new System.Drawing.Point(15, 160);
            this.x_TerrainList.Name = "x_TerrainList";
            this.x_TerrainList.Size = new System.Drawing.Size(359, 21);
            this.x_TerrainList.TabIndex = 4;
            this.x_TerrainList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.x_TerrainList_DrawItem);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Default Terrain";
            // 
            // x_DungeonArea
            // 
            this.x_DungeonArea.AutoSize = true;
            this.x_DungeonArea.Checked = true;
            this.x_DungeonArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.x_DungeonArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.x_DungeonArea.Location = new System.Drawing.Point(15, 109);
            this.x_DungeonArea.Name = "x_DungeonArea";
            this.x_DungeonArea.Size = new System.Drawing.Size(95, 17);
            this.x_DungeonArea.TabIndex = 6;
            this.x_DungeonArea.Text = "Dungeon Area";
            this.x_DungeonArea.UseVisualStyleBackColor = true;
            // 
            // x_MakeMap
            // 
            this.x_MakeMap.Location = new System.Drawing.Point(100, 216);
            this.x_MakeMap.Name = "x_MakeMap";
            this.x_MakeMap.Size = new System.Drawing.Size(80, 23);
            this.x_MakeMap.TabIndex = 11;
            this.x_MakeMap.Text = "C&reate";
            this.x_MakeMap.UseVisualStyleBackColor = true;
            this.x_MakeMap.Click += new System.EventHandler(this.x_MakeMap_Click);
            // 
            // x_Cancel
            // 
            this.x_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.x_Cancel.Location = new System.Drawing.Point(219, 216);
            this.x_Cancel.Name = "x_Cancel";
            this.x_Cancel.Size = new System.Drawing.Size(80, 23);
            this.x_Cancel.TabIndex = 12;
            this.x_Cancel.Text = "&Cancel";
            this.x_Cancel.UseVisualStyleBackColor = true;
            this.x_Cancel.Click += new System.EventHandler(this.x_Cancel_Click);
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(15, 190);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(359, 20);
            this.m_ProgressBar.TabIndex = 13;
            // 
            // m_KeyColor
            // 
            this.m_KeyColor.AutoSize = true;
            this.m_KeyColor.Location = new System.Drawing.Point(116, 109);
            this.m_KeyColor.Name = "m_KeyColor";
            this.m_KeyColor.Size = new System.Drawing.Size(71, 17);
            this.m_KeyColor.TabIndex = 14;
            this.m_KeyColor.Text = "Key Color";
            this.m_KeyColor.UseVisualStyleBackColor = true;
            this.m_KeyColor.Visible = false;
            // 
            // x_Width
            // 
            this.x_Width.Location = new System.Drawing.Point(15, 78);
            this.x_Width.Maximum = new decimal(new int[] {
            8191,
            0,
            0,
            0});
            this.x_Width.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.x_Width.Name = "x_Width";
            this.x_Width.Size = new System.Drawing.Size(61, 20);
            this.x_Width.TabIndex = 15;
            this.x_Width.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.x_Width.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.x_Width.Value = new decimal(new int[] {
            896,
            0,
            0,
            0});
            this.x_Width.ValueChanged += new System.EventHandler(this.x_Width_ValueChanged);
            // 
            // x_Height
            // 
            this.x_Height.Location = new System.Drawing.Point(99, 78);
            this.x_Height.Maximum = new decimal(new int[] {
            8191,
            0,
            0,
            0});
            this.x_Height.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.x_Height.Name = "x_Height";
            this.x_Height.Size = new System.Drawing.Size(60, 20);
            this.x_Height.TabIndex = 16;
            this.x_Height.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.x_Height.ValueChanged += new System.EventHandler(this.x_Width_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(81, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "x";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(270, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Map ID";
            // 
            // x_MapID
            // 
            this.x_MapID.Location = new System.Drawing.Point(318, 12);
            this.x_MapID.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.x_MapID.Name = "x_MapID";
            this.x_MapID.Size = new System.Drawing.Size(56, 20);
            this.x_MapID.TabIndex = 20;
            this.x_MapID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pixelSize
            // 
            this.pixelSize.AutoSize = true;
            this.pixelSize.Location = new System.Drawing.Point(165, 82);
            this.pixelSize.Name = "pixelSize";
            this.pixelSize.Size = new System.Drawing.Size(116, 13);
            this.pixelSize.TabIndex = 21;
            this.pixelSize.Text = "Map Size: 7168 x 4096";
            // 
            // _MapList
            // 
            this._MapList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._MapList.FormattingEnabled = true;
            this._MapList.Location = new System.Drawing.Point(116, 38);
            this._MapList.Name = "_MapList";
            this._MapList.Size = new System.Drawing.Size(258, 21);
            this._MapList.TabIndex = 22;
            this._MapList.SelectedIndexChanged += new System.EventHandler(this._MapList_SelectedIndexChanged);
            // 
            // NewMap
            // 
            this.AcceptButton = this.x_MakeMap;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 250);
            this.Controls.Add(this._MapList);
            this.Controls.Add(this.pixelSize);
            this.Controls.Add(this.x_MapID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.x_Height);
            this.Controls.Add(this.x_Width);
            this.Controls.Add(this.m_KeyColor);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.x_Cancel);
            this.Controls.Add(this.x_MakeMap);
            this.Controls.Add(this.x_DungeonArea);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.x_TerrainList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.x_ProjectNameBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NewMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Project";
            this.Load += new System.EventHandler(this.NewMap_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewMap_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.x_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.x_Height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.x_MapID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
