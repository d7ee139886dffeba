/*
 * Edits a static set as a list box of StaticImport objects, with a property grid for the selected
 * one. Add and Remove change the list, Open replaces it with a file's imports, and Save wraps the
 * list in a Statics object serialized as XML to a .gss file. The list box is the only state the
 * form keeps.
 */
using System;
using System.IO;
using System.Windows.Forms;
using X.Framework;
using X.Framework.IO;
using X.Projects.GWP.Transitions;

namespace X.Projects.GWP
{
    /// <summary>
    /// The Static Set Editor: builds a static set, a list of static piece files with the chance
    /// of each, and saves it under the Statics folder for a transition's StaticSetFile.
    /// </summary>
    [GuidForm("3B22E213-08AE-4A6B-9D6A-959CB1BFD6BB")]
    public class StaticSet : Form
    {
        #region Fields
        /// <summary>
        /// Shared by the open and save dialogs, so both show only .gss files.
        /// </summary>
        private const string Filter = "GWP Static Set (*.gss)|*.gss";

        private ListBox _ImportList;
        private PropertyGrid _ImportProperty;
        private Panel _Actions;
        private Button _Add;
        private Button _Remove;
        private Button _Open;
        private Button _Save;
        #endregion

        #region Constructors
        public StaticSet()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The imports as the list shows them.
        /// </summary>
        public StaticImport[] Imports
        {
            get
            {
                // A new array on each call, in the list's display order; adding to or removing
                // from it leaves the list unchanged.
                StaticImport[] imports = new StaticImport[_ImportList.Items.Count];
                _ImportList.Items.CopyTo(imports, 0);
                return imports;
            }
        }
        #endregion

        #region Events
        private void _ImportList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which disables Remove.
            _Remove.Enabled = _ImportList.SelectedIndex > -1;
            _ImportProperty.SelectedObject = _ImportList.SelectedItem;
        }

        private void _ImportProperty_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            int index = _ImportList.SelectedIndex;
            if (index < 0)
                return;

            // Re-inserting the item redraws its text.
            object item = _ImportList.Items[index];
            _ImportList.Items.RemoveAt(index);
            _ImportList.Items.Insert(index, item);
            // Removing the item clears the selection, so it is restored here; this raises
            // SelectedIndexChanged again, which rebinds the grid to the same item.
            _ImportList.SelectedIndex = index;
        }

        private void _Add_Click(object sender, EventArgs e)
        {
            // Items.Add returns the new item's index; selecting it puts the new import in the grid
            // at once.
            _ImportList.SelectedIndex = _ImportList.Items.Add(new StaticImport());
        }

        private void _Remove_Click(object sender, EventArgs e)
        {
            // Without this check, RemoveAt(-1) would throw when nothing is selected.
            if (_ImportList.SelectedIndex > -1)
                _ImportList.Items.RemoveAt(_ImportList.SelectedIndex);

            _ImportProperty.SelectedObject = null;
        }

        private void _Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = Filter;
            open.Title = "GWP Static Set File";
            open.RestoreDirectory = true;
            // Both dialogs start in the Statics data folder; RestoreDirectory puts the process's
            // current directory back afterwards.
            open.InitialDirectory = Manager.GetDirectoryPath(GManagerGroup.Statics);

            if (open.ShowDialog() == DialogResult.OK)
            {
                Statics set = new Statics();
                set.Load(open.FileName);

                _ImportList.Items.Clear();
                // The file's imports replace the whole list, so entries that were not saved are
                // lost.
                _ImportList.Items.AddRange(set.Imports);
                _ImportProperty.SelectedObject = null;
                Text = "Static Set Editor - " + Path.GetFileName(open.FileName);
            }
        }

        private void _Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = Filter;
            save.Title = "GWP Static Set File";
            save.RestoreDirectory = true;
            save.InitialDirectory = Manager.GetDirectoryPath(GManagerGroup.Statics);

            if (save.ShowDialog() == DialogResult.OK)
            {
                Statics set = new Statics();
                // Imports copies the list in display order, so the file keeps the order shown.
                set.Imports = Imports;
                Manager.XmlSerialize(save.FileName, set);

                Text = "Static Set Editor - " + Path.GetFileName(save.FileName);
                MessageBox.Show("Static Set File " + Path.GetFileName(save.FileName) + " has saved successfully.");
            }
        }

        private void StaticSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            Core.Client.RemoveForm<StaticSet>(this);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._ImportList = new System.Windows.Forms.ListBox();
            this._ImportProperty = new System.Windows.Forms.PropertyGrid();
            this._Actions = new System.Windows.Forms.Panel();
            this._Add = new System.Windows.Forms.Button();
            this._Remove = new System.Windows.Forms.Button();
            this._Open = new System.Windows.Forms.Button();
            this._Save = new System.Windows.Forms.Button();
            this._Actions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ImportList
            // 
            this._ImportList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ImportList.IntegralHeight = false;
            this._ImportList.Name = "_ImportList";
            this._ImportList.TabIndex = 0;
            this._ImportList.SelectedIndexChanged += new System.EventHandler(this._ImportList_SelectedIndexChanged);
            // 
            // _ImportProperty
            // 
            this._ImportProperty.Dock = System.Windows.Forms.DockStyle.Right;
            this._ImportProperty.Name = "_ImportProperty";
            this._ImportProperty.Size = new System.Drawing.Size(220, 260);
            this._ImportProperty.TabIndex = 1;
            this._ImportProperty.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this._ImportProperty_PropertyValueChanged);
            // 
            // _Actions
            // 
            this._Actions.Controls.Add(this._Add);
            this._Actions.Controls.Add(this._Remove);
            this._Actions.Controls.Add(this._Open);
            this._Actions.Controls.Add(this._Save);
            this._Actions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._Actions.Name = "_Actions";
            this._Actions.Size = new System.Drawing.Size(440, 40);
            this._Actions.TabIndex = 2;
            // 
            // _Add
            // 
            this._Add.Location = new System.Drawing.Point(8, 8);
            this._Add.Name = "_Add";
            this._Add.Size = new System.Drawing.Size(75, 23);
            this._Add.TabIndex = 0;
            this._Add.Text = "&Add";
            this._Add.UseVisualStyleBackColor = true;
            this._Add.Click += new System.EventHandler(this._Add_Click);
            // 
            // _Remove
            // 
            this._Remove.Enabled = false;
            this._Remove.Location = new System.Drawing.Point(89, 8);
            this._Remove.Name = "_Remove";
            this._Remove.Size = new System.Drawing.Size(75, 23);
            this._Remove.TabIndex = 1;
            this._Remove.Text = "&Remove";
            this._Remove.UseVisualStyleBackColor = true;
            this._Remove.Click += new System.EventHandler(this._Remove_Click);
            // 
            // _Open
            // 
            this._Open.Location = new System.Drawing.Point(276, 8);
            this._Open.Name = "_Open";
            this._Open.Size = new System.Drawing.Size(75, 23);
            this._Open.TabIndex = 2;
            this._Open.Text = "&Open ...";
            this._Open.UseVisualStyleBackColor = true;
            this._Open.Click += new System.EventHandler(this._Open_Click);
            // 
            // _Save
            // 
            this._Save.Location = new System.Drawing.Point(357, 8);
            this._Save.Name = "_Save";
            this._Save.Size = new System.Drawing.Size(75, 23);
            this._Save.TabIndex = 3;
            this._Save.Text = "&Save ...";
            this._Save.UseVisualStyleBackColor = true;
            this._Save.Click += new System.EventHandler(this._Save_Click);
            // 
            // StaticSet
            // 
            this.ClientSize = new System.Drawing.Size(440, 300);
            this.Controls.Add(this._ImportList);
            this.Controls.Add(this._ImportProperty);
            this.Controls.Add(this._Actions);
            this.Name = "StaticSet";
            this.Text = "Static Set Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StaticSet_FormClosing);
            this._Actions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
