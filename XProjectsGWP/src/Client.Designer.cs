namespace X.Projects.GWP
{
    partial class Client
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Client));
            this._StatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this._Status = new System.Windows.Forms.ToolStripStatusLabel();
            this._Date = new System.Windows.Forms.ToolStripStatusLabel();
            this._Version = new System.Windows.Forms.ToolStripStatusLabel();
            this._MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.altitudePrepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compileMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.worldViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.colorEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staticEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staticSetEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staticPieceEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staticBuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transitionEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertUOLTransitionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.donateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.checkUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.genesisWorldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fensazoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pelmevioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutGWPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this._LoggerPanel = new System.Windows.Forms.Panel();
            this._Logger = new System.Windows.Forms.WebBrowser();
            this._UpdateDateTimer = new System.Windows.Forms.Timer(this.components);
            this._NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this._NotifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._StatusStrip.SuspendLayout();
            this._MainMenu.SuspendLayout();
            this._LoggerPanel.SuspendLayout();
            this._NotifyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _StatusStrip
            // 
            this._StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this._Status,
            this._Date,
            this._Version});
            this._StatusStrip.Location = new System.Drawing.Point(0, 540);
            this._StatusStrip.Name = "_StatusStrip";
            this._StatusStrip.Size = new System.Drawing.Size(784, 24);
            this._StatusStrip.TabIndex = 0;
            this._StatusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(43, 19);
            this.toolStripStatusLabel1.Text = "Status";
            // 
            // _Status
            // 
            this._Status.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this._Status.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this._Status.Name = "_Status";
            this._Status.Size = new System.Drawing.Size(555, 19);
            this._Status.Spring = true;
            this._Status.Text = "Status Text";
            this._Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _Date
            // 
            this._Date.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this._Date.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this._Date.Name = "_Date";
            this._Date.Size = new System.Drawing.Size(124, 19);
            this._Date.Text = "00/00/00 00:00:00 AM";
            // 
            // _Version
            // 
            this._Version.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this._Version.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this._Version.Name = "_Version";
            this._Version.Size = new System.Drawing.Size(47, 19);
            this._Version.Text = "v1.0.0a";
            // 
            // _MainMenu
            // 
            this._MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this._MainMenu.Location = new System.Drawing.Point(0, 0);
            this._MainMenu.MdiWindowListItem = this.windowToolStripMenuItem;
            this._MainMenu.Name = "_MainMenu";
            this._MainMenu.Size = new System.Drawing.Size(784, 24);
            this._MainMenu.TabIndex = 2;
            this._MainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.map_add;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.newToolStripMenuItem.Text = "New Map ...";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.door;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.ShowShortcutKeys = false;
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.altitudePrepToolStripMenuItem,
            this.compileMapToolStripMenuItem,
            this.worldViewerToolStripMenuItem,
            this.toolStripSeparator5,
            this.colorEditorToolStripMenuItem,
            this.staticEditorToolStripMenuItem,
            this.transitionEditorToolStripMenuItem,
            this.toolStripSeparator3,
            this.preferencesToolStripMenuItem});
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.projectToolStripMenuItem.Text = "Project";
            // 
            // altitudePrepToolStripMenuItem
            // 
            this.altitudePrepToolStripMenuItem.Enabled = false;
            this.altitudePrepToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.map_go;
            this.altitudePrepToolStripMenuItem.Name = "altitudePrepToolStripMenuItem";
            this.altitudePrepToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.altitudePrepToolStripMenuItem.Text = "Altitude Prep ...";
            this.altitudePrepToolStripMenuItem.Visible = false;
            this.altitudePrepToolStripMenuItem.Click += new System.EventHandler(this.altitudePrepToolStripMenuItem_Click);
            // 
            // compileMapToolStripMenuItem
            // 
            this.compileMapToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.building;
            this.compileMapToolStripMenuItem.Name = "compileMapToolStripMenuItem";
            this.compileMapToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.compileMapToolStripMenuItem.Text = "Compile Map ...";
            this.compileMapToolStripMenuItem.Click += new System.EventHandler(this.compileMapToolStripMenuItem_Click);
            // 
            // worldViewerToolStripMenuItem
            // 
            this.worldViewerToolStripMenuItem.Enabled = false;
            this.worldViewerToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.world;
            this.worldViewerToolStripMenuItem.Name = "worldViewerToolStripMenuItem";
            this.worldViewerToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.worldViewerToolStripMenuItem.Text = "View Map ...";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(170, 6);
            // 
            // colorEditorToolStripMenuItem
            // 
            this.colorEditorToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.color_wheel;
            this.colorEditorToolStripMenuItem.Name = "colorEditorToolStripMenuItem";
            this.colorEditorToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.colorEditorToolStripMenuItem.Text = "Color Editor ...";
            this.colorEditorToolStripMenuItem.Click += new System.EventHandler(this.colorEditorToolStripMenuItem_Click);
            // 
            // staticEditorToolStripMenuItem
            // 
            this.staticEditorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.staticSetEditorToolStripMenuItem,
            this.staticPieceEditorToolStripMenuItem,
            this.staticBuilderToolStripMenuItem});
            this.staticEditorToolStripMenuItem.Name = "staticEditorToolStripMenuItem";
            this.staticEditorToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.staticEditorToolStripMenuItem.Text = "Static Editors ...";
            // 
            // staticSetEditorToolStripMenuItem
            // 
            this.staticSetEditorToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.wrench;
            this.staticSetEditorToolStripMenuItem.Name = "staticSetEditorToolStripMenuItem";
            this.staticSetEditorToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.staticSetEditorToolStripMenuItem.Text = "Static Set Editor ...";
            this.staticSetEditorToolStripMenuItem.Click += new System.EventHandler(this.staticSetEditorToolStripMenuItem_Click);
            // 
            // staticPieceEditorToolStripMenuItem
            // 
            this.staticPieceEditorToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.bricks;
            this.staticPieceEditorToolStripMenuItem.Name = "staticPieceEditorToolStripMenuItem";
            this.staticPieceEditorToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.staticPieceEditorToolStripMenuItem.Text = "Static Piece Editor ...";
            this.staticPieceEditorToolStripMenuItem.Click += new System.EventHandler(this.staticPieceEditorToolStripMenuItem_Click);
            // 
            // staticBuilderToolStripMenuItem
            // 
            this.staticBuilderToolStripMenuItem.Enabled = false;
            this.staticBuilderToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.building;
            this.staticBuilderToolStripMenuItem.Name = "staticBuilderToolStripMenuItem";
            this.staticBuilderToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.staticBuilderToolStripMenuItem.Text = "Static Builder ...";
            // 
            // transitionEditorToolStripMenuItem
            // 
            this.transitionEditorToolStripMenuItem.Enabled = false;
            this.transitionEditorToolStripMenuItem.Image = global::X.Projects.GWP.Properties.Resources.application_view_tile;
            this.transitionEditorToolStripMenuItem.Name = "transitionEditorToolStripMenuItem";
            this.transitionEditorToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.transitionEditorToolStripMenuItem.Text = "Transition Editor ...";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(170, 6);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertUOLTransitionsToolStripMenuItem});
            this.preferencesToolStripMenuItem.Enabled = false;
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences ...";
            // 
            // convertUOLTransitionsToolStripMenuItem
            // 
            this.convertUOLTransitionsToolStripMenuItem.Name = "convertUOLTransitionsToolStripMenuItem";
            this.convertUOLTransitionsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.convertUOLTransitionsToolStripMenuItem.Text = "Convet UOL Transitions";
            this.convertUOLTransitionsToolStripMenuItem.Visible = false;
            this.convertUOLTransitionsToolStripMenuItem.Click += new System.EventHandler(this.convertUOLTransitionsToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.foldersToolStripMenuItem,
            this.toolStripSeparator2,
            this.cascadeToolStripMenuItem,
            this.tileHorizontallyToolStripMenuItem,
            this.tileVerticallyToolStripMenuItem,
            this.arrangeIconsToolStripMenuItem,
            this.toolStripSeparator8});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.windowToolStripMenuItem.Text = "Window";
            // 
            // foldersToolStripMenuItem
            // 
            this.foldersToolStripMenuItem.Name = "foldersToolStripMenuItem";
            this.foldersToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.foldersToolStripMenuItem.Text = "Folders";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Enabled = false;
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.cascadeToolStripMenuItem.Text = "Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tileHorizontallyToolStripMenuItem
            // 
            this.tileHorizontallyToolStripMenuItem.Enabled = false;
            this.tileHorizontallyToolStripMenuItem.Name = "tileHorizontallyToolStripMenuItem";
            this.tileHorizontallyToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tileHorizontallyToolStripMenuItem.Text = "Tile Horizontally";
            this.tileHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontallyToolStripMenuItem_Click);
            // 
            // tileVerticallyToolStripMenuItem
            // 
            this.tileVerticallyToolStripMenuItem.Enabled = false;
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.tileVerticallyToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tileVerticallyToolStripMenuItem.Text = "Tile Vertically";
            this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
            // 
            // arrangeIconsToolStripMenuItem
            // 
            this.arrangeIconsToolStripMenuItem.Enabled = false;
            this.arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
            this.arrangeIconsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.arrangeIconsToolStripMenuItem.Text = "Arrange Icons";
            this.arrangeIconsToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(157, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.donateToolStripMenuItem,
            this.toolStripSeparator6,
            this.checkUpdateToolStripMenuItem,
            this.toolStripSeparator7,
            this.genesisWorldsToolStripMenuItem,
            this.fensazoToolStripMenuItem,
            this.pelmevioToolStripMenuItem,
            this.toolStripSeparator4,
            this.aboutGWPToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // donateToolStripMenuItem
            // 
            this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
            this.donateToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.donateToolStripMenuItem.Text = "Donate ...";
            this.donateToolStripMenuItem.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(163, 6);
            // 
            // checkUpdateToolStripMenuItem
            // 
            this.checkUpdateToolStripMenuItem.Name = "checkUpdateToolStripMenuItem";
            this.checkUpdateToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.checkUpdateToolStripMenuItem.Text = "Check Update ...";
            this.checkUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkUpdateToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(163, 6);
            // 
            // genesisWorldsToolStripMenuItem
            // 
            this.genesisWorldsToolStripMenuItem.Name = "genesisWorldsToolStripMenuItem";
            this.genesisWorldsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.genesisWorldsToolStripMenuItem.Text = "Genesis Worlds ...";
            this.genesisWorldsToolStripMenuItem.Click += new System.EventHandler(this.genesisWorldsToolStripMenuItem_Click);
            // 
            // fensazoToolStripMenuItem
            // 
            this.fensazoToolStripMenuItem.Name = "fensazoToolStripMenuItem";
            this.fensazoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.fensazoToolStripMenuItem.Text = "Fensazo ...";
            this.fensazoToolStripMenuItem.Click += new System.EventHandler(this.fensazoToolStripMenuItem_Click);
            // 
            // pelmevioToolStripMenuItem
            // 
            this.pelmevioToolStripMenuItem.Name = "pelmevioToolStripMenuItem";
            this.pelmevioToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.pelmevioToolStripMenuItem.Text = "Pelmevio ...";
            this.pelmevioToolStripMenuItem.Click += new System.EventHandler(this.pelmevioToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(163, 6);
            // 
            // aboutGWPToolStripMenuItem
            // 
            this.aboutGWPToolStripMenuItem.Name = "aboutGWPToolStripMenuItem";
            this.aboutGWPToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.aboutGWPToolStripMenuItem.Text = "About ...";
            this.aboutGWPToolStripMenuItem.Click += new System.EventHandler(this.aboutGWPToolStripMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "arrow_left.png");
            this.imageList.Images.SetKeyName(1, "arrow_right.png");
            // 
            // _LoggerPanel
            // 
            this._LoggerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._LoggerPanel.Controls.Add(this._Logger);
            this._LoggerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._LoggerPanel.Location = new System.Drawing.Point(0, 360);
            this._LoggerPanel.Name = "_LoggerPanel";
            this._LoggerPanel.Size = new System.Drawing.Size(784, 180);
            this._LoggerPanel.TabIndex = 11;
            // 
            // _Logger
            // 
            this._Logger.AllowWebBrowserDrop = false;
            this._Logger.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Logger.IsWebBrowserContextMenuEnabled = false;
            this._Logger.Location = new System.Drawing.Point(0, 0);
            this._Logger.MinimumSize = new System.Drawing.Size(20, 20);
            this._Logger.Name = "_Logger";
            this._Logger.ScriptErrorsSuppressed = true;
            this._Logger.Size = new System.Drawing.Size(780, 176);
            this._Logger.TabIndex = 11;
            this._Logger.WebBrowserShortcutsEnabled = false;
            // 
            // _UpdateDateTimer
            // 
            this._UpdateDateTimer.Enabled = true;
            this._UpdateDateTimer.Interval = 1000;
            this._UpdateDateTimer.Tick += new System.EventHandler(this._UpdateDateTimer_Tick);
            // 
            // _NotifyIcon
            // 
            this._NotifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this._NotifyIcon.BalloonTipTitle = "Genesis World Project";
            this._NotifyIcon.ContextMenuStrip = this._NotifyMenu;
            this._NotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("_NotifyIcon.Icon")));
            this._NotifyIcon.Text = "Genesis Worlds Project : Notice";
            this._NotifyIcon.Visible = true;
            this._NotifyIcon.BalloonTipClosed += new System.EventHandler(this._NotifyIcon_BalloonTipClosed);
            this._NotifyIcon.BalloonTipClicked += new System.EventHandler(this._NotifyIcon_BalloonTipClicked);
            this._NotifyIcon.Click += new System.EventHandler(this._NotifyIcon_Click);
            this._NotifyIcon.DoubleClick += new System.EventHandler(this._NotifyIcon_DoubleClick);
            this._NotifyIcon.BalloonTipShown += new System.EventHandler(this._NotifyIcon_BalloonTipShown);
            // 
            // _NotifyMenu
            // 
            this._NotifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitToolStripMenuItem});
            this._NotifyMenu.Name = "_NotifyMenu";
            this._NotifyMenu.Size = new System.Drawing.Size(98, 26);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // Client
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this._LoggerPanel);
            this.Controls.Add(this._StatusStrip);
            this.Controls.Add(this._MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this._MainMenu;
            this.Name = "Client";
            this.Text = "Genesis Worlds Project";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Client_Load);
            this.MdiChildActivate += new System.EventHandler(this.Client_MdiChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Client_FormClosing);
            this.Resize += new System.EventHandler(this.Client_Resize);
            this._StatusStrip.ResumeLayout(false);
            this._StatusStrip.PerformLayout();
            this._MainMenu.ResumeLayout(false);
            this._MainMenu.PerformLayout();
            this._LoggerPanel.ResumeLayout(false);
            this._NotifyMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip _StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel _Status;
        private System.Windows.Forms.ToolStripStatusLabel _Date;
        private System.Windows.Forms.MenuStrip _MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel _LoggerPanel;
        private System.Windows.Forms.WebBrowser _Logger;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem altitudePrepToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem colorEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem staticEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transitionEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem worldViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem compileMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel _Version;
        private System.Windows.Forms.Timer _UpdateDateTimer;
        private System.Windows.Forms.NotifyIcon _NotifyIcon;
        private System.Windows.Forms.ContextMenuStrip _NotifyMenu;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pelmevioToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem aboutGWPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrangeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertUOLTransitionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem staticSetEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem staticPieceEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem staticBuilderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem genesisWorldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fensazoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem donateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem foldersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem checkUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    }
}
