namespace TordeTor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripLabel StereoWindowLabel;
            System.Windows.Forms.ToolStripLabel GammaLabel;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.DynamicWindowLabel = new System.Windows.Forms.ToolStripLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDVDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDVDDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeMovieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inputFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interlaced3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overUnderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monoscopicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorCode3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkerBoard3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auto3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.storeSettingsForEachMovieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forEachMovieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.predefinedSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magic3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hD720pToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hD1080pToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.videoEngineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dVDEngineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseLicenseKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerLicenseKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripPosition = new System.Windows.Forms.ToolStrip();
            this.toolStripControl = new System.Windows.Forms.ToolStrip();
            this.PrevButton = new System.Windows.Forms.ToolStripButton();
            this.PlayButton = new System.Windows.Forms.ToolStripButton();
            this.PauseButton = new System.Windows.Forms.ToolStripButton();
            this.StopButton = new System.Windows.Forms.ToolStripButton();
            this.NextButton = new System.Windows.Forms.ToolStripButton();
            this.EjectButton = new System.Windows.Forms.ToolStripButton();
            this.ChapterButton = new System.Windows.Forms.ToolStripSplitButton();
            this.VolumeButton = new System.Windows.Forms.ToolStripSplitButton();
            this.colorCodePlayerControl = new ColorCodePlayerControl();
            this.toolStripTop = new System.Windows.Forms.ToolStrip();
            this.SwapLeftRightButton = new System.Windows.Forms.ToolStripButton();
            this.CustomEncodingLabel = new System.Windows.Forms.ToolStripLabel();
            this.CustomEncodingLabelN = new System.Windows.Forms.ToolStripLabel();
            this.CustomEncodingLabelS = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.FullScreenButton = new System.Windows.Forms.ToolStripButton();
            this.CustomEncodingTrackBar = new Dotnetrix.Controls.TrackBar();
            this.PositionTrackBar = new Dotnetrix.Controls.TrackBar();
            this.StereoWindowTrackBar = new Dotnetrix.Controls.TrackBar();
            this.DynamicWindowTrackBar = new Dotnetrix.Controls.TrackBar();
            this.GammaTrackBar = new Dotnetrix.Controls.TrackBar();
            this.dvdFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openMovieFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.periodicTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            StereoWindowLabel = new System.Windows.Forms.ToolStripLabel();
            GammaLabel = new System.Windows.Forms.ToolStripLabel();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripControl.SuspendLayout();
            this.toolStripTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomEncodingTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StereoWindowTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicWindowTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GammaTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // StereoWindowLabel
            // 
            StereoWindowLabel.AutoSize = false;
            StereoWindowLabel.Name = "StereoWindowLabel";
            StereoWindowLabel.Size = new System.Drawing.Size(77, 22);
            StereoWindowLabel.Text = "StereoWindow";
            StereoWindowLabel.ToolTipText = "Set Stereo Window";
            // 
            // GammaLabel
            // 
            GammaLabel.AutoSize = false;
            GammaLabel.Name = "GammaLabel";
            GammaLabel.Size = new System.Drawing.Size(42, 22);
            GammaLabel.Text = "Gamma";
            GammaLabel.ToolTipText = "Set Gamma Level";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // DynamicWindowLabel
            // 
            this.DynamicWindowLabel.AutoSize = false;
            this.DynamicWindowLabel.Name = "DynamicWindowLabel";
            this.DynamicWindowLabel.Size = new System.Drawing.Size(85, 22);
            this.DynamicWindowLabel.Text = "DynamicWindow";
            this.DynamicWindowLabel.ToolTipText = "Set Dynamic Window";
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.inputFormatToolStripMenuItem,
            this.outputFormatToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(961, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            this.menuStrip.MenuDeactivate += new System.EventHandler(this.menuStrip_MenuDeactivate);
            this.menuStrip.MenuActivate += new System.EventHandler(this.menuStrip_MenuActivate);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDVDToolStripMenuItem,
            this.openDVDDirectoryToolStripMenuItem,
            this.openFileToolStripMenuItem,
            this.closeMovieToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openDVDToolStripMenuItem
            // 
            this.openDVDToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openDVDToolStripMenuItem.Image")));
            this.openDVDToolStripMenuItem.Name = "openDVDToolStripMenuItem";
            this.openDVDToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openDVDToolStripMenuItem.Text = "Open DVD";
            this.openDVDToolStripMenuItem.Click += new System.EventHandler(this.openDVDToolStripMenuItem_Click);
            // 
            // openDVDDirectoryToolStripMenuItem
            // 
            this.openDVDDirectoryToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openDVDDirectoryToolStripMenuItem.Image")));
            this.openDVDDirectoryToolStripMenuItem.Name = "openDVDDirectoryToolStripMenuItem";
            this.openDVDDirectoryToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openDVDDirectoryToolStripMenuItem.Text = "Open DVD Directory";
            this.openDVDDirectoryToolStripMenuItem.Click += new System.EventHandler(this.openDVDDirectoryToolStripMenuItem_Click);
            // 
            // openFileToolStripMenuItem
            // 
            this.openFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFileToolStripMenuItem.Image")));
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openFileToolStripMenuItem.Text = "Open Movie File";
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.openFileToolStripMenuItem_Click);
            // 
            // closeMovieToolStripMenuItem
            // 
            this.closeMovieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeMovieToolStripMenuItem.Image")));
            this.closeMovieToolStripMenuItem.Name = "closeMovieToolStripMenuItem";
            this.closeMovieToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.closeMovieToolStripMenuItem.Text = "Close Movie";
            this.closeMovieToolStripMenuItem.Click += new System.EventHandler(this.closeMovieToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.exitToolStripMenuItem.Text = "Exit Application";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // inputFormatToolStripMenuItem
            // 
            this.inputFormatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.interlaced3DToolStripMenuItem,
            this.sideToolStripMenuItem,
            this.overUnderToolStripMenuItem});
            this.inputFormatToolStripMenuItem.Name = "inputFormatToolStripMenuItem";
            this.inputFormatToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.inputFormatToolStripMenuItem.Text = "Input Format";
            // 
            // interlaced3DToolStripMenuItem
            // 
            this.interlaced3DToolStripMenuItem.Checked = true;
            this.interlaced3DToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.interlaced3DToolStripMenuItem.Name = "interlaced3DToolStripMenuItem";
            this.interlaced3DToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.interlaced3DToolStripMenuItem.Text = "Interlaced";
            this.interlaced3DToolStripMenuItem.Click += new System.EventHandler(this.interlaced3DToolStripMenuItem_Click);
            // 
            // sideToolStripMenuItem
            // 
            this.sideToolStripMenuItem.Name = "sideToolStripMenuItem";
            this.sideToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.sideToolStripMenuItem.Text = "Side-By-Side";
            this.sideToolStripMenuItem.Click += new System.EventHandler(this.sideToolStripMenuItem_Click);
            // 
            // overUnderToolStripMenuItem
            // 
            this.overUnderToolStripMenuItem.Name = "overUnderToolStripMenuItem";
            this.overUnderToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.overUnderToolStripMenuItem.Text = "Over/Under";
            this.overUnderToolStripMenuItem.Click += new System.EventHandler(this.overUnderToolStripMenuItem_Click);
            // 
            // outputFormatToolStripMenuItem
            // 
            this.outputFormatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceToolStripMenuItem,
            this.monoscopicToolStripMenuItem,
            this.colorCode3DToolStripMenuItem,
            this.checkerBoard3DToolStripMenuItem,
            this.auto3DToolStripMenuItem});
            this.outputFormatToolStripMenuItem.Name = "outputFormatToolStripMenuItem";
            this.outputFormatToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.outputFormatToolStripMenuItem.Text = "Output Format";
            // 
            // sourceToolStripMenuItem
            // 
            this.sourceToolStripMenuItem.Name = "sourceToolStripMenuItem";
            this.sourceToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.sourceToolStripMenuItem.Text = "Standard";
            this.sourceToolStripMenuItem.Click += new System.EventHandler(this.sourceToolStripMenuItem_Click);
            // 
            // monoscopicToolStripMenuItem
            // 
            this.monoscopicToolStripMenuItem.Name = "monoscopicToolStripMenuItem";
            this.monoscopicToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.monoscopicToolStripMenuItem.Text = "2-D";
            this.monoscopicToolStripMenuItem.Click += new System.EventHandler(this.monoscopicToolStripMenuItem_Click);
            // 
            // colorCode3DToolStripMenuItem
            // 
            this.colorCode3DToolStripMenuItem.Checked = true;
            this.colorCode3DToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.colorCode3DToolStripMenuItem.Name = "colorCode3DToolStripMenuItem";
            this.colorCode3DToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.colorCode3DToolStripMenuItem.Text = "ColorCode 3-D";
            this.colorCode3DToolStripMenuItem.Click += new System.EventHandler(this.colorCode3DToolStripMenuItem_Click);
            // 
            // checkerBoard3DToolStripMenuItem
            // 
            this.checkerBoard3DToolStripMenuItem.Name = "checkerBoard3DToolStripMenuItem";
            this.checkerBoard3DToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.checkerBoard3DToolStripMenuItem.Text = "CheckerBoard 3-D";
            this.checkerBoard3DToolStripMenuItem.Click += new System.EventHandler(this.checkerBoard3DToolStripMenuItem_Click);
            // 
            // auto3DToolStripMenuItem
            // 
            this.auto3DToolStripMenuItem.Name = "auto3DToolStripMenuItem";
            this.auto3DToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.auto3DToolStripMenuItem.Text = "Auto 3-D - (Miracube)";
            this.auto3DToolStripMenuItem.Click += new System.EventHandler(this.auto3DToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.storeSettingsForEachMovieToolStripMenuItem,
            this.predefinedSettingsToolStripMenuItem,
            this.blackToolStripMenuItem,
            this.videoEngineToolStripMenuItem,
            this.dVDEngineToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // storeSettingsForEachMovieToolStripMenuItem
            // 
            this.storeSettingsForEachMovieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forEachMovieToolStripMenuItem,
            this.offToolStripMenuItem});
            this.storeSettingsForEachMovieToolStripMenuItem.Name = "storeSettingsForEachMovieToolStripMenuItem";
            this.storeSettingsForEachMovieToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.storeSettingsForEachMovieToolStripMenuItem.Text = "Store Settings";
            // 
            // forEachMovieToolStripMenuItem
            // 
            this.forEachMovieToolStripMenuItem.Checked = true;
            this.forEachMovieToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.forEachMovieToolStripMenuItem.Name = "forEachMovieToolStripMenuItem";
            this.forEachMovieToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.forEachMovieToolStripMenuItem.Text = "For Each Movie";
            this.forEachMovieToolStripMenuItem.Click += new System.EventHandler(this.forEachMovieToolStripMenuItem_Click);
            // 
            // offToolStripMenuItem
            // 
            this.offToolStripMenuItem.Name = "offToolStripMenuItem";
            this.offToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.offToolStripMenuItem.Text = "Off";
            this.offToolStripMenuItem.Click += new System.EventHandler(this.offToolStripMenuItem_Click);
            // 
            // predefinedSettingsToolStripMenuItem
            // 
            this.predefinedSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.magic3DToolStripMenuItem,
            this.hD720pToolStripMenuItem,
            this.hD1080pToolStripMenuItem});
            this.predefinedSettingsToolStripMenuItem.Name = "predefinedSettingsToolStripMenuItem";
            this.predefinedSettingsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.predefinedSettingsToolStripMenuItem.Text = "Magic 3-D";
            // 
            // magic3DToolStripMenuItem
            // 
            this.magic3DToolStripMenuItem.Name = "magic3DToolStripMenuItem";
            this.magic3DToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.magic3DToolStripMenuItem.Text = "SD";
            this.magic3DToolStripMenuItem.Click += new System.EventHandler(this.magic3DToolStripMenuItem_Click);
            // 
            // hD720pToolStripMenuItem
            // 
            this.hD720pToolStripMenuItem.Name = "hD720pToolStripMenuItem";
            this.hD720pToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.hD720pToolStripMenuItem.Text = "HD 720p";
            this.hD720pToolStripMenuItem.Click += new System.EventHandler(this.hD720pToolStripMenuItem_Click);
            // 
            // hD1080pToolStripMenuItem
            // 
            this.hD1080pToolStripMenuItem.Name = "hD1080pToolStripMenuItem";
            this.hD1080pToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.hD1080pToolStripMenuItem.Text = "HD 1080p";
            this.hD1080pToolStripMenuItem.Click += new System.EventHandler(this.hD1080pToolStripMenuItem_Click);
            // 
            // blackToolStripMenuItem
            // 
            this.blackToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onToolStripMenuItem,
            this.offToolStripMenuItem1});
            this.blackToolStripMenuItem.Name = "blackToolStripMenuItem";
            this.blackToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.blackToolStripMenuItem.Text = "Black Border";
            // 
            // onToolStripMenuItem
            // 
            this.onToolStripMenuItem.Checked = true;
            this.onToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.onToolStripMenuItem.Name = "onToolStripMenuItem";
            this.onToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.onToolStripMenuItem.Text = "On";
            this.onToolStripMenuItem.Click += new System.EventHandler(this.onToolStripMenuItem_Click);
            // 
            // offToolStripMenuItem1
            // 
            this.offToolStripMenuItem1.Name = "offToolStripMenuItem1";
            this.offToolStripMenuItem1.Size = new System.Drawing.Size(101, 22);
            this.offToolStripMenuItem1.Text = "Off";
            this.offToolStripMenuItem1.Click += new System.EventHandler(this.offToolStripMenuItem1_Click);
            // 
            // videoEngineToolStripMenuItem
            // 
            this.videoEngineToolStripMenuItem.Name = "videoEngineToolStripMenuItem";
            this.videoEngineToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.videoEngineToolStripMenuItem.Text = "Video Engine";
            // 
            // dVDEngineToolStripMenuItem
            // 
            this.dVDEngineToolStripMenuItem.Name = "dVDEngineToolStripMenuItem";
            this.dVDEngineToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.dVDEngineToolStripMenuItem.Text = "DVD Engine";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.purchaseLicenseKeyToolStripMenuItem,
            this.registerLicenseKeyToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // purchaseLicenseKeyToolStripMenuItem
            // 
            this.purchaseLicenseKeyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("purchaseLicenseKeyToolStripMenuItem.Image")));
            this.purchaseLicenseKeyToolStripMenuItem.Name = "purchaseLicenseKeyToolStripMenuItem";
            this.purchaseLicenseKeyToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.purchaseLicenseKeyToolStripMenuItem.Text = "Purchase License Key";
            this.purchaseLicenseKeyToolStripMenuItem.Click += new System.EventHandler(this.purchaseLicenseKeyToolStripMenuItem_Click);
            // 
            // registerLicenseKeyToolStripMenuItem
            // 
            this.registerLicenseKeyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("registerLicenseKeyToolStripMenuItem.Image")));
            this.registerLicenseKeyToolStripMenuItem.Name = "registerLicenseKeyToolStripMenuItem";
            this.registerLicenseKeyToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.registerLicenseKeyToolStripMenuItem.Text = "Register License Key";
            this.registerLicenseKeyToolStripMenuItem.Click += new System.EventHandler(this.registerLicenseKeyToolStripMenuItem_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStripPosition);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStripControl);
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.toolStripContainer1.ContentPanel.BackgroundImage = global::TordeTor.Properties.Resources.Player_HD;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.colorCodePlayerControl);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(961, 599);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(961, 698);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripTop);
            // 
            // toolStripPosition
            // 
            this.toolStripPosition.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripPosition.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPosition.Location = new System.Drawing.Point(0, 0);
            this.toolStripPosition.Name = "toolStripPosition";
            this.toolStripPosition.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.toolStripPosition.Size = new System.Drawing.Size(961, 25);
            this.toolStripPosition.Stretch = true;
            this.toolStripPosition.TabIndex = 0;
            // 
            // toolStripControl
            // 
            this.toolStripControl.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrevButton,
            this.PlayButton,
            this.PauseButton,
            this.StopButton,
            this.NextButton,
            this.EjectButton,
            toolStripSeparator4,
            this.ChapterButton,
            this.VolumeButton,
            toolStripSeparator1,
            StereoWindowLabel,
            toolStripSeparator2,
            this.DynamicWindowLabel,
            toolStripSeparator3,
            GammaLabel});
            this.toolStripControl.Location = new System.Drawing.Point(0, 25);
            this.toolStripControl.Name = "toolStripControl";
            this.toolStripControl.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.toolStripControl.Size = new System.Drawing.Size(961, 25);
            this.toolStripControl.Stretch = true;
            this.toolStripControl.TabIndex = 1;
            // 
            // PrevButton
            // 
            this.PrevButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrevButton.Image = ((System.Drawing.Image)(resources.GetObject("PrevButton.Image")));
            this.PrevButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrevButton.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.PrevButton.Name = "PrevButton";
            this.PrevButton.Size = new System.Drawing.Size(23, 22);
            this.PrevButton.Text = "toolStripButton4";
            this.PrevButton.ToolTipText = "Previous Chapter";
            this.PrevButton.Click += new System.EventHandler(this.prevButton_Click);
            // 
            // PlayButton
            // 
            this.PlayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PlayButton.Image = ((System.Drawing.Image)(resources.GetObject("PlayButton.Image")));
            this.PlayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PlayButton.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.Size = new System.Drawing.Size(23, 22);
            this.PlayButton.Text = "toolStripButton5";
            this.PlayButton.ToolTipText = "Play";
            this.PlayButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // PauseButton
            // 
            this.PauseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PauseButton.Image = ((System.Drawing.Image)(resources.GetObject("PauseButton.Image")));
            this.PauseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PauseButton.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.PauseButton.Name = "PauseButton";
            this.PauseButton.Size = new System.Drawing.Size(23, 22);
            this.PauseButton.Text = "toolStripButton6";
            this.PauseButton.ToolTipText = "Pause";
            this.PauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // StopButton
            // 
            this.StopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StopButton.Image = ((System.Drawing.Image)(resources.GetObject("StopButton.Image")));
            this.StopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StopButton.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(23, 22);
            this.StopButton.Text = "toolStripButton7";
            this.StopButton.ToolTipText = "Stop";
            this.StopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.Image")));
            this.NextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NextButton.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(23, 22);
            this.NextButton.Text = "toolStripButton8";
            this.NextButton.ToolTipText = "Next Chapter";
            this.NextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // EjectButton
            // 
            this.EjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EjectButton.Image = ((System.Drawing.Image)(resources.GetObject("EjectButton.Image")));
            this.EjectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EjectButton.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.EjectButton.Name = "EjectButton";
            this.EjectButton.Size = new System.Drawing.Size(23, 22);
            this.EjectButton.Text = "toolStripButton9";
            this.EjectButton.ToolTipText = "Close Movie";
            this.EjectButton.Click += new System.EventHandler(this.ejectButton_Click);
            // 
            // ChapterButton
            // 
            this.ChapterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ChapterButton.Image = ((System.Drawing.Image)(resources.GetObject("ChapterButton.Image")));
            this.ChapterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ChapterButton.Name = "ChapterButton";
            this.ChapterButton.Size = new System.Drawing.Size(32, 22);
            this.ChapterButton.Text = "toolStripSplitButton1";
            this.ChapterButton.ToolTipText = "Goto Title Menu";
            this.ChapterButton.ButtonClick += new System.EventHandler(this.chapterButton_ButtonClick);
            this.ChapterButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.chapterButton_DropDownItemClicked);
            // 
            // VolumeButton
            // 
            this.VolumeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.VolumeButton.Image = global::TordeTor.Properties.Resources.sound;
            this.VolumeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.VolumeButton.Name = "VolumeButton";
            this.VolumeButton.Size = new System.Drawing.Size(32, 22);
            this.VolumeButton.Text = "toolStripSplitButton2";
            this.VolumeButton.ToolTipText = "Mute / Unmute";
            this.VolumeButton.ButtonClick += new System.EventHandler(this.volumeButton_ButtonClick);
            // 
            // colorCodePlayerControl
            // 
            this.colorCodePlayerControl.BackColor = System.Drawing.Color.Transparent;
            this.colorCodePlayerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorCodePlayerControl.DVDEngine = "GPL-Mpeg2";
            this.colorCodePlayerControl.FileEngine = "VLC";
            this.colorCodePlayerControl.Location = new System.Drawing.Point(0, 0);
            this.colorCodePlayerControl.Name = "colorCodePlayerControl";
            this.colorCodePlayerControl.RegistrationKey = "";
            this.colorCodePlayerControl.Size = new System.Drawing.Size(961, 599);
            this.colorCodePlayerControl.TabIndex = 0;
            this.colorCodePlayerControl.Visible = false;
            this.colorCodePlayerControl.DoubleClick += new System.EventHandler(this.colorCodePlayerControl_DoubleClick);
            this.colorCodePlayerControl.MissingSDKey += new System.EventHandler(this.colorCodePlayerControl_MissingSDKey);
            this.colorCodePlayerControl.Click += new System.EventHandler(this.colorCodePlayerControl_Click);
            this.colorCodePlayerControl.MissingHDKey += new System.EventHandler(this.colorCodePlayerControl_MissingHDKey);
            // 
            // toolStripTop
            // 
            this.toolStripTop.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SwapLeftRightButton,
            this.CustomEncodingLabel,
            this.CustomEncodingLabelN,
            this.CustomEncodingLabelS,
            this.toolStripSeparator5,
            this.FullScreenButton});
            this.toolStripTop.Location = new System.Drawing.Point(0, 24);
            this.toolStripTop.Name = "toolStripTop";
            this.toolStripTop.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.toolStripTop.Size = new System.Drawing.Size(961, 25);
            this.toolStripTop.Stretch = true;
            this.toolStripTop.TabIndex = 0;
            this.toolStripTop.Text = "toolStrip1";
            // 
            // SwapLeftRightButton
            // 
            this.SwapLeftRightButton.Image = ((System.Drawing.Image)(resources.GetObject("SwapLeftRightButton.Image")));
            this.SwapLeftRightButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SwapLeftRightButton.Name = "SwapLeftRightButton";
            this.SwapLeftRightButton.Size = new System.Drawing.Size(104, 22);
            this.SwapLeftRightButton.Text = "Swap Left/Right";
            this.SwapLeftRightButton.Click += new System.EventHandler(this.swapLeftRightButton_Click);
            // 
            // CustomEncodingLabel
            // 
            this.CustomEncodingLabel.Image = ((System.Drawing.Image)(resources.GetObject("CustomEncodingLabel.Image")));
            this.CustomEncodingLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CustomEncodingLabel.Name = "CustomEncodingLabel";
            this.CustomEncodingLabel.Size = new System.Drawing.Size(66, 22);
            this.CustomEncodingLabel.Text = "Encoding";
            // 
            // CustomEncodingLabelN
            // 
            this.CustomEncodingLabelN.Name = "CustomEncodingLabelN";
            this.CustomEncodingLabelN.Size = new System.Drawing.Size(14, 22);
            this.CustomEncodingLabelN.Text = "N";
            // 
            // CustomEncodingLabelS
            // 
            this.CustomEncodingLabelS.Name = "CustomEncodingLabelS";
            this.CustomEncodingLabelS.Size = new System.Drawing.Size(14, 22);
            this.CustomEncodingLabelS.Text = "H";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // FullScreenButton
            // 
            this.FullScreenButton.Image = ((System.Drawing.Image)(resources.GetObject("FullScreenButton.Image")));
            this.FullScreenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FullScreenButton.Name = "FullScreenButton";
            this.FullScreenButton.Size = new System.Drawing.Size(80, 22);
            this.FullScreenButton.Text = "Full-Screen";
            this.FullScreenButton.ToolTipText = "Display in Full-Screen";
            this.FullScreenButton.Click += new System.EventHandler(this.fullScreenButton_Click);
            // 
            // CustomEncodingTrackBar
            // 
            this.CustomEncodingTrackBar.AutoSize = false;
            this.CustomEncodingTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.CustomEncodingTrackBar.Location = new System.Drawing.Point(0, 0);
            this.CustomEncodingTrackBar.Maximum = 100;
            this.CustomEncodingTrackBar.Name = "CustomEncodingTrackBar";
            this.CustomEncodingTrackBar.Size = new System.Drawing.Size(120, 16);
            this.CustomEncodingTrackBar.TabIndex = 0;
            this.CustomEncodingTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // PositionTrackBar
            // 
            this.PositionTrackBar.AutoSize = false;
            this.PositionTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.PositionTrackBar.Location = new System.Drawing.Point(5, 1);
            this.PositionTrackBar.Maximum = 1000;
            this.PositionTrackBar.Name = "PositionTrackBar";
            this.PositionTrackBar.Size = new System.Drawing.Size(950, 22);
            this.PositionTrackBar.TabIndex = 0;
            this.PositionTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // StereoWindowTrackBar
            // 
            this.StereoWindowTrackBar.AutoSize = false;
            this.StereoWindowTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.StereoWindowTrackBar.Location = new System.Drawing.Point(303, 1);
            this.StereoWindowTrackBar.Maximum = 100;
            this.StereoWindowTrackBar.Minimum = -100;
            this.StereoWindowTrackBar.Name = "StereoWindowTrackBar";
            this.StereoWindowTrackBar.Size = new System.Drawing.Size(210, 22);
            this.StereoWindowTrackBar.TabIndex = 0;
            this.StereoWindowTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // DynamicWindowTrackBar
            // 
            this.DynamicWindowTrackBar.AutoSize = false;
            this.DynamicWindowTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.DynamicWindowTrackBar.Location = new System.Drawing.Point(617, 1);
            this.DynamicWindowTrackBar.Maximum = 50;
            this.DynamicWindowTrackBar.Name = "DynamicWindowTrackBar";
            this.DynamicWindowTrackBar.Size = new System.Drawing.Size(100, 22);
            this.DynamicWindowTrackBar.TabIndex = 1;
            this.DynamicWindowTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // GammaTrackBar
            // 
            this.GammaTrackBar.AutoSize = false;
            this.GammaTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.GammaTrackBar.Location = new System.Drawing.Point(732, 1);
            this.GammaTrackBar.Maximum = 180;
            this.GammaTrackBar.Minimum = 80;
            this.GammaTrackBar.Name = "GammaTrackBar";
            this.GammaTrackBar.Size = new System.Drawing.Size(165, 22);
            this.GammaTrackBar.TabIndex = 2;
            this.GammaTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.GammaTrackBar.Value = 100;
            // 
            // dvdFolderBrowserDialog
            // 
            this.dvdFolderBrowserDialog.Description = "Select VIDEO_TS Folder";
            this.dvdFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // openMovieFileDialog
            // 
            this.openMovieFileDialog.Filter = "Video Files|*.mov;*.wmv;*.m4v;*.mts;*.m2ts;*.m2t;*.avi;*.divx;*.mpg;*.mpeg;*.m2v;*.vob;*.mp4;*.mkv|All Files|*.*";
            this.openMovieFileDialog.Title = "Open Movie File";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Select a folder";
            // 
            // periodicTimer
            // 
            this.periodicTimer.Tick += new System.EventHandler(this.periodicTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(961, 698);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ColorCode 3-D Player";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripControl.ResumeLayout(false);
            this.toolStripControl.PerformLayout();
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomEncodingTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StereoWindowTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicWindowTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GammaTrackBar)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDVDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDVDDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMovieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inputFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interlaced3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem overUnderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monoscopicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auto3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorCode3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchaseLicenseKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerLicenseKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripControl;
        private System.Windows.Forms.ToolStrip toolStripTop;
        private System.Windows.Forms.ToolStripButton SwapLeftRightButton;
        private System.Windows.Forms.ToolStripButton FullScreenButton;
        private System.Windows.Forms.ToolStripButton PrevButton;
        private System.Windows.Forms.ToolStripButton PlayButton;
        private System.Windows.Forms.ToolStripButton PauseButton;
        private System.Windows.Forms.ToolStripButton StopButton;
        private System.Windows.Forms.ToolStripButton NextButton;
        private System.Windows.Forms.ToolStripButton EjectButton;
        private System.Windows.Forms.ToolStripSplitButton ChapterButton;
        private System.Windows.Forms.ToolStrip toolStripPosition;
        private System.Windows.Forms.ToolStripSplitButton VolumeButton;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem storeSettingsForEachMovieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forEachMovieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offToolStripMenuItem;
        private ColorCodePlayerControl colorCodePlayerControl;
        private Dotnetrix.Controls.TrackBar PositionTrackBar;
        private Dotnetrix.Controls.TrackBar StereoWindowTrackBar;
        private Dotnetrix.Controls.TrackBar DynamicWindowTrackBar;
        private Dotnetrix.Controls.TrackBar GammaTrackBar;
        private Dotnetrix.Controls.TrackBar CustomEncodingTrackBar;
        private System.Windows.Forms.FolderBrowserDialog dvdFolderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openMovieFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Timer periodicTimer;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem videoEngineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dVDEngineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem predefinedSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem magic3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hD720pToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hD1080pToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem checkerBoard3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel CustomEncodingLabel;
        private System.Windows.Forms.ToolStripLabel CustomEncodingLabelN;
        private System.Windows.Forms.ToolStripLabel CustomEncodingLabelS;
        private System.Windows.Forms.ToolStripLabel DynamicWindowLabel;
    }
}
