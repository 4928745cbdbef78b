using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelsaLin.Tests
{
    /// <summary>
    /// Runs the program's forms in this process, with a fresh settings folder and device files
    /// of the stand-ins that each test writes.
    /// </summary>
    static class Harness
    {
        private const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        [DllImport("libc")]
        private static extern int rename(string from, string to);

        /// <summary>
        /// The repository's folder, above tests/VelsaLin.Tests/bin/Debug/net48.
        /// </summary>
        public static readonly string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "../../../../.."));

        public static string dir;
        public static string diFile;
        public static string xiFile;

        /// <summary>
        /// A new settings folder (ApplicationData is $XDG_CONFIG_HOME under Mono) and device files.
        /// </summary>
        public static void reset(string directInput, string xinput)
        {
            dir = Path.Combine(Path.GetTempPath(), "velsalin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            diFile = Path.Combine(dir, "directinput.txt");
            xiFile = Path.Combine(dir, "xinput.txt");
            devices(diFile, directInput);
            devices(xiFile, xinput);
            Environment.SetEnvironmentVariable("DIRECTINPUT_DEVICES", diFile);
            Environment.SetEnvironmentVariable("XINPUT_DEVICES", xiFile);
            translations.curLangIndex = 0;
            Simulator.sensitivity2 = false;
        }

        public static string settingsFolder
        {
            get { return Path.Combine(dir, "MelraRen Emulator Standard Edition"); }
        }

        /// <summary>
        /// Rewrites a device file in one step, as the program may be polling it.
        /// </summary>
        public static void devices(string path, string text)
        {
            File.WriteAllText(path + ".new", text);
            rename(path + ".new", path);
        }

        public static MainForm open()
        {
            MainForm form = new MainForm();
            form.Show();
            pump(300);
            return form;
        }

        /// <summary>
        /// Stops the form's worker and timer and polling, then disposes of it.
        /// </summary>
        public static void close(MainForm form)
        {
            get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").CancelAsync();
            get<System.Windows.Forms.Timer>(form, "settings_timer").Enabled = false;
            EmbJoystick_XInput.StopPolling();
            pump(100);
            form.Dispose();
        }

        public static void pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public static bool waitFor(Func<bool> condition, int seconds = 5)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition()) {
                if (DateTime.Now > end) {
                    return false;
                }
                pump(20);
            }
            return true;
        }

        public static object call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, all).Invoke(target, args);
        }

        /// <summary>
        /// A left click on a handler that takes the mouse button from its MouseEventArgs.
        /// </summary>
        public static void click(object target, string handler)
        {
            call(target, handler, null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        public static T get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, all).GetValue(target);
        }

        public static void set(object target, string field, object value)
        {
            target.GetType().GetField(field, all).SetValue(target, value);
        }

        /// <summary>
        /// Runs action while answering every message box it opens with the next of answers (OK
        /// when they run out), and returns the boxes' texts.
        /// </summary>
        public static List<string> answering(Action action, params DialogResult[] answers)
        {
            List<string> texts = new List<string>();
            whileOpen<Form>(f => {
                if (f.GetType().Name == "MessageBoxForm") {
                    texts.Add(get<string>(f, "msgbox_text"));
                    f.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                }
            }, action);
            return texts;
        }

        /// <summary>
        /// Runs action, handing every visible form of type T that opens meanwhile (a modal dialog
        /// included) to handle once.
        /// </summary>
        public static void whileOpen<T>(Action<T> handle, Action action) where T : Form
        {
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate {
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms) {
                    forms.Add(f);
                }
                foreach (Form f in forms) {
                    if (f is T && f.Visible && !seen.Contains(f)) {
                        seen.Add(f);
                        handle((T)f);
                    }
                }
            };
            timer.Start();
            try {
                action();
                pump(100);
            }
            finally {
                timer.Stop();
                timer.Dispose();
            }
        }

    }

    /// <summary>
    /// Collects what the program and the stand-ins print on standard output (file descriptor 1,
    /// where the native SendInput stand-in writes too) while it is open.
    /// </summary>
    class Stdout : IDisposable
    {
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        private static extern int open(string path, int flags, int mode);

        [DllImport("libc")]
        private static extern int close(int fd);

        private string path = Path.GetTempFileName();
        private int position = 0;
        private int saved;
        private TextWriter oldOut = Console.Out;

        public Stdout()
        {
            Console.Out.Flush();
            this.saved = dup(1);
            int fd = open(this.path, 0x401, 0);
            dup2(fd, 1);
            close(fd);
            StreamWriter writer = new StreamWriter(Console.OpenStandardOutput());
            writer.AutoFlush = true;
            Console.SetOut(writer);
        }

        /// <summary>
        /// What was printed since the last line expect found, or since clear.
        /// </summary>
        public string Text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new FileStream(this.path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
                    return reader.ReadToEnd().Substring(this.position);
                }
            }
        }

        /// <summary>
        /// Waits until line is printed, then reads on after it.
        /// </summary>
        public void expect(string line)
        {
            Assert.True(Harness.waitFor(() => this.Text.Contains(line)), "No \"" + line + "\" in:\n" + this.Text);
            string text = this.Text;
            this.position += text.IndexOf(line) + line.Length;
        }

        public void clear()
        {
            this.position += this.Text.Length;
        }

        public void Dispose()
        {
            Console.Out.Flush();
            Console.SetOut(this.oldOut);
            dup2(this.saved, 1);
            close(this.saved);
        }
    }
}
