/*
 * Checks how a source with two video streams is handled: ffmpeg builds small AVI files, opening
 * one converts it into a single over/under MP4 under AppData, and ffprobe reads the result back.
 * Reopening the same source reaches the previously-converted and outdated prompts without a second
 * conversion, and a long conversion is cancelled midway.
 */
using NUnit.Framework;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TordeTor.Tests
{
    [TestFixture]
    public class ConversionTests : PlayerTest
    {
        const string Detected = "File with 2 Video Streams Detected: ";

        /// <summary>
        /// An AVI holding a left and a right video stream of 160x120, and a sound.
        /// </summary>
        static string TwoStreamAvi(string name, int seconds)
        {
            // The two lavfi test patterns give distinct left and right pictures and sine gives the
            // sound; -t after the last input is an output option that cuts the endless lavfi
            // sources to the given length, and the three -map options keep all three streams.
            return Movies.Make(name, "-f lavfi -i testsrc=size=160x120:rate=10 -f lavfi -i testsrc2=size=160x120:rate=10 "
                + "-f lavfi -i sine -t " + seconds + " -map 0 -map 1 -map 2 -c:v mpeg4 -c:a pcm_s16le");
        }

        static string VideoHeights(string file)
        {
            // With csv=p=0 ffprobe prints one bare height per video stream, so a file with one
            // 240-line stream yields exactly "240".
            ProcessStartInfo start = new ProcessStartInfo("ffprobe", "-v error -select_streams v -show_entries stream=height -of csv=p=0 \"" + file + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            Process ffprobe = Process.Start(start);
            string heights = ffprobe.StandardOutput.ReadToEnd().Trim();
            ffprobe.WaitForExit();
            return heights;
        }

        [Test]
        public void ATwoStreamAviIsConvertedOnceAndOpensOverUnder()
        {
            string avi = TwoStreamAvi("two.avi", 3);
            string converted = Path.Combine(Path.Combine(AppData, "Converted Videos"), "CCSSVF_two.mp4");
            string asked = OpenMovie(avi, Ui.Press("Yes"), Ui.Press("Yes"), Ui.Wait)[1];
            StringAssert.StartsWith(Detected + "The selected file contains 2 video streams.", asked);
            // Two 120-line streams stacked by vstack give 120 + 120 = 240.
            Assert.AreEqual("240", VideoHeights(converted));
            Assert.AreEqual(converted, Player.MovieId);
            // The temporary folder is named after the source and must be gone once the converted
            // file is in place.
            Assert.IsFalse(Directory.Exists(Path.Combine(AppData, "tmp_CC3D_two")));
            Assert.IsTrue(Ui.Field<ToolStripMenuItem>(Form, "overUnderToolStripMenuItem").Checked);
            Assert.IsTrue(Ui.Field<ToolStripMenuItem>(Form, "colorCode3DToolStripMenuItem").Checked);
            Assert.AreEqual(ColorCodePlayerControl.InputFormat.OverUnder, Player.SourceFormat);

            asked = OpenMovie(avi, Ui.Press("Yes"))[1];
            StringAssert.StartsWith(Detected + "The Player has detected a previously converted version", asked);
            Assert.AreEqual(converted, Player.MovieId);

            // Dating the source an hour ahead makes it newer than the converted file, which the
            // prompt calls outdated; the existing conversion still opens.
            File.SetLastWriteTime(avi, DateTime.Now.AddHours(1));
            asked = OpenMovie(avi, Ui.Press("Yes"))[1];
            StringAssert.Contains("but it seems to be outdated", asked);
            Assert.AreEqual(converted, Player.MovieId);
        }

        [Test]
        public void ATwoStreamAviWithoutSoundIsConvertedToo()
        {
            // No audio input is mapped, so this source has no sound; the optional "-map 0:a?" in
            // the ffmpeg command lets the conversion still succeed.
            string avi = Movies.Make("silent.avi", "-f lavfi -i testsrc=size=160x120:rate=10 -f lavfi -i testsrc2=size=160x120:rate=10 "
                + "-t 2 -map 0 -map 1 -c:v mpeg4");
            OpenMovie(avi, Ui.Press("Yes"), Ui.Press("Yes"), Ui.Wait);
            Assert.AreEqual("240", VideoHeights(Path.Combine(Path.Combine(AppData, "Converted Videos"), "CCSSVF_silent.mp4")));
        }

        [Test]
        public void CancelledConversionLeavesNoTemporaryFolderAndOpensNothing()
        {
            // A two-minute source keeps ffmpeg busy long enough for Cancel to arrive while it
            // runs.
            string avi = TwoStreamAvi("long.avi", 120);
            OpenMovie(avi, Ui.Press("Yes"), Ui.Press("Yes"), Ui.Press("Cancel"));
            Assert.IsFalse(Player.HasMovie);
            Assert.IsFalse(Directory.Exists(Path.Combine(AppData, "tmp_CC3D_long")));
            Assert.IsFalse(File.Exists(Path.Combine(Path.Combine(AppData, "Converted Videos"), "CCSSVF_long.mp4")));
        }
    }
}
