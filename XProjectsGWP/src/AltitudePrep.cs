/*
 * Provides a dialog for picking a bitmap under the projects directory and running altitude-map
 * preparation on it. Three cascading combo boxes narrow the choice: Load lists the project
 * folders, a project lists its subfolders, and a subfolder lists its .bmp files. Picking a file
 * test-loads it, and Create is enabled only if the load works. Create disables the enabled
 * controls and sends the file path and progress bar to Core.Compiler.PrepAltitude on a pool
 * thread. When the work ends, Completed marshals back to the UI thread and turns Cancel into
 * Close. Closing unregisters the form from Core.Client.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using X.Framework;
using X.Framework.Drawing;
using static X.Framework.Central;

namespace X.Projects.GWP
{
    [GuidForm("91616F64-E794-4024-83F0-33A218209635")]
    public class AltitudePrep : Form
    {
        #region Subclasses
        /// <summary>
        /// Combo item for a folder. Both the project list and the map-type list hold these, and
        /// their handlers cast SelectedItem back to FolderStruct, so those lists must contain only
        /// this type.
        /// </summary>
        internal class FolderStruct
        {
            public DirectoryInfo Info;

            public FolderStruct(DirectoryInfo info)
            {
                this.Info = info;
            }

            /// <summary>
            /// ToString sets the text shown in the combo box and the order of a Sorted list, so
            /// entries show and sort by folder name.
            /// </summary>
            public override string ToString()
            {
                return Info.Name;
            }
        }

        /// <summary>
        /// Combo item for a bitmap file in the third list. Its FullName is the path the Create
        /// click passes to PrepAltitude.
        /// </summary>
        internal class FileStruct
        {
            public FileInfo Info;

            public FileStruct(FileInfo info)
            {
                this.Info = info;
            }

            /// <summary>
            /// The map list is not Sorted, so files appear in the order GetFiles returns them,
            /// shown by name.
            /// </summary>
            public override string ToString()
            {
                return Info.Name;
            }
        }
        #endregion

        #region -= Variables =-
        private IContainer components = null;
        #endregion

        /// <summary>
        /// DisableX works on the window handle, and reading Handle creates that handle if it does
        /// not exist yet.
        /// </summary>
        public AltitudePrep()
        {
            InitializeComponent();

            //-- Disable to ExitClose Button --
            System.Menus.SystemMenu.DisableX(this.Handle);
        }

        #region Button Events
        /// <summary>
        /// Does nothing unless both a project and a bitmap are selected. Only f's full path is
        /// processed. fs supplies the folder name used in the finish message.
        /// </summary>
        private void x_Create_Click(object sender, EventArgs e)
        {
            if (x_ProjectList.SelectedItem != null && x_MapsSelect.SelectedItem != null)
            {
                var fs = (FolderStruct)x_ProjectList.SelectedItem;
                var f = (FileStruct)x_MapsSelect.SelectedItem;

                foreach (Control ctrl in this.Controls)
                {
                    if (!(ctrl is ThreadProgressBar))
                    {
                        if (ctrl.Enabled == true)
                        {
                            // Only controls that were enabled get the tag, so the tag tells apart
                            // what this click disabled from what was already off. The progress bar
                            // is skipped and stays enabled while the work runs.
                            ctrl.Tag = "FLAGED";
                            ctrl.Enabled = false;
                        }
                    }
                }

                // The build runs on a pool thread so the dialog keeps painting. fs and f are read
                // from the combo boxes first, on the UI thread, because the worker must not touch
                // those controls.
                ThreadPool.QueueUserWorkItem(delegate(Object o)
                {
                    var watch = new Stopwatch();
                    watch.Start();

                    Core.Client.WriteLine("Preperating Altitude Map...");
                    
                    // PrepAltitude takes an array of progress bars, so the single bar is wrapped
                    // in a one-element array.
                    var list = new[]{ m_ProgressBar };
                    Core.Compiler.PrepAltitude(list, f.Info.FullName);

                    watch.Stop();

                    // The message names the project folder, not the bitmap. The elapsed time from
                    // the stopwatch is formatted by ReturnTimeStampInfo.
                    Core.Client.RefreshNotify(500, String.Format("Your Altitude Map has been created for {0}, it took {1}", fs.Info.Name,
                        X.Framework.Utility.ReturnTimeStampInfo(watch.Elapsed)), String.Format("{0} - New Map Creation Message", Project.ShortName), ToolTipIcon.Info);

                    // This runs on the worker thread, so Completed has to marshal itself onto the
                    // UI thread.
                    Completed();
                });                
            }    
        }

        /// <summary>
        /// Delegate type matching Completed, so Completed can be passed to Invoke.
        /// </summary>
        internal delegate void CompleteHandler();
        /// <summary>
        /// Cached instance, filled the first time Completed is called off the UI thread.
        /// </summary>
        internal CompleteHandler _Completed;
        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-enters itself through Invoke, so
        /// the else branch always runs on the UI thread.
        /// </summary>
        public void Completed()
        {
            // Invoke blocks the worker until the UI thread has run the else branch. The delegate
            // is created once and reused.
            if (x_Cancel.InvokeRequired)
            {
                if (_Completed == null) _Completed = Completed;

                this.Invoke(_Completed);
            }
            else
            {
                // Cancel is the only control re-enabled here. It becomes Close because the work is
                // finished.
                x_Cancel.Text = "Close";
                x_Cancel.Enabled = true;
            }
        }

        /// <summary>
        /// The same button serves as Cancel before a run and Close after it. Either way this.Close
        /// raises FormClosing.
        /// </summary>
        private void x_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Adds each immediate subfolder of the Projects directory. The list is Sorted, so entries
        /// order by folder name through ToString. If there are no subfolders the list stays empty
        /// and nothing further can be chosen.
        /// </summary>
        private void AltitudePrep_Load(object sender, EventArgs e)
        {
            String[] dirs = Directory.GetDirectories(X.Framework.IO.Manager.GetDirectoryPath(GManagerGroup.Projects));
            foreach (String file in dirs)
            {
                DirectoryInfo f = new DirectoryInfo(file);

                x_ProjectList.Items.Add(new FolderStruct(f));
            }
        }

        #region -= Combo Boxs =-
        /// <summary>
        /// Picking a project rebuilds the map-type list from the project's subfolders and empties
        /// the bitmap list, so an earlier bitmap choice cannot carry over to another project.
        /// </summary>
        private void x_ProjectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (x_ProjectList.SelectedItem != null)
            {
                FolderStruct fs = (FolderStruct)x_ProjectList.SelectedItem;

                x_MapTypeList.Items.Clear();
                x_MapsSelect.Items.Clear();

                foreach (var file in fs.Info.GetDirectories())
                {
                    x_MapTypeList.Items.Add(new FolderStruct(file));
                }

                // A project with no subfolders leaves the map-type list empty and disabled.
                if (x_MapTypeList.Items.Count != 0)
                    x_MapTypeList.Enabled = true;
                else
                    x_MapTypeList.Enabled = false;

                // x_MapsSelect was cleared just above, so this branch always hides it until a map
                // folder is chosen.
                if (x_MapsSelect.Items.Count != 0)
                    x_MapsSelect.Visible = true;
                else
                    x_MapsSelect.Visible = false;
            }
        }

        /// <summary>
        /// Picking a map folder replaces the bitmap list with that folder's files.
        /// </summary>
        private void x_MapTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (x_MapTypeList.SelectedItem != null)
            {
                FolderStruct fs = (FolderStruct)x_MapTypeList.SelectedItem;

                x_MapsSelect.Items.Clear();

                // Only .bmp files directly in the chosen folder are listed. Subfolders are not
                // searched.
                foreach (var file in fs.Info.GetFiles("*.bmp"))
                {
                    x_MapsSelect.Items.Add(new FileStruct(file));
                }

                if (x_MapsSelect.Items.Count != 0)
                    x_MapsSelect.Visible = true;
                else
                    x_MapsSelect.Visible = false;

            }
        }

        /// <summary>
        /// Test-loads the chosen file. Create is enabled only when the file opens as an image, and
        /// it is disabled when nothing is selected.
        /// </summary>
        private void x_MapsSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (x_MapsSelect.SelectedItem != null)
            {
                FileStruct fs = (FileStruct)x_MapsSelect.SelectedItem;

                Bitmap pic = null;
                try
                {
                    // Image.FromFile throws OutOfMemoryException when the file is not a valid
                    // image, so that exception is treated as "not a bitmap". Other exceptions are
                    // not caught.
                    pic = (Bitmap)Image.FromFile(fs.Info.FullName);
                }
                catch (OutOfMemoryException)
                {
                    pic = null;
                }

                if (pic != null)
                {
                    x_Create.Enabled = true;
                    // The image is loaded only to check it. Disposing it releases the lock that
                    // Image.FromFile keeps on the file.
                    pic.Dispose();
                }
                else
                {
                    Core.Client.WriteLine("Invalid Bitmap File...");

                    x_Create.Enabled = false;
                }
            }
            else
            {
                x_Create.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close path, including the Cancel/Close button and the Escape key through
        /// CancelButton. It removes this instance from Core.Client.
        /// </summary>
        private void AltitudePrep_FormClosing(object sender, FormClosingEventArgs e)
        {
            Core.Client.RemoveForm<AltitudePrep>(this);
        }

        #region Windows Form Designer Generated
        private System.Windows.Forms.ComboBox x_ProjectList;
        private System.Windows.Forms.ComboBox x_MapTypeList;
        private System.Windows.Forms.Button x_Create;
        private System.Windows.Forms.Button x_Cancel;
        private System.Windows.Forms.ComboBox x_MapsSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The progress bar handed to the worker, and the one control the Create click leaves
        /// enabled.
        /// </summary>
        private ThreadProgressBar m_ProgressBar;

        /// <summary>
        /// components is disposed only when it is non-null. Child controls are disposed by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting state the handlers rely on: the map-type list and Create begin
        /// disabled, and the bitmap list begins hidden. The first two lists are Sorted and the
        /// bitmap list is not. AcceptButton maps Enter to Create, and CancelButton maps Escape to
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AltitudePrep));
            this.x_ProjectList = new System.Windows.Forms.ComboBox();
            this.x_MapTypeList = new System.Windows.Forms.ComboBox();
            this.x_Create = new System.Windows.Forms.Button();
            this.x_Cancel = new System.Windows.Forms.Button();
            this.x_MapsSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ProgressBar = new ThreadProgressBar();
            this.SuspendLayout();
            // 
            // x_ProjectList
            // 
            this.x_ProjectList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_ProjectList.FormattingEnabled = true;
            this.x_ProjectList.Location = new System.Drawing.Point(52, 12);
            this.x_ProjectList.Name = "x_ProjectList";
            this.x_ProjectList.Size = new System.Drawing.Size(245, 21);
            this.x_ProjectList.Sorted = true;
            this.x_ProjectList.TabIndex = 0;
            this.x_ProjectList.SelectedIndexChanged += new System.EventHandler(this.x_ProjectList_SelectedIndexChanged);
            // 
            // x_MapTypeList
            // 
            this.x_MapTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_MapTypeList.Enabled = false;
            this.x_MapTypeList.FormattingEnabled = true;
            this.x_MapTypeList.Location = new System.Drawing.Point(52, 39);
            this.x_MapTypeList.Name = "x_MapTypeList";
            this.x_MapTypeList.Size = new System.Drawing.Size(245, 21);
            this.x_MapTypeList.Sorted = true;
            this.x_MapTypeList.TabIndex = 3;
            this.x_MapTypeList.SelectedIndexChanged += new System.EventHandler(this.x_MapTypeList_SelectedIndexChanged);
            // 
            // x_Create
            // 
            this.x_Create.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.x_Create.Enabled = false;
            this.x_Create.Location = new System.Drawing.Point(141, 119);
            this.x_Create.Name = "x_Create";
            this.x_Create.Size = new System.Drawing.Size(75, 23);
            this.x_Create.TabIndex = 4;
            this.x_Create.Text = "&Create";
            this.x_Create.UseVisualStyleBackColor = true;
            this.x_Create.Click += new System.EventHandler(this.x_Create_Click);
            // 
            // x_Cancel
            // 
            this.x_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.x_Cancel.Location = new System.Drawing.Point(222, 119);
            this.x_Cancel.Name = "x_Cancel";
            this.x_Cancel.Size = new System.Drawing.Size(75, 23);
            this.x_Cancel.TabIndex = 5;
            this.x_Cancel.Text = "C&ancel";
            this.x_Cancel.UseVisualStyleBackColor = true;
            this.x_Cancel.Click += new System.EventHandler(this.x_Cancel_Click);
            // 
            // x_MapsSelect
            // 
            this.x_MapsSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.x_MapsSelect.FormattingEnabled = true;
            this.x_MapsSelect.Location = new System.Drawing.Point(52, 66);
            this.x_MapsSelect.Name = "x_MapsSelect";
            this.x_MapsSelect.Size = new System.Drawing.Size(245, 21);
            this.x_MapsSelect.TabIndex = 6;
            this.x_MapsSelect.Visible = false;
            this.x_MapsSelect.SelectedIndexChanged += new System.EventHandler(this.x_MapsSelect_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Project";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(20, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Map";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Terrain";
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(9, 93);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(288, 20);
            this.m_ProgressBar.TabIndex = 14;
            // 
            // AltitudePrep
            // 
            this.AcceptButton = this.x_Create;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.x_Cancel;
            this.ClientSize = new System.Drawing.Size(309, 151);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.x_MapsSelect);
            this.Controls.Add(this.x_Cancel);
            this.Controls.Add(this.x_Create);
            this.Controls.Add(this.x_MapTypeList);
            this.Controls.Add(this.x_ProjectList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AltitudePrep";
            this.Text = "Altitude Preperation";
            this.Load += new System.EventHandler(this.AltitudePrep_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AltitudePrep_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
