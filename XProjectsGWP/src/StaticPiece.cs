/*
 * A dialog for editing an array of StaticObject values. A list box holds the objects, and a
 * property grid edits whichever one is selected. Buttons add a default object, remove the selected
 * ones, or append objects read from .gsp XML files. The constructor copies the given array into
 * _Objects, Load fills the list from that copy, and OK rebuilds _Objects from the list in display
 * order. Callers then read the result through StaticObjects.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;

using X.Framework;
using X.Framework.IO;

using X.Projects.GWP.Transitions;

namespace X.Projects.GWP
{
    [GuidForm("12A48E7B-854C-46b9-9BCC-9B9933DE81FD")]
    public class StaticPiece : Form
    {
        private GroupBox _StaticSetsListBox;
        private GroupBox _Actions;
        private Button _OK;
        private Button _Cancel;
        private ListBox _StaticObjectList;
        private GroupBox groupBox1;
        private Button _AddStaticObject;
        private ImageList _ImageList;
        private Button _RemoveStaticObject;
        private GroupBox groupBox2;
        private PropertyGrid _StaticObjectProperty;
        private Button _Open;
        /// <summary>
        /// Holds the array that StaticObjects returns: the constructor's copy at first, then a
        /// file's statics after an open, then the rebuilt list after OK.
        /// </summary>
        private X.Projects.GWP.Transitions.StaticObject[] _Objects;
        /// <summary>
        /// Null until the first file open fills it, and not updated afterwards from the folder the
        /// user picks.
        /// </summary>
        private string _RecentDirectory;
        /// <summary>
        /// Disposes components, the container that owns _ImageList, before the base form releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region FormInitialize
        /// <summary>
        /// Remove starts disabled and is enabled only by a selection. _OK and _Cancel carry
        /// DialogResult values, so a modal caller can tell which one closed the form. Image indices
        /// 0, 5 and 8 pick add.png, delete.png and page_add.png from the keys set below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticPiece));
            this._StaticSetsListBox = new System.Windows.Forms.GroupBox();
            this._StaticObjectList = new System.Windows.Forms.ListBox();
            this._Actions = new System.Windows.Forms.GroupBox();
            this._OK = new System.Windows.Forms.Button();
            this._Cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._RemoveStaticObject = new System.Windows.Forms.Button();
            this._ImageList = new System.Windows.Forms.ImageList(this.components);
            this._AddStaticObject = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._StaticObjectProperty = new System.Windows.Forms.PropertyGrid();
            this._Open = new System.Windows.Forms.Button();
            this._StaticSetsListBox.SuspendLayout();
            this._Actions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _StaticSetsListBox
            // 
            this._StaticSetsListBox.Controls.Add(this._StaticObjectList);
            this._StaticSetsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._StaticSetsListBox.Location = new System.Drawing.Point(0, 0);
            this._StaticSetsListBox.Margin = new System.Windows.Forms.Padding(5);
            this._StaticSetsListBox.Name = "_StaticSetsListBox";
            this._StaticSetsListBox.Size = new System.Drawing.Size(232, 285);
            this._StaticSetsListBox.TabIndex = 7;
            this._StaticSetsListBox.TabStop = false;
            this._StaticSetsListBox.Text = "Static Objects";
            // 
            // _StaticObjectList
            // 
            this._StaticObjectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._StaticObjectList.FormattingEnabled = true;
            this._StaticObjectList.IntegralHeight = false;
            this._StaticObjectList.Location = new System.Drawing.Point(3, 16);
            this._StaticObjectList.Name = "_StaticObjectList";
            this._StaticObjectList.Size = new System.Drawing.Size(226, 266);
            this._StaticObjectList.TabIndex = 0;
            this._StaticObjectList.SelectedIndexChanged += new System.EventHandler(this._StaticObjectList_SelectedIndexChanged);
            // 
            // _Actions
            // 
            this._Actions.Controls.Add(this._Open);
            this._Actions.Controls.Add(this._OK);
            this._Actions.Controls.Add(this._Cancel);
            this._Actions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._Actions.Location = new System.Drawing.Point(0, 285);
            this._Actions.Name = "_Actions";
            this._Actions.Size = new System.Drawing.Size(485, 54);
            this._Actions.TabIndex = 9;
            this._Actions.TabStop = false;
            // 
            // _OK
            // 
            this._OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OK.Location = new System.Drawing.Point(317, 19);
            this._OK.Name = "_OK";
            this._OK.Size = new System.Drawing.Size(75, 23);
            this._OK.TabIndex = 1;
            this._OK.Text = "OK";
            this._OK.UseVisualStyleBackColor = true;
            this._OK.Click += new System.EventHandler(this._OK_Click);
            // 
            // _Cancel
            // 
            this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel.Location = new System.Drawing.Point(398, 19);
            this._Cancel.Name = "_Cancel";
            this._Cancel.Size = new System.Drawing.Size(75, 23);
            this._Cancel.TabIndex = 0;
            this._Cancel.Text = "Cancel";
            this._Cancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._RemoveStaticObject);
            this.groupBox1.Controls.Add(this._AddStaticObject);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Location = new System.Drawing.Point(232, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(56, 285);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Actions";
            // 
            // _RemoveStaticObject
            // 
            this._RemoveStaticObject.Enabled = false;
            this._RemoveStaticObject.ImageIndex = 5;
            this._RemoveStaticObject.ImageList = this._ImageList;
            this._RemoveStaticObject.Location = new System.Drawing.Point(5, 145);
            this._RemoveStaticObject.Name = "_RemoveStaticObject";
            this._RemoveStaticObject.Size = new System.Drawing.Size(45, 42);
            this._RemoveStaticObject.TabIndex = 1;
            this._RemoveStaticObject.UseVisualStyleBackColor = true;
            this._RemoveStaticObject.Click += new System.EventHandler(this._RemoveStaticObject_Click);
            // 
            // _ImageList
            // 
            this._ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImageList.ImageStream")));
            this._ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this._ImageList.Images.SetKeyName(0, "add.png");
            this._ImageList.Images.SetKeyName(1, "arrow_down.png");
            this._ImageList.Images.SetKeyName(2, "arrow_left.png");
            this._ImageList.Images.SetKeyName(3, "arrow_right.png");
            this._ImageList.Images.SetKeyName(4, "arrow_up.png");
            this._ImageList.Images.SetKeyName(5, "delete.png");
            this._ImageList.Images.SetKeyName(6, "disk.png");
            this._ImageList.Images.SetKeyName(7, "disk_multiple.png");
            this._ImageList.Images.SetKeyName(8, "page_add.png");
            // 
            // _AddStaticObject
            // 
            this._AddStaticObject.ImageIndex = 0;
            this._AddStaticObject.ImageList = this._ImageList;
            this._AddStaticObject.Location = new System.Drawing.Point(5, 70);
            this._AddStaticObject.Name = "_AddStaticObject";
            this._AddStaticObject.Size = new System.Drawing.Size(45, 42);
            this._AddStaticObject.TabIndex = 0;
            this._AddStaticObject.UseVisualStyleBackColor = true;
            this._AddStaticObject.Click += new System.EventHandler(this._AddStaticObject_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._StaticObjectProperty);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox2.Location = new System.Drawing.Point(288, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(197, 285);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Properties";
            // 
            // _StaticObjectProperty
            // 
            this._StaticObjectProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this._StaticObjectProperty.Location = new System.Drawing.Point(3, 16);
            this._StaticObjectProperty.Name = "_StaticObjectProperty";
            this._StaticObjectProperty.Size = new System.Drawing.Size(191, 266);
            this._StaticObjectProperty.TabIndex = 0;
            this._StaticObjectProperty.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this._StaticObjectProperty_PropertyValueChanged);
            // 
            // _Open
            // 
            this._Open.ImageIndex = 8;
            this._Open.ImageList = this._ImageList;
            this._Open.Location = new System.Drawing.Point(12, 16);
            this._Open.Name = "_Open";
            this._Open.Size = new System.Drawing.Size(120, 29);
            this._Open.TabIndex = 2;
            this._Open.Text = "Add from File";
            this._Open.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._Open.UseVisualStyleBackColor = true;
            this._Open.Click += new System.EventHandler(this._Open_Click);
            // 
            // StaticPiece
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 339);
            this.Controls.Add(this._StaticSetsListBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._Actions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StaticPiece";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Static List Property";
            this.Load += new System.EventHandler(this.StaticProp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StaticPiece_FormClosing);
            this._StaticSetsListBox.ResumeLayout(false);
            this._Actions.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Returns _Objects itself rather than a copy, so its contents depend on whether OK or a
        /// file open ran last.
        /// </summary>
        public X.Projects.GWP.Transitions.StaticObject[] StaticObjects
        {
            get { return _Objects; }
        }

        private System.ComponentModel.IContainer components = null;
    
        public StaticPiece(X.Projects.GWP.Transitions.StaticObject[] objects)
        {
            InitializeComponent();

            // A null argument becomes an empty array, so Load and OK can always read Length.
            if (objects == null) objects = new X.Projects.GWP.Transitions.StaticObject[0];

            // A copy, so that OK never clears the caller's own array.
            _Objects = (X.Projects.GWP.Transitions.StaticObject[])objects.Clone();
        }

        private void _StaticObjectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_StaticObjectList.SelectedIndex > -1)
            {
                _RemoveStaticObject.Enabled = true;
                // The grid edits the very instance stored in the list.
                _StaticObjectProperty.SelectedObject = _StaticObjectList.SelectedItem;
            }
            else
            {
                // With nothing selected, the grid keeps showing the last object; only removal
                // clears it.
                _RemoveStaticObject.Enabled = false;
            }
        }

        private void StaticProp_Load(object sender, EventArgs e)
        {
            if (_StaticObjectList.SelectedIndex > -1) _RemoveStaticObject.Enabled = true;

            // Clone copies only references, so these items are the caller's own objects, and grid
            // edits change them even if the dialog is cancelled.
            for (int a = 0; a < _Objects.Length; a++) _StaticObjectList.Items.Add(_Objects[a]);
        }
          
        /// <summary>
        /// The new object is appended but not selected, so the grid still shows the previous
        /// selection.
        /// </summary>
        private void _AddStaticObject_Click(object sender, EventArgs e)
        {
            _StaticObjectList.Items.Add(new X.Projects.GWP.Transitions.StaticObject());
        }

        private void _RemoveStaticObject_Click(object sender, EventArgs e)
        {
            if (_StaticObjectList.SelectedIndex > -1)
            {
                // Selected items are collected first and removed afterwards, because removing
                // while walking the list shifts the indices still to be visited.
                List<X.Projects.GWP.Transitions.StaticObject> cKeepStaticObjectSelected = new List<X.Projects.GWP.Transitions.StaticObject>();

                for (int a = 0; a < _StaticObjectList.Items.Count; a++)
                {
                    if (_StaticObjectList.GetSelected(a))
                    {
                        cKeepStaticObjectSelected.Add((X.Projects.GWP.Transitions.StaticObject)_StaticObjectList.Items[a]);
                    }
                }

                for (int a = 0; a < cKeepStaticObjectSelected.Count; a++) _StaticObjectList.Items.Remove(cKeepStaticObjectSelected[a]);

                // The grid is cleared so it never keeps showing an object that is no longer in the
                // list.
                _StaticObjectProperty.SelectedObject = null;
            }
        }

        private void _OK_Click(object sender, EventArgs e)
        {
            // Every element of the array held now is set to null; until a file is opened, that is
            // the copy of the array the caller passed in.
            Array.Clear(_Objects, 0, _Objects.Length);

            // An empty list gives zero-length arrays here, so StaticObjects never returns null
            // after OK.
            X.Projects.GWP.Transitions.StaticObject[] cObjects = new X.Projects.GWP.Transitions.StaticObject[_StaticObjectList.Items.Count];
            // A fresh array is built, so StaticObjects returns the list's contents in display
            // order and never the caller's array.
            _Objects = new X.Projects.GWP.Transitions.StaticObject[cObjects.Length];

            for (int a = 0; a < _StaticObjectList.Items.Count; a++) cObjects[a] = (X.Projects.GWP.Transitions.StaticObject)_StaticObjectList.Items[a];

            // cObjects and _Objects have equal length, so this copies every list item in order.
            Array.Copy(cObjects, 0, _Objects, 0, cObjects.Length);
        }

        /// <summary>
        /// The cast holds because the grid's object is only ever set from a list item.
        /// </summary>
        private void _StaticObjectProperty_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (_StaticObjectList.SelectedIndex > -1)
            {
                X.Projects.GWP.Transitions.StaticObject cObject = (X.Projects.GWP.Transitions.StaticObject)_StaticObjectProperty.SelectedObject;

                int cSelectedIndex = _StaticObjectList.SelectedIndex;
                // The item is removed and re-inserted at the same index so the list box redraws
                // its text after a property edit. Restoring the index re-fires
                // SelectedIndexChanged, which points the grid at the same object again.
                _StaticObjectList.Items.RemoveAt(cSelectedIndex);
                _StaticObjectList.Items.Insert(cSelectedIndex, cObject);
                _StaticObjectList.SelectedIndex = cSelectedIndex;
            }
        }

        /// <summary>
        /// Runs on every close, whether from OK, Cancel or the window's close box, and hands this
        /// form to Core.Client.RemoveForm.
        /// </summary>
        private void StaticPiece_FormClosing(object sender, FormClosingEventArgs e)
        {
            Core.Client.RemoveForm<StaticPiece>(this);
        }

        private void _Open_Click(object sender, EventArgs e)
        {
            // The directory is looked up only on the first open.
            if (_RecentDirectory == null) _RecentDirectory = X.Framework.IO.Manager.GetDirectoryPath(GManagerGroup.Statics);

            OpenFileDialog cOpenFile = new OpenFileDialog();
            // Multiselect allows several files to be opened in one pass. RestoreDirectory puts the
            // process's current directory back once the dialog closes.
            cOpenFile.Filter = "GWP Static Piece (*.gsp) | *.gsp";
            cOpenFile.Title = "GWP Static Piece File";
            cOpenFile.RestoreDirectory = true;
            cOpenFile.Multiselect = true;
            cOpenFile.InitialDirectory = _RecentDirectory;

            if (cOpenFile.ShowDialog() == DialogResult.OK)
            {
                string[] cFileNames = cOpenFile.FileNames;
                
                for (int a = 0; a < cFileNames.Length; a++)
                {
                    string cFilename = cFileNames[a];

                    // Each file is read as XML into a StaticData. For example, two files holding 3
                    // and 2 statics add 5 items to the list, while _Objects ends up as the second
                    // file's 2.
                    X.Projects.GWP.Transitions.StaticData cStaticData = X.Framework.IO.Manager.XmlDeserialize<X.Projects.GWP.Transitions.StaticData>(cFilename);
                    // Each chosen file replaces _Objects with its own statics, while the list
                    // collects items from every file.
                    _Objects = cStaticData.Statics;

                    for (int b = 0; b < _Objects.Length; b++) _StaticObjectList.Items.Add(_Objects[b]);

                    // New items are not selected, so this enables Remove only if an earlier
                    // selection is still in place.
                    if (_StaticObjectList.SelectedIndex > -1) _RemoveStaticObject.Enabled = true;
                }
            }

            // The dialog is disposed whether or not the user confirmed.
            cOpenFile.Dispose();
        }
    }
}
