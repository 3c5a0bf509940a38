using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TordeTor
{
    /// <summary>
    /// Converts a file with two video streams into one over/under MP4 with ffmpeg, showing the
    /// progress. The dialog result is OK when the converted file is in place, else Cancel.
    /// </summary>
    public partial class VideoConversionProgressForm : Form
    {
        public string pathTempFolder;
        public string pathSourceFile;
        public string sourceFileNoExtension;
        public string pathConvertedVideoFile;
        public int currentProgress;

        private Process m_ffmpeg;
        private bool m_running = false;
        private bool m_cancelled = false;
        private double m_duration = 0;
        private string m_lastErrorLine = "";

        public VideoConversionProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Deletes the folder and the files in it, if the folder exists.
        /// </summary>
        public void RemoveFiles(string folder)
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private string TempVideoFile
        {
            get { return Path.Combine(pathTempFolder, sourceFileNoExtension + ".mp4"); }
        }

        private void VideoConversionProgressForm_Shown(object sender, EventArgs e)
        {
            // The first stream goes over the second. Audio is mapped only where the source has
            // some.
            string filter = "[0:" + FileMetaData.Video.Input.nameVideoStream[0] + "][0:"
                + FileMetaData.Video.Input.nameVideoStream[1] + "]vstack[v]";

            m_ffmpeg = new Process();
            m_ffmpeg.EnableRaisingEvents = true;
            m_ffmpeg.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\ffmpeg.exe";
            m_ffmpeg.StartInfo.Arguments = "-y -i \"" + pathSourceFile + "\" -filter_complex \"" + filter
                + "\" -map \"[v]\" -map 0:a? \"" + TempVideoFile + "\"";
            m_ffmpeg.StartInfo.UseShellExecute = false;
            m_ffmpeg.StartInfo.CreateNoWindow = true;
            m_ffmpeg.StartInfo.RedirectStandardError = true;
            m_ffmpeg.ErrorDataReceived += new DataReceivedEventHandler(ffmpeg_ErrorDataReceived);
            m_ffmpeg.Exited += new EventHandler(ffmpeg_Exited);
            m_ffmpeg.Start();
            m_running = true;
            m_ffmpeg.BeginErrorReadLine();
        }

        /// <summary>
        /// Runs on a pool thread for each line ffmpeg writes to standard error. The duration it
        /// reports first, and the time reached in each progress line, give the percentage.
        /// </summary>
        private void ffmpeg_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null || e.Data.Trim().Length == 0)
            {
                return;
            }

            m_lastErrorLine = e.Data.Trim();

            Match duration = Regex.Match(e.Data, @"Duration: ([0-9]+):([0-9]+):([0-9.]+)");

            if (duration.Success && m_duration == 0)
            {
                m_duration = ToSeconds(duration);
                return;
            }

            Match time = Regex.Match(e.Data, @"time=([0-9]+):([0-9]+):([0-9.]+)");

            if (time.Success && m_duration > 0)
            {
                int progress = (int)Math.Min(100, ToSeconds(time) * 100 / m_duration);

                BeginInvoke(new MethodInvoker(delegate { ShowProgress(progress); }));
            }
        }

        private static double ToSeconds(Match match)
        {
            return int.Parse(match.Groups[1].Value) * 3600 + int.Parse(match.Groups[2].Value) * 60
                + double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
        }

        private void ShowProgress(int progress)
        {
            currentProgress = progress;
            progressBar.Value = progress;
            progressLabel.Text = "Converting video... " + progress + "%";
        }

        private void ffmpeg_Exited(object sender, EventArgs e)
        {
            // Waiting once more lets the last lines of standard error arrive before the result
            // is handled.
            m_ffmpeg.WaitForExit();
            BeginInvoke(new MethodInvoker(ConversionFinished));
        }

        private void ConversionFinished()
        {
            m_running = false;

            if (m_cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (m_ffmpeg.ExitCode == 0)
            {
                ShowProgress(100);

                if (File.Exists(pathConvertedVideoFile))
                {
                    File.Delete(pathConvertedVideoFile);
                }
                File.Move(TempVideoFile, pathConvertedVideoFile);
                RemoveFiles(pathTempFolder);

                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(m_lastErrorLine, "Error");
                DialogResult = DialogResult.Cancel;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While ffmpeg runs, closing only stops it. The form closes once ffmpeg has exited, so no
        /// late event reaches a closed form.
        /// </summary>
        private void VideoConversionProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_running)
            {
                e.Cancel = true;

                if (!m_cancelled)
                {
                    m_cancelled = true;
                    progressLabel.Text = "Cancelling...";

                    if (!m_ffmpeg.HasExited)
                    {
                        m_ffmpeg.Kill();
                    }
                }
            }
        }
    }
}
