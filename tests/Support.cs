using Microsoft.Win32;
using NUnit.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TordeTor.Tests
{
    /// <summary>
    /// The tests work in the output folder, where the player and its engines are. HOME
    /// is new, so its application data folder, which the player expects, is made here.
    /// </summary>
    [SetUpFixture]
    public class Setup
    {
        [SetUp]
        public void Start()
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        }

        [TearDown]
        public void End()
        {
            Movies.Remove();
        }
    }

    /// <summary>
    /// Test movies, made with ffmpeg the first time a test asks for them.
    /// </summary>
    static class Movies
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "TordeTor.Tests." + Process.GetCurrentProcess().Id);

        /// <summary>
        /// Ten seconds in three chapters, starting at 0, 3 and 7 seconds.
        /// </summary>
        public static string Chapters
        {
            get
            {
                string meta = Path.Combine(Folder, "chapters.txt");
                Directory.CreateDirectory(Folder);
                File.WriteAllText(meta, ";FFMETADATA1\n" + Chapter(0, 3000) + Chapter(3000, 7000) + Chapter(7000, 10000));
                return Make("chapters.mkv", "-f lavfi -i testsrc=size=160x120:rate=5 -f ffmetadata -i \"" + meta
                    + "\" -map 0 -map_chapters 1 -t 10 -c:v mpeg4");
            }
        }

        public static string Make(string name, string arguments)
        {
            string path = Path.Combine(Folder, name);
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                Process ffmpeg = Process.Start("ffmpeg", "-v error -y " + arguments + " \"" + path + "\"");
                ffmpeg.WaitForExit();
                Assert.AreEqual(0, ffmpeg.ExitCode, "ffmpeg could not make " + name);
            }
            return path;
        }

        public static void Remove()
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }

        static string Chapter(int start, int end)
        {
            return "[CHAPTER]\nTIMEBASE=1/1000\nSTART=" + start + "\nEND=" + end + "\n";
        }
    }

    /// <summary>
    /// Drives the windows as a user would: clicks, answers to modal dialogs, and what the native
    /// stand-ins write to standard error.
    /// </summary>
    static class Ui
    {
        public static readonly Action<Form> Wait = delegate { };

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
        }

        public static void Click(object owner, string item)
        {
            Field<ToolStripItem>(owner, item).PerformClick();
        }

        /// <summary>
        /// Hands a key press to the message filters registered with the application.
        /// </summary>
        public static void Key(Form form, Keys key)
        {
            const int WM_KEYDOWN = 0x100;
            Message m = Message.Create(form.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            Application.FilterMessage(ref m);
        }

        public static void Pump(int milliseconds)
        {
            WaitFor(() => false, milliseconds);
        }

        public static bool WaitFor(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs the action and answers each modal dialog it opens with the next answer, in order.
        /// Returns what each dialog said, as "caption: text".
        /// </summary>
        public static List<string> Dialogs(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<string> seen = new List<string>();
            List<Form> handled = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // A common dialog shown again is the same form, so it counts as new once hidden.
                handled.RemoveAll(form => !form.Visible);
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (form.Modal && form.Visible && !handled.Contains(form))
                    {
                        handled.Add(form);
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(form.Text + ": " + (text == null ? "" : text.GetValue(form)));
                        // A dialog that no answer was given for is cancelled, and the test fails below.
                        (queue.Count > 0 ? queue.Dequeue() : Press("Cancel"))(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.AreEqual(answers.Length, seen.Count, "dialogs: " + String.Join(" | ", seen.ToArray()));
            return seen;
        }

        /// <summary>
        /// Clicks the button once the timer tick that found the dialog has ended, so a dialog that
        /// the click opens is answered too.
        /// </summary>
        public static Action<Form> Press(string button)
        {
            return delegate(Form form)
            {
                Button found = Find<Button>(form, c => c.Text.Replace("&", "") == button);
                form.BeginInvoke(new MethodInvoker(found.PerformClick));
            };
        }

        /// <summary>
        /// Types the path into a file dialog and opens it.
        /// </summary>
        public static Action<Form> OpenFile(string path)
        {
            return delegate(Form form)
            {
                Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Press("Open")(form);
            };
        }

        public static T Find<T>(Control parent, Predicate<T> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T;
                if (found == null || !match(found))
                {
                    found = Find(control, match);
                }
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// What the native stand-ins write to standard error while the action runs.
        /// </summary>
        public static string Stderr(Action action)
        {
            string path = Path.GetTempFileName();
            int saved = dup(2);
            int file = open(path, 1, 0);
            dup2(file, 2);
            close(file);
            try
            {
                action();
            }
            finally
            {
                dup2(saved, 2);
                close(saved);
            }
            string text = File.ReadAllText(path);
            File.Delete(path);
            Console.Error.Write(text);
            return text;
        }

        [DllImport("libc")]
        static extern int dup(int fd);

        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        static extern int open(string path, int flags, int mode);

        [DllImport("libc")]
        static extern int close(int fd);
    }

    /// <summary>
    /// After each test the settings, the stored key and the stored movie settings it left are
    /// removed.
    /// </summary>
    public abstract class CleanTest
    {
        protected static string AppData
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        protected static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("TordeTor.Properties.Settings").GetProperty("Default").GetValue(null, null); }
        }

        protected static ColorCodePlayerControl PlayerOf(MainForm form)
        {
            return Ui.Field<ColorCodePlayerControl>(form, "colorCodePlayerControl");
        }

        [TearDown]
        public void RemoveState()
        {
            Settings.Reset();
            File.Delete(Path.Combine(AppData, "MovieSettings.xml"));
            if (Directory.Exists(Path.Combine(AppData, "Converted Videos")))
            {
                Directory.Delete(Path.Combine(AppData, "Converted Videos"), true);
            }
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ColorCode 3-D Player", false);
        }
    }

    /// <summary>
    /// A main window made as Program makes it, closed after each test.
    /// </summary>
    public abstract class PlayerTest : CleanTest
    {
        protected MainForm Form;

        protected ColorCodePlayerControl Player
        {
            get { return PlayerOf(Form); }
        }

        [SetUp]
        public void OpenWindow()
        {
            Form = new MainForm();
            Application.AddMessageFilter(Form);
            Form.Show();
            Ui.Pump(50);
        }

        [TearDown]
        public void CloseWindow()
        {
            Application.RemoveMessageFilter(Form);
            Form.Dispose();
        }

        /// <summary>
        /// Opens a movie through File, Open Movie File, answering the dialogs that follow.
        /// </summary>
        protected List<string> OpenMovie(string path, params Action<Form>[] answers)
        {
            List<Action<Form>> all = new List<Action<Form>>();
            all.Add(Ui.OpenFile(path));
            all.AddRange(answers);
            return Ui.Dialogs(() => Ui.Click(Form, "openFileToolStripMenuItem"), all.ToArray());
        }
    }
}
