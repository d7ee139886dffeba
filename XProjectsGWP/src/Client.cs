/*
 * The program's main MDI window, which hosts tool forms, keeps an HTML log in an embedded browser,
 * shows tray balloon notices and wires the menus to editors, folders and web pages. Tool forms
 * enter through AddMdi, which keys each form by the GUID on its class's GuidFormAttribute so only
 * one of each type is open; FindForm, RemoveForm and CloseForm use the same key. Write and
 * WriteLine format text and pass it to WriteLog, which marshals onto the logger's thread when
 * needed. Client_Load must run first to build the logger document and the Folders menu. Exit
 * releases the tray icon and raises Central.DoKill.
 */
#region Import Directive

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;

using X.Framework;
using X.Framework.IO;
using X.Projects.GWP.Properties;
using X.Projects.GWP.Transitions;

#endregion

namespace X.Projects.GWP
{
    public partial class Client : Form
    {
        #region Declarations

        /// <summary>
        /// Matches RefreshNotify so that method can pass itself to Invoke when called from a worker
        /// thread.
        /// </summary>
        internal delegate void DelRefreshNotify(int timeout, string text, string title, ToolTipIcon ico);
        /// <summary>
        /// Matches WriteLog so it can re-enter itself on the logger's thread.
        /// </summary>
        public delegate void LoggerThreadHandler(string write);

        /// <summary>
        /// Created on the first cross-thread RefreshNotify call and reused for every later one.
        /// </summary>
        internal DelRefreshNotify _RefreshNotify;
        private LoggerThreadHandler _LoggerHandle;
        /// <summary>
        /// Start folder for the static piece save dialog; filled once from the Statics manager
        /// directory and not changed afterwards.
        /// </summary>
        private string _RecentDirectory;

        /// <summary>
        /// Open tool forms keyed by their class's GUID, one entry per form type; an entry stays
        /// until RemoveForm or CloseForm is called for that form.
        /// </summary>
        private Dictionary<System.Guid, Form> _Forms = new Dictionary<System.Guid, Form>();

        // Notify Window Declarations
        private bool ToolNotifyShowing = false;
        /// <summary>
        /// While true, a new balloon replaces one already showing; clicking any balloon sets it
        /// false for the rest of the session, after which a balloon only shows when none is up.
        /// </summary>
        private bool DoShowOngoing = true;

        #endregion

        #region Initialization

        public Client()
        {
            // Builds the menus, status strip, logger panel, one-second timer and tray icon, and
            // hooks their events to the handlers below.
            InitializeComponent();
        }

        /// <summary>
        /// Also handles the tray menu's Quit item, which the designer wires to this method.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Exit();
        }

        /// <summary>
        /// Closing the window takes the same path as the Exit menu item.
        /// </summary>
        private void Client_FormClosing(object sender, FormClosingEventArgs e)
        {
            Exit();
        }

        private void Exit()
        {
            // Release Sources
            if (_NotifyIcon != null)
            {
                // Nulling it makes the later Dispose(bool) call skip the icon, so it is disposed
                // only once.
                _NotifyIcon.Dispose();
                _NotifyIcon = null;
            }

            // Closes Thread
            Central.DoKill = true;
        }

        /// <summary>
        /// Runs whenever the active child changes; the arranging items and their separator follow
        /// whether any children exist at that moment.
        /// </summary>
        private void Client_MdiChildActivate(object sender, EventArgs e)
        {
            if (this.MdiChildren.Length > 0)
            {
                toolStripSeparator2.Visible = true;

                cascadeToolStripMenuItem.Enabled = true;
                tileHorizontallyToolStripMenuItem.Enabled = true;
                tileVerticallyToolStripMenuItem.Enabled = true;
                arrangeIconsToolStripMenuItem.Enabled = true;
            }
            else
            {
                toolStripSeparator2.Visible = false;

                cascadeToolStripMenuItem.Enabled = false;
                tileHorizontallyToolStripMenuItem.Enabled = false;
                tileVerticallyToolStripMenuItem.Enabled = false;
                arrangeIconsToolStripMenuItem.Enabled = false;
            }
        }

        #endregion

        #region Child Form Control

        /// <summary>
        /// Hides every child without closing it, so their _Forms entries stay and EnableChildForms
        /// can show the same instances again.
        /// </summary>
        public void DisableChildForms()
        {
            projectToolStripMenuItem.Enabled = false;
            fileToolStripMenuItem.Enabled = false;
            windowToolStripMenuItem.Enabled = false;

            cascadeToolStripMenuItem.Enabled = false;
            tileHorizontallyToolStripMenuItem.Enabled = false;
            tileVerticallyToolStripMenuItem.Enabled = false;
            arrangeIconsToolStripMenuItem.Enabled = false;

            foreach (Form f in this.MdiChildren)
            {
                if (f != null)
                    f.Visible = false;
            }
        }

        /// <summary>
        /// Enables the arranging items without checking the child count; the next MdiChildActivate
        /// sets them by the count again.
        /// </summary>
        public void EnableChildForms()
        {
            projectToolStripMenuItem.Enabled = true;
            fileToolStripMenuItem.Enabled = true;
            windowToolStripMenuItem.Enabled = true;

            cascadeToolStripMenuItem.Enabled = true;
            tileHorizontallyToolStripMenuItem.Enabled = true;
            tileVerticallyToolStripMenuItem.Enabled = true;
            arrangeIconsToolStripMenuItem.Enabled = true;

            foreach (Form f in this.MdiChildren)
            {
                if (f != null)
                    f.Visible = true;
            }
        }

        /// <summary>
        /// Adds a MDI (Mulit-Document Interface) Form to the Client inheriting from parent Form.
        /// </summary>
        /// <typeparam name="T">Type of Form</typeparam>
        /// <param name="t">Form to insert</param>
        public void AddMdi<T>(T t) where T : Form
        {
            // A null form is ignored.
            if (t == null) return;

            // Empty when the class has no GuidFormAttribute or its attribute holds an empty GUID.
            Guid guid = this.GetGuid(t);

            // Only an attributed type not yet open is shown and registered; in every other case
            // the passed instance is closed. Example: choosing Color Editor twice makes a second
            // ColorEditor with the same GUID, so the first gets focus and the second is closed
            // without showing.
            if (!_Forms.ContainsKey(guid) && guid != Guid.Empty)
            {
                this.IsMdiContainer = true;
                t.MdiParent = this;
                t.Show();

                _Forms[guid] = t;
            }
            else
            {
                if (_Forms.ContainsKey(guid))
                    _Forms[guid].Focus();

                t.Close();
                // Clears only the local parameter; the caller's reference is unaffected.
                t = null;
            }
        }

        /// <summary>
        /// Gets GUID ID from specified object using GuidFormAttribute
        /// </summary>
        /// <param name="type">Type of object</param>
        /// <returns></returns>
        public Guid GetGuid(Form type)
        {
            // Inherit is false, so a subclass needs its own attribute; one on a base class is not
            // found.
            object[] Decorations = type.GetType().GetCustomAttributes(typeof(GuidFormAttribute), false);

            if (Decorations.Length > 0)
            {
                GuidFormAttribute a = (GuidFormAttribute)Decorations[0];

                if (a.Guid != Guid.Empty)
                {
                    return a.Guid;
                }
            }

            // Else
            return Guid.Empty;
        }

        /// <summary>
        /// Finds a specific form within the current Form Dictionary
        /// </summary>
        /// <typeparam name="T">Type of Return</typeparam>
        /// <returns></returns>
        public T FindForm<T>() where T : Form
        {
            // Reads the attribute from T itself rather than from an instance, so T must be the
            // class carrying the attribute.
            Type typeT = typeof(T);
            object[] Decorations = typeT.GetCustomAttributes(typeof(GuidFormAttribute), false);

            if (Decorations.Length > 0)
            {
                GuidFormAttribute a = (GuidFormAttribute)Decorations[0];

                if (a.Guid != Guid.Empty && _Forms.ContainsKey(a.Guid))
                {
                    // Returns null when T has no attribute, its GUID is empty, or no form of that
                    // type is registered.
                    return (T)_Forms[a.Guid];
                }
            }

            // Else
            return null;
        }

        /// <summary>
        /// Removes from internal list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        public void RemoveForm<T>(T t) where T : Form
        {
            // A form without a GUID, or one not registered, leaves the dictionary unchanged.
            Guid guid = this.GetGuid(t);

            if (guid != Guid.Empty && _Forms.ContainsKey(guid))
                _Forms.Remove(guid);
        }

        /// <summary>
        /// Removes from internal list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        public void CloseForm<T>(T t) where T : Form
        {
            // Only drops the registry entry; the form is neither closed nor disposed here, and the
            // null assignment touches only the local parameter.
            RemoveForm(t);
            t = null;
        }

        #endregion

        #region Program Entry Logger Form

        /// <summary>
        /// Write to Application's Logger without ending in a new line
        /// </summary>
        /// <param name="entry">Entry</param>
        public void Write(string entry)
        {
            // The entry still goes through string.Format, so a literal brace must be doubled or
            // Format throws a FormatException.
            Write(entry, new object[0]);
        }

        /// <summary>
        /// Write to Application's Logger formatted without ending in a new line
        /// </summary>
        /// <param name="entry">Entry to format</param>
        /// <param name="args">Arguments to Format Entry with</param>
        public void Write(string entry, params object[] args)
        {
            WriteLog(string.Format(entry, args));
        }

        /// <summary>
        /// Write to Application's Logger representing a new line
        /// </summary>
        public void WriteLine()
        {
            WriteLine("");
        }

        /// <summary>
        /// Write to Application's Logger ending in a new line
        /// </summary>
        /// <param name="entry">Entry</param>
        public void WriteLine(string entry)
        {
            WriteLine(entry, new object[0]);
        }

        /// <summary>
        /// Write to Application's Logger formatted ending in a new line
        /// </summary>
        /// <param name="entry">Entry to Format</param>
        /// <param name="args">Arguments to Format Entry with</param>
        public void WriteLine(string entry, params object[] args)
        {
            // The log is HTML, so a line break is the markup tag; any markup inside the entry is
            // rendered, not shown as text.
            WriteLog(string.Format(entry, args) + "<br />");
        }

        /// <summary>
        /// Writes to the Logger. Invokes if cross-threaded
        /// </summary>
        /// <param name="write">Text To Write</param>
        private void WriteLog(string write)
        {
            // On another thread Invoke blocks the caller until WriteLog has run on the logger's
            // thread.
            if (_Logger.InvokeRequired)
            {
                if (this._LoggerHandle == null)
                    this._LoggerHandle = new LoggerThreadHandler(this.WriteLog);

                _Logger.Invoke(_LoggerHandle, new object[] { write });
            }
            else
            {
                // Appends to the body written from LoggerTemplate in Client_Load, so the logger
                // needs that document in place before any write.
                _Logger.Document.Body.InnerHtml += write;

                // Go to Bottom of Logger
                _Logger.Document.Window.ScrollTo(0, int.MaxValue);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event Initialization for Load
        /// </summary>
        private void Client_Load(object sender, EventArgs e)
        {
            // The CSS entry is added before the logger template is parsed below.
            XTemplate.AddEntry("CSS", Resources.GWPcss);

            // Initializes Logger's Logging Engine
            _Logger.AllowNavigation = true;
            // Navigation is allowed only long enough to load a blank page so a document exists to
            // write into, then switched off so the logger stays on this document.
            _Logger.Navigate("about:blank");
            _Logger.Document.Write(XTemplate.Parse(Resources.LoggerTemplate));
            _Logger.AllowNavigation = false;

            // Keep Window Listening
            Application.DoEvents();

            // Updates Status Bar
            _Version.Text = Central.Version.FullVersionInfo;
            // Set once here so the label is filled before the timer's first tick.
            _Date.Text = DateTime.Now.ToString();

            this.WriteLine(" *** Genesis World Project *** ");
            this.WriteLine("==================================");
            this.WriteLine();

            // Adds one Folders item per group with DisplayInMenu; the group goes in Tag for
            // OpenFolder, and the name drops spaces, so a folder "My Maps" gives "_MyMaps".
            foreach(ManagerGroup g in Manager.GetManagerGroups())
            {
                if (!g.DisplayInMenu) continue;

                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = g.FolderName;
                item.Tag = g;
                item.Image = null;
                item.Name = "_" + g.FolderName.Replace(" ", "");
                item.Click += this.OpenFolder;
                foldersToolStripMenuItem.DropDownItems.Add(item);
            }

        }

        /// <summary>
        /// Event if Folder from Tool Menu is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenFolder(object sender, EventArgs e)
        {
            // Only the Folders items are wired to this handler, so the sender is always one of
            // them and its Tag a ManagerGroup.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            Manager.OpenWebBrowser(Manager.GetDirectoryPath((ManagerGroup)tsmi.Tag));
        }

        /// <summary>
        /// Event is Update Date Timer Timeout (Tick)
        /// </summary>
        private void _UpdateDateTimer_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms, keeping the clock label current to the second.
            _Date.Text = DateTime.Now.ToString();
        }

        #endregion

        #region Notify Window Handling

        /// <summary>
        /// Pushes a new message to the NotifyIcon for an Event
        /// </summary>
        /// <param name="timeout">Time to Show Tip</param>
        /// <param name="text">Text of Tip Content</param>
        /// <param name="title">Text of Tip Title</param>
        /// <param name="ico">Icon of Tip</param>
        public void RefreshNotify(int timeout, string text, string title, ToolTipIcon ico)
        {
            // Marshals onto the UI thread the same way WriteLog does.
            if (this.InvokeRequired)
            {
                if (_RefreshNotify == null)
                    _RefreshNotify = new DelRefreshNotify(RefreshNotify);

                this.Invoke(_RefreshNotify,
                    new object[] { timeout, text, title, ico });
            }
            else
            {
                // Example: a balloon is up and none has been clicked yet, so DoShowOngoing is true
                // and the new one replaces it; after a click the same call is dropped, not queued.
                if (!ToolNotifyShowing || DoShowOngoing)
                {
                    // ShowBalloonTip takes the title before the text, the reverse of this method's
                    // parameter order.
                    _NotifyIcon.ShowBalloonTip(timeout, title, text, ico);
                }
            }
        }

        private void _NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // Never set back to true, so from here on showing balloons are not replaced.
            DoShowOngoing = false;
        }

        private void _NotifyIcon_Click(object sender, EventArgs e)
        {
            // Clicking the tray icon also counts as no balloon showing.
            ToolNotifyShowing = false;
        }

        private void _NotifyIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            ToolNotifyShowing = false;
        }

        private void _NotifyIcon_BalloonTipShown(object sender, EventArgs e)
        {
            ToolNotifyShowing = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _NotifyIcon != null)
            {
                // Destroy Notify Icon
                _NotifyIcon.Dispose();
                _NotifyIcon = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Tool Strip Control

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click builds a new instance; AddMdi closes it again if a NewMap is already
            // open.
            this.AddMdi(new NewMap());
        }

        private void altitudePrepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddMdi(new AltitudePrep());
        }

        private void colorEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddMdi(new ColorEditor());
        }

        private void Client_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window so only the tray icon remains; double-clicking the icon
            // restores it.
            if (WindowState == FormWindowState.Minimized)
                this.Hide();
        }

        private void _NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            this.Show();
            // Always restores to maximized, whatever size the window had before.
            this.WindowState = FormWindowState.Maximized;
        }

        private void aboutGWPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal; the using block disposes the dialog once it closes.
            using (AboutGWP about = new AboutGWP())
            {
                about.ShowDialog();
            }
        }

        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void tileHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void tileVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void pelmevioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens an outside web page; nothing is added to the client.
            Manager.OpenWebBrowser("http://uo.shard-two.example");
        }

        private void convertUOLTransitionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Genesis will now Convert UOL Transitions to Genesis' new Transition Format. " + 
                "Please wait for this to be completed...");
            WriteLine("Converting UOL to Genesis Transitions...");
        }

        private void compileMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddMdi(new MapCompile());
        }

        private void staticSetEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddMdi(new StaticSet());
        }

        private void staticPieceEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The statics directory is looked up once and kept for later saves.
            if (_RecentDirectory == null)
                _RecentDirectory = Manager.GetDirectoryPath(GManagerGroup.Statics);

            StaticData data = new StaticData();
            // The editor always starts from the pieces of a new, empty StaticData.
            StaticPiece editor = new StaticPiece(data.Statics);

            // After an accepted edit and a successful save the handler calls itself to open a
            // fresh editor, so the loop ends only when the user cancels either dialog; each round
            // nests a call, and each editor is disposed as its call returns.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                data.Statics = editor.StaticObjects;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "GWP Static Piece (*.gsp) | *.gsp";
                saveDialog.Title = "GWP Static Piece File";
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = _RecentDirectory;

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // Written as XML to the chosen .gsp path, replacing the edited pieces in data
                    // first.
                    Manager.XmlSerialize(saveDialog.FileName, data);
                    MessageBox.Show("Static Piece File " + Path.GetFileName(saveDialog.FileName) + " has saved successfully.");
                    staticPieceEditorToolStripMenuItem_Click(sender, e);
                }
                saveDialog.Dispose();
            }
            editor.Dispose();
        }

        private void genesisWorldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Manager.OpenWebBrowser("http://www.mapmaker.example");
        }

        private void fensazoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Manager.OpenWebBrowser("http://www.shard-one.example");
        }

        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Manager.OpenWebBrowser("http://www.mapmaker.example/donate.php");
        }

        private void checkUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A result of 1 means an update is ready; any other value shows the no-update message.
            if (Central.RunPatch(true) == 1)
            {
                // Starts Updater.exe from the application folder, passing the project's short name
                // and full name, each quoted so spaces survive.
                Process.Start(
                    System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.exe"),
                    string.Format("\"{0}\" \"{1}\"", Central.Project.ShortName, Central.Project.Name));
                // The updater ends GWP by its process name, which Mono reports as its own, so
                // GWP ends itself as well.
                Exit();
            }
            else
                MessageBox.Show("There are currently no updates right now.");
        }

        #endregion
    }
}
