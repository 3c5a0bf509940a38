using ccKeyGenLogic;
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TordeTor
{
    /// <summary>
    /// Shows a movie through a native player engine, with the ColorCode 3-D filter between the
    /// engine and the screen. Each 3-D setting is handed to the filter as soon as it is set. The
    /// playback calls do nothing while no movie is open.
    /// </summary>
    public class ColorCodePlayerControl : UserControl
    {
        public enum InputFormat { Interlaced, SideBySide, OverUnder };
        public enum OutputFormat { Source, Monoscopic, ColorCode3D, Auto3D, CheckerBoard3D };

        /// <summary>
        /// Raised when a movie that needs an SD or HD key has been closed at the end of its trial.
        /// </summary>
        public event EventHandler MissingSDKey;
        public event EventHandler MissingHDKey;

        // The public halves of the two keys that sign a licence key, as RSA public key blobs.
        private static readonly byte[] SoftwarePublicKey = Convert.FromBase64String(
            "BgIAAACkAABSU0ExAAgAAAEAAQDBnmPY9KB8jrFPjyyy5zy8Rge4tCoGUWkIHSgXfu5ptx/wvDzyXYP5HkR1QzQz15Hntoe5QpNd/sWiF1aPQfAxMlOaP50zcIIVtQgG2v90dpfN1s21qf6ofbaYm3tvywlqSDs100A3PbZfZWfD4O7jovhsQVf2sX5khO7izYSGRG9qnZ+TL2xlAn+ONcxHmvpuUFVeysvZEiZ/gW/ZT/FGgMebQpSkqielhjFF4TXJ5en6yaK+1HjzHZiMJsId4qfTenU+UzoqAS6RvD9tgfhMW3QA/sbne5VQB5Gew5hzHrWtp+m12xeYtOOvSN7dfX9w0zwVq5Uo5HTjUTfjSNWL");
        private static readonly byte[] VendorPublicKey = Convert.FromBase64String(
            "BgIAAACkAABSU0ExAAgAAAEAAQDxFHfGsCYy90E1VCuBvHHQevTEoBQEFrTWLzBeRaxs/219LV4qXIsZrUIj6igi0hXwKrof+W83CzXCOLCqizx+hmTz+C3UmquvSfzHpDTKElnq2Vlzuo7A8R2fxVZCp6IUTDkCsEzLyIG8YOUGDviURvMHDl5LwaNFPbW87XxKJtxY3bz89PlDnBZ1WAD0VxalLzz7Nb1Y2DvPddW5Qh0xjf1QuoHEGP9qYC+SkgPE6ZHAy/9zFaTXQl5r0e4z/q7kKDsj3YlI78Lr7673tvEOw7MiyuElUUtZ4ztTWC8XHXscn9t47Excbff/QtgUHSVf1Bm5v8Xt+QBHXCwrcXmV");

        // Without the key it needs, a movie plays for its first five minutes only.
        private const float TrialLength = 5 * 60 * 1000;
        // Movies taller than SD's 576 lines need an HD key.
        private const int MaxSDHeight = 576;

        private static readonly CC3D_LUT_cxn m_lutN = new CC3D_LUT_cxn();
        private static readonly CC3D_LUT_cxs m_lutH = new CC3D_LUT_cxs();

        private PlayerEngine m_engine;
        private Timer m_trialTimer;
        private string m_fileEngine = "";
        private string m_dvdEngine = "";
        private string m_registrationKey = "";
        private bool m_sdUnlocked;
        private bool m_hdUnlocked;
        private InputFormat m_sourceFormat = InputFormat.Interlaced;
        private OutputFormat m_destinationFormat = OutputFormat.ColorCode3D;
        private bool m_leftLineFirst = true;
        private int m_stereoWindow;
        private UInt32 m_dynamicWindow;
        private float m_gamma = 1.0f;
        private int m_border;
        private float m_customEncodingTrackBarValue;
        private float m_volume = 0.5f;
        private bool m_mute;

        public ColorCodePlayerControl()
        {
            m_trialTimer = new Timer();
            m_trialTimer.Interval = 1000;
            m_trialTimer.Tick += trialTimer_Tick;
        }

        public string FileEngine
        {
            get { return m_fileEngine; }
            set { m_fileEngine = value; }
        }

        public string DVDEngine
        {
            get { return m_dvdEngine; }
            set { m_dvdEngine = value; }
        }

        /// <summary>
        /// An empty or malformed key unlocks nothing. A key unlocks only when both signatures
        /// verify, it is authorized, it has not expired and, where it lists MAC addresses, one of
        /// them belongs to this machine. An HD key unlocks SD too.
        /// </summary>
        public string RegistrationKey
        {
            get { return m_registrationKey; }
            set
            {
                m_registrationKey = value;
                m_sdUnlocked = false;
                m_hdUnlocked = false;
                if (String.IsNullOrEmpty(value))
                {
                    return;
                }
                try
                {
                    ccKey key = new ccKey(value);
                    if (key.validSoftwareSignature(SoftwarePublicKey) && key.validVendorSignature(VendorPublicKey)
                        && key.authorized && !(key.expires && key.expireDate < DateTime.Now) && HasMacId(key.macIds))
                    {
                        m_hdUnlocked = key.software == "ccplayer-hd";
                        m_sdUnlocked = m_hdUnlocked || key.software == "ccplayer-sd";
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public bool SDUnlocked
        {
            get { return m_sdUnlocked; }
        }

        public bool HDUnlocked
        {
            get { return m_hdUnlocked; }
        }

        public InputFormat SourceFormat
        {
            get { return m_sourceFormat; }
            set
            {
                m_sourceFormat = value;
                switch (value)
                {
                    case InputFormat.Interlaced: ColorCode3DFilter.SourceInterlace(); break;
                    case InputFormat.SideBySide: ColorCode3DFilter.SourceSideBySide(); break;
                    case InputFormat.OverUnder: ColorCode3DFilter.SourceOverUnder(); break;
                }
            }
        }

        public OutputFormat DestinationFormat
        {
            get { return m_destinationFormat; }
            set
            {
                m_destinationFormat = value;
                switch (value)
                {
                    case OutputFormat.Source: ColorCode3DFilter.DestinationSource(); break;
                    case OutputFormat.Monoscopic: ColorCode3DFilter.DestinationMonoscopic(); break;
                    case OutputFormat.ColorCode3D: ColorCode3DFilter.DestinationColorCode3D(); break;
                    case OutputFormat.Auto3D: ColorCode3DFilter.DestinationAuto3D(); break;
                    case OutputFormat.CheckerBoard3D: ColorCode3DFilter.DestinationCheckerBoard3D(); break;
                }
            }
        }

        public bool LeftLineFirst
        {
            get { return m_leftLineFirst; }
            set
            {
                m_leftLineFirst = value;
                if (value)
                {
                    ColorCode3DFilter.SourceLeftFirst();
                }
                else
                {
                    ColorCode3DFilter.SourceRightFirst();
                }
            }
        }

        public int StereoWindow
        {
            get { return m_stereoWindow; }
            set
            {
                m_stereoWindow = value;
                ColorCode3DFilter.SetStereoWindow(value);
            }
        }

        public UInt32 DynamicWindow
        {
            get { return m_dynamicWindow; }
            set
            {
                m_dynamicWindow = value;
                ColorCode3DFilter.SetDynamicWindow(value);
            }
        }

        public float Gamma
        {
            get { return m_gamma; }
            set
            {
                m_gamma = value;
                ColorCode3DFilter.SetGamma(value);
            }
        }

        /// <summary>
        /// The filter takes the border at once; an engine takes it when it is made for the next
        /// movie.
        /// </summary>
        public int Border
        {
            get { return m_border; }
            set
            {
                m_border = value;
                ColorCode3DFilter.Auto3DBorder(value);
            }
        }

        /// <summary>
        /// 0 at N to 1 at H. Each byte of the N tables is blended toward the H tables by this
        /// value, and the result goes to the filter as its post tables.
        /// </summary>
        public float CustomEncodingTrackBarValue
        {
            get { return m_customEncodingTrackBarValue; }
            set
            {
                m_customEncodingTrackBarValue = value;
                byte[] red = new byte[256];
                UInt16[,] greenblue = new UInt16[256, 256];
                for (int i = 0; i < 256; i++)
                {
                    red[i] = Blend(m_lutN.red[i], m_lutH.red[i], value);
                    for (int j = 0; j < 256; j++)
                    {
                        int n = m_lutN.greenblue[i, j];
                        int h = m_lutH.greenblue[i, j];
                        greenblue[i, j] = (UInt16)((Blend(n >> 8, h >> 8, value) << 8) | Blend(n & 0xff, h & 0xff, value));
                    }
                }
                ColorCode3DFilter.SetPostLut(red, greenblue);
            }
        }

        public float Volume
        {
            get { return m_volume; }
            set
            {
                m_volume = value;
                if (m_engine != null)
                {
                    m_engine.Volume = value;
                }
            }
        }

        public bool Mute
        {
            get { return m_mute; }
            set
            {
                m_mute = value;
                if (m_engine != null)
                {
                    m_engine.Mute = value;
                }
            }
        }

        public bool HasMovie
        {
            get { return m_engine != null; }
        }

        /// <summary>
        /// The engine's id of the open movie, or null when none is open.
        /// </summary>
        public string MovieId
        {
            get { return m_engine == null ? null : m_engine.MovieId; }
        }

        /// <summary>
        /// The position as a fraction of the movie, 0 to 1.
        /// </summary>
        public float Position
        {
            get { return m_engine == null ? 0.0f : m_engine.Position; }
            set
            {
                if (m_engine != null)
                {
                    m_engine.Position = value;
                }
            }
        }

        public int NumChapters
        {
            get { return m_engine == null ? 0 : m_engine.GetNumChapters(); }
        }

        /// <summary>
        /// The length of the movie in milliseconds.
        /// </summary>
        public int GetMovieLength()
        {
            return m_engine == null ? 0 : m_engine.GetMovieLength();
        }

        public void OpenFile(string path)
        {
            OpenMovie(m_fileEngine, path, false);
        }

        public void OpenDVDFolder(string path)
        {
            OpenMovie(m_dvdEngine, path, true);
        }

        /// <summary>
        /// Closes any open movie, then opens this one through a new engine with the filter in
        /// place. Throws when the engine refuses the movie.
        /// </summary>
        private void OpenMovie(string engineName, string path, bool dvd)
        {
            CloseMovie();
            PlayerEngine engine = new PlayerEngine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "engine_" + engineName + ".dll"), Handle, m_border);
            byte[] name = Encoding.Default.GetBytes(path + "\0");
            engine.SetTransformFilter(ColorCode3DFilter.GetTransformFilter());
            if (!(dvd ? engine.OpenDVD(name) : engine.OpenFile(name)))
            {
                ((IDisposable)engine).Dispose();
                throw new Exception("Unable to open the movie " + path);
            }
            m_engine = engine;
            m_engine.Volume = m_volume;
            m_engine.Mute = m_mute;
            m_trialTimer.Start();
        }

        public void CloseMovie()
        {
            if (m_engine != null)
            {
                m_trialTimer.Stop();
                m_engine.CloseMovie();
                ((IDisposable)m_engine).Dispose();
                m_engine = null;
            }
        }

        public void Play()
        {
            if (m_engine != null)
            {
                m_engine.Play();
            }
        }

        public void Pause()
        {
            if (m_engine != null)
            {
                m_engine.Pause();
            }
        }

        public void Stop()
        {
            if (m_engine != null)
            {
                m_engine.Stop();
            }
        }

        public void PrevChapter()
        {
            if (m_engine != null)
            {
                m_engine.PrevChapter();
            }
        }

        public void NextChapter()
        {
            if (m_engine != null)
            {
                m_engine.NextChapter();
            }
        }

        public void GotoTitle()
        {
            if (m_engine != null)
            {
                m_engine.GotoTitle();
            }
        }

        public void GotoChapter(int chapter)
        {
            if (m_engine != null)
            {
                m_engine.GotoChapter(chapter);
            }
        }

        public void GoFullScreen()
        {
            if (m_engine != null)
            {
                m_engine.GoFullScreen(Handle);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_engine != null)
            {
                m_engine.WindowSizeChange();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseMovie();
                m_trialTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ends the trial of a movie whose key is missing once it has played past its first five
        /// minutes.
        /// </summary>
        private void trialTimer_Tick(object sender, EventArgs e)
        {
            bool needsHD = m_engine.Height > MaxSDHeight;
            if ((needsHD ? m_hdUnlocked : m_sdUnlocked) || m_engine.Position * GetMovieLength() <= TrialLength)
            {
                return;
            }
            CloseMovie();
            EventHandler handler = needsHD ? MissingHDKey : MissingSDKey;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static byte Blend(int n, int h, float value)
        {
            return (byte)Math.Round(n + (h - n) * value);
        }

        /// <summary>
        /// True when the list is empty or holds a MAC address of this machine, written with or
        /// without separators.
        /// </summary>
        private static bool HasMacId(string[] macIds)
        {
            if (macIds.Length == 0)
            {
                return true;
            }
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = ni.GetPhysicalAddress().ToString();
                foreach (string macId in macIds)
                {
                    if (mac != "" && String.Compare(Regex.Replace(macId, "[^0-9A-Fa-f]", ""), mac, true) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
