/*
 * Tests the whole program by running its assembly entry point and checking the window it builds.
 * RunProgram starts a Windows Forms timer before the entry point runs, so the timer ticks inside
 * the program's own message loop. The first tick hands the open form to the test's check, and
 * later ticks only watch the clock. A failure from the check, or the timeout, is stored and the
 * form is closed so the loop can return. The failure is then rethrown once the entry point
 * returns.
 */
using Microsoft.Win32;
using NUnit.Framework;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TordeTor.Tests
{
    [TestFixture]
    public class ProgramTests : CleanTest
    {
        /// <summary>
        /// Runs Program.Main and hands its main window to the check once it is up. A loop that has
        /// not ended ten seconds later is ended here, and the test fails.
        /// </summary>
        static void RunProgram(Action<MainForm> check)
        {
            Exception failure = null;
            DateTime start = DateTime.Now;
            bool checkedOnce = false;
            // A Windows Forms timer ticks through the thread's message loop, so it first fires
            // once the program's loop is pumping.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // This takes the first open form to be the main window.
                MainForm form = (MainForm)Application.OpenForms[0];
                // The check runs on one tick only; every later tick just tests the ten-second
                // limit counted from start.
                if (!checkedOnce)
                {
                    checkedOnce = true;
                    try
                    {
                        check(form);
                    }
                    catch (Exception e)
                    {
                        // Closing the form lets the loop end, so the stored failure is rethrown
                        // instead of the test hanging.
                        failure = e;
                        form.Close();
                    }
                }
                else if (DateTime.Now - start > TimeSpan.FromSeconds(10))
                {
                    failure = new AssertionException("the message loop did not end");
                    form.Close();
                }
            };
            timer.Start();
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            // Disposing stops the timer, so it cannot tick into a later test.
            timer.Dispose();
            if (failure != null)
            {
                throw failure;
            }
        }

        [Test]
        public void StartOpensTheFixedWindowWithTheEnginesAndTheStoredKey()
        {
            // The key is stored before start so the window can read it; CleanTest removes the key
            // afterwards.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ColorCode 3-D Player").SetValue("regKey", "stored key");
            RunProgram(delegate(MainForm form)
            {
                ColorCodePlayerControl player = PlayerOf(form);
                Assert.AreEqual(new Size(960, 699), form.ClientSize);
                // Equal minimum and maximum sizes mean the window cannot be resized.
                Assert.AreEqual(form.MinimumSize, form.MaximumSize);
                Assert.IsFalse(Ui.Field<ToolStrip>(form, "toolStripControl").Enabled);
                Assert.IsFalse(Ui.Field<ToolStrip>(form, "toolStripTop").Enabled);
                Assert.IsFalse(Ui.Field<ToolStrip>(form, "toolStripPosition").Enabled);
                // The playback strip shows below the position bar, not hidden under it.
                Assert.Greater(Ui.Field<ToolStrip>(form, "toolStripControl").Top, Ui.Field<ToolStrip>(form, "toolStripPosition").Top);
                Assert.IsNotNull(Ui.Field<ToolStripContainer>(form, "toolStripContainer1").ContentPanel.BackgroundImage);
                Assert.AreEqual("VLC", Ui.Field<ToolStripMenuItem>(form, "videoEngineToolStripMenuItem").DropDownItems[0].Text);
                Assert.AreEqual("GPL-Mpeg2", Ui.Field<ToolStripMenuItem>(form, "dVDEngineToolStripMenuItem").DropDownItems[0].Text);
                Assert.AreEqual("VLC", player.FileEngine);
                Assert.AreEqual("GPL-Mpeg2", player.DVDEngine);
                Assert.AreEqual("stored key", player.RegistrationKey);

                // Program registers the window as a message filter, so its keys reach it.
                Ui.Key(form, Keys.X);
                Assert.IsFalse(player.LeftLineFirst);
                form.Close();
            });
        }

        [Test]
        public void ExitEndsTheMessageLoop()
        {
            MainForm main = null;
            RunProgram(delegate(MainForm form)
            {
                main = form;
                Ui.Click(form, "exitToolStripMenuItem");
            });
            // This is reached only if the loop returned, and IsDisposed shows that Exit closed the
            // window rather than the timeout.
            Assert.IsTrue(main.IsDisposed);
        }
    }
}
