/*
 * Compiles one map of a project on a background thread and shows its progress. On load the project
 * combo is filled with the folders under the Projects directory. Choosing a project refills the
 * map combo with that folder's subfolders, and choosing a map enables Compile. Compile looks up
 * the MapInfo whose name and ID match the two chosen folders, disables both buttons and queues the
 * work. The compiler drives the two progress bars, and Completed then turns Cancel into an enabled
 * Close button. Completed and CompileText marshal themselves onto the UI thread, so the worker may
 * call them directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Menus;
using X.Framework;
using X.Framework.Drawing;
using X.Framework.Ultima;
using X.Framework.IO;
using System.IO;

namespace X.Projects.GWP
{
    [GuidForm("1729B80B-1B71-48ab-A2CE-4BCA409485FB")]
    public class MapCompile : Form
    {
        private System.Windows.Forms.CheckBox x_RandomStatics;
        private System.Windows.Forms.Button x_Cancel;
        private System.Windows.Forms.Button x_Create;
        private ThreadProgressBar m_ProgressBar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ThreadProgressBar m_ProgressBar2;

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapCompile));
            this.x_RandomStatics = new System.Windows.Forms.CheckBox();
            this.x_Cancel = new System.Windows.Forms.Button();
            this.x_Create = new System.Windows.Forms.Button();
            this.m_ProgressBar = new X.Framework.Drawing.ThreadProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ProgressBar2 = new X.Framework.Drawing.ThreadProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.x_MapTypeList = new System.Windows.Forms.ComboBox();
            this.x_ProjectList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // x_RandomStatics
            // 
            this.x_RandomStatics.AutoSize = true;
            this.x_RandomStatics.Checked = true;
            this.x_RandomStatics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.x_RandomStatics.Location = new System.Drawing.Point(255, 67);
            this.x_RandomStatics.Name = "x_RandomStatics";
            this.x_RandomStatics.Size = new System.Drawing.Size(101, 17);
            this.x_RandomStatics.TabIndex = 24;
            this.x_RandomStatics.Text = "Random Statics";
            this.x_RandomStatics.UseVisualStyleBackColor = true;
            this.x_RandomStatics.Visible = false;
            // 
            // x_Cancel
            // 
            this.x_Cancel.Location = new System.Drawing.Point(259, 156);
            this.x_Cancel.Name = "x_Cancel";
            this.x_Cancel.Size = new System.Drawing.Size(97, 23);
            this.x_Cancel.TabIndex = 29;
            this.x_Cancel.Text = "C&ancel";
            this.x_Cancel.UseVisualStyleBackColor = true;
            this.x_Cancel.Click += new System.EventHandler(this.x_Cancel_Click);
            // 
            // x_Create
            // 
            this.x_Create.Enabled = false;
            this.x_Create.Location = new System.Drawing.Point(156, 156);
            this.x_Create.Name = "x_Create";
            this.x_Create.Size = new System.Drawing.Size(97, 23);
            this.x_Create.TabIndex = 28;
            this.x_Create.Text = "&Compile";
            this.x_Create.UseVisualStyleBackColor = true;
            this.x_Create.Click += new System.EventHandler(this.x_Create_Click);
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(12, 128);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(344, 20);
            this.m_ProgressBar.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Overall Progress";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "Compile Progress";
            // 
            // m_ProgressBar2
            // 
            this.m_ProgressBar2.Location = new System.Drawing.Point(12, 89);
            this.m_ProgressBar2.Name = "m_ProgressBar2";
            this.m_ProgressBar2.Size = new System.Drawing.Size(344, 20);
            this.m_ProgressBar2.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(21, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Map";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Project";
            // 
            // x_MapTypeList
            // 
            this.x_MapTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_MapTypeList.Enabled = false;
            this.x_MapTypeList.FormattingEnabled = true;
            this.x_MapTypeList.Location = new System.Drawing.Point(53, 39);
            this.x_MapTypeList.Name = "x_MapTypeList";
            this.x_MapTypeList.Size = new System.Drawing.Size(303, 21);
            this.x_MapTypeList.Sorted = true;
            this.x_MapTypeList.TabIndex = 35;
            this.x_MapTypeList.SelectedIndexChanged += new System.EventHandler(this.x_MapTypeList_SelectedIndexChanged);
            // 
            // x_ProjectList
            // 
            this.x_ProjectList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_ProjectList.FormattingEnabled = true;
            this.x_ProjectList.Location = new System.Drawing.Point(53, 12);
            this.x_ProjectList.Name = "x_ProjectList";
            this.x_ProjectList.Size = new System.Drawing.Size(303, 21);
            this.x_ProjectList.Sorted = true;
            this.x_ProjectList.TabIndex = 34;
            this.x_ProjectList.SelectedIndexChanged += new System.EventHandler(this.x_ProjectList_SelectedIndexChanged);
            // 
            // MapCompile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 186);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.x_MapTypeList);
            this.Controls.Add(this.x_ProjectList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_ProgressBar2);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.x_Cancel);
            this.Controls.Add(this.x_Create);
            this.Controls.Add(this.x_RandomStatics);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MapCompile";
            this.Text = "Map Compiler";
            this.Load += new System.EventHandler(this.MapCompile_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapCompile_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region MapCompile
        public MapCompile()
        {
            this.InitializeComponent();

            // Reading Handle creates the window handle here, before the form is shown.
            SystemMenu.DisableX(this.Handle);
        }
        #endregion

        #region x_Create_Click
        private void x_Create_Click(object sender, EventArgs e)
        {
            // The button is only enabled while a map is selected, and this check repeats that
            // rule.
            if (x_MapTypeList.SelectedItem != null)
            {
                FolderStruct entry = (FolderStruct)x_MapTypeList.SelectedItem;

                // Projects are folders under the Projects directory, and maps are their
                // subfolders. A map matches when its MapID text equals the subfolder name and its
                // MapName equals the project folder name.
                MapInfo map = Core.Maps.Find(delegate(MapInfo info)
                {
                    // For example, a map whose MapID is 2 and whose MapName equals the project
                    // folder's name matches the subfolder "2". The project cast relies on a
                    // project being selected, which holds because the map list is filled only from
                    // a project choice.
                    return (info.MapID.ToString() == entry.Info.Name && info.MapName == ((FolderStruct)x_ProjectList.SelectedItem).Info.Name);
                });

                Compile(map);
            }
        }
        #endregion

        #region Compile
        /// <summary>
        /// The compile runs on a thread pool thread so the form keeps responding. The progress bars
        /// and Completed are reached from that thread.
        /// </summary>
        private void Compile(MapInfo map)
        {
            // The callback captures map and the form's bars. Its state argument o is queued as
            // null and not used.
            WaitCallback callback = delegate(object o)
            {
                // The first bar is the one under "Overall Progress" and the second the one under
                // "Compile Progress".
                ThreadProgressBar[] array = new ThreadProgressBar[] { m_ProgressBar, m_ProgressBar2 };

                // Compile runs to its end on this worker thread, and Completed follows only after
                // it returns.
                Core.Compiler.Compile(array, map);

                Completed();
            };

            // Disabled before queueing so a second click cannot start another compile. Only
            // choosing a map again enables it. Cancel stays off until Completed, so the form is
            // not closed under the compile.
            this.x_Create.Enabled = false;
            this.x_Cancel.Enabled = false;

            // QueueUserWorkItem returns at once, so the click handler ends while the compile is
            // still running.
            ThreadPool.QueueUserWorkItem(callback, null);
        }
        #endregion

        #region x_Cancel_Click
        private void x_Cancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which reports the form to Core.Client.
            Close();
        }
        #endregion

        internal delegate void CompleteHandler();
        internal CompleteHandler m_Completed;

        #region Completed
        /// <summary>
        /// Called from the worker thread. Invoke re-enters this method on the UI thread and blocks
        /// until it returns. The delegate is created once and reused.
        /// </summary>
        public void Completed()
        {
            // x_Cancel was created on the form's thread, so InvokeRequired is true when the caller
            // is the worker thread.
            if (this.x_Cancel.InvokeRequired)
            {
                if (m_Completed == null)
                    m_Completed = new CompleteHandler(Completed);

                this.Invoke(m_Completed);
            }
            else
            {
                // The caption changes from Cancel to Close. The click handler stays the same and
                // still just closes the form.
                x_Cancel.Text = "Close";
                x_Cancel.Enabled = true;
            }
        }
        #endregion
        
        internal delegate void CompileProgressText(string text);
        internal CompileProgressText m_CompileText;


        #region CompileText
        /// <summary>
        /// Uses the same marshalling as Completed. label4 is the "Compile Progress" caption.
        /// </summary>
        public void CompileText(string text)
        {
            // Invoke passes text as the single argument of the cached delegate, so the call on the
            // UI thread sets the caption to the same string.
            if (this.label4.InvokeRequired)
            {
                if (m_CompileText == null)
                    m_CompileText = new CompileProgressText(CompileText);

                this.Invoke(m_CompileText, text);
            }
            else
            {
                this.label4.Text = text;
            }
        }
        #endregion

        #region MapCompile_FormClosing
        private void MapCompile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether from the Cancel/Close button or from elsewhere, so
            // Core.Client is told each time this form closes.
            Core.Client.CloseForm<MapCompile>(this);
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox x_MapTypeList;
        private System.Windows.Forms.ComboBox x_ProjectList;

        /// <summary>
        /// Wraps a folder so the combo boxes show and sort it by its name.
        /// </summary>
        internal class FolderStruct
        {
            public DirectoryInfo Info;

            public FolderStruct(DirectoryInfo info)
            {
                Info = info;
            }

            public override string ToString()
            {
                return Info.Name;
            }
        }

        #region x_ProjectList_SelectedIndexChanged
        private void x_ProjectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (x_ProjectList.SelectedItem != null)
            {
                FolderStruct entry = (FolderStruct)x_ProjectList.SelectedItem;
                
                // The map list is rebuilt for each project. It stays disabled when the project has
                // no subfolders.
                x_MapTypeList.Items.Clear();

                // GetDirectories lists only the project's direct subfolders. Each one becomes one
                // map entry, kept in name order because the combo is Sorted.
                foreach (DirectoryInfo info in entry.Info.GetDirectories())
                {
                    x_MapTypeList.Items.Add(new FolderStruct(info));
                }

                if (x_MapTypeList.Items.Count != 0)
                    x_MapTypeList.Enabled = true;
                else
                    x_MapTypeList.Enabled = false;
            }
        }
        #endregion

        #region MapCompile_Load
        private void MapCompile_Load(object sender, EventArgs e)
        {
            // GetDirectories returns full paths of the immediate subfolders. Each is wrapped so
            // the combo shows and sorts by just the folder name.
            foreach (string s in Directory.GetDirectories(Manager.GetDirectoryPath(GManagerGroup.Projects)))
            {
                DirectoryInfo info = new DirectoryInfo(s);
                x_ProjectList.Items.Add(new FolderStruct(info));
            }
        }
        #endregion

        #region x_MapTypeList_SelectedIndexChanged
        /// <summary>
        /// Compile is enabled only while a map is selected.
        /// </summary>
        private void x_MapTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, which includes the state after the list
            // is cleared for another project.
            if (x_MapTypeList.SelectedIndex >= 0)
                x_Create.Enabled = true;
            else
                x_Create.Enabled = false;
        }
        #endregion
    }
}
