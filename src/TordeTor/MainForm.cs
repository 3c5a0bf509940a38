/*
 * Builds the player's main window around a video control: it fills in engine menus, binds
 * trackbars and menus to a shared SettingsMgr, and turns UI events into playback calls. Engines
 * are found by loading each engine_*.dll beside the executable and asking it whether it supports
 * DVD or file playback. Opening a DVD, folder or file always closes the current movie, opens the
 * new source, then calls m_settings.Load, ApplyState and ApplySettings in that order. ApplyState
 * enables and disables controls from HasMovie, and ApplySettings copies the values in m_settings
 * back into menus and trackbars. A timer moves the position bar and rebuilds the chapter list, and
 * a two-video-stream AVI is converted with ffmpeg before it plays.
 */
using TordeTor.Properties;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TordeTor
{
    public partial class MainForm : Form, IMessageFilter
    {
        /// <summary>
        /// Matches an export of an engine library that takes no arguments and returns a byte;
        /// LoadListOfDVDEngines treats any nonzero result as "supports DVD playback".
        /// </summary>
        private delegate byte SupportDVDPlayBack();
        /// <summary>
        /// Same shape as SupportDVDPlayBack, bound by LoadListOfVideoEngines to the file-playback
        /// export.
        /// </summary>
        private delegate byte SupportFilePlayBack();

        /// <summary>
        /// The standard Win32 key-down message number, compared against Message.Msg in
        /// PreFilterMessage.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;

        /// <summary>
        /// Shared state that every trackbar, menu and preset writes into; it is handed the player
        /// control in the constructor, and ApplySettings reads it back to resync the UI.
        /// </summary>
        private SettingsMgr m_settings;
        /// <summary>
        /// Set only while periodicTimer_Tick moves PositionTrackBar, so that
        /// PositionTrackBar_ValueChanged can tell a timer update apart from a user seek.
        /// </summary>
        private bool inTick = false;
        /// <summary>
        /// Set by ConvertToSingleStreamAVI when the progress dialog is not closed with OK;
        /// openFileToolStripMenuItem_Click resets it before each open and checks it to return
        /// without opening anything.
        /// </summary>
        private bool conversionCancelled = false;
        /// <summary>
        /// True between the menu strip's MenuActivate and MenuDeactivate events; MainForm_KeyDown
        /// reads it to leave arrow keys to menu navigation.
        /// </summary>
        private bool menuEntered = false;
        /// <summary>
        /// Vertical 0 to 100 trackbar inside the volume button's drop-down; it is created in code,
        /// not by the designer, and ApplySettings writes it back from m_settings.Volume.
        /// </summary>
        private TrackBar m_volumeTrackBar;

        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus for this thread,
        /// or zero when none does; GetFocusControl maps it back to a control.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// The steps run in a fixed order: designer controls first, then settings, event handlers,
        /// hosted trackbars, the volume drop-down, the fixed size, the engine menus, the
        /// registration key, the timer and finally ApplyState.
        /// </summary>
        public MainForm()
        {
            // Must run first, because every later line reads controls that InitializeComponent
            // creates.
            InitializeComponent();

            m_settings = new SettingsMgr();

            // The two Black Border items act as a pair of radio items, so exactly one of them is
            // checked from the loaded Border value.
            onToolStripMenuItem.Checked = m_settings.Border;
            offToolStripMenuItem1.Checked = !m_settings.Border;

            forEachMovieToolStripMenuItem.Checked = m_settings.AutoSave;
            offToolStripMenuItem.Checked = !m_settings.AutoSave;

            // Gives the settings manager the player control, so later writes to m_settings
            // properties can reach playback.
            m_settings.ManageControl = colorCodePlayerControl;

            // Handlers are attached after InitializeComponent, so the designer's starting values,
            // such as Gamma 100, do not fire them during construction.
            StereoWindowTrackBar.ValueChanged += StereoWindowTrackBar_ValueChanged;
            DynamicWindowTrackBar.ValueChanged += DynamicWindowTrackBar_ValueChanged;
            GammaTrackBar.ValueChanged += GammaTrackBar_ValueChanged;
            PositionTrackBar.ValueChanged += PositionTrackBar_ValueChanged;
            CustomEncodingTrackBar.ValueChanged += CustomEncodingTrackBar_ValueChanged;

            // Each insert index is counted after the ones before it. The designer strip holds 15
            // items with StereoWindowLabel at 10, so inserting at 11 places the stereo trackbar
            // after its label. That shifts DynamicWindowLabel to 13, so 14 follows it, and
            // GammaLabel moves to 16, so 17 appends after it. Changing the designer items or the
            // order of these inserts would misplace the trackbars.
            toolStripControl.Items.Insert(11, new ToolStripControlHost(StereoWindowTrackBar));
            toolStripControl.Items.Insert(14, new ToolStripControlHost(DynamicWindowTrackBar));
            toolStripControl.Items.Insert(17, new ToolStripControlHost(GammaTrackBar));
            toolStripPosition.Items.Insert(0, new ToolStripControlHost(PositionTrackBar));
            // Index 3 falls between the "N" and "H" labels of the top strip, so the encoding
            // trackbar sits between its two end labels.
            toolStripTop.Items.Insert(3, new ToolStripControlHost(CustomEncodingTrackBar));

            //Volume trackbar in dropdown of button
            VolumeButton.DropDown = new ToolStripDropDown();
            // The drop-down is as wide as the split button minus 2 pixels, so with the designer
            // width of 32 the trackbar is 30 wide and 150 tall.
            m_volumeTrackBar = new Dotnetrix.Controls.TrackBar();
            m_volumeTrackBar.AutoSize = false;
            m_volumeTrackBar.Width = VolumeButton.Width - 2;
            m_volumeTrackBar.BackColor = Color.Transparent;
            m_volumeTrackBar.Height = 150;
            m_volumeTrackBar.Minimum = 0;
            m_volumeTrackBar.Maximum = 100;
            // A starting value of 50 becomes 0.5 in m_settings.Volume on the next line, because
            // all volume values are the trackbar percentage divided by 100.
            m_volumeTrackBar.Value = 50;
            m_volumeTrackBar.TickStyle = TickStyle.BottomRight;
            m_volumeTrackBar.TickFrequency = 10;
            m_volumeTrackBar.Orientation = Orientation.Vertical;
            m_volumeTrackBar.ValueChanged += volume_ValueChanged;
            VolumeButton.DropDown.Items.Add(new ToolStripControlHost(m_volumeTrackBar));

            // Tell our settings manager to use this value as well
            m_settings.Volume = m_volumeTrackBar.Value / 100.0f;

            // Set a fixed size for our form
            ClientSize = new Size(960, 699);
            // MaximumSize and MinimumSize are both set to the outer size that results from the new
            // ClientSize, which stops resizing; ApplyState lifts the maximum while a movie is
            // loaded and puts it back when none is.
            MaximumSize = Size;
            MinimumSize = Size;

            // Disabled here to match the fixed size; ApplyState later ties MaximizeBox to whether
            // a movie is loaded.
            MaximizeBox = false;

            // Records the player control's size in the settings manager after the client size has
            // been fixed.
            m_settings.VideoSize = colorCodePlayerControl.Size;
            // One menu item is made per engine name in list order, and the item whose text equals
            // the saved preferred engine is checked and made the control's engine.
            string[] dvdEngines = LoadListOfDVDEngines();
            foreach (string engine in dvdEngines)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Text = engine;
                tsmi.Click += DVDEngine_Click;
                if (engine == Settings.Default.PreferredDVDEngine)
                {
                    tsmi.Checked = true;
                    colorCodePlayerControl.DVDEngine = engine;
                }
                dVDEngineToolStripMenuItem.DropDownItems.Add(tsmi);
            }

            {
                // Same build as the DVD engine menu, using the saved preferred video engine and
                // the control's FileEngine.
                string[] videoEngines = LoadListOfVideoEngines();
                foreach (string engine in videoEngines)
                {
                    ToolStripMenuItem tsmi = new ToolStripMenuItem();
                    tsmi.Text = engine;
                    tsmi.Click += VideoEngine_Click;
                    if (engine == Settings.Default.PreferredVideoEngine)
                    {
                        tsmi.Checked = true;
                        colorCodePlayerControl.FileEngine = engine;
                    }
                    videoEngineToolStripMenuItem.DropDownItems.Add(tsmi);
                }

                // A submenu with fewer than two engines offers no choice, so it is hidden.
                if (dvdEngines.Length < 2)
                {
                    dVDEngineToolStripMenuItem.Visible = false;
                }
                if (videoEngines.Length < 2)
                {
                    videoEngineToolStripMenuItem.Visible = false;
                }

                // Used when no saved engine matched: the first engine is ticked and used.
                if (colorCodePlayerControl.DVDEngine == "" && dvdEngines.Length > 0)
                {
                    // Menu items were added in array order, so item 0 is the entry for
                    // dvdEngines[0] and gets the check mark.
                    colorCodePlayerControl.DVDEngine = dvdEngines[0];
                    ((ToolStripMenuItem)dVDEngineToolStripMenuItem.DropDownItems[0]).Checked = true;
                }
                if (colorCodePlayerControl.FileEngine == "" && videoEngines.Length > 0)
                {
                    // As with DVD engines, item 0 of the video menu matches videoEngines[0].
                    colorCodePlayerControl.FileEngine = videoEngines[0];
                    ((ToolStripMenuItem)videoEngineToolStripMenuItem.DropDownItems[0]).Checked = true;
                }

                // Update our UI
                LoadRegistrationKey();
                // The timer starts only after the engines and key are set, since each tick reads
                // HasMovie, Position and NumChapters from the control.
                periodicTimer.Start();
                ApplyState();
            }
        }

        /// <summary>
        /// Makes the clicked entry the only checked one, saves its text as the preferred video
        /// engine in application settings, and switches the control to it; the constructor reads
        /// that saved name at next start.
        /// </summary>
        void VideoEngine_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tmp = (ToolStripMenuItem)sender;
            foreach (ToolStripMenuItem ts in videoEngineToolStripMenuItem.DropDownItems)
            {
                ts.Checked = false;
            }
            tmp.Checked = true;
            Settings.Default.PreferredVideoEngine = tmp.Text;
            Settings.Default.Save();
            
            colorCodePlayerControl.FileEngine = tmp.Text;
        }

        /// <summary>
        /// Same radio-style selection as VideoEngine_Click, but it saves PreferredDVDEngine and
        /// sets the control's DVDEngine.
        /// </summary>
        void DVDEngine_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tmp = (ToolStripMenuItem)sender;
            foreach (ToolStripMenuItem ts in dVDEngineToolStripMenuItem.DropDownItems)
            {
                ts.Checked = false;
            }
            tmp.Checked = true;
            Settings.Default.PreferredDVDEngine = tmp.Text;
            Settings.Default.Save();

            colorCodePlayerControl.DVDEngine = tmp.Text;
        }

        /// <summary>
        /// Returns the names of the engine libraries that export SupportDVDPlayback and answer
        /// nonzero. Libraries that fail to load or lack the export are skipped, and an empty folder
        /// gives an empty array.
        /// </summary>
        private string[] LoadListOfDVDEngines()
        {
            List<string> engines = new List<string>();
            // The engines, like ffmpeg, are looked up beside the executable.
            string[] engineDLLPaths = Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath), "engine_*.dll", SearchOption.TopDirectoryOnly);
            foreach (string path in engineDLLPaths)
            {
                // Each library is loaded only to probe it and is freed at the end of its block, so
                // the delegate made below must not be used after FreeLibrary.
                int hEngine = Win32API.LoadLibrary(path);
                if (hEngine != 0)
                {
                    IntPtr ppfnSupportDVDPlayback = Win32API.GetProcAddress(hEngine, "SupportDVDPlayback");
                    // A zero pointer means the library has no such export; it is then freed
                    // without being listed.
                    if (ppfnSupportDVDPlayback.ToInt32() != 0)
                    {
                        SupportDVDPlayBack supportDVDPlayBack =
                            (SupportDVDPlayBack)Marshal.GetDelegateForFunctionPointer(
                            ppfnSupportDVDPlayback, typeof(SupportDVDPlayBack));
                        byte result = supportDVDPlayBack();
                        if (result != 0)
                        {
                            // The name comes from GetEngineNameFromFilename, so it is the text the
                            // menu shows and the value compared with the saved preferred engine.
                            engines.Add(GetEngineNameFromFilename(path));
                        }
                    }
                    Win32API.FreeLibrary(hEngine);
                }

            }
            return engines.ToArray();
        }
        /// <summary>
        /// Same probe as LoadListOfDVDEngines, but with the SupportFilePlayback export; a library
        /// that answers nonzero to both probes appears in both lists.
        /// </summary>
        private string[] LoadListOfVideoEngines()
        {
            List<string> engines = new List<string>();
            string[] engineDLLPaths = Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath), "engine_*.dll", SearchOption.TopDirectoryOnly);
            foreach (string path in engineDLLPaths)
            {
                int hEngine = Win32API.LoadLibrary(path);
                if (hEngine != 0)
                {
                    IntPtr ppfnSupportFilePlayback = Win32API.GetProcAddress(hEngine, "SupportFilePlayback");
                    if (ppfnSupportFilePlayback.ToInt32() != 0)
                    {
                        SupportFilePlayBack supportFilePlayBack =
                            (SupportFilePlayBack)Marshal.GetDelegateForFunctionPointer(
                            ppfnSupportFilePlayback, typeof(SupportFilePlayBack));
                        byte result = supportFilePlayBack();
                        if (result != 0)
                        {
                            engines.Add(GetEngineNameFromFilename(path));
                        }
                    }
                    Win32API.FreeLibrary(hEngine);
                }

            }
            return engines.ToArray();
        }

        private string GetEngineNameFromFilename(string filename)
        {
            // Takes the text after the first underscore of the file name and drops the extension.
            // For example, "engine_VLC.dll" gives "VLC.dll", then "VLC". With a second underscore,
            // as in "engine_a_b.dll", only "a" is kept.
            return Path.GetFileNameWithoutExtension(Path.GetFileName(filename).Split(new char[] { '_' })[1]);
        }

        /// <summary>
        /// Called whenever a movie is opened or closed, after a key is loaded, and when the control
        /// reports a missing key; it derives all enabled and visible states from HasMovie.
        /// </summary>
        private void ApplyState()
        {
            // Enable / Disable controls
            toolStripControl.Enabled = toolStripTop.Enabled = toolStripPosition.Enabled = MaximizeBox = closeMovieToolStripMenuItem.Enabled =
                magic3DToolStripMenuItem.Enabled = hD1080pToolStripMenuItem.Enabled = hD720pToolStripMenuItem.Enabled = colorCodePlayerControl.Visible 
                = colorCodePlayerControl.HasMovie;

            // The opposite set: engine and border choices can be changed only while no movie is
            // loaded.
            dVDEngineToolStripMenuItem.Enabled = videoEngineToolStripMenuItem.Enabled = blackToolStripMenuItem.Enabled = onToolStripMenuItem.Enabled
                                               = offToolStripMenuItem1.Enabled = onToolStripMenuItem.Visible = offToolStripMenuItem1.Visible
                                               = !colorCodePlayerControl.HasMovie;

            if (colorCodePlayerControl.HasMovie)
            {         
                // An empty Size lifts the maximum-size limit, so a loaded movie's window can be
                // resized and maximized.
                MaximumSize = new Size();
                toolStripContainer1.ContentPanel.BackgroundImage = null;
            }
            else
            {
                // Update our form size
                if(WindowState != FormWindowState.Normal)
                {
                    // Leaves a maximized state first, because the fixed-size limits set below
                    // apply to the normal window.
                    WindowState = FormWindowState.Normal;
                }
                if (MaximumSize != MinimumSize)
                {
                    MaximumSize = MinimumSize;
                }
                // The SD background is shown only when the SD key is unlocked and the HD key is
                // not; every other case, including neither key unlocked, shows the HD background.
                if (colorCodePlayerControl.SDUnlocked && !colorCodePlayerControl.HDUnlocked)
                {
                    toolStripContainer1.ContentPanel.BackgroundImage = Resources.Player_SD;
                }
                else
                {
                    toolStripContainer1.ContentPanel.BackgroundImage = Resources.Player_HD;
                }
            }
        }

        /// <summary>
        /// Maps the 0 to 100 trackbar to 0.0 to 1.0, for example 75 becomes 0.75.
        /// </summary>
        void volume_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            m_settings.Volume = tb.Value / 100.0f;
        }

        /// <summary>
        /// Maps the 0 to 100 encoding trackbar to 0.0 to 1.0 and shows the raw value with a percent
        /// sign, for example "40%" for 0.4, near the mouse for three seconds.
        /// </summary>
        private void CustomEncodingTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            m_settings.CustomEncodingTrackBarValue = tb.Value / 100.0f;

            // Show live tooltip during use
            toolTip.Show(tb.Value.ToString() + "%", tb, tb.PointToClient(MousePosition - new Size(0, 20)), 3000);
        }

        /// <summary>
        /// Seeks only on user changes. While inTick is true the timer is moving the bar, and
        /// seeking then would feed the playing position back into the player.
        /// </summary>
        private void PositionTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (!inTick)
            {
                TrackBar tb = (TrackBar)sender;
                // Position is a fraction of the movie, so with Maximum 1000 a value of 250 seeks
                // to 0.25.
                colorCodePlayerControl.Position = (float)tb.Value / tb.Maximum;

                // Show live tooltip during use
                int totalsecs = colorCodePlayerControl.GetMovieLength();
                // Converts the length in milliseconds to whole seconds before scaling. For
                // example, 5,400,000 ms gives 5400 s, and at value 250 that is 5400 * 250 / 1000 =
                // 1350 s, shown as 22 minutes 30 seconds.
                totalsecs /= 1000; // ms to secs
                totalsecs = totalsecs * tb.Value / tb.Maximum;
                TimeSpan time = new TimeSpan(0, 0, totalsecs);
                // The date part is never shown: only a time span added to midnight is needed, so
                // ToLongTimeString can format it as hours, minutes and seconds.
                DateTime d = new DateTime(2009, 1, 1); // Dummy date
                d = d.Add(time);
                toolTip.Show(d.ToLongTimeString(), tb, tb.PointToClient(MousePosition - new Size(0, 20)), 3000);
            }
        }

        /// <summary>
        /// The trackbar runs from 80 to 180, so gamma stored in m_settings runs from 0.8 to 1.8,
        /// with 100 giving 1.0.
        /// </summary>
        void GammaTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            m_settings.Gamma = tb.Value / 100.0f;

            // Show live tooltip during use
            toolTip.Show((tb.Value / 100.0f).ToString(), tb, tb.PointToClient(MousePosition - new Size(0, 20)), 3000);
        }

        void DynamicWindowTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            // The trackbar's range starts at 0, so the uint cast always gets a non-negative value
            // from 0 to 50.
            m_settings.DynamicWindow = (uint)tb.Value;

            // Show live tooltip during use
            toolTip.Show(tb.Value.ToString(), tb, tb.PointToClient(MousePosition - new Size(0, 20)), 3000);
        }

        /// <summary>
        /// Stores the signed value from the -100 to 100 trackbar unchanged; the + and - keys clamp
        /// to the same range.
        /// </summary>
        void StereoWindowTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            m_settings.StereoWindow = tb.Value;

            // Show live tooltip during use
            toolTip.Show(tb.Value.ToString(), tb, tb.PointToClient(MousePosition - new Size(0, 20)), 3000);
        }

        void menuStrip_MenuActivate(object sender, System.EventArgs e)
        {
            menuEntered = true;
        }

        void menuStrip_MenuDeactivate(object sender, System.EventArgs e)
        {
            menuEntered = false;
        }

        /// <summary>
        /// Opens the About form modally over the main window.
        /// </summary>
        void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            About form = new About();
            form.ShowDialog(this);
        }

        /// <summary>
        /// Opens the purchase page through the shell; any failure to start it, such as no
        /// registered browser, is reported in a message box instead of being thrown.
        /// </summary>
        void purchaseLicenseKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Offer to find a key for us online
                System.Diagnostics.Process.Start("http://www.player-shop.example/");
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to open URL. Please check that you have a valid internet connection.", "Error");
            }
        }

        /// <summary>
        /// Shows the key dialog modally, then rereads the stored key so a new key takes effect at
        /// once.
        /// </summary>
        void registerLicenseKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegisterKeyForm form = new RegisterKeyForm();
            form.ShowDialog(this);
            LoadRegistrationKey();
        }

        /// <summary>
        /// Reads the key from the current user's registry and passes it to the player control, then
        /// refreshes state. If the subkey is missing, rk is null and the call throws; the empty
        /// catch then leaves the control's key and the UI as they were.
        /// </summary>
        public void LoadRegistrationKey()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ColorCode 3-D Player");
                colorCodePlayerControl.RegistrationKey = (string)rk.GetValue("regKey");
                ApplyState();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The two Store Settings items are kept as a radio pair, and the chosen value goes to
        /// m_settings.AutoSave.
        /// </summary>
        void forEachMovieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.AutoSave = true;
            forEachMovieToolStripMenuItem.Checked = true;
            offToolStripMenuItem.Checked = false;
        }

        void offToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.AutoSave = false;
            forEachMovieToolStripMenuItem.Checked = false;
            offToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Each output-format handler stores its format and checks only its own item. The encoding
        /// trackbar and its labels are enabled only by the ColorCode3D handler; this handler and
        /// the others disable them.
        /// </summary>
        void sourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Output = SettingsMgr.OutputFormat.Source;
            sourceToolStripMenuItem.Checked = true;
            monoscopicToolStripMenuItem.Checked = false;
            colorCode3DToolStripMenuItem.Checked = false;
            auto3DToolStripMenuItem.Checked = false;
            checkerBoard3DToolStripMenuItem.Checked = false;

            // Source output has no encoding to adjust, so those controls are greyed out while the
            // dynamic window stays usable.
            CustomEncodingTrackBar.Enabled = false;
            CustomEncodingLabel.Enabled = false;
            CustomEncodingLabelN.Enabled = false;
            CustomEncodingLabelS.Enabled = false;
            DynamicWindowTrackBar.Enabled = true;
            DynamicWindowLabel.Enabled = true;
        }

        void monoscopicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Output = SettingsMgr.OutputFormat.MonoScopic;
            sourceToolStripMenuItem.Checked = false;
            monoscopicToolStripMenuItem.Checked = true;
            colorCode3DToolStripMenuItem.Checked = false;
            auto3DToolStripMenuItem.Checked = false;
            checkerBoard3DToolStripMenuItem.Checked = false;

            CustomEncodingTrackBar.Enabled = false;
            CustomEncodingLabel.Enabled = false;
            CustomEncodingLabelN.Enabled = false;
            CustomEncodingLabelS.Enabled = false;
            DynamicWindowTrackBar.Enabled = true;
            DynamicWindowLabel.Enabled = true;
        }

        void colorCode3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Output = SettingsMgr.OutputFormat.ColorCode3D;
            sourceToolStripMenuItem.Checked = false;
            monoscopicToolStripMenuItem.Checked = false;
            colorCode3DToolStripMenuItem.Checked = true;
            auto3DToolStripMenuItem.Checked = false;
            checkerBoard3DToolStripMenuItem.Checked = false;

            // ColorCode3D is the only output format whose handler enables the encoding trackbar
            // and its three labels.
            CustomEncodingTrackBar.Enabled = true;
            CustomEncodingLabel.Enabled = true;
            CustomEncodingLabelN.Enabled = true;
            CustomEncodingLabelS.Enabled = true;
            DynamicWindowTrackBar.Enabled = true;
            DynamicWindowLabel.Enabled = true;
        }

        void auto3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Output = SettingsMgr.OutputFormat.Auto3D;
            sourceToolStripMenuItem.Checked = false;
            monoscopicToolStripMenuItem.Checked = false;
            colorCode3DToolStripMenuItem.Checked = false;
            auto3DToolStripMenuItem.Checked = true;
            checkerBoard3DToolStripMenuItem.Checked = false;

            CustomEncodingTrackBar.Enabled = false;
            CustomEncodingLabel.Enabled = false;
            CustomEncodingLabelN.Enabled = false;
            CustomEncodingLabelS.Enabled = false;
            DynamicWindowTrackBar.Enabled = true;
            DynamicWindowLabel.Enabled = true;
        }

        /// <summary>
        /// Unlike the other output handlers, this one leaves the dynamic window controls as they
        /// were and warns the user that this format is meant for full screen.
        /// </summary>
        private void checkerBoard3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Output = SettingsMgr.OutputFormat.CheckerBoard3D;
            sourceToolStripMenuItem.Checked = false;
            monoscopicToolStripMenuItem.Checked = false;
            colorCode3DToolStripMenuItem.Checked = false;
            auto3DToolStripMenuItem.Checked = false;
            checkerBoard3DToolStripMenuItem.Checked = true;

            CustomEncodingTrackBar.Enabled = false;
            CustomEncodingLabel.Enabled = false;
            CustomEncodingLabelN.Enabled = false;
            CustomEncodingLabelS.Enabled = false;

            MessageBox.Show("The CheckerBoard 3-D output format must run in full-screen mode for optimal user experience.", "Notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The three input-format handlers store the chosen format and check only the matching menu
        /// item.
        /// </summary>
        void interlaced3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Input = SettingsMgr.InputFormat.Interlace;
            interlaced3DToolStripMenuItem.Checked = true;
            sideToolStripMenuItem.Checked = false;
            overUnderToolStripMenuItem.Checked = false;
        }

        void sideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Input = SettingsMgr.InputFormat.SideBySide;
            interlaced3DToolStripMenuItem.Checked = false;
            sideToolStripMenuItem.Checked = true;
            overUnderToolStripMenuItem.Checked = false;
        }

        void overUnderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Input = SettingsMgr.InputFormat.OverUnder;
            interlaced3DToolStripMenuItem.Checked = false;
            sideToolStripMenuItem.Checked = false;
            overUnderToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Searches every drive for disc media until one is found or the user cancels. Any
        /// exception while opening or playing is shown as an error message.
        /// </summary>
        void openDVDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Make sure we are stopped
                CloseMovie();

                // The retry loop runs again only while no drive matched and the user chose Retry.
                bool bSearching = true;

                while (bSearching)
                {
                    foreach (DriveInfo di in DriveInfo.GetDrives())
                    {
                        if (di.IsReady)
                        {
                            // The first ready drive with a UDF or CDFS file system is used; for
                            // drive D it opens "D:\video_ts".
                            if (di.DriveFormat == "UDF" || di.DriveFormat == "CDFS")
                            {
                                // Open autoplay
                                colorCodePlayerControl.OpenDVDFolder(di.Name + "video_ts");

                                // Load settings for this movie
                                m_settings.Load();

                                // ApplyState runs after the open so HasMovie is already true,
                                // which shows the player and enables the playback strips before
                                // settings are applied.
                                ApplyState();

                                // Apply our settings
                                ApplySettings();

                                // Start playback
                                colorCodePlayerControl.Play();

                                // The break leaves only the drive loop; clearing bSearching is
                                // what ends the outer retry loop.
                                bSearching = false;
                                break;
                            }
                        }
                    }
                    // If not found continue searching
                    if (bSearching)
                    {
                        // Shown only when no drive matched in this pass; Retry scans all drives
                        // again.
                        DialogResult res = MessageBox.Show("No DVD found. Please insert DVD and press retry.", "Not found", MessageBoxButtons.RetryCancel);
                        if (res == DialogResult.Cancel)
                        {
                            bSearching = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }

        }

        /// <summary>
        /// Copies m_settings into the UI, which must follow any m_settings.Load, Reset or preset
        /// change. Setting a trackbar to a different value raises its ValueChanged handler, which
        /// writes the trackbar's rounded value back into m_settings and shows a tooltip.
        /// </summary>
        void ApplySettings()
        {
            forEachMovieToolStripMenuItem.Checked = m_settings.AutoSave;
            offToolStripMenuItem.Checked = !m_settings.AutoSave;

            // The trackbar values go back through the same scales the handlers use. For example, a
            // gamma of 1.4 becomes 140.
            DynamicWindowTrackBar.Value = (int)m_settings.DynamicWindow;
            GammaTrackBar.Value = (int)(m_settings.Gamma * 100.0f);

            // All input items are unchecked first; if Input matches none of the three cases, none
            // stays checked.
            interlaced3DToolStripMenuItem.Checked = false;
            sideToolStripMenuItem.Checked = false;
            overUnderToolStripMenuItem.Checked = false;

            CustomEncodingTrackBar.Value = (int)(m_settings.CustomEncodingTrackBarValue * 100.0f);

            switch (m_settings.Input)
            {
                case SettingsMgr.InputFormat.Interlace: interlaced3DToolStripMenuItem.Checked = true; break;
                case SettingsMgr.InputFormat.OverUnder: overUnderToolStripMenuItem.Checked = true; break;
                case SettingsMgr.InputFormat.SideBySide: sideToolStripMenuItem.Checked = true; break;
            }

            // Same uncheck-then-check pattern for the five output items.
            sourceToolStripMenuItem.Checked = false;
            monoscopicToolStripMenuItem.Checked = false;
            colorCode3DToolStripMenuItem.Checked = false;
            auto3DToolStripMenuItem.Checked = false;
            checkerBoard3DToolStripMenuItem.Checked = false;

            switch (m_settings.Output)
            {
                case SettingsMgr.OutputFormat.CheckerBoard3D: checkerBoard3DToolStripMenuItem.Checked = true; break;
                case SettingsMgr.OutputFormat.Auto3D: auto3DToolStripMenuItem.Checked = true; break;
                case SettingsMgr.OutputFormat.ColorCode3D: colorCode3DToolStripMenuItem.Checked = true; break;
                case SettingsMgr.OutputFormat.MonoScopic: monoscopicToolStripMenuItem.Checked = true; break;
                case SettingsMgr.OutputFormat.Source: sourceToolStripMenuItem.Checked = true; break;
            }


            // Update our volume UI
            VolumeButton.Image = (m_settings.Mute ? Resources.sound_mute : Resources.sound);

            // Update our volume trackbar via the saved mp volume setting to ensure 
            // our trackbar is synced.
            m_volumeTrackBar.Value = Math.Max(Math.Min((int)((m_settings.Volume * 100.0f)),
                m_volumeTrackBar.Maximum), m_volumeTrackBar.Minimum);

            // This value is not clamped here, unlike the volume above, so it relies on
            // StereoWindow staying within the trackbar's -100 to 100 range.
            StereoWindowTrackBar.Value = m_settings.StereoWindow;
        }

        /// <summary>
        /// Lets the user pick a folder. A path that ends in VIDEO_TS, compared without regard to
        /// case, is opened with the same close, open, load, state, settings and play order as a
        /// disc.
        /// </summary>
        void openDVDDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                bool bRetry = false;
                do
                {
                    // Cleared on each pass, so cancelling the folder dialog ends the loop with no
                    // message.
                    bRetry = false;
                    if (dvdFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (dvdFolderBrowserDialog.SelectedPath.ToUpper().EndsWith("VIDEO_TS"))
                        {

                            // Make sure we are stopped
                            CloseMovie();

                            // Open this folder
                            colorCodePlayerControl.OpenDVDFolder(dvdFolderBrowserDialog.SelectedPath);

                            // Load settings for this movie
                            m_settings.Load();

                            ApplyState();

                            // Apply our settings
                            ApplySettings();

                            // Start playback
                            colorCodePlayerControl.Play();
                        }
                        else
                        {
                            // A folder with the wrong name offers Retry, which reopens the folder
                            // dialog; Cancel ends the loop.
                            if (MessageBox.Show("Please select a VIDEO_TS Folder", "Info",
                                MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                            {
                                bRetry = true;
                            }
                        }
                    }
                }
                while (bRetry);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Opens a chosen movie file. A .AVI with exactly two video streams can be swapped for an
        /// earlier converted copy, converted now, or refused with an error; any other file is
        /// opened as chosen.
        /// </summary>
        void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Becomes true only when the converted-videos folder exists. In that case, ending the
            // two-stream branches with no file, whether after a cancelled folder dialog or a
            // cancelled conversion, reaches the throw below instead of the quiet return.
            bool noConversionError = false;

            if (openMovieFileDialog.ShowDialog(this) == DialogResult.OK)
            {

                try
                {
                    // Make sure we are stopped 
                    CloseMovie();

                    // Reset before each open so a cancel from an earlier conversion does not end
                    // this call.
                    conversionCancelled = false;

                    string file = null;
                    // Marks that the file being opened is a conversion result, so its input and
                    // output formats are set after opening.
                    bool isInputOld = false;

                    //Check if input is the old two-stream 3D AVI that needs to be converted
                    if (openMovieFileDialog.FileName.ToUpper().EndsWith(".AVI"))
                    {
                        // Counts the video-stream lines in ffmpeg's report; only a count of
                        // exactly 2 starts the conversion path.
                        MatchCollection streamNumber = CheckFor3DAVI(openMovieFileDialog.FileName);

                        if (streamNumber.Count == 2)
                        {
                            // The same folder ConvertToSingleStreamAVI writes to when the
                            // recommended location is picked, so earlier results are searched for
                            // here.
                            string pathConversion = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Converted Videos";

                            bool PreviouslyConvertedFile = false;
                            string PrevConvertedPath = "";

                            if (Directory.Exists(pathConversion) == true)
                            {
                                noConversionError = true;

                                string[] filesDestinationFolder = Directory.GetFiles(pathConversion);

                                foreach (string f in filesDestinationFolder)
                                {
                                    // Both names are reduced to their base with all dots removed,
                                    // and the output prefix is dropped from the converted name.
                                    // For example, "CCSSVF_my.film.mp4" and "my.film.avi" both
                                    // become "myfilm" and count as a match.
                                    string s = Path.ChangeExtension(Path.GetFileName(f), "");
                                    s = s.Replace(".", "");
                                    s = s.Replace("CCSSVF_", "");
                                    string s2 = Path.ChangeExtension(Path.GetFileName(openMovieFileDialog.FileName), "");
                                    s2 = s2.Replace(".", "");

                                    if (s == s2 && Path.GetFileName(f).ToUpper().EndsWith(".MP4")
                                        && Path.GetFileName(openMovieFileDialog.FileName).ToUpper().EndsWith(".AVI"))
                                    {
                                        PreviouslyConvertedFile = true;
                                        PrevConvertedPath = f;
                                        break;
                                    }
                                }

                            }
                            else
                            {
                                PreviouslyConvertedFile = false;
                            }

                            if (PreviouslyConvertedFile == true)
                            {
                                // An existing copy is offered directly when it is at least as new
                                // as the source; otherwise the user is told it looks outdated
                                // before being asked.
                                if (UpToDate(PrevConvertedPath, openMovieFileDialog.FileName) == true)
                                {

                                    if (MessageBox.Show("The Player has detected a previously converted version of this file.\n\nWould you like to open it?",
                                    "File with 2 Video Streams Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        file = PrevConvertedPath;
                                    }
                                    else
                                    {
                                        if (MessageBox.Show("The file has to be converted to a known format before the Player can use it.\n\n" +
                                            "Would you like the Player to convert the file to a known format?",
                                        "File with 2 Video Streams Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {

                                            if (MessageBox.Show("Would you like the Player to select a destination folder? (Recommended)", "",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                // Passing the ApplicationData folder makes
                                                // ConvertToSingleStreamAVI write into its "Converted
                                                // Videos" subfolder, the one searched above.
                                                file = ConvertToSingleStreamAVI(openMovieFileDialog.FileName, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), streamNumber);
                                                isInputOld = true;
                                            }
                                            else
                                            {
                                                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    isInputOld = true;
                                                    file = ConvertToSingleStreamAVI(openMovieFileDialog.FileName, folderBrowserDialog.SelectedPath, streamNumber);
                                                }
                                                else
                                                {
                                                    file = null;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Declining the conversion aborts the open; the catch
                                            // at the end shows this text as the error.
                                            throw new Exception("The Player cannot use the selected file. Please convert the file to a known format.");
                                        }
                                    }
                                }
                                else
                                {
                                    if (MessageBox.Show("The player has detected a previously converted version of this file, but it seems to be outdated.\n\nWould you like to open it anyway?",
                                 "File with 2 Video Streams Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        file = PrevConvertedPath;
                                    }
                                    else
                                    {
                                        if (MessageBox.Show("Would you like the Player to convert the file to a known format?",
                                    "File with 2 Video Streams Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {

                                            if (MessageBox.Show("Would you like the Player to select a destination folder? (Recommended)", "",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                isInputOld = true;
                                                file = ConvertToSingleStreamAVI(openMovieFileDialog.FileName, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), streamNumber);
                                            }
                                            else
                                            {
                                                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    isInputOld = true;
                                                    file = ConvertToSingleStreamAVI(openMovieFileDialog.FileName, folderBrowserDialog.SelectedPath, streamNumber);
                                                }
                                                else
                                                {
                                                    file = null;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("The Player cannot use the selected file. Please convert the file to a known format.");
                                        }
                                    }
                                }
                            }

                            else
                            {
                                if (MessageBox.Show("The selected file contains 2 video streams. The file has to be converted to a known format before the Player can use it.\n\n" +
                                    "Would you like the Player to convert the file to a known format?",
                            "File with 2 Video Streams Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (MessageBox.Show("Would you like the Player to select a destination folder? (Recommended)", "",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        isInputOld = true;
                                        // Passing the ApplicationData folder makes the converter
                                        // write into the "Converted Videos" folder that later
                                        // opens search.
                                        file = ConvertToSingleStreamAVI(openMovieFileDialog.FileName, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), streamNumber);
                                    }
                                    else
                                    {
                                        if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                                        {
                                            isInputOld = true;
                                            file = ConvertToSingleStreamAVI(openMovieFileDialog.FileName, folderBrowserDialog.SelectedPath, streamNumber);
                                        }
                                        else
                                        {
                                            // On this path, cancelling the folder dialog is an
                                            // error, unlike the earlier branches where it leaves
                                            // file null.
                                            throw new Exception("The Player cannot use the selected file. Please convert the file to a known format.");
                                        }
                                    }
                                }
                                else
                                {
                                    throw new Exception("The Player cannot use the selected file. Please convert the file to a known format.");
                                }
                            }
                        }
                    }

                    // A null file here means either no conversion path was taken or one ended
                    // without a result; the flag decides which.
                    if (file == null)
                    {
                        if (noConversionError == true)
                        {
                            throw new Exception("The Player cannot use the selected file. Please convert the file to a known format.");
                        }
                    }

                    // Load the selected file or convert it and load resulted file
                    if (file != null)
                    {
                        colorCodePlayerControl.OpenFile(file);

                        if (isInputOld == true)
                        {
                            // PerformClick runs the menu handlers, so a converted file gets
                            // over/under input and ColorCode3D output in m_settings and in the
                            // menus.
                            overUnderToolStripMenuItem.PerformClick();
                            colorCode3DToolStripMenuItem.PerformClick();

                            // A converted file always starts unmuted, and the button image below
                            // is chosen to match.
                            m_settings.Mute = false;

                            if (m_settings.Mute == true)
                            {
                                VolumeButton.Image = Resources.sound_mute;
                            }
                            else
                            {
                                VolumeButton.Image = Resources.sound;
                            }
                        }
                    }
                    else
                    {
                        // Only a conversion cancelled in the progress dialog reaches here with the
                        // flag set, and it returns before the original file is opened.
                        if (conversionCancelled == true)
                        {
                            return;
                        }

                        // Reached for ordinary files and AVIs without two video streams: the file
                        // the user chose is opened as it is.
                        colorCodePlayerControl.OpenFile(openMovieFileDialog.FileName);
                    }

                    // Load settings for this file
                    m_settings.Load();

                    ApplyState();

                    ApplySettings();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        void closeMovieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseMovie();
        }

        /// <summary>
        /// Does nothing when no movie is loaded. Otherwise it closes the movie, runs ApplyState so
        /// controls are disabled and the fixed size returns, resets the settings, and pushes the
        /// defaults to the UI.
        /// </summary>
        private void CloseMovie()
        {
            if (colorCodePlayerControl.HasMovie)
            {
                colorCodePlayerControl.CloseMovie();

                ApplyState();

                // Reset our parameters
                m_settings.Reset();
                // Must follow Reset so trackbars and menus show the default values, not those of
                // the closed movie.
                ApplySettings();

                // Reset position trackbar
                PositionTrackBar.Value = 0;
            }
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Flips which eye image comes first; the X key does the same.
        /// </summary>
        void swapLeftRightButton_Click(object sender, EventArgs e)
        {
            m_settings.LeftImageFirst = !m_settings.LeftImageFirst;
        }

        void fullScreenButton_Click(object sender, EventArgs e)
        {
            colorCodePlayerControl.GoFullScreen();
        }

        void prevButton_Click(object sender, EventArgs e)
        {
            colorCodePlayerControl.PrevChapter();
        }

        void playButton_Click(object sender, EventArgs e)
        {
            colorCodePlayerControl.Play();
        }

        void pauseButton_Click(object sender, EventArgs e)
        {
            colorCodePlayerControl.Pause();
        }

        void stopButton_Click(object sender, EventArgs e)
        {
            colorCodePlayerControl.Stop();
        }

        void nextButton_Click(object sender, EventArgs e)
        {
            colorCodePlayerControl.NextChapter();
        }

        /// <summary>
        /// Toggles the button's Enabled state off and on, then closes the movie through the same
        /// path as the Close Movie menu item.
        /// </summary>
        void ejectButton_Click(object sender, EventArgs e)
        {
            ToolStripButton tsb = (sender as ToolStripButton);
            tsb.Enabled = false;
            tsb.Enabled = true;
            closeMovieToolStripMenuItem_Click(sender, e);
        }

        void chapterButton_ButtonClick(object sender, EventArgs e)
        {
            colorCodePlayerControl.GotoTitle();
        }

        /// <summary>
        /// Drop-down items are added as "Chapter 1", "Chapter 2" and so on in order, so item index
        /// 0 maps to chapter 1.
        /// </summary>
        void chapterButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripDropDown tsdd = ((ToolStripSplitButton)sender).DropDown;
            colorCodePlayerControl.GotoChapter(tsdd.Items.IndexOf(e.ClickedItem) + 1);
        }

        /// <summary>
        /// Flips mute and swaps the button icon to match; the volume level in the trackbar is left
        /// as it is.
        /// </summary>
        void volumeButton_ButtonClick(object sender, EventArgs e)
        {
            m_settings.Mute = !m_settings.Mute;

            // Update our UI
            if (m_settings.Mute)
                VolumeButton.Image = Resources.sound_mute;
            else
                VolumeButton.Image = Resources.sound;
        }

        /// <summary>
        /// Runs on each timer tick while a movie is loaded: it mirrors the playback position into
        /// PositionTrackBar and rebuilds the chapter menu when the chapter count changes.
        /// </summary>
        void periodicTimer_Tick(object sender, EventArgs e)
        {
            if (colorCodePlayerControl.HasMovie)
            {
                // Update our position bar
                inTick = true;
                float pos = colorCodePlayerControl.Position;
                if (pos > 0.0f)
                {
                    // Scales the fraction to the 0 to 1000 bar and caps it, so 0.4 gives 400 and
                    // any value of 1.0 or more gives 1000.
                    PositionTrackBar.Value = Math.Min((int)(pos * PositionTrackBar.Maximum), PositionTrackBar.Maximum);
                }
                else
                {
                    // Not currently playing
                    PositionTrackBar.Value = 0;
                }
                // Cleared right after the bar is updated, so later moves by the user seek again.
                inTick = false;

                // Update our chapter dropdown
                if (ChapterButton.DropDownItems.Count != colorCodePlayerControl.NumChapters)
                {
                    // The list is cleared and built again whenever its size differs from
                    // NumChapters. With one chapter it stays empty and the drop-down is disabled,
                    // so this branch runs on every tick.
                    ChapterButton.DropDownItems.Clear();
                    if (colorCodePlayerControl.NumChapters > 1)
                    {
                        for (int i = 0; i < colorCodePlayerControl.NumChapters; i++)
                        {
                            ChapterButton.DropDownItems.Add(string.Format("Chapter {0}", i + 1));
                        }
                        ChapterButton.DropDown.Enabled = true;
                    }
                    else
                    {
                        ChapterButton.DropDown.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// The SD preset: interlaced input, ColorCode3D output, stereo window 2, dynamic window 6,
        /// gamma 1.4, and left image first; ApplySettings then moves the trackbars and menus to
        /// these values.
        /// </summary>
        private void magic3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Input = SettingsMgr.InputFormat.Interlace;
            m_settings.Output = SettingsMgr.OutputFormat.ColorCode3D;
            m_settings.StereoWindow = 2;
            m_settings.DynamicWindow = 6;
            m_settings.Gamma = 1.4f;
            m_settings.LeftImageFirst = true;
            ApplySettings();
        }

        /// <summary>
        /// Keyboard shortcuts. Arrow keys act only when their control is enabled, no menu is open
        /// and no trackbar has focus, so a focused trackbar or open menu keeps its own arrow-key
        /// use.
        /// </summary>
        void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Full-Screen
                case Keys.F:
                    colorCodePlayerControl.GoFullScreen();
                    break;

                // Pause
                case Keys.Space:
                    // Goes through the Pause button, so the key uses the same handler as clicking
                    // it.
                    PauseButton.PerformClick();
                    break;

                // Prev Chapter
                case Keys.Left: // Left
                    if (PrevButton.Enabled && !menuEntered && !(GetFocusControl() is Dotnetrix.Controls.TrackBar))
                        colorCodePlayerControl.PrevChapter();
                    break;

                // Next Chapter
                case Keys.Right: // Right
                    if (NextButton.Enabled && !menuEntered && !(GetFocusControl() is Dotnetrix.Controls.TrackBar))
                        colorCodePlayerControl.NextChapter();
                    break;

                // Gamma +
                case Keys.Up: // Up
                    if (GammaTrackBar.Enabled && !menuEntered && !(GetFocusControl() is Dotnetrix.Controls.TrackBar))
                    {
                        // Steps gamma by 0.02 and caps it at 1.8, the top of the gamma trackbar;
                        // ApplySettings then moves the trackbar to match.
                        m_settings.Gamma = Math.Min(m_settings.Gamma + 0.02f, 1.8f);
                        ApplySettings();
                    }
                    break;

                // Gamma -
                case Keys.Down: // Down
                    if (GammaTrackBar.Enabled && !menuEntered && !(GetFocusControl() is Dotnetrix.Controls.TrackBar))
                    {
                        // Steps gamma down by 0.02 with a floor of 0.8, the trackbar minimum.
                        m_settings.Gamma = Math.Max(m_settings.Gamma - 0.02f, 0.8f);
                        ApplySettings();
                    }
                    break;
                
                //Toggle left/right
                case Keys.X:
                    m_settings.LeftImageFirst = !m_settings.LeftImageFirst;
                    break;
                
                // Stereo Window +
                case Keys.Add:
                // Both the keypad plus and the main-keyboard plus raise the stereo window by one,
                // capped at 100.
                case Keys.Oemplus:
                    m_settings.StereoWindow = Math.Min(m_settings.StereoWindow + 1, 100);
                    ApplySettings();
                    break;

                // Stereo Window -
                case Keys.Subtract:
                // Both minus keys lower the stereo window by one, with a floor of -100.
                case Keys.OemMinus:
                    m_settings.StereoWindow = Math.Max(m_settings.StereoWindow - 1, -100);
                    ApplySettings();
                    break;
            }
        }

        /// <summary>
        /// Turns raw key-down messages into KeyEventArgs and runs the same shortcut handler. It
        /// returns false, so the message is still sent on to its normal target.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN)
            {
                // The key-down message's WParam holds the virtual-key code, and masking with
                // Keys.KeyCode keeps only the key without modifier bits.
                Keys keyCode = (Keys)(int)m.WParam & Keys.KeyCode;
                KeyEventArgs keyEvent = new KeyEventArgs(keyCode);
                MainForm_KeyDown(this, keyEvent);
            }
            return false;
        }

        /// <summary>
        /// Returns the WinForms control that has keyboard focus, or null when no window has focus
        /// or the focused handle does not belong to a WinForms control.
        /// </summary>
        protected Control GetFocusControl()
        {
            Control FocusControl = null;
            IntPtr focusHandle = GetFocus();
            if (focusHandle != IntPtr.Zero)
                FocusControl = Control.FromHandle(focusHandle);
            return FocusControl;
        }

        /// <summary>
        /// Clicking the video gives it keyboard focus, so no trackbar keeps focus and the arrow-key
        /// shortcuts are not blocked.
        /// </summary>
        private void colorCodePlayerControl_Click(object sender, EventArgs e)
        {
            // Send focus to our video output control
            colorCodePlayerControl.Focus();
        }

        /// <summary>
        /// The 720p preset: the same as SD but with stereo window 4 and dynamic window 12.
        /// </summary>
        private void hD720pToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Input = SettingsMgr.InputFormat.Interlace;
            m_settings.Output = SettingsMgr.OutputFormat.ColorCode3D;
            m_settings.StereoWindow = 4;
            m_settings.DynamicWindow = 12;
            m_settings.Gamma = 1.4f;
            m_settings.LeftImageFirst = true;
            ApplySettings();
        }

        /// <summary>
        /// The 1080p preset: stereo window 6 and dynamic window 18, with the other values as in the
        /// SD preset.
        /// </summary>
        private void hD1080pToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Input = SettingsMgr.InputFormat.Interlace;
            m_settings.Output = SettingsMgr.OutputFormat.ColorCode3D;
            m_settings.StereoWindow = 6;
            m_settings.DynamicWindow = 18;
            m_settings.Gamma = 1.4f;
            m_settings.LeftImageFirst = true;
            ApplySettings();
        }

        /// <summary>
        /// Raised by the player control; ApplyState runs first so the UI reflects the control's
        /// state before the modal message appears.
        /// </summary>
        private void colorCodePlayerControl_MissingHDKey(object sender, EventArgs e)
        {
            ApplyState();
            MessageBox.Show("You will need an HD License Key to play this movie in its full length.\n"
                + "Go to the Help menu and click on \"Purchase License Key\" to get one.", "Info");
        }

        private void colorCodePlayerControl_MissingSDKey(object sender, EventArgs e)
        {
            ApplyState();
            MessageBox.Show("You will need an SD License Key to play this movie in its full length.\n"
                + "Go to the Help menu and click on \"Purchase License Key\" to get one.", "Info");
        }

        private void colorCodePlayerControl_DoubleClick(object sender, EventArgs e)
        {
            colorCodePlayerControl.GoFullScreen();
        }

        /// <summary>
        /// The Black Border pair is kept as radio items and can be changed only while no movie is
        /// loaded, because ApplyState disables it otherwise.
        /// </summary>
        private void onToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_settings.Border = true;
            onToolStripMenuItem.Checked = true;
            offToolStripMenuItem1.Checked = false;
        }

        private void offToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_settings.Border = false;
            onToolStripMenuItem.Checked = false;
            offToolStripMenuItem1.Checked = true;
        }

        /// <summary>
        /// Returns false only when the converted file was last written before the source file;
        /// equal write times count as up to date.
        /// </summary>
        private bool UpToDate(string conversionPath, string fileToOpen)
        {
            FileInfo fiConverted = new FileInfo(conversionPath);
            FileInfo fiTested = new FileInfo(fileToOpen);

            if(fiConverted.LastWriteTime < fiTested.LastWriteTime)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs ffmpeg.exe from the program folder with the file as input only, and reads its
        /// report from standard error.
        /// </summary>
        private MatchCollection CheckFor3DAVI(string filename)
        {
            Process process = new Process();

            process.EnableRaisingEvents = false;
            process.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\ffmpeg.exe";
            process.StartInfo.Arguments = "-i \"" + filename + "\"";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = false;
            process.StartInfo.RedirectStandardError = true;
            process.Start();

            // Reading all of standard error before WaitForExit keeps the child from blocking on a
            // full pipe.
            string output = process.StandardError.ReadToEnd();
            process.WaitForExit();
            process.Close();

            // Each match is one video-stream line whose stream index is a single digit. For
            // example, lines for streams 0.0 and 0.1 give a count of 2.
            MatchCollection mc = Regex.Matches(output, @"Stream #0.[0-9]: Video:");

            return mc;
        }

        /// <summary>
        /// Sets up a temporary folder and the output path, then lets VideoConversionProgressForm do
        /// the conversion. It returns the output path on OK; otherwise it sets conversionCancelled,
        /// removes the temporary files and returns null.
        /// </summary>
        private string ConvertToSingleStreamAVI(string filename, string path, MatchCollection streamNumber)
        {
            // Passes the source to the static FileMetaData before converting; this state is shared
            // by everything that reads FileMetaData.
            FileMetaData.fileName = filename;
            FileMetaData.GetData();
  
            // Remove extension
            string sourceMovieNoExt = Path.ChangeExtension(Path.GetFileName(filename), "");
            // Removing all dots gives the same base name the open handler builds when it searches
            // for earlier conversions.
            sourceMovieNoExt = sourceMovieNoExt.Replace(".", "");

            // Path of temporary (to be deleted) folder and its content
            string pathTempFolder = Path.Combine(path, "tmp_CC3D_" + sourceMovieNoExt);

            // Path of new video file
            string pathConvertedVideoFile = null;

            // Delete temp folder if already exist
            if (Directory.Exists(pathTempFolder))
            {
                // A leftover temporary folder from an earlier run is deleted with its contents so
                // the conversion starts from an empty folder.
                Directory.Delete(pathTempFolder, true);
            }
            
            // Create folder
            Directory.CreateDirectory(pathTempFolder);

            // Path of converted video file after using ffmpeg
            if (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) == path)
            {
                // For the ApplicationData folder the output goes under "Converted Videos", for
                // example "...\Converted Videos\CCSSVF_movie.mp4"; any other folder gets
                // "CCSSVF_movie.mp4" directly inside it.
                Directory.CreateDirectory(path + "\\Converted Videos");
                pathConvertedVideoFile = path + "\\Converted Videos\\CCSSVF_" + sourceMovieNoExt + ".mp4";
            }
            else
            {
                pathConvertedVideoFile = path + "\\CCSSVF_" + sourceMovieNoExt + ".mp4";
            }

            VideoConversionProgressForm videoConversionForm = new VideoConversionProgressForm();

            videoConversionForm.pathTempFolder = pathTempFolder;
            videoConversionForm.pathSourceFile = filename;
            videoConversionForm.sourceFileNoExtension = sourceMovieNoExt;
            videoConversionForm.pathConvertedVideoFile = pathConvertedVideoFile;
            videoConversionForm.currentProgress = 0;

            // Only DialogResult.OK counts as a finished conversion; any other result, such as
            // closing the dialog, follows the cancel path.
            if (videoConversionForm.ShowDialog() == DialogResult.OK)
            {
                videoConversionForm.Dispose();
                return pathConvertedVideoFile;
            }
            else
            {
                // Remove temporary files and folder
                conversionCancelled = true;
                videoConversionForm.RemoveFiles(videoConversionForm.pathTempFolder);       
                videoConversionForm.Dispose();
                return null;
            }
        }
    }
}
