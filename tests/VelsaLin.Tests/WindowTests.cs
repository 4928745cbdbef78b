/*
 * Checks the program around the mapping itself: a second start on the desktop, the settings file
 * across two openings, hiding versus exiting, the autostart registry value, the help menu, saving
 * and loading configurations, the error log and the XML helper. Most tests open MainForm in this
 * process through Harness and call its handlers by reflection. The single-instance test instead
 * launches real processes and drives their windows with xdotool, so it waits with plain sleeps
 * rather than pumping messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// Start, settings file, window and tray, language, autostart, help, configuration files and
    /// the error log.
    /// </summary>
    public class WindowTests
    {
        private const string twoPads = "name=Pad A; buttons=12; axes=X,Y,Rz; ff=1\nname=Pad B; buttons=8; axes=X,Y\n";

        /// <summary>
        /// Starts the program as the README's start command does, through a copy of Mono's
        /// runtime named after it.
        /// </summary>
        private static Process start(string launcher)
        {
            // The assembly path is quoted so that a folder with spaces stays one argument.
            // UseShellExecute is off so the launcher runs directly as an executable.
            ProcessStartInfo info = new ProcessStartInfo(launcher, "\"" + typeof(MainForm).Assembly.Location + "\"");
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        private static string xdotool(string args)
        {
            // Standard output is read to the end before WaitForExit, so a full pipe cannot stall
            // xdotool while this process waits for it.
            ProcessStartInfo info = new ProcessStartInfo("xdotool", args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info)) {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Waits without running this process's message loop, which would hold up the X server
        /// for the programs started here.
        /// </summary>
        private static bool until(Func<bool> condition)
        {
            // Polls every 200 ms for up to 30 seconds and returns false on timeout, so the caller
            // can clean up before asserting.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition()) {
                if (DateTime.Now > end) {
                    return false;
                }
                System.Threading.Thread.Sleep(200);
            }
            return true;
        }

        [Fact]
        public void secondStartShowsAlreadyRunningAndExits()
        {
            Harness.reset(twoPads, "");
            // The resolved mono binary is copied into the temp folder under the program's name, so
            // both processes started through it run under that name.
            string launcher = Path.Combine(Harness.dir, "VelsaLin");
            Process.Start("sh", "-c 'cp \"$(readlink -f \"$(command -v mono)\")\" " + launcher + "'").WaitForExit();
            // Main windows already open are counted first, so the first start is detected by a
            // rise in the count.
            int before = windows("World of Joysticks Emulator");
            using (Process first = start(launcher)) {
                try {
                    Assert.True(until(() => windows("World of Joysticks Emulator") > before));
                    using (Process second = start(launcher)) {
                        string box = "";
                        // The second start's message box is found by its exact title. Return is
                        // then sent to its first window id and the process is given 500 ms to
                        // exit, repeated until it exits or 30 seconds pass.
                        bool closed = until(() => (box = xdotool("search --name \"^Gridlane Emulator$\"")).Length > 0) && until(() => {
                            xdotool("key --window " + box.Split('\n')[0] + " Return");
                            return second.WaitForExit(500);
                        });
                        // A second instance still running would outlive the test, so it is killed
                        // before the assertion can fail.
                        if (!closed) {
                            second.Kill();
                        }
                        Assert.True(closed);
                        // The first instance must survive the second start, and the finally block
                        // kills it either way.
                        Assert.False(first.HasExited);
                    }
                }
                finally {
                    if (!first.HasExited) {
                        first.Kill();
                    }
                }
            }
        }

        private static int windows(string name)
        {
            // xdotool prints one window id per line. An empty result counts as 0, because
            // splitting an empty string would still give one element.
            string found = xdotool("search --name \"^" + name + "$\"");
            return found.Length == 0 ? 0 : found.Split('\n').Length;
        }

        [Fact]
        public void firstStartWritesSettingsThatTheNextStartReads()
        {
            Harness.reset(twoPads, "");
            MainForm form = Harness.open();
            // Opening once writes settings.xml with mapping mode, which matches the checked
            // setting radio button.
            string settings = File.ReadAllText(Path.Combine(Harness.settingsFolder, "settings.xml"));
            Assert.Contains("<Mode>Mapping</Mode>", settings);
            Assert.True(form.setting_radioButton.Checked);
            Harness.call(form, "russianToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("Назначение кнопок", form.groupBox1.Text);
            // The close button hides the window instead of ending the program.
            Harness.click(form, "close_pictureBox_Click");
            Assert.False(form.Visible);
            Harness.close(form);

            // The language index is reset to English before reopening, so Russian text afterwards
            // can only come from the saved settings. The window also reopens hidden because it was
            // hidden when closed.
            translations.curLangIndex = 0;
            form = Harness.open();
            Assert.Equal(1, translations.curLangIndex);
            Assert.Equal("Назначение кнопок", form.groupBox1.Text);
            Assert.False(form.Visible);
            // Showing the window from the menu records Normal as the start state in the settings
            // file.
            Harness.call(form, "show_MenuItem_Click", null, EventArgs.Empty);
            Assert.True(form.Visible);
            Assert.Contains("<StartMinimized>Normal</StartMinimized>", File.ReadAllText(Path.Combine(Harness.settingsFolder, "settings.xml")));
            Harness.close(form);
        }

        [Fact]
        public void closeHidesAndExitAsksToSaveUnsavedChanges()
        {
            Harness.reset(twoPads, "");
            MainForm form = Harness.open();
            // A close by the user is cancelled and the window is hidden instead.
            FormClosingEventArgs close = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Harness.call(form, "MainForm_FormClosing", form, close);
            Assert.True(close.Cancel);
            Assert.False(form.Visible);

            // With unsaved changes marked and the settings timer stopped, an application exit asks
            // the question at index 75, and answering No lets the close go ahead.
            Harness.set(form, "notSaved", true);
            Harness.get<Timer>(form, "settings_timer").Enabled = false;
            FormClosingEventArgs exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
            Assert.Equal(new[] { translations.getTextByIndex(75) },
                Harness.answering(() => Harness.call(form, "MainForm_FormClosing", form, exit), DialogResult.No));
            Assert.False(exit.Cancel);
            Harness.close(form);
        }

        [Fact]
        public void autostartWritesAndRemovesTheRunValue()
        {
            Harness.reset(twoPads, "");
            MainForm form = Harness.open();
            // Any value left by an earlier run is removed, so the first click starts from
            // unchecked.
            RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            if (run.GetValue("MelraRen Standard") != null) {
                run.DeleteValue("MelraRen Standard");
            }
            ToolStripMenuItem item = Harness.get<ToolStripMenuItem>(form, "startWithWindows_ToolStripMenuItem");
            // Each click toggles both the menu check and the Run value, which is written on the
            // first click and deleted on the second.
            Harness.call(form, "startWithWindows_ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(item.Checked);
            Assert.NotNull(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("MelraRen Standard"));
            Harness.call(form, "startWithWindows_ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(item.Checked);
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("MelraRen Standard"));
            Harness.close(form);
        }

        [Fact]
        public void helpOpensTheSiteByLanguageAndShowsAbout()
        {
            Harness.reset(twoPads, "");
            string path = Environment.GetEnvironmentVariable("PATH");
            string stubs = Path.Combine(Harness.repo, "stubs", "bin");
            // Putting the repository's stub scripts first on PATH makes the xdg-open that the
            // handler starts print its command line, which Stdout captures. PATH is restored in
            // finally.
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + Path.Combine(stubs, "pages") + ":" + path);
            MainForm form = Harness.open();
            try {
                using (Stdout output = new Stdout()) {
                    // The site address depends on the current language: English opens the main
                    // page and Russian a page of its own.
                    Harness.call(form, "webSite_ToolStripMenuItem_Click", null, EventArgs.Empty);
                    output.expect("xdg-open http://www.joystick-emulator.example\n");
                    Harness.call(form, "russianToolStripMenuItem_Click", null, EventArgs.Empty);
                    Harness.call(form, "webSite_ToolStripMenuItem_Click", null, EventArgs.Empty);
                    output.expect("xdg-open http://www.joystick-emulator.example/ru.html\n");
                }
                // The about text is taken from the first message box the handler opens.
                Assert.Contains("Version 1.54", Harness.answering(() => Harness.call(form, "about_ToolStripMenuItem_Click", null, EventArgs.Empty))[0]);
            }
            finally {
                Environment.SetEnvironmentVariable("PATH", path);
                Harness.close(form);
            }
        }

        [Fact]
        public void configurationIsSavedLoadedClearedAndRefusedForOtherDevices()
        {
            Harness.reset(twoPads, "");
            MainForm form = Harness.open();
            // Rows, a threshold and the sound option are changed so that each can be checked after
            // the reload.
            form.dataGridView1.Rows.Add(new object[] { "Keyboard A", "Joystick0 Button 3", "jump" });
            form.dataGridView1.Rows.Add(new object[] { "Mouse Axis X", "Joystick0 Axis X", "" });
            form.numericUpDown2.Value = 20000;
            form.sound_checkBox.Checked = true;
            string file = Path.Combine(Harness.dir, "pads.xml");
            Harness.call(form, "saveAsXml", file);
            string xml = File.ReadAllText(file);
            // The saved file records the device name at index 0 and each row's action.
            Assert.Contains("<Device0>Pad A</Device0>", xml);
            Assert.Contains("<Action>jump</Action>", xml);

            // With a file path set, newConfig asks the question at index 48. Answering Yes clears
            // the grid and puts the lower threshold back to 25000.
            Harness.set(form, "filePath", file);
            Assert.Equal(new[] { translations.getTextByIndex(48) },
                Harness.answering(() => Harness.call(form, "newConfig"), DialogResult.Yes));
            Assert.Equal(0, form.dataGridView1.Rows.Count);
            Assert.Equal(25000, form.numericUpDown2.Value);

            // loadXml returns true for matching devices and restores the rows, the action text,
            // the threshold and the check box.
            Assert.True((bool)Harness.call(form, "loadXml", file));
            Assert.Equal(2, form.dataGridView1.Rows.Count);
            Assert.Equal("Joystick0 Button 3", form.dataGridView1.Rows[0].Cells["Joystick"].Value);
            Assert.Equal("jump", form.dataGridView1.Rows[0].Cells["Action"].Value);
            Assert.Equal(20000, form.numericUpDown2.Value);
            Assert.True(form.sound_checkBox.Checked);

            form.dataGridView1.ClearSelection();
            form.dataGridView1.Rows[1].Selected = true;
            // Removing the selected row marks the configuration as unsaved.
            Harness.click(form, "remove_pictureBox_Click");
            Assert.Equal(1, form.dataGridView1.Rows.Count);
            Assert.True(Harness.get<bool>(form, "notSaved"));

            // The file now names a device that is not connected. notSaved is cleared first so the
            // only box expected is the refusal at index 66, after which loadXml returns false and
            // the grid is left empty.
            File.WriteAllText(file, xml.Replace("Pad A", "Other Pad"));
            Harness.set(form, "notSaved", false);
            Assert.Equal(new[] { translations.getTextByIndex(66) },
                Harness.answering(() => Assert.False((bool)Harness.call(form, "loadXml", file))));
            Assert.Equal(0, form.dataGridView1.Rows.Count);
            Harness.close(form);
        }

        [Fact]
        public void errorsAreAppendedToTheLog()
        {
            Harness.reset(twoPads, "");
            MainForm form = Harness.open();
            string file = Path.Combine(Harness.dir, "broken.xml");
            // A truncated document makes loadXml fail; each attempt shows one box and adds one
            // entry to error_log.txt.
            File.WriteAllText(file, "<Configuration><Settings>");
            Assert.Single(Harness.answering(() => Harness.call(form, "loadXml", file)));
            Harness.answering(() => Harness.call(form, "loadXml", file));
            string log = File.ReadAllText(Path.Combine(Harness.settingsFolder, "error_log.txt"));
            // Two Message: markers show the log was appended to rather than rewritten; splitting
            // yields one piece more than the marker count.
            Assert.Equal(2, log.Split(new[] { "Message: " }, StringSplitOptions.None).Length - 1);
            Harness.close(form);
        }

        [Fact]
        public void xmlManagerReadsBackWhatItWritesAndMissingElementsAsEmpty()
        {
            Harness.reset("", "");
            string file = Path.Combine(Harness.dir, "x.xml");
            XMLmanager xml = new XMLmanager();
            // Text containing < and & is written and must come back unchanged, so writing escapes
            // it and reading unescapes it.
            xml.StartFileDoc(file, "comment", "Root");
            xml.WriteStartElement("", "Mapping", "");
            xml.WriteElement("Src", "Joystick0 Button 1 <&>");
            xml.WriteElement("Src", "Joystick0 Pov Up");
            xml.WriteEndElement();
            xml.EndFileDoc();
            string text = File.ReadAllText(file);
            // GetElementByName returns the first match and GetElementsByName returns all of them,
            // while a missing element reads as an empty string.
            Assert.Equal("Joystick0 Button 1 <&>", XMLmanager.GetElementByName(text, "Src"));
            Assert.Equal(2, XMLmanager.GetElementsByName(text, "Src").Count);
            Assert.Equal("", XMLmanager.GetElementByName(text, "ExtEnter"));
        }
    }
}
