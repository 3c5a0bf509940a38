/*
 * Drives MainForm with an open movie through its private controls, found by field name, and checks
 * both the player control's properties and the text collected in log for the engine and filter
 * calls each action produces. Bars carry scaled values: position in thousandths of the movie,
 * gamma and volume in hundredths. The tests cover opening and ejecting, chapters and seeking, full
 * screen, volume, input and output formats, the 3-D sliders and presets, keys, per-movie settings,
 * the black border, the engine menus, and DVD folders and discs.
 */
using NUnit.Framework;
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TordeTor.Tests
{
    [TestFixture]
    public class PlayerTests : PlayerTest
    {
        /// <summary>
        /// These helpers only shorten calls on Form, the form under test.
        /// </summary>
        T Field<T>(string name)
        {
            return Ui.Field<T>(Form, name);
        }

        TrackBar Bar(string name)
        {
            return Field<TrackBar>(name);
        }

        void Click(string item)
        {
            Ui.Click(Form, item);
        }

        void Key(Keys key)
        {
            Ui.Key(Form, key);
        }

        int Count(string text, string pattern)
        {
            // Counts non-overlapping matches, used to see how many times one call was logged.
            return Regex.Matches(text, pattern).Count;
        }

        [Test]
        public void OpenMovieFileEnablesTheControlsAndEjectResetsThem()
        {
            OpenMovie(Movies.Chapters);
            Assert.IsTrue(Player.HasMovie);
            // MovieId holds the path with forward slashes, hence the Replace.
            Assert.AreEqual(Movies.Chapters.Replace('\\', '/'), Player.MovieId);
            Assert.IsTrue(Field<ToolStrip>("toolStripControl").Enabled);
            Assert.IsTrue(Field<ToolStripMenuItem>("closeMovieToolStripMenuItem").Enabled);
            Assert.IsFalse(Field<ToolStripMenuItem>("videoEngineToolStripMenuItem").Enabled);
            // An empty MaximumSize means no size limit while a movie is open; after eject it
            // equals MinimumSize, which fixes the window's size.
            Assert.AreEqual(new Size(), Form.MaximumSize);
            Assert.IsNull(Field<ToolStripContainer>("toolStripContainer1").ContentPanel.BackgroundImage);

            Bar("GammaTrackBar").Value = 150;
            Click("EjectButton");
            Assert.IsFalse(Player.HasMovie);
            Assert.IsFalse(Field<ToolStrip>("toolStripControl").Enabled);
            Assert.AreEqual(Form.MinimumSize, Form.MaximumSize);
            Assert.IsNotNull(Field<ToolStripContainer>("toolStripContainer1").ContentPanel.BackgroundImage);
            // Eject puts gamma back to its default: bar 100 is gamma 1.0, as the bar holds gamma
            // times 100.
            Assert.AreEqual(100, Bar("GammaTrackBar").Value);
            Assert.AreEqual(1.0f, Player.Gamma);
        }

        [Test]
        public void ARefusedFileShowsItsMessageAndLeavesNoMovieOpen()
        {
            // A sound-only file is refused, so its error message is expected and nothing stays
            // open.
            string sound = Movies.Make("sound.wav", "-f lavfi -i sine -t 1");
            string message = OpenMovie(sound, Ui.Press("OK"))[1];
            StringAssert.StartsWith("Error: Unable to open the movie", message);
            Assert.IsFalse(Player.HasMovie);
            Assert.IsFalse(Field<ToolStrip>("toolStripControl").Enabled);
        }

        [Test]
        public void PlaybackMovesThroughTheChaptersAndThePositionBarFollows()
        {
            OpenMovie(Movies.Chapters);
            ToolStripSplitButton chapters = Field<ToolStripSplitButton>("ChapterButton");
            // Chapters can appear after the open returns, hence the wait for all three.
            Assert.IsTrue(Ui.WaitFor(() => chapters.DropDownItems.Count == 3, 2000));

            Click("PlayButton");
            Assert.IsTrue(Ui.WaitFor(() => Bar("PositionTrackBar").Value > 0, 2000));
            Click("PauseButton");
            float paused = Player.Position;
            Ui.Pump(300);
            // Position must not move during 300 ms of pause.
            Assert.AreEqual(paused, Player.Position);

            chapters.DropDownItems[2].PerformClick();
            // The third chapter starts at 0.7 of the movie; Prev from there lands on the second at
            // 0.3, and Next returns to 0.7, which the position bar shows as 700.
            Assert.AreEqual(0.7f, Player.Position, 0.001f);
            Click("PrevButton");
            Assert.AreEqual(0.3f, Player.Position, 0.001f);
            Click("NextButton");
            Assert.AreEqual(0.7f, Player.Position, 0.001f);
            Assert.IsTrue(Ui.WaitFor(() => Bar("PositionTrackBar").Value == 700, 2000));
            // Pressing the split button's own face, not its list, goes back to the start.
            chapters.PerformButtonClick();
            Assert.AreEqual(0.0f, Player.Position);

            Click("PlayButton");
            Ui.Pump(200);
            Click("StopButton");
            // Stop rewinds to 0.0 and the bar follows.
            Assert.AreEqual(0.0f, Player.Position);
            Assert.IsTrue(Ui.WaitFor(() => Bar("PositionTrackBar").Value == 0, 2000));
        }

        [Test]
        public void ThePositionBarSeeksTheMovie()
        {
            OpenMovie(Movies.Chapters);
            Bar("PositionTrackBar").Value = 500;
            // 500 out of the bar's 1000 seeks to half the movie.
            Assert.AreEqual(0.5f, Player.Position, 0.001f);
        }

        [Test]
        public void FullScreenComesFromTheButtonTheFKeyAndADoubleClick()
        {
            OpenMovie(Movies.Chapters);
            string log = Ui.Stderr(delegate
            {
                Click("FullScreenButton");
                Key(Keys.F);
                Ui.Call(Player, "OnDoubleClick", EventArgs.Empty);
            });
            // The button, F and a double-click on the player each log GoFullScreen once, three in
            // all.
            Assert.AreEqual(3, Count(log, "GoFullScreen"));
        }

        [Test]
        public void TheVolumeSliderAndTheMuteButtonReachTheEngine()
        {
            OpenMovie(Movies.Chapters);
            ToolStripSplitButton volume = Field<ToolStripSplitButton>("VolumeButton");
            string log = Ui.Stderr(delegate
            {
                Field<TrackBar>("m_volumeTrackBar").Value = 30;
                volume.PerformButtonClick();
            });
            // Bar 30 becomes volume 0.30, logged with two decimals; clicking the button's face
            // toggles mute.
            StringAssert.Contains("SetVolume 0.30", log);
            StringAssert.Contains("Mute", log);
            Assert.IsTrue(Player.Mute);

            log = Ui.Stderr(volume.PerformButtonClick);
            // A second click unmutes, and the log shows UnMute.
            StringAssert.Contains("UnMute", log);
            Assert.IsFalse(Player.Mute);
        }

        [Test]
        public void TheInputFormatMenuSetsTheSourceFormat()
        {
            OpenMovie(Movies.Chapters);
            Click("sideToolStripMenuItem");
            Assert.AreEqual(ColorCodePlayerControl.InputFormat.SideBySide, Player.SourceFormat);
            Click("overUnderToolStripMenuItem");
            Assert.AreEqual(ColorCodePlayerControl.InputFormat.OverUnder, Player.SourceFormat);
            // Input format items are exclusive: checking one unchecks the others.
            Assert.IsTrue(Field<ToolStripMenuItem>("overUnderToolStripMenuItem").Checked);
            Assert.IsFalse(Field<ToolStripMenuItem>("sideToolStripMenuItem").Checked);
            string log = Ui.Stderr(() => Click("interlaced3DToolStripMenuItem"));
            Assert.AreEqual(ColorCodePlayerControl.InputFormat.Interlaced, Player.SourceFormat);
            // Choosing interlaced also sends SourceInterlace to the filter.
            StringAssert.Contains("SourceInterlace", log);
        }

        [Test]
        public void TheOutputFormatMenuSetsTheDestinationAndEnablesEncodingForColorCodeOnly()
        {
            OpenMovie(Movies.Chapters);
            Click("sourceToolStripMenuItem");
            Assert.AreEqual(ColorCodePlayerControl.OutputFormat.Source, Player.DestinationFormat);
            // The custom encoding bar is enabled for ColorCode 3-D and disabled for Source and
            // Auto 3-D.
            Assert.IsFalse(Bar("CustomEncodingTrackBar").Enabled);
            Click("colorCode3DToolStripMenuItem");
            Assert.AreEqual(ColorCodePlayerControl.OutputFormat.ColorCode3D, Player.DestinationFormat);
            Assert.IsTrue(Bar("CustomEncodingTrackBar").Enabled);
            Click("monoscopicToolStripMenuItem");
            Assert.AreEqual(ColorCodePlayerControl.OutputFormat.Monoscopic, Player.DestinationFormat);
            Click("auto3DToolStripMenuItem");
            Assert.AreEqual(ColorCodePlayerControl.OutputFormat.Auto3D, Player.DestinationFormat);
            Assert.IsFalse(Bar("CustomEncodingTrackBar").Enabled);

            string notice = Ui.Dialogs(() => Click("checkerBoard3DToolStripMenuItem"), Ui.Press("OK"))[0];
            // CheckerBoard 3-D shows a full-screen notice first, but the format is still applied
            // and checked.
            StringAssert.StartsWith("Notification: The CheckerBoard 3-D output format must run in full-screen mode", notice);
            Assert.AreEqual(ColorCodePlayerControl.OutputFormat.CheckerBoard3D, Player.DestinationFormat);
            Assert.IsTrue(Field<ToolStripMenuItem>("checkerBoard3DToolStripMenuItem").Checked);
            Assert.IsFalse(Field<ToolStripMenuItem>("auto3DToolStripMenuItem").Checked);
        }

        [Test]
        public void TheThreeDSlidersAndSwapLeftRightReachTheFilter()
        {
            OpenMovie(Movies.Chapters);
            string log = Ui.Stderr(delegate
            {
                Bar("StereoWindowTrackBar").Value = -20;
                Bar("DynamicWindowTrackBar").Value = 5;
                Bar("GammaTrackBar").Value = 150;
                Click("SwapLeftRightButton");
            });
            Assert.AreEqual(-20, Player.StereoWindow);
            Assert.AreEqual(5u, Player.DynamicWindow);
            // Gamma bar 150 gives 1.50, and swapping left and right clears LeftLineFirst and logs
            // SourceRightFirst.
            Assert.AreEqual(1.5f, Player.Gamma);
            Assert.IsFalse(Player.LeftLineFirst);
            StringAssert.Contains("SetStereoWindow -20", log);
            StringAssert.Contains("SetDynamicWindow 5", log);
            StringAssert.Contains("SetGamma 1.50", log);
            StringAssert.Contains("SourceRightFirst", log);
        }

        [Test]
        public void TheEncodingValueBlendsTheNTablesTowardTheHTablesInTheFilter()
        {
            OpenMovie(Movies.Chapters);
            // Halfway from the identity tables to the blank ones: red[128] 64, red[255] 128, and
            // both bytes of greenblue[255, 255] 128.
            string log = Ui.Stderr(() => Bar("CustomEncodingTrackBar").Value = 50);
            StringAssert.Contains("SetPostLut 64 128 32896", log);
            log = Ui.Stderr(() => Bar("CustomEncodingTrackBar").Value = 0);
            // At 0 the tables are the identity: red[128] 128, red[255] 255, and greenblue[255,
            // 255] as two bytes of 255, so 255 * 256 + 255 = 65535; the 32896 above is 128 * 256 +
            // 128 the same way.
            StringAssert.Contains("SetPostLut 128 255 65535", log);
        }

        [Test]
        public void KeysReachThePlayerThroughTheMessageFilter()
        {
            OpenMovie(Movies.Chapters);
            string log = Ui.Stderr(delegate
            {
                Key(Keys.F);
                Key(Keys.Space);
                Key(Keys.Right);
                Key(Keys.Left);
            });
            StringAssert.Contains("GoFullScreen", log);
            StringAssert.Contains("Pause", log);
            StringAssert.Contains("NextChapter", log);
            // F, Space, Right and Left reach full screen, pause, next chapter and previous
            // chapter.
            StringAssert.Contains("PrevChapter", log);

            Key(Keys.Up);
            // Up adds 0.02 to gamma and 2 to its bar; two Downs from 1.02 give 0.98.
            Assert.AreEqual(1.02f, Player.Gamma, 0.001f);
            Assert.AreEqual(102, Bar("GammaTrackBar").Value);
            Key(Keys.Down);
            Key(Keys.Down);
            Assert.AreEqual(0.98f, Player.Gamma, 0.001f);
            Key(Keys.X);
            Assert.IsFalse(Player.LeftLineFirst);
            Key(Keys.Add);
            Key(Keys.Oemplus);
            Key(Keys.OemMinus);
            // Add and Oemplus each raise the stereo window by 1 and OemMinus lowers it by 1: 1 + 1
            // - 1 = 1.
            Assert.AreEqual(1, Player.StereoWindow);
            Assert.AreEqual(1, Bar("StereoWindowTrackBar").Value);
        }

        [Test]
        public void TheKeysKeepGammaAndStereoWindowWithinTheirBars()
        {
            OpenMovie(Movies.Chapters);
            Bar("GammaTrackBar").Value = 180;
            Bar("StereoWindowTrackBar").Value = -100;
            Key(Keys.Up);
            Key(Keys.Subtract);
            // At 180 on the gamma bar and -100 on the stereo window bar, Up and Subtract change
            // nothing, as these are the bars' ends.
            Assert.AreEqual(1.8f, Player.Gamma, 0.001f);
            Assert.AreEqual(-100, Player.StereoWindow);
        }

        [Test]
        public void TheMagicThreeDPresetsSetTheirWindows()
        {
            OpenMovie(Movies.Chapters);
            Click("sideToolStripMenuItem");
            Click("magic3DToolStripMenuItem");
            Assert.AreEqual(2, Bar("StereoWindowTrackBar").Value);
            Assert.AreEqual(6, Bar("DynamicWindowTrackBar").Value);
            Assert.AreEqual(140, Bar("GammaTrackBar").Value);
            // The Magic 3-D preset also switches a side-by-side input to interlaced.
            Assert.AreEqual(ColorCodePlayerControl.InputFormat.Interlaced, Player.SourceFormat);
            Assert.IsTrue(Field<ToolStripMenuItem>("interlaced3DToolStripMenuItem").Checked);
            Click("hD720pToolStripMenuItem");
            // Against the preset's 2 and 6, the 720p item doubles the windows to 4 and 12 and the
            // 1080p item triples them to 6 and 18, with ColorCode 3-D output.
            Assert.AreEqual(4, Player.StereoWindow);
            Assert.AreEqual(12u, Player.DynamicWindow);
            Click("hD1080pToolStripMenuItem");
            Assert.AreEqual(6, Player.StereoWindow);
            Assert.AreEqual(18u, Player.DynamicWindow);
            Assert.AreEqual(ColorCodePlayerControl.OutputFormat.ColorCode3D, Player.DestinationFormat);
        }

        [Test]
        public void StoreSettingsForEachMovieBringsAMoviesSettingsBackAndOffStoresNothing()
        {
            OpenMovie(Movies.Chapters);
            Bar("GammaTrackBar").Value = 150;
            Click("overUnderToolStripMenuItem");
            Click("EjectButton");
            OpenMovie(Movies.Chapters);
            // Gamma and input format come back when the same movie is reopened.
            Assert.AreEqual(150, Bar("GammaTrackBar").Value);
            Assert.AreEqual(ColorCodePlayerControl.InputFormat.OverUnder, Player.SourceFormat);
            Assert.IsTrue(Field<ToolStripMenuItem>("overUnderToolStripMenuItem").Checked);

            Click("offToolStripMenuItem");
            // Off sets AutoSave to false, so the gamma of 120 is not kept: the reopened movie
            // shows the default 100, while MovieSettings.xml still holds the 1.5 saved earlier.
            Assert.IsFalse((bool)Settings["AutoSave"]);
            Bar("GammaTrackBar").Value = 120;
            Click("EjectButton");
            OpenMovie(Movies.Chapters);
            Assert.AreEqual(100, Bar("GammaTrackBar").Value);
            StringAssert.Contains("gamma=\"1.5\"", File.ReadAllText(Path.Combine(AppData, "MovieSettings.xml")));
        }

        [Test]
        public void BlackBorderIsSavedAndTakenByTheNextMovie()
        {
            string log = Ui.Stderr(() => Click("offToolStripMenuItem1"));
            // Turning the black border off logs Auto3DBorder 0 and saves Border as false.
            StringAssert.Contains("Auto3DBorder 0", log);
            Assert.IsFalse((bool)Settings["Border"]);
            Assert.IsTrue(Field<ToolStripMenuItem>("offToolStripMenuItem1").Checked);

            log = Ui.Stderr(() => OpenMovie(Movies.Chapters));
            // The next movie's engine is initialized with a border flag of 0 at the end of the
            // line, and the border menu is disabled while the movie is open.
            StringAssert.IsMatch(@"engine VLC: Initialize \S+ 0\n", log);
            Assert.IsFalse(Field<ToolStripMenuItem>("offToolStripMenuItem1").Enabled);
        }

        [Test]
        public void TheEngineMenusShowWithTwoEnginesAndKeepTheChoice()
        {
            // Started in another folder, as through a file association: the engines are still
            // those beside the program.
            string bin = Environment.CurrentDirectory;
            // A copy of the VLC engine under another name gives a second video engine, named Other
            // after the file.
            File.Copy("engine_VLC.dll", "engine_Other.dll", true);
            Directory.CreateDirectory(Movies.Folder);
            CloseWindow();
            Environment.CurrentDirectory = Movies.Folder;
            MainForm second = null;
            try
            {
                // The window is reopened only after the working directory moves, so its engine
                // lookup runs from Movies.Folder.
                OpenWindow();
                ToolStripMenuItem video = Field<ToolStripMenuItem>("videoEngineToolStripMenuItem");
                Assert.IsTrue(video.Available);
                Assert.IsFalse(Field<ToolStripMenuItem>("dVDEngineToolStripMenuItem").Available);
                // Other is picked by its text rather than by its position in the menu.
                ToolStripItem other = video.DropDownItems[0].Text == "Other" ? video.DropDownItems[0] : video.DropDownItems[1];
                other.PerformClick();
                Assert.AreEqual("Other", Player.FileEngine);
                // The choice is saved as PreferredVideoEngine, and a new MainForm starts with it.
                Assert.AreEqual("Other", Settings["PreferredVideoEngine"]);
                OpenMovie(Movies.Chapters);
                Assert.IsTrue(Player.HasMovie);

                second = new MainForm();
                Assert.AreEqual("Other", PlayerOf(second).FileEngine);
                Assert.IsTrue(((ToolStripMenuItem)other).Checked);
            }
            finally
            {
                // Restores the working directory, removes the copied engine and disposes the
                // second form even when an assertion fails.
                Environment.CurrentDirectory = bin;
                File.Delete("engine_Other.dll");
                if (second != null)
                {
                    second.Dispose();
                }
            }
        }

        [Test]
        public void OpenDVDDirectoryPlaysAVideoTsFolderAndAsksAgainForAnyOther()
        {
            // The test VOB lies inside a VIDEO_TS folder; Movies.Folder, picked first, is not such
            // a folder.
            string vob = Movies.Make(Path.Combine("disc", "VIDEO_TS", "VTS_01_1.VOB"),
                "-f lavfi -i testsrc=size=160x120:rate=25 -t 2 -c:v mpeg2video -f vob");
            FolderBrowserDialog dialog = Field<FolderBrowserDialog>("dvdFolderBrowserDialog");

            dialog.SelectedPath = Movies.Folder;
            string message = Ui.Dialogs(() => Click("openDVDDirectoryToolStripMenuItem"),
                Ui.Press("OK"), Ui.Press("Retry"), Ui.Press("Cancel"))[1];
            // A folder that is not VIDEO_TS brings the asked-for message, and Retry then Cancel
            // leaves no movie open.
            Assert.AreEqual("Info: Please select a VIDEO_TS Folder", message);
            Assert.IsFalse(Player.HasMovie);

            dialog.SelectedPath = Path.GetDirectoryName(vob);
            string log = Ui.Stderr(() => Ui.Dialogs(() => Click("openDVDDirectoryToolStripMenuItem"), Ui.Press("OK")));
            // A VIDEO_TS folder is opened by the GPL-Mpeg2 engine, which logs OpenDVD and then
            // Play.
            StringAssert.Contains("engine GPL-Mpeg2: OpenDVD", log);
            StringAssert.Contains("engine GPL-Mpeg2: Play", log);
            Assert.IsTrue(Player.HasMovie);
            Assert.IsTrue(Field<ToolStrip>("toolStripControl").Enabled);
        }

        [Test]
        public void OpenDVDWithoutADiscAsksToRetryUntilCancelled()
        {
            System.Collections.Generic.List<string> seen = Ui.Dialogs(() => Click("openDVDToolStripMenuItem"),
                Ui.Press("Retry"), Ui.Press("Cancel"));
            // Without a disc the prompt comes back after Retry, until Cancel ends it with no movie
            // open.
            Assert.AreEqual("Not found: No DVD found. Please insert DVD and press retry.", seen[1]);
            Assert.IsFalse(Player.HasMovie);
        }
    }
}
