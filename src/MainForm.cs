/*
 * Main window of a tool that maps joystick input to keyboard and mouse actions, for controllers
 * found through DirectInput or XInput. In settings mode, settings_timer polls the selected device.
 * It fills the axis labels and pick lists, and it captures the button, POV or axis that the user
 * pairs with a captured key or mouse action; each pair becomes a row in dataGridView1. In game
 * mode the grid goes to Simulator.readMapping, and backgroundWorker1 calls Simulator.simInput on
 * the live device array every workerInterval milliseconds while isSuspended is false. currentMode
 * and isSuspended are shared between the UI thread and the worker thread. The mapping and its
 * settings are saved as an XML config file, and window state goes to settings.xml under the user's
 * application data folder.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace VelsaLin {
    public partial class MainForm : Form {
        /// <summary>
        /// currentMode tells which device array is live. It is also written to settings.xml and to
        /// config files as the "Interface" value.
        /// </summary>
        public enum Modes { Disconnected, DirectInput, XInput };
        /// <summary>
        /// Filled by grabJoysticks and set to null by releaseDirectInputDevices. Entry j matches
        /// item j of jst_comboBox, so jst_comboBox.SelectedIndex indexes this array directly.
        /// </summary>
        private EmbJoystick[] jst_DirectInput;
        /// <summary>
        /// Filled by grabJoysticks_XInput and set to null by releaseXInputDevices. It is indexed
        /// the same way as jst_DirectInput.
        /// </summary>
        private EmbJoystick_XInput[] jst_XInput;

        /// <summary>
        /// volatile because the worker thread reads this on every pass while the UI thread changes
        /// it on connect, disconnect and interface switches.
        /// </summary>
        private volatile Modes currentMode = Modes.Disconnected;
        /// <summary>
        /// While true, the worker loop keeps running but skips Simulator.simInput. It is set in
        /// settings mode, after a disconnect, and by the Stop menu item, and cleared once the
        /// mapping has been read in game mode.
        /// </summary>
        private volatile bool isSuspended = false;
        /// <summary>
        /// Reads and writes the autostart entry behind the Autostart menu item. It is static, so
        /// every MainForm shares one instance.
        /// </summary>
        private static ModifyRegistry myRegistry = new ModifyRegistry();

        /// <summary>
        /// Each *_exists flag records that one DirectInput axis has been added to comboBox2 and
        /// comboBox4 since the last resetAxis. Once a flag is set, setAxis keeps showing that axis
        /// even when its value goes back to zero, and it does not add the axis to the lists again.
        /// </summary>
        private bool X_exists = false;
        private bool Y_exists = false;
        private bool Z_exists = false;
        private bool ARx_exists = false;
        private bool ARy_exists = false;
        private bool ARz_exists = false;
        private bool AX_exists = false;
        private bool AY_exists = false;
        private bool AZ_exists = false;
        private bool FRx_exists = false;
        private bool FRy_exists = false;
        private bool FRz_exists = false;
        private bool FX_exists = false;
        private bool FY_exists = false;
        private bool FZ_exists = false;
        private bool Rx_exists = false;
        private bool Ry_exists = false;
        private bool Rz_exists = false;
        private bool VRx_exists = false;
        private bool VRy_exists = false;
        private bool VRz_exists = false;
        private bool VX_exists = false;
        private bool VY_exists = false;
        private bool VZ_exists = false;
        private bool U_exists = false;
        private bool V_exists = false;

        /// <summary>
        /// Loaded from sound.wav beside the executable in MainForm_Load. It plays looping while
        /// second sensitivity is on and sound_checkBox is checked, and stopSen2 stops it.
        /// </summary>
        public System.Media.SoundPlayer simpleSound;
        /// <summary>
        /// Full form height, taken in the constructor right after InitializeComponent.
        /// switchToSettingsMode restores it, and switchToGameMode shrinks the form to
        /// originalHeight / heightDiv. For example, 600 / 1.61 = 372.67, which Convert.ToInt32
        /// rounds to 373.
        /// </summary>
        public int originalHeight;
        /// <summary>
        /// Name of the config without folder or extension, used to prefill the save dialog. When no
        /// file is loaded it takes jstStr, so the suggested name lists the connected devices.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// Names of the connected devices joined with " - ", in the same layout as
        /// deviceInfoFromFile, so the two can be compared by Utils.compareDevices.
        /// </summary>
        private string jstStr = "";
        /// <summary>
        /// Full path of the loaded or last saved config. An empty string means no file, and
        /// saveAppSettings writes this as "Path".
        /// </summary>
        private string filePath = "";
        /// <summary>
        /// Device names read from the loaded file's Device0..DeviceN-1 elements and joined with " -
        /// ". resetConfig clears it.
        /// </summary>
        private string deviceInfoFromFile = "";
        /// <summary>
        /// Set by every edit to the grid, the numeric settings or the sound option. It is cleared
        /// by a successful save, by resetConfig, by loadXml, and when the user declines to save.
        /// </summary>
        private bool notSaved = false;
        /// <summary>
        /// Offset from the cursor to the form's top-left corner, stored negated by onMouseDown, so
        /// that onMouseMove only has to add it to Cursor.Position.
        /// </summary>
        private Point mouseLocation;
        private Boolean pressed;
        /// <summary>
        /// Result of loadAppSettings. MainForm_Shown reads it to hide the window after it first
        /// appears.
        /// </summary>
        private Boolean minimizeOnStart = false;
        /// <summary>
        /// Milliseconds the worker sleeps between passes. It mirrors numericUpDown1, which starts
        /// at 11 and cannot go below 1.
        /// </summary>
        private int workerInterval = 11;
        public double heightDiv = 1.61;
        /// <summary>
        /// Persisted as StartMinimized: false is written as "Minimized", so the next start hides
        /// the window to the tray.
        /// </summary>
        public bool isVisible = true;

        /// <summary>
        /// Switches between DirectInput and XInput, but only when the combo now names the other
        /// interface than the one in use. With currentMode Disconnected neither test matches, so
        /// the method does nothing.
        /// </summary>
        public void on_interface_comboBox_SelectionChangeCommitted()
        {
            if ((interface_comboBox.SelectedIndex == 0 && currentMode == Modes.XInput) ||
                (interface_comboBox.SelectedIndex == 1 && currentMode == Modes.DirectInput))
            {
                // Input is paused first, so neither the worker nor the timer touches the device
                // array while it is released.
                if (game_radioButton.Checked) {
                    isSuspended = true;
                } 
                else {
                    settings_timer.Enabled = false;
                }
                // With a file loaded, the user is asked about unsaved changes. saveOnExit returns
                // false when nothing is left unsaved, and only then is the config cleared. A
                // cancelled save dialog keeps the current mapping.
                if (filePath.Length > 0) {
                    if (!saveOnExit()) {
                        resetConfig();
                    }
                }
                
                // Released while currentMode still names the old interface, because both release
                // methods act only when currentMode matches their array.
                if (currentMode == Modes.XInput) {
                    releaseXInputDevices();
                }
                else if (currentMode == Modes.DirectInput) {
                    releaseDirectInputDevices();
                }
                // Index -1 is not read. The call only resets the UI to the disconnected state and
                // sets currentMode to Disconnected before the new interface is grabbed.
                onJoystickMissing(-1);
                // connecting picks the interface from interface_comboBox and sets currentMode to
                // Disconnected when no device is found.
                connecting();
                if (currentMode == Modes.Disconnected) {
                    return;
                }

                // A loaded mapping made for other devices is dropped and a warning is shown, so
                // its rows are never applied to this hardware.
                if (!Utils.compareDevices(jstStr, deviceInfoFromFile)) {
                    incompatibleFile();
                }
                // Clears the axis flags so the pick lists are rebuilt for the new device;
                // onJoystickMissingUpdateUI has already emptied comboBox2 and comboBox4.
                resetAxis();
                updateVibrationOption();
                // In settings mode only the polling timer restarts. In game mode the mapping is
                // read for the new device array before the worker is allowed to run.
                if (!game_radioButton.Checked) {
                    settings_timer.Enabled = true;
                } 
                else {
                    if (currentMode == Modes.DirectInput) {
                        Simulator.readMapping(dataGridView1, jst_DirectInput);
                    }
                    else if (currentMode == Modes.XInput) {
                        Simulator.readMapping(dataGridView1, jst_XInput);
                    }
                    isSuspended = false;
                }
            }
        }

        /// <summary>
        /// Changing the device empties both axis lists and the captured joystick text, so nothing
        /// from the old device can be assigned to the new one. For DirectInput the flags are reset
        /// so setAxis lists the new device's axes on the next tick. For XInput the timer rebuilds
        /// the lists when comboBox2 is empty.
        /// </summary>
        public void on_jst_comboBox_SelectionChangeCommitted()
        {
            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            textBox2.Text = "";
            if (currentMode == Modes.DirectInput) {
                resetAxis();
            }
            updateVibrationOption();
        }

        /// <summary>
        /// Applies a special action picked in comboBox3. "Vibration" opens a dialog for the
        /// selected device and takes the text it returns in Data; any other item is copied as it
        /// stands into textBox1, the keyboard/mouse field.
        /// </summary>
        public void on_comboBox3_SelectionChangeCommitted()
        {
            if (comboBox3.SelectedIndex >= 0) {
                if (comboBox3.SelectedItem.ToString() == "Vibration") {
                    if (currentMode == Modes.DirectInput && jst_DirectInput != null) {
                        // jst_comboBox.SelectedIndex indexes the device array because both were
                        // filled in the same loop.
                        Vibration vdw = new Vibration(jst_DirectInput[jst_comboBox.SelectedIndex].joystickDevice);
                        vdw.ShowDialog(this);
                        textBox1.Text = vdw.Data;
                        vdw.Dispose();
                    }
                    else if (currentMode == Modes.XInput && jst_XInput != null) {
                        Vibration_XInput vdw = new Vibration_XInput(jst_XInput[jst_comboBox.SelectedIndex]);
                        vdw.ShowDialog(this);
                        textBox1.Text = vdw.Data; 
                        vdw.Dispose();
                    }
                }
                else {
                    textBox1.Text = comboBox3.SelectedItem.ToString();
                }
            }
            // Resetting the selection to -1 lets the same item be committed again, and it shows
            // that textBox1 now holds the chosen action.
            comboBox3.SelectedIndex = -1;
        }

        /// <summary>
        /// Game mode shrinks the window, locks the mapping controls, and stops the settings timer
        /// before the mapping is read. isSuspended is cleared last, so the worker starts only after
        /// Simulator has the current rows. With no device, currentMode stops the worker from
        /// sending anything.
        /// </summary>
        public void switchToGameMode()
        {
            Height = Convert.ToInt32(originalHeight / heightDiv);
            // The rounded window shape must be rebuilt after every height change, because the old
            // Region still has the old size. The corner ellipse is 11 by 11. The GDI handle is
            // released by Utils.DeleteObject once the Region has been built from it.
            IntPtr hRgn = Utils.CreateRoundRectRgn(0, 0, Width, Height, 11, 11);
            Region = System.Drawing.Region.FromHrgn(hRgn);
            Utils.DeleteObject(hRgn);
            groupBox1.Enabled = false;
            groupBox4.Enabled = false;
            groupBox3.Enabled = false;
            settings_timer.Enabled = false;

            if (currentMode == Modes.DirectInput) {
                Simulator.readMapping(dataGridView1, jst_DirectInput);
            }
            else if (currentMode == Modes.XInput) {
                Simulator.readMapping(dataGridView1, jst_XInput);
            }

            // Cleared because settings_timer, which keeps these labels current, is stopped in game
            // mode.
            axis1_label.Text = "";
            axis2_label.Text = "";
            axis3_label.Text = "";
            axis4_label.Text = "";
            axis5_label.Text = "";
            axis6_label.Text = "";
            axis7_label.Text = "";
            axis8_label.Text = "";
            isSuspended = false;
        }

        /// <summary>
        /// Settings mode suspends the worker before anything else, so no simulated input goes out
        /// while the user captures keys. Vibration is then stopped on every device of the live
        /// interface. The timer is started only when a device array exists for the current mode.
        /// </summary>
        public void switchToSettingsMode()
        {
            isSuspended = true;
            if (currentMode == Modes.DirectInput && jst_DirectInput != null) {
                for (int i = 0; i < jst_DirectInput.Length; i++) {
                    jst_DirectInput[i].stopVibration();
                }
            }
            if (currentMode == Modes.XInput && jst_XInput != null) {
                for (int i = 0; i < jst_XInput.Length; i++) {
                    jst_XInput[i].stopVibration();
                }
            }
            Height = originalHeight;
            IntPtr hRgn = Utils.CreateRoundRectRgn(0, 0, Width, Height, 11, 11);
            Region = System.Drawing.Region.FromHrgn(hRgn);
            Utils.DeleteObject(hRgn);
            groupBox1.Enabled = true;
            groupBox4.Enabled = true;
            groupBox3.Enabled = true;

            if (jst_DirectInput != null && currentMode == Modes.DirectInput) {
                settings_timer.Enabled = true;
            }
            else if (jst_XInput != null && currentMode == Modes.XInput) {
                settings_timer.Enabled = true;
            }
            // Leaves second sensitivity off, so game mode always starts on the first sensitivity.
            stopSen2();
        }

        /// <summary>
        /// Keeps "Vibration" as the last item of comboBox3 exactly when the selected device reports
        /// vibration support. DirectInput checks the ForceFeedback capability; XInput checks
        /// whether either motor speed capability equals 1. comboBox3 is only ever trimmed of its
        /// last "Vibration" item, so its other five items remain and Items[Count - 1] exists. Only
        /// the last item is checked, which keeps "Vibration" from being added twice.
        /// </summary>
        private void updateVibrationOption()
        {
            if (currentMode == Modes.DirectInput) {
                if (jst_DirectInput == null) {
                    return;
                }
                // The selected device is read through jst_comboBox.SelectedIndex, which the grab
                // methods set to 0 once they find a device.
                if (!jst_DirectInput[jst_comboBox.SelectedIndex].joystickDevice.Caps.ForceFeedback) {
                    if (comboBox3.Items[comboBox3.Items.Count - 1].ToString() == "Vibration") {
                        comboBox3.Items.RemoveAt(comboBox3.Items.Count - 1);
                    }
                }
                else {
                    if (comboBox3.Items[comboBox3.Items.Count - 1].ToString() != "Vibration") {
                        comboBox3.Items.Add("Vibration");
                    }
                }
            }
            else if (currentMode == Modes.XInput) {
                if (jst_XInput == null) {
                    return;
                }
                if (jst_XInput[jst_comboBox.SelectedIndex].caps.Vibration.LeftMotorSpeed == 1 ||
                    jst_XInput[jst_comboBox.SelectedIndex].caps.Vibration.RightMotorSpeed == 1) {
                    if (comboBox3.Items[comboBox3.Items.Count - 1].ToString() != "Vibration") {
                        comboBox3.Items.Add("Vibration");
                    }
                }
                else {
                    if (comboBox3.Items[comboBox3.Items.Count - 1].ToString() == "Vibration") {
                        comboBox3.Items.RemoveAt(comboBox3.Items.Count - 1);
                    }
                }
            }

        }

        /// <summary>
        /// The argument is the checked state before a click, so the item flips. true leaves it
        /// unchecked and text-only; false checks it and shows the tick image. The designer does not
        /// set CheckOnClick, so nothing else toggles Checked.
        /// </summary>
        private void setAutostartV(bool value)
        {
            if (value) {
                startWithWindows_ToolStripMenuItem.Checked = false;
                startWithWindows_ToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else {
                startWithWindows_ToolStripMenuItem.Checked = true;
                startWithWindows_ToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        /// <summary>
        /// Brings the UI to the disconnected state. The devices are released before currentMode
        /// becomes Disconnected, because the release methods check currentMode and would skip the
        /// arrays otherwise. Afterwards the axis labels, the pick lists and the device combo are
        /// cleared, the timer stops, the worker is suspended, and Stop/Start is disabled.
        /// </summary>
        private void onJoystickMissingUpdateUI()
        {
            if (currentMode == Modes.XInput) {
                releaseXInputDevices();
            }
            else if (currentMode == Modes.DirectInput) {
                releaseDirectInputDevices();
            }
            currentMode = Modes.Disconnected;
            // Shows translated text 61, the same text translateAll uses while disconnected.
            model_label.Text = translations.getTextByIndex(61);
            axis1_label.Text = "";
            axis2_label.Text = "";
            axis3_label.Text = "";
            axis4_label.Text = "";
            axis5_label.Text = "";
            axis6_label.Text = "";
            axis7_label.Text = "";
            axis8_label.Text = "";
            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            jst_comboBox.Items.Clear();
            settings_timer.Enabled = false;
            isSuspended = true;
            stop_toolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Runs the disconnect update through Invoke so it also works when called off the UI
        /// thread. Invoke waits until the update is done, so callers see currentMode as
        /// Disconnected afterwards. The index argument is not used.
        /// </summary>
        public void onJoystickMissing(int index)
        {
            MethodInvoker m = new MethodInvoker(onJoystickMissingUpdateUI);
            Invoke(m);
        }

        /// <summary>
        /// Clears the mapping first, then shows translated warning 66, so the user is told only
        /// after the file's rows are gone.
        /// </summary>
        private void incompatibleFile()
        {
            resetConfig();
            MessageBox.Show(this.Parent, translations.getTextByIndex(66), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void setLanguage()
        {
            translateAll();
        }

        /// <summary>
        /// Index 0 of interface_comboBox means DirectInput and any other index means XInput. A null
        /// array after grabbing means no device was found.
        /// </summary>
        private void connecting()
        {
            if (interface_comboBox.SelectedIndex == 0) {
                grabJoysticks();
                if (jst_DirectInput == null) {
                    currentMode = Modes.Disconnected;
                    return;
                }
                currentMode = Modes.DirectInput;
            }
            else {
                grabJoysticks_XInput();
                if (jst_XInput == null) {
                    currentMode = Modes.Disconnected;
                    return;
                }
                currentMode = Modes.XInput;
            }        
        }
        /// <summary>
        /// Startup connection, called once from MainForm_Load. onJoystickMissing leaves isSuspended
        /// true, so the worker started next idles until the mapping has been read. This is the only
        /// place the worker is started; RunWorkerAsync throws if the worker is already busy.
        /// </summary>
        private void connectAll()
        {
            onJoystickMissing(-1);
            backgroundWorker1.RunWorkerAsync();
            connecting();
            if (currentMode == Modes.Disconnected) {
                return;
            }

            // A config loaded from settings.xml at startup is checked against the devices actually
            // connected.
            if (!Utils.compareDevices(jstStr, deviceInfoFromFile)) {
                incompatibleFile();
            }
            resetAxis();
            updateVibrationOption();
            if (setting_radioButton.Checked) {
                settings_timer.Enabled = true;
            }
            else {
                if (currentMode == Modes.DirectInput) {
                    Simulator.readMapping(dataGridView1, jst_DirectInput);
                }
                else if (currentMode == Modes.XInput) {
                    Simulator.readMapping(dataGridView1, jst_XInput);
                }
                isSuspended = false;
            }
        }

        /// <summary>
        /// Refresh-button path. It follows the same steps as an interface switch but without the
        /// save prompt, and it keeps the interface already chosen.
        /// </summary>
        private void reconnectAll()
        {
            if (game_radioButton.Checked) {
                isSuspended = true;
            }
            else {
                settings_timer.Enabled = false;
            }
            if (currentMode == Modes.XInput) {
                releaseXInputDevices();
            }
            else if (currentMode == Modes.DirectInput) {
                releaseDirectInputDevices();
            }
            onJoystickMissing(-1);
            connecting();
            if (currentMode == Modes.Disconnected) {
                return;
            }

            if (!Utils.compareDevices(jstStr, deviceInfoFromFile)) {
                incompatibleFile();
            }
            resetAxis();
            updateVibrationOption();
            if (setting_radioButton.Checked) {
                settings_timer.Enabled = true;
            }
            else {
                if (currentMode == Modes.DirectInput) {
                    Simulator.readMapping(dataGridView1, jst_DirectInput);
                }
                else if (currentMode == Modes.XInput) {
                    Simulator.readMapping(dataGridView1, jst_XInput);
                }
                isSuspended = false;
            }
        }

        /// <summary>
        /// Turns second sensitivity off, makes Simulator recompute its divisors for the first
        /// sensitivity, and stops the looping sound if it was enabled.
        /// </summary>
        public void stopSen2()
        {
            if (Simulator.sensitivity2) {
                Simulator.sensitivity2 = false;
                Simulator.calcDivXY();
                if (sound_checkBox.Checked && simpleSound != null) {
                    simpleSound.Stop();
                }
            }
        }

        public void showHelp()
        {
            // Language index 0 opens the default help page, and any other index opens the
            // localized page.
            if (translations.curLangIndex == 0) {
                System.Diagnostics.Process.Start("http://www.joystick-emulator.example");
            }
            else {
                System.Diagnostics.Process.Start("http://www.joystick-emulator.example/ru.html");
            }
        }

        /// <summary>
        /// Compares whole cell values with " Inverted" removed. Every row is added with both
        /// mapping columns set, so Value is not null there.
        /// </summary>
        private bool findItem(string str, string col)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                // For example, a cell "Mouse Axis X Inverted" compares as "Mouse Axis X", so the
                // plain and inverted forms of one mouse axis count as the same entry.
                string cellValue = row.Cells[col].Value.ToString().Replace(" Inverted", "");
                if (cellValue == str) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Narrows both mapping columns from 154 to 146 pixels while the vertical scrollbar shows,
        /// and widens them back when it hides. Each change is made only from the other width. The
        /// scrollbar counts as shown when fewer rows are fully displayed than exist. The grid then
        /// scrolls to its last row so a newly added row is in view.
        /// </summary>
        private void checkVScrollbarVisible()
        {
            bool vScrollbarVisible = dataGridView1.DisplayedRowCount(false) != dataGridView1.Rows.Count;
            if (vScrollbarVisible) {
                if (dataGridView1.Columns["Keyboard_Mouse"].Width == 154) {
                    dataGridView1.Columns["Keyboard_Mouse"].Width = 146;
                    dataGridView1.Columns["Joystick"].Width = 146;
                }
            }
            else {
                if (dataGridView1.Columns["Keyboard_Mouse"].Width == 146) {
                    dataGridView1.Columns["Keyboard_Mouse"].Width = 154;
                    dataGridView1.Columns["Joystick"].Width = 154;
                }
            }
            if (dataGridView1.RowCount > 0) {
                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
            }
        }

        /// <summary>
        /// Asks about unsaved changes. It returns true only when the user chose to save and the
        /// save did not finish, for example a cancelled dialog or no device. Callers treat true as
        /// a reason to stop. Answering No discards the flag, and the method returns false.
        /// </summary>
        public bool saveOnExit()
        {
            if (notSaved) {
                DialogResult dialogResult = MessageBox.Show(this.Parent, translations.getTextByIndex(75), "World of Joysticks Emulator", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes) {
                    // Null arguments tell save_pictureBox_Click to skip its mouse-button check.
                    save_pictureBox_Click(null, null);
                }
                else {
                    notSaved = false;
                }
            }
            return notSaved;
        }

        /// <summary>
        /// The form is borderless, so its rounded Region is built here from the designer size, and
        /// that size is kept as originalHeight for the mode switches. The Autostart item starts
        /// from the state stored by ModifyRegistry.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The mouse wheel is captured as a mappable action like keys and mouse buttons; the
            // designer code does not subscribe to this event.
            textBox1.MouseWheel += new MouseEventHandler(textBox1_MouseWheel);
            // Lets the window be dragged by its background and by group boxes, labels and most
            // picture boxes.
            assignMovement(this);
            originalHeight = Height;
            IntPtr hRgn = Utils.CreateRoundRectRgn(0, 0, Width, Height, 11, 11);
            Region = System.Drawing.Region.FromHrgn(hRgn);
            Utils.DeleteObject(hRgn);

            languageToolStripMenuItem.DropDown.BackgroundImage = Properties.Resources.bg;
            languageToolStripMenuItem.DropDown.BackgroundImageLayout = ImageLayout.Stretch;
            help_toolStripMenuItem.DropDown.BackgroundImage = Properties.Resources.bg;
            help_toolStripMenuItem.DropDown.BackgroundImageLayout = ImageLayout.Stretch;
            startWithWindows_ToolStripMenuItem.Checked = myRegistry.isRegisteredInStartup();
            setAutostartV(!startWithWindows_ToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Worker loop on a background thread. It runs until cancellation is requested and only
        /// sends input while not suspended and a device interface is active. workerInterval is read
        /// on each pass, so a new polling rate applies right away. At 11 ms that is at most about
        /// 1000 / 11 ≈ 90 passes per second, fewer once simInput's own time is counted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            while (true) {
                if (worker.CancellationPending) {
                    e.Cancel = true;
                    break;
                } 
                else {
                    if (!isSuspended) {
                        if (currentMode == Modes.DirectInput) {
                            Simulator.simInput(jst_DirectInput);
                        }
                        else if (currentMode == Modes.XInput) {
                            Simulator.simInput(jst_XInput);
                        }
                    }
                }
                System.Threading.Thread.Sleep(workerInterval);
            }
        }

        /// <summary>
        /// Startup sequence. Simulator gets the form first, then settings.xml is read, which may
        /// load the last config and set currentMode from its stored interface. Texts are
        /// translated, Simulator receives the numeric values, and connectAll starts the worker and
        /// grabs the devices. Any exception is logged and shown instead of aborting the form.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) {
                return;
            }
            try {
                Simulator.init(this);
                checkVScrollbarVisible();
                minimizeOnStart = loadAppSettings();
                // The interface stored in settings.xml only picks the combo index here; connectAll
                // then connects whatever that index names. A stored "Disconnected" falls back to
                // DirectInput.
                if (currentMode == Modes.XInput) {
                    interface_comboBox.SelectedIndex = 1;
                }
                else {
                    interface_comboBox.SelectedIndex = 0;
                }
                translateAll();
                string executablePath = Path.GetDirectoryName(Application.ExecutablePath);
                string soundfile = executablePath + "\\sound.wav";

                simpleSound = new System.Media.SoundPlayer(soundfile);
                // Loading a config sets the numeric controls, and their ValueChanged handlers mark
                // the form dirty, so the flag is cleared once loading is done.
                notSaved = false;
                // The values are copied explicitly because ValueChanged does not fire for controls
                // still holding their designer defaults.
                Simulator.numericUpDown2Value = Convert.ToInt32(numericUpDown2.Value);
                Simulator.numericUpDown3Value = Convert.ToInt32(numericUpDown3.Value);
                Simulator.numericUpDown4Value = Convert.ToInt32(numericUpDown4.Value);
                Simulator.numericUpDown5Value = Convert.ToInt32(numericUpDown5.Value);
                Simulator.numericUpDown7Value = Convert.ToInt32(numericUpDown7.Value);
                Simulator.numericUpDown8Value = Convert.ToInt32(numericUpDown8.Value);
                Simulator.calcDivXY();
                connectAll();
            }
            catch (Exception exc) {
                Utils.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Arrow keys are swallowed while a mode radio button has focus, because they would
        /// otherwise move the check to the other button and switch modes. Tab is captured as a key
        /// while textBox1 has focus, because Tab would otherwise move focus and never reach
        /// KeyDown.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if ((keyData == Keys.Right || keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Down) &&
                (game_radioButton.Focused || setting_radioButton.Focused)) {
                return true;
            }
            
            if (textBox1.Focused && keyData == Keys.Tab) {
                KeyEventArgs k = new KeyEventArgs(keyData);
                textBox1.Text = "Keyboard " + keyboardInput.encodeKey(k);
                comboBox3.SelectedIndex = -1;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Adds the drag and context-menu handlers to GroupBox, Label and PictureBox controls, and
        /// recurses only into those. The match is on the exact type name, so text boxes, combos,
        /// buttons, the grid and any subclass are left out.
        /// </summary>
        private void assignMovement(Control ctrl)
        {
            foreach (Control c in ctrl.Controls) {
                Type t = c.GetType();
                if (t.Name == "GroupBox" || t.Name == "Label" || t.Name == "PictureBox") {
                    c.MouseDown += new MouseEventHandler(onMouseDown);
                    c.MouseMove += new MouseEventHandler(onMouseMove);
                    c.MouseUp += new MouseEventHandler(onMouseUp);
                    assignMovement(c);
                }
            }
        }

        /// <summary>
        /// Converts the click point into form coordinates by adding each control's Location up the
        /// parent chain, then stores it negated. For example, a click at (5,5) in a label at
        /// (13,24) inside a group box at (13,237) gives (31,266), stored as (-31,-266). With the
        /// cursor later at screen (531,566), onMouseMove places the form at (500,300).
        /// </summary>
        private void onMouseDown(object sender, MouseEventArgs e)
        {
            int offsX = 0;
            int offsY = 0;
            while (sender != this) {
                offsX += ((Control)sender).Location.X;
                offsY += ((Control)sender).Location.Y;
                sender = ((Control)sender).Parent;
            }
            mouseLocation = new Point(-e.X - offsX, -e.Y - offsY);
            pressed = true;
        }

        /// <summary>
        /// A right-click on the window background, a group box or a label opens the tray menu at
        /// that point. Picture boxes open it only when named logo_pictureBox, cup_pictureBox or
        /// gamepad_pictureBox, so right-clicks on the icon buttons do nothing. The screen point is
        /// the form's Left/Top, plus the click position, plus each control offset up to the form.
        /// </summary>
        private void onMouseUp(object sender, MouseEventArgs e)
        {
            pressed = false;
            if (e.Button == MouseButtons.Right) {
                Type t = ((Control)sender).GetType();
                if (t.Name == "PictureBox" && ((Control)sender).Name != "logo_pictureBox" &&
                    ((Control)sender).Name != "cup_pictureBox" && ((Control)sender).Name != "gamepad_pictureBox") {
                    return;
                }
                Point currPt = new Point(this.Left, this.Top);
                Control cTmp = (Control)sender;
                currPt.X += e.Location.X;
                currPt.Y += e.Location.Y;
                while (cTmp != this) {
                    currPt.X += cTmp.Left;
                    currPt.Y += cTmp.Top;
                    cTmp = cTmp.Parent;
                }
                contextMenuStrip1.Show(currPt);
            }
        }

        /// <summary>
        /// Only a left-button drag that began in onMouseDown moves the window. Icon picture boxes
        /// are excluded the same way as in onMouseUp.
        /// </summary>
        private void onMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && pressed) {
                Type t = ((Control)sender).GetType();
                if (t.Name == "PictureBox" && ((Control)sender).Name != "logo_pictureBox" &&
                    ((Control)sender).Name != "cup_pictureBox" && ((Control)sender).Name != "gamepad_pictureBox") {
                    return;
                }
                Point currPt = Cursor.Position;
                currPt.Offset(mouseLocation.X, mouseLocation.Y);
                Location = currPt;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (notSaved) {
                e.Cancel = true;
            }
            // Any close other than Application.Exit or a system shutdown only hides the window to
            // the tray.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown) {
                e.Cancel = true;
                Hide();
            }
            else {
                // On a real exit the user may still save. The exit goes ahead only when nothing is
                // left unsaved; then the worker is asked to stop, settings are written, and the
                // devices are released.
                e.Cancel = saveOnExit();
                if (e.Cancel == false) {
                    if (backgroundWorker1.IsBusy) {
                        // CancelAsync only requests the stop; the worker loop sees it on its next
                        // pass.
                        backgroundWorker1.CancelAsync();
                    }
                    saveAppSettings();
                    if (currentMode == Modes.XInput) {
                        releaseXInputDevices();
                    }
                    else if (currentMode == Modes.DirectInput) {
                        releaseDirectInputDevices();
                    }
                }
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Restores the window from the tray and records it as visible, so the next start opens
            // normally.
            Show();
            this.WindowState = FormWindowState.Normal;
            isVisible = true;
            saveAppSettings();
        }

        private void show_MenuItem_Click(object sender, EventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;
            isVisible = true;
            saveAppSettings();
        }

        private void exit_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit gives FormClosing the ApplicationExitCall reason, the one path that
            // really closes instead of hiding.
            Application.Exit();
        }

        private void stop_StripMenuItem_Click(object sender, EventArgs e)
        {
            // Pause and resume only apply in game mode. StopStart returns true when input has been
            // resumed, so the item then offers Stop; otherwise it offers Start. The fixed texts
            // are replaced at once by the translated ones.
            if (isMapping() == false)
            {
                bool isDone = StopStart();
     
                        if (isDone == true)
                            {
                stop_toolStripMenuItem.Text = "Stop";
                stop_toolStripMenuItem.Image = Properties.Resources.stop;
                stop_toolStripMenuItem.Text = translations.getTextByIndex(51);
                stop_toolStripMenuItem.ToolTipText = translations.getTextByIndex(55);

                            }
                        else
                  {
                stop_toolStripMenuItem.Text = "Start";
                stop_toolStripMenuItem.Image = Properties.Resources.start;
                stop_toolStripMenuItem.Text = translations.getTextByIndex(57);
                stop_toolStripMenuItem.ToolTipText = translations.getTextByIndex(56);

                            }
           }
        }

        private void webSite_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showHelp();
        }

        private void feedback_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Feedback feedbackForm = new Feedback();

            // Opened modally with this form as owner.
            feedbackForm.ShowDialog(this);
        }

        private void about_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show (this, "Standard Edition - Version 1.54"
                + "\nCopyright © 2014-2015 by Alex Morgan."
                + "\nAll rights reserved."
                + "\nE-mail: support@joystick-emulator.example"
                , "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Index 0 selects English, 1 Russian. The choice re-translates the UI and is persisted
            // as "Language".
            translations.curLangIndex = 0;
            setLanguage();
            saveAppSettings();
        }

        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            translations.curLangIndex = 1;
            setLanguage();
            saveAppSettings();
        }

        private void startWithWindows_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked still holds the pre-click state here. setAutostartV flips it, and the
            // flipped state is written through ModifyRegistry.
            setAutostartV(startWithWindows_ToolStripMenuItem.Checked);
            myRegistry.registerInStartup(startWithWindows_ToolStripMenuItem.Checked);
        }

        private void refresh_pictureBox_Click(object sender, EventArgs e)
        {
            // Click on a PictureBox delivers MouseEventArgs, so the cast lets only the left button
            // trigger the action.
            MouseEventArgs m = (MouseEventArgs)e;
            if (m.Button != MouseButtons.Left) {
                return;
            }
            reconnectAll();
        }

        private void setting_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so each handler acts only
            // when its own button becomes checked.
            if (setting_radioButton.Checked) {
                switchToSettingsMode();
            }

        }

        private void game_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (game_radioButton.Checked) {
                switchToGameMode();
            }
        }

        private void close_pictureBox_Click(object sender, EventArgs e)
        {
            MouseEventArgs m = (MouseEventArgs)e;
            if (m.Button != MouseButtons.Left) {
                return;
            }
            // The close icon only hides to the tray and records StartMinimized, so the next start
            // is hidden as well. Quitting goes through Exit in the tray menu.
            this.Hide();
            isVisible = false;
            saveAppSettings();
        }

        private void minimize_pictureBox_Click(object sender, EventArgs e)
        {
            MouseEventArgs m = (MouseEventArgs)e;
            if (m.Button != MouseButtons.Left) {
                return;
            }
            this.WindowState = FormWindowState.Minimized;
        }

        private void sound_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // While second sensitivity is active, the loop starts or stops at once to match the
            // box. The flag is set because the sound option is saved in the config.
            if (Simulator.sensitivity2) {
                if (!sound_checkBox.Checked) {
                    if (simpleSound != null) {
                        simpleSound.Stop();
                    }
                }
                else {
                    if (simpleSound != null) {
                        simpleSound.PlayLooping();
                    }
                }
            }
            notSaved = true;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Applies the StartMinimized result that loadAppSettings returned to MainForm_Load.
            if (minimizeOnStart) {
                Hide();
                isVisible = false;
            }
        }

        private void interface_comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            on_interface_comboBox_SelectionChangeCommitted();
        }

        private void jst_comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            on_jst_comboBox_SelectionChangeCommitted();
        }

        private void comboBox3_SelectionChangeCommitted(object sender, EventArgs e)
        {
            on_comboBox3_SelectionChangeCommitted();
        }

        private void comboBox4_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Choosing an axis direction clears any captured button, so button1 records only one
            // joystick source.
            textBox2.Text = "";
        }

        public bool isMapping()
        {
            // Settings mode is the mapping mode; game mode is where simulated input runs.
            return setting_radioButton.Checked;
        }

        private void textBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Positive Delta is wheel up, negative is down, and zero changes nothing.
            if (e.Delta > 0) {
                textBox1.Text = "Mouse Wheel Up";
            }
            else if (e.Delta < 0) {
                textBox1.Text = "Mouse Wheel Down";
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Encodes the pressed key with keyboardInput.encodeKey under a "Keyboard " prefix and
            // clears any comboBox3 action.
            textBox1.Text = "Keyboard " + keyboardInput.encodeKey(e);
            comboBox3.SelectedIndex = -1;
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps typed characters out of the capture field, which shows only encoded keys.
            e.Handled = true;
        }

        private void textBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the button name, for example "Mouse Left" for MouseButtons.Left.
            textBox1.Text = "Mouse " + e.Button.ToString();
            comboBox3.SelectedIndex = -1;
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Adds a button mapping row. It needs a captured key or mouse action plus either a
        /// joystick capture in textBox2 or an axis direction in comboBox4, and comboBox4 wins when
        /// selected. The joystick text gets the device index after "Joystick", so device 1 with
        /// "Button 3" becomes "Joystick1 Button 3", and the Action cell starts empty. Unlike
        /// button3_Click, no duplicate check is made.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.Length == 0 || (textBox2.Text.Length == 0 && comboBox4.SelectedIndex == -1)) {
                return;
            }
            if (comboBox4.SelectedIndex == -1) {
                dataGridView1.Rows.Add(new object[] { textBox1.Text, "Joystick" + jst_comboBox.SelectedIndex + " " + textBox2.Text, "" });
                checkVScrollbarVisible();
            }
            else {
                dataGridView1.Rows.Add(new object[] { textBox1.Text, "Joystick" + jst_comboBox.SelectedIndex + " " + comboBox4.SelectedItem.ToString(), "" });
                checkVScrollbarVisible();
            }
            textBox1.Text = "";
            textBox2.Text = "";
            comboBox4.SelectedIndex = -1;
            notSaved = true;
        }

        /// <summary>
        /// Adds an axis mapping row from a mouse axis and a joystick axis. It refuses a mouse axis
        /// already mapped, inverted or not, and a joystick axis already mapped on the same device.
        /// The device index goes after "Joystick", so "Joystick Axis X" on device 0 becomes
        /// "Joystick0 Axis X" and "Joystick Stick Left X" becomes "Joystick0 Stick Left X".
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0 || comboBox2.SelectedIndex < 0) {
                return;
            }
            if (findItem(comboBox1.SelectedItem.ToString().Replace(" Inverted", ""), "Keyboard_Mouse")) {
                MessageBox.Show(this.Parent, comboBox1.SelectedItem.ToString().Replace(" Inverted", "") + translations.getTextByIndex(45), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (findItem(comboBox2.SelectedItem.ToString().Replace("Joystick", "Joystick" + jst_comboBox.SelectedIndex), "Joystick")) {
                MessageBox.Show(this.Parent, comboBox2.SelectedItem.ToString() + translations.getTextByIndex(45), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            dataGridView1.Rows.Add(new object[] { comboBox1.SelectedItem.ToString(), comboBox2.SelectedItem.ToString().Replace("Joystick", "Joystick" + jst_comboBox.SelectedIndex), "" });
            checkVScrollbarVisible();
            comboBox1.SelectedIndex = -1;
            comboBox2.SelectedIndex = -1;
            notSaved = true;
        }

        /// <summary>
        /// Toggles the pause in game mode and returns true when input is now running. When
        /// disconnected nothing changes and false is returned.
        /// </summary>
        public bool StopStart()
        {
            if (currentMode != Modes.Disconnected) {
                if (!isSuspended) {
                    isSuspended = true;
                    return false;
                }
                else {
                    isSuspended = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Settings-mode poll. Every device is checked first, and one lost device switches the
        /// whole UI to disconnected. While textBox2 has focus, a pressed POV direction or button of
        /// the selected device is captured into it. The axis labels and pick lists are refreshed on
        /// every tick.
        /// </summary>
        private void settings_timer_Tick(object sender, EventArgs e)
        {
            if (jst_comboBox.SelectedIndex < 0) {
                return;
            }
            int index = jst_comboBox.SelectedIndex;
            if (currentMode == Modes.DirectInput) {
                for (int i = 0; i < jst_DirectInput.Length; i++) {
                    // The loop stops at the first device that fails to update, since the
                    // disconnect clears all device state.
                    if (!jst_DirectInput[i].UpdateStatus()) {
                        onJoystickMissing(i);
                        return;
                    }
                }
                if (textBox2.Focused) {
                    // DirectInput reports POV in hundredths of a degree clockwise from up, so 9000
                    // is Right and 22500 is DownLeft. Other values, including the centred state,
                    // leave the text unchanged.
                    if (jst_DirectInput[index].Pov == 0) {
                        textBox2.Text = "Pov Up";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 4500) {
                        textBox2.Text = "Pov UpRight";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 9000) {
                        textBox2.Text = "Pov Right";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 13500) {
                        textBox2.Text = "Pov DownRight";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 18000) {
                        textBox2.Text = "Pov Down";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 22500) {
                        textBox2.Text = "Pov DownLeft";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 27000) {
                        textBox2.Text = "Pov Left";
                        comboBox4.SelectedIndex = -1;
                    }
                    else if (jst_DirectInput[index].Pov == 31500) {
                        textBox2.Text = "Pov UpLeft";
                        comboBox4.SelectedIndex = -1;

                    }
                    // Scans all but the last eight button entries and takes the first pressed one.
                    // It runs after the POV check, so a pressed button overrides a POV direction
                    // captured in the same tick.
                    for (int i = 0; i < jst_DirectInput[index].Buttons.Length - 8; i++) {
                        if (jst_DirectInput[index].Buttons[i] > 0) {
                            textBox2.Text = "Button " + i;
                            comboBox4.SelectedIndex = -1;
                            break;
                        }
                    }
                }
                setAxis(index);
            }
            else if (currentMode == Modes.XInput) {
                for (int i = 0; i < jst_XInput.Length; i++) {
                    if (!jst_XInput[i].isConnected()) {
                        onJoystickMissing(i);
                        return;
                    }
                }
                if (textBox2.Focused) {
                    // An empty string means nothing is pressed, so the last capture stays in the
                    // field.
                    string buttonStr = jst_XInput[index].getPressedButton();
                    if (buttonStr.Length > 0) {
                            textBox2.Text = buttonStr; 
                            comboBox4.SelectedIndex = -1;
                    }
                }
                
                // Each label is filled only when the matching capability field equals 1. The last
                // two labels are cleared because XInput shows six values at most.
                if (jst_XInput[index].caps.Gamepad.bLeftTrigger == 1) {
                    axis1_label.Text = "Trigger Left: " + jst_XInput[index].TriggerLeft;
                }
                if (jst_XInput[index].caps.Gamepad.bRightTrigger == 1) {
                    axis2_label.Text = "Trigger Right: " + jst_XInput[index].TriggerRight;
                }
                if (jst_XInput[index].caps.Gamepad.sThumbLX == 1) {
                    axis3_label.Text = "Stick Left X: " + jst_XInput[index].StickLeftX;
                }
                if (jst_XInput[index].caps.Gamepad.sThumbLY == 1) {
                    axis4_label.Text = "Stick Left Y: " + jst_XInput[index].StickLeftY;
                }
                if (jst_XInput[index].caps.Gamepad.sThumbRX == 1) {
                    axis5_label.Text = "Stick Right X: " + jst_XInput[index].StickRightX;
                }
                if (jst_XInput[index].caps.Gamepad.sThumbRY == 1) {
                    axis6_label.Text = "Stick Right Y: " + jst_XInput[index].StickRightY;
                }
                axis7_label.Text = "";
                axis8_label.Text = "";
                // The axis lists are built once, when comboBox2 is empty after a connect or a
                // device change. Sticks go to both lists as directions; triggers go only to
                // comboBox4 and have no [-]/[+] halves.
                if (comboBox2.Items.Count == 0) {
                    if (jst_XInput[index].caps.Gamepad.sThumbLX == 1) {
                        addXInputAxis("Stick Left X");
                    }
                    if (jst_XInput[index].caps.Gamepad.sThumbLY == 1) {
                        addXInputAxis("Stick Left Y");
                    }
                    if (jst_XInput[index].caps.Gamepad.sThumbRX == 1) {
                        addXInputAxis("Stick Right X");
                    }
                    if (jst_XInput[index].caps.Gamepad.sThumbRY == 1) {
                        addXInputAxis("Stick Right Y");
                    }
                    if (jst_XInput[index].caps.Gamepad.bLeftTrigger == 1) {
                        comboBox4.Items.Add("Trigger Left");
                    }
                    if (jst_XInput[index].caps.Gamepad.bRightTrigger == 1) {
                        comboBox4.Items.Add("Trigger Right");
                    }
                }
            }

        }

        /// <summary>
        /// This and the following hover/leave handlers swap each icon between its normal and
        /// highlighted image.
        /// </summary>
        private void new_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.add_hover;
        }

        private void new_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.add;
        }

        private void load_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.load_hover;
        }

        private void load_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.load;
        }

        private void minimize_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.minimize_hover;
        }

        private void minimize_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.minimize;
        }

        private void close_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.close_hover;
        }

        private void close_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.close;
        }

        private void remove_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.remove_hover;
        }

        private void remove_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.remove;
        }

        private void refresh_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.refresh_hover;
        }

        private void refresh_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.refresh;
        }

        private void save_pictureBox_MouseHover(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.save_hover;
        }

        private void save_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            p.BackgroundImage = Properties.Resources.save;
        }

        /// <summary>
        /// Saves the current config under a name picked in a dialog. A null e comes from
        /// saveOnExit, which skips the left-button check. Without any device array, a message is
        /// shown and notSaved stays set, so saveOnExit reports the save as unfinished. A cancelled
        /// dialog also leaves notSaved set.
        /// </summary>
        private void save_pictureBox_Click(object sender, EventArgs e)
        {
            if (e != null) {
                MouseEventArgs m = (MouseEventArgs)e;
                if (m.Button != MouseButtons.Left) {
                    return;
                }
            }
            if (jst_XInput == null && jst_DirectInput == null) {
                MessageBox.Show(this.Parent, translations.getTextByIndex(64), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            saveFileDialog1.FileName = fileName + ".xml";
            // The first save defaults to a Config folder under the user's application data folder.
            if (saveFileDialog1.InitialDirectory == "") {
                saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MelraRen Emulator Standard Edition\\Config\\";
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                try {
                    // Both dialogs remember the chosen folder for the next save or load.
                    saveFileDialog1.InitialDirectory = Path.GetDirectoryName(saveFileDialog1.FileName);
                    openFileDialog1.InitialDirectory = saveFileDialog1.InitialDirectory;
                    // A failed save has shown its error, and the file is not taken as the config's.
                    if (!saveAsXml(saveFileDialog1.FileName)) {
                        return;
                    }
                    fileName = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                    filePath = saveFileDialog1.FileName;
                    toolTip1.SetToolTip(groupBox2, filePath);
                    saveAppSettings();
                }
                catch (Exception exc) {
                    Utils.error_log(exc);
                    MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Loads a config picked in a dialog. It stops if unsaved changes remain after the save
        /// prompt. The current config is reset before loading, which clears filePath, so the
        /// interface switch inside loadXml does not ask about saving again. If loading fails, the
        /// reset config stays.
        /// </summary>
        private void load_pictureBox_Click(object sender, EventArgs e)
        {
            MouseEventArgs m = (MouseEventArgs)e;
            if (m.Button != MouseButtons.Left) {
                return;
            }
            if (saveOnExit()) {
                return;
            }
            if (openFileDialog1.InitialDirectory == "") {
                openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MelraRen Emulator Standard Edition\\Config\\";
            }
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                try {
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                    saveFileDialog1.InitialDirectory = openFileDialog1.InitialDirectory;
                    resetConfig();
                    if (loadXml(openFileDialog1.FileName)) {
                        fileName = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
                        filePath = openFileDialog1.FileName;
                        toolTip1.SetToolTip(groupBox2, filePath);
                        saveAppSettings();
                        // In game mode the new rows go to Simulator at once. In settings mode they
                        // are read when the user switches back to game mode.
                        if (game_radioButton.Checked) {
                            if (currentMode == Modes.DirectInput) {
                                Simulator.readMapping(dataGridView1, jst_DirectInput);
                            }
                            else if (currentMode == Modes.XInput) {
                                Simulator.readMapping(dataGridView1, jst_XInput);
                            }
                        }
                    }
                }
                catch (Exception exc) {
                    Utils.error_log(exc);
                    MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Restores the designer defaults and empties the mapping. Setting the numeric values fires
        /// their ValueChanged handlers, which update Simulator and mark the form dirty, so notSaved
        /// is cleared last. fileName falls back to the device names, and the empty path is written
        /// to settings.xml.
        /// </summary>
        private void resetConfig()
        {
            numericUpDown1.Value = 11;
            numericUpDown2.Value = 25000;
            numericUpDown3.Value = 40000;
            numericUpDown5.Value = 15;
            numericUpDown4.Value = 15;
            numericUpDown8.Value = 1;
            numericUpDown7.Value = 1;
            sound_checkBox.Checked = false;
            dataGridView1.Rows.Clear();
            filePath = "";
            fileName = jstStr;
            deviceInfoFromFile = "";
            toolTip1.SetToolTip(groupBox2, filePath);
            saveAppSettings();
            notSaved = false;
        }

        /// <summary>
        /// Starts an empty config. With a file loaded the user must confirm (translated text 48),
        /// and the reset happens only if nothing is left unsaved afterwards. With no file loaded
        /// the reset happens without a prompt. Simulator is given the empty table in either mode.
        /// </summary>
        private void newConfig()
        {
            if (filePath.Length > 0) {
                DialogResult dialogResult = MessageBox.Show(this.Parent, translations.getTextByIndex(48), "World of Joysticks Emulator", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes) {
                    if (!saveOnExit()) {
                        resetConfig();
                        if (currentMode == Modes.DirectInput) {
                            Simulator.readMapping(dataGridView1, jst_DirectInput);
                        }
                        else if (currentMode == Modes.XInput) {
                            Simulator.readMapping(dataGridView1, jst_XInput);
                        }
                    }
                }
            }
            else {
                resetConfig();
                if (currentMode == Modes.DirectInput) {
                    Simulator.readMapping(dataGridView1, jst_DirectInput);
                }
                else if (currentMode == Modes.XInput) {
                    Simulator.readMapping(dataGridView1, jst_XInput);
                }
            }
        }

        private void new_pictureBox_Click(object sender, EventArgs e)
        {
            MouseEventArgs m = (MouseEventArgs)e;
            if (m.Button != MouseButtons.Left) {
                return;
            }
            newConfig();
        }

        private void remove_pictureBox_Click(object sender, EventArgs e)
        {
            MouseEventArgs m = (MouseEventArgs)e;
            if (m.Button != MouseButtons.Left) {
                return;
            }
            // Removes selected rows from the last one down, because each removal shrinks
            // SelectedRows.
            for (int i = dataGridView1.SelectedRows.Count - 1; i >= 0; i--) {
                dataGridView1.Rows.Remove(dataGridView1.SelectedRows[i]);
                notSaved = true;
            }
            checkVScrollbarVisible();
				
            // In game mode Simulator is given the shortened table at once.
            if (game_radioButton.Checked) {
                if (currentMode == Modes.DirectInput) {
                    Simulator.readMapping(dataGridView1, jst_DirectInput);
                }
                else if (currentMode == Modes.XInput) {
                    Simulator.readMapping(dataGridView1, jst_XInput);
                }
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Sets the worker's sleep time; for XInput the same value goes to
            // EmbJoystick_XInput.UpdateInterval.
            workerInterval = (int)numericUpDown1.Value;
            if (currentMode == Modes.XInput) {
                EmbJoystick_XInput.UpdateInterval(workerInterval);
            }
            notSaved = true;
        }

        /// <summary>
        /// numericUpDown5 holds sensitivity 1 on X, numericUpDown4 sensitivity 1 on Y,
        /// numericUpDown8 sensitivity 2 on X and numericUpDown7 sensitivity 2 on Y. Each change
        /// makes Simulator recompute its divisors.
        /// </summary>
        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            notSaved = true;
            Simulator.numericUpDown5Value = Convert.ToInt32(numericUpDown5.Value);
            Simulator.calcDivXY();
        }

        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            notSaved = true;
            Simulator.numericUpDown4Value = Convert.ToInt32(numericUpDown4.Value);
            Simulator.calcDivXY();
        }

        private void numericUpDown8_ValueChanged(object sender, EventArgs e)
        {
            notSaved = true;
            Simulator.numericUpDown8Value = Convert.ToInt32(numericUpDown8.Value);
            Simulator.calcDivXY();
        }

        private void numericUpDown7_ValueChanged(object sender, EventArgs e)
        {
            notSaved = true;
            Simulator.numericUpDown7Value = Convert.ToInt32(numericUpDown7.Value);
            Simulator.calcDivXY();
        }

        /// <summary>
        /// The threshold pair needs no recompute. The designer limits From to 0–32767 and To to
        /// 32767–65535, so From can never exceed To; the defaults are 25000 and 40000.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            notSaved = true;
            Simulator.numericUpDown2Value = Convert.ToInt32(numericUpDown2.Value);
        }

        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            notSaved = true;
            Simulator.numericUpDown3Value = Convert.ToInt32(numericUpDown3.Value);
        }

        /// <summary>
        /// Reads a config file into the form. It switches to the file's interface, then checks the
        /// file's device names against the connected ones and drops the file if they differ. Next
        /// come the numeric settings and sound, and the mapping rows last. Any exception, such as a
        /// value outside a NumericUpDown's range, is logged, shown, and returns false. An empty
        /// file returns true without changing anything.
        /// </summary>
        private bool loadXml(string path)
        {
            try {
                string xmlText = "";
                using (TextReader reader = new StreamReader(path, System.Text.Encoding.UTF8)) {
                    xmlText = reader.ReadToEnd();
                }

                if (xmlText.Length > 0) {
                    string element = XMLmanager.GetElementByName(xmlText, "Interface");
                    // Any value other than "XInput" selects DirectInput.
                    if (element == "XInput") {
                        interface_comboBox.SelectedIndex = 1;
                    }
                    else {
                        interface_comboBox.SelectedIndex = 0;
                    }
                    on_interface_comboBox_SelectionChangeCommitted();
                    element = XMLmanager.GetElementByName(xmlText, "NumOfDevices");
                    int numOfDevices = Convert.ToInt32(element);
                    deviceInfoFromFile = "";
                    // Joins Device0..DeviceN-1 with " - ", the same layout grabJoysticks uses for
                    // jstStr. For example, two devices A and B give "A - B".
                    for (int i = 0; i < numOfDevices; i++) {
                        if (deviceInfoFromFile.Length > 0) {
                            deviceInfoFromFile += " - ";
                        }
                        deviceInfoFromFile += XMLmanager.GetElementByName(xmlText, "Device" + i);
                    }
                    if (!Utils.compareDevices(jstStr, deviceInfoFromFile)) {
                        incompatibleFile();
                        return false;
                    }
                    element = XMLmanager.GetElementByName(xmlText, "RefreshRate");
                    numericUpDown1.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "AxisThresholdFrom");
                    numericUpDown2.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "AxisThresholdTo");
                    numericUpDown3.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "Sensitivity1AxisX");
                    numericUpDown5.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "Sensitivity1AxisY");
                    numericUpDown4.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "Sensitivity2AxisX");
                    numericUpDown8.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "Sensitivity2AxisY");
                    numericUpDown7.Value = Convert.ToInt32(element);

                    element = XMLmanager.GetElementByName(xmlText, "Sound");
                    // Sound is stored as 0 or 1.
                    sound_checkBox.Checked = Convert.ToBoolean(Convert.ToInt32(element));

                    // ExtEnter is applied only when the element has text; otherwise
                    // keyboardInput.extEnter keeps its current value.
                    element = XMLmanager.GetElementByName(xmlText, "ExtEnter");
                    if (element.Length > 0) {
                        keyboardInput.extEnter = Convert.ToBoolean(Convert.ToInt32(element));
                    }
                    
                    System.Xml.XmlNodeList listDest = XMLmanager.GetElementsByName(xmlText, "Dest");
                    System.Xml.XmlNodeList listSrc = XMLmanager.GetElementsByName(xmlText, "Src");
                    System.Xml.XmlNodeList listAction = XMLmanager.GetElementsByName(xmlText, "Action");
                    // Cleared before the rows are added; Rows.Add does not set the flag, so a
                    // freshly loaded file counts as saved.
                    notSaved = false;
                    // With no mapping entries, false is returned even though the settings above
                    // have already been applied.
                    if (listDest == null || listDest.Count == 0 || listSrc == null || listSrc.Count == 0) {
                        return false;
                    }
                    // Dest, Src and Action lists are matched by position. Dest fills the
                    // keyboard/mouse column and Src the joystick column, and the Action column is
                    // filled only when the file has Action elements.
                    for (int i = 0; i < listDest.Count; i++) {
                        if (listAction != null && listAction.Count > 0) {
                            dataGridView1.Rows.Add(new object[] { listDest.Item(i).InnerText, listSrc.Item(i).InnerText,
                                listAction.Item(i).InnerText });
                        }
                        else {
                            dataGridView1.Rows.Add(new object[] { listDest.Item(i).InnerText, listSrc.Item(i).InnerText });
                        }
                        checkVScrollbarVisible();
                    }
                }
                return true;
            }
            catch (Exception exc) {
                Utils.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Writes the config in two sections. Settings holds the interface, device names and
        /// numeric options, and Mapping holds one Item element per grid row with Src, Dest and
        /// Action. With no interface active it returns false without a message. notSaved is cleared
        /// only after the document is finished.
        /// </summary>
        private bool saveAsXml(string path)
        {
            try {
                // Both device array types can be assigned here, so each is an array of
                // DeviceWrapper.
                DeviceWrapper[] devices;
                if (currentMode == Modes.XInput) {
                    devices = jst_XInput;
                }
                else if (currentMode == Modes.DirectInput) {
                    devices = jst_DirectInput;
                }
                else {
                    return false;
                }

                XMLmanager xml = new XMLmanager();
                xml.StartFileDoc(path, "Joystick settings and mapping", "Configuration");
                xml.WriteStartElement("", "Settings", "");
                if (currentMode == Modes.XInput) {
                    xml.WriteElement("Interface", "XInput");
                }
                else if (currentMode == Modes.DirectInput) {
                    xml.WriteElement("Interface", "DirectInput");
                }
                xml.WriteElement("NumOfDevices", devices.Length.ToString());
                for (int i = 0; i < devices.Length; i++) {
                    xml.WriteElement("Device" + i, Utils.CleanInvalidXmlChars(devices[i].DeviceInfoStr));
                }
                xml.WriteElement("RefreshRate", numericUpDown1.Value.ToString());
                xml.WriteElement("AxisThresholdFrom", numericUpDown2.Value.ToString());
                xml.WriteElement("AxisThresholdTo", numericUpDown3.Value.ToString());
                xml.WriteElement("Sensitivity1AxisX", numericUpDown5.Value.ToString());
                xml.WriteElement("Sensitivity1AxisY", numericUpDown4.Value.ToString());
                xml.WriteElement("Sensitivity2AxisX", numericUpDown8.Value.ToString());
                xml.WriteElement("Sensitivity2AxisY", numericUpDown7.Value.ToString());
                xml.WriteElement("Sound", Convert.ToInt32(sound_checkBox.Checked).ToString());
                // ExtEnter is written as 0 whatever keyboardInput.extEnter currently holds.
                xml.WriteElement("ExtEnter", "0");
                xml.WriteEndElement();

                xml.WriteStartElement("", "Mapping", "");
                for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                    xml.WriteStartElement("", "Item" + i.ToString(), "");
                    xml.WriteElement("Src", dataGridView1.Rows[i].Cells["Joystick"].Value.ToString());
                    xml.WriteElement("Dest", dataGridView1.Rows[i].Cells["Keyboard_Mouse"].Value.ToString());
                    // Convert.ToString turns a null Action cell, as left by files without actions,
                    // into an empty string.
                    xml.WriteElement("Action", Utils.CleanInvalidXmlChars(Convert.ToString(dataGridView1.Rows[i].Cells["Action"].Value)));
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();

                xml.EndFileDoc();
                notSaved = false;
                return true;
            }
            catch (Exception exc) {
                Utils.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Reads settings.xml, writing the default copy first if it is missing. A stored path loads
        /// that config. The language is applied, the window and mode state are restored, and
        /// currentMode is set from the stored interface. The return value is true when the window
        /// should start hidden.
        /// </summary>
        private bool loadAppSettings()
        {
            bool res = false;
            try {
                createSettingsFileIfNotExists();
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string filename = appDataPath + "\\MelraRen Emulator Standard Edition\\settings.xml";
                if (!System.IO.File.Exists(filename)) {
                    return res;
                } 
                string xmlText = "";
                using (TextReader reader = new StreamReader(filename, System.Text.Encoding.UTF8)) {
                    xmlText = reader.ReadToEnd();
                }

                if (xmlText.Length > 0) {
                    string element = XMLmanager.GetElementByName(xmlText, "Path");
                    if (element.Length > 0) {
                        openFileDialog1.InitialDirectory = Path.GetDirectoryName(element);
                        saveFileDialog1.InitialDirectory = openFileDialog1.InitialDirectory;
                        fileName = Path.GetFileNameWithoutExtension(element);
                        filePath = element;
                        toolTip1.SetToolTip(groupBox2, filePath);
                        // Runs before currentMode is taken from the settings below, so the
                        // interface switch inside loadXml sees the mode as it is at this point.
                        loadXml(element);
                    }
                    element = XMLmanager.GetElementByName(xmlText, "Language");
                    translations.curLangIndex = Convert.ToInt32(element);
                    setLanguage();
                    element = XMLmanager.GetElementByName(xmlText, "StartMinimized");
                    // The result goes back to MainForm_Load and is acted on in MainForm_Shown,
                    // because hiding during Load would not keep the form hidden.
                    if (element == "Minimized") {
                        res = true;
                    }
                    element = XMLmanager.GetElementByName(xmlText, "Mode");
                    if (element == "Mapping") {
                        // Checking the settings radio button fires switchToSettingsMode. The game
                        // button is already checked by the designer, so no event would fire for
                        // it, and game mode is entered directly.
                        setting_radioButton.Checked = true;
                    }
                    else {
                        switchToGameMode();
                    }
                    element = XMLmanager.GetElementByName(xmlText, "Interface");
                    if (element == "XInput") {
                        currentMode = Modes.XInput;
                    }
                    else if (element == "DirectInput") {
                        currentMode = Modes.DirectInput;
                    }
                    else {
                        currentMode = Modes.Disconnected;
                    }
                }
            }
            catch (Exception exc) {
                Utils.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return res;
        }
        /// <summary>
        /// Rewrites the whole settings.xml with the config path, language, mode, interface and
        /// visibility. Many actions call it, so it always holds the latest state.
        /// </summary>
        public void saveAppSettings()
        {
            try {
                createSettingsFileIfNotExists();
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string filename = appDataPath + "\\MelraRen Emulator Standard Edition\\settings.xml";
                XMLmanager xml = new XMLmanager();
                xml.StartFileDoc(filename, "Application settings", "Settings");
                xml.WriteStartElement("", "MainSettings", "");
                xml.WriteElement("Path", filePath);
                xml.WriteElement("Language", translations.curLangIndex.ToString());

                if (setting_radioButton.Checked) {
                    xml.WriteElement("Mode", "Mapping");
                }
                else {
                    xml.WriteElement("Mode", "Work");
                }
                if (currentMode == Modes.XInput) {
                    xml.WriteElement("Interface", "XInput");
                }
                else if (currentMode == Modes.DirectInput) {
                    xml.WriteElement("Interface", "DirectInput");
                }
                else {
                    xml.WriteElement("Interface", "Disconnected");
                }
                if (isVisible) {
                    xml.WriteElement("StartMinimized", "Normal");
                }
                else {
                    xml.WriteElement("StartMinimized", "Minimized");
                }
                xml.WriteEndElement();
                xml.EndFileDoc();
            }
            catch (Exception exc) {
                Utils.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates settings.xml from the text in the hidden defaultSettings_textBox when the file
        /// is missing, creating its folder first. CreateDirectory does nothing for a folder that
        /// already exists.
        /// </summary>
        private void createSettingsFileIfNotExists()
        {
            try {
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string filename = appDataPath + "\\MelraRen Emulator Standard Edition\\settings.xml";
                if (!System.IO.File.Exists(filename)) {
                    System.IO.FileInfo file = new System.IO.FileInfo(filename);
                    if (!file.Exists) {
                        System.IO.Directory.CreateDirectory(file.Directory.FullName);
                    }
                    using (StreamWriter sw = System.IO.File.CreateText(filename)) {
                        sw.Write(defaultSettings_textBox.Text);
                    }
                }
            }
            catch (Exception exc) {
                Utils.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets every visible text and tooltip from the current language table by fixed index. Some
        /// indices are shared: 3 for both Assign buttons, and 16/17 for the X/Y labels of both
        /// sensitivity groups.
        /// </summary>
        public void translateAll()
        {
            groupBox1.Text = translations.getTextByIndex(0);
            label1.Text = translations.getTextByIndex(1);
            label2.Text = translations.getTextByIndex(2);
            button1.Text = translations.getTextByIndex(3);
            groupBox4.Text = translations.getTextByIndex(4);
            groupBox3.Text = translations.getTextByIndex(5);
            label3.Text = translations.getTextByIndex(6);
            label7.Text = translations.getTextByIndex(7);
            button3.Text = translations.getTextByIndex(3);
            groupBox2.Text = translations.getTextByIndex(8);
            groupBox5.Text = translations.getTextByIndex(12);
            label13.Text = translations.getTextByIndex(13);
            label14.Text = translations.getTextByIndex(14);
            groupBox6.Text = translations.getTextByIndex(15);
            groupBox8.Text = translations.getTextByIndex(69);
            label16.Text = translations.getTextByIndex(16);
            label15.Text = translations.getTextByIndex(17);
            label6.Text = translations.getTextByIndex(16);
            label5.Text = translations.getTextByIndex(17);
            label9.Text = translations.getTextByIndex(80);
            label4.Text = translations.getTextByIndex(38);
            groupBox7.Text = translations.getTextByIndex(18);
            mode_groupBox.Text = translations.getTextByIndex(40);
            setting_radioButton.Text = translations.getTextByIndex(62);
            game_radioButton.Text = translations.getTextByIndex(63);
            sound_checkBox.Text = translations.getTextByIndex(70);
            main_label.Text = translations.getTextByIndex(72);
            dataGridView1.Columns["Keyboard_Mouse"].HeaderText = translations.getTextByIndex(73);
            dataGridView1.Columns["Joystick"].HeaderText = translations.getTextByIndex(74);
            dataGridView1.Columns["Action"].HeaderText = translations.getTextByIndex(78);
            // The model label is replaced only while disconnected, so the list of connected
            // devices stays in place.
            if (currentMode == Modes.Disconnected) {
                model_label.Text = translations.getTextByIndex(61);
            }
            show_toolStripMenuItem.Text = translations.getTextByIndex(50);
            stop_toolStripMenuItem.Text = translations.getTextByIndex(51);
            help_toolStripMenuItem.Text = translations.getTextByIndex(43);
            webSite_ToolStripMenuItem.Text = translations.getTextByIndex(52);
            about_ToolStripMenuItem.Text = translations.getTextByIndex(53);
            exit_toolStripMenuItem.Text = translations.getTextByIndex(54);
            stop_toolStripMenuItem.ToolTipText = translations.getTextByIndex(55);
            show_toolStripMenuItem.ToolTipText = translations.getTextByIndex(58);
            languageToolStripMenuItem.Text = translations.getTextByIndex(67);
            startWithWindows_ToolStripMenuItem.Text = translations.getTextByIndex(76);
            startWithWindows_ToolStripMenuItem.ToolTipText = translations.getTextByIndex(77);
            feedback_ToolStripMenuItem.Text = translations.getTextByIndex(104);
            // Only the active language item is checked and shows the tick image.
            if (translations.curLangIndex == 0) {
                russianToolStripMenuItem.Checked = false;
                russianToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                englishToolStripMenuItem.Checked = true;
                englishToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else {
                englishToolStripMenuItem.Checked = false;
                englishToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                russianToolStripMenuItem.Checked = true;
                russianToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }

            toolTip1.SetToolTip(textBox1, translations.getTextByIndex(23));
            toolTip1.SetToolTip(textBox2, translations.getTextByIndex(24));
            toolTip1.SetToolTip(button1, translations.getTextByIndex(25));
            toolTip1.SetToolTip(comboBox3, translations.getTextByIndex(26));
            toolTip1.SetToolTip(groupBox4, translations.getTextByIndex(27));
            toolTip1.SetToolTip(comboBox1, translations.getTextByIndex(28));
            toolTip1.SetToolTip(comboBox2, translations.getTextByIndex(29));
            toolTip1.SetToolTip(button3, translations.getTextByIndex(30));
            toolTip1.SetToolTip(load_pictureBox, translations.getTextByIndex(31));
            toolTip1.SetToolTip(save_pictureBox, translations.getTextByIndex(32));
            toolTip1.SetToolTip(numericUpDown2, translations.getTextByIndex(33));
            toolTip1.SetToolTip(numericUpDown3, translations.getTextByIndex(34));
            toolTip1.SetToolTip(numericUpDown5, translations.getTextByIndex(35));
            toolTip1.SetToolTip(numericUpDown4, translations.getTextByIndex(36));
            toolTip1.SetToolTip(numericUpDown8, translations.getTextByIndex(35));
            toolTip1.SetToolTip(numericUpDown7, translations.getTextByIndex(36));
            toolTip1.SetToolTip(numericUpDown1, translations.getTextByIndex(37));
            toolTip1.SetToolTip(refresh_pictureBox, translations.getTextByIndex(39));
            toolTip1.SetToolTip(comboBox4, translations.getTextByIndex(41));
            toolTip1.SetToolTip(new_pictureBox, translations.getTextByIndex(42));
            toolTip1.SetToolTip(minimize_pictureBox, translations.getTextByIndex(59));
            toolTip1.SetToolTip(close_pictureBox, translations.getTextByIndex(60));
            toolTip1.SetToolTip(remove_pictureBox, translations.getTextByIndex(11));
            toolTip1.SetToolTip(sound_checkBox, translations.getTextByIndex(71));
            toolTip1.SetToolTip(interface_comboBox, translations.getTextByIndex(46));
            toolTip1.SetToolTip(jst_comboBox, translations.getTextByIndex(47));
        }

        /// <summary>
        /// Enumerates DirectInput devices and creates one EmbJoystick per device, bound to this
        /// window's handle. Names go through Utils.fixFileName into three forms. For devices A and
        /// B, jstStr becomes "A - B", the model label "0.A   1.B", and the combo items "0. A" and
        /// "1. B". With no device the array becomes null and the UI is set to disconnected.
        /// </summary>
        private void grabJoysticks()
        {
            int devCount = EmbJoystick.getControllers();
            jst_comboBox.Items.Clear();
            // A loaded config keeps its own file name. Otherwise fileName is rebuilt from the
            // device names below.
            if (filePath.Length == 0) {
                fileName = "";
            }
            jstStr = "";
            string modelLabelStr = "";

            if (devCount == 0) {
                jst_DirectInput = null;
                onJoystickMissing(-1);
                return;
            }
            jst_DirectInput = new EmbJoystick[devCount];

            for (int j = 0; j < devCount; j++) {
                jst_DirectInput[j] = new EmbJoystick(this.Handle);
                String name = jst_DirectInput[j].setDevice(j);
                jst_DirectInput[j].initJoystick();
                if (jstStr.Length > 0) {
                    jstStr += " - ";
                    modelLabelStr += "   ";
                }
                jstStr += Utils.fixFileName(name);
                modelLabelStr += j + "." + Utils.fixFileName(name);
                jst_comboBox.Items.Add(j + ". " + Utils.fixFileName(name));
            }
            if (filePath.Length == 0) {
                fileName = jstStr;
            }
            // Selecting the first device makes jst_comboBox.SelectedIndex valid for code that
            // indexes the device array, and it enables Stop/Start.
            if (jst_comboBox.Items.Count > 0) {
                this.jst_comboBox.SelectedIndex = 0;
                stop_toolStripMenuItem.Enabled = true;
            }
            if (fileName.Length > 0 && !this.DesignMode) {
                model_label.Text = modelLabelStr;
            }
        }

        /// <summary>
        /// Acts only while DirectInput is the current mode, so callers must release before changing
        /// currentMode.
        /// </summary>
        private void releaseDirectInputDevices()
        {
            if (currentMode == Modes.DirectInput &&  jst_DirectInput != null) {
                for (int j = 0; j < jst_DirectInput.Length; j++) {
                    jst_DirectInput[j].ReleaseJoystick();
                }
                jst_DirectInput = null;
            }
        }

        /// <summary>
        /// Clears every axis flag, so setAxis adds each axis to the pick lists again the next time
        /// it reports a nonzero value.
        /// </summary>
        private void resetAxis()
        {
            X_exists = false;
            Y_exists = false;
            Z_exists = false;
            ARx_exists = false;
            ARy_exists = false;
            ARz_exists = false;
            AX_exists = false;
            AY_exists = false;
            AZ_exists = false;
            FRx_exists = false;
            FRy_exists = false;
            FRz_exists = false;
            FX_exists = false;
            FY_exists = false;
            FZ_exists = false;
            Rx_exists = false;
            Ry_exists = false;
            Rz_exists = false;
            VRx_exists = false;
            VRy_exists = false;
            VRz_exists = false;
            VX_exists = false;
            VY_exists = false;
            VZ_exists = false;
            U_exists = false;
            V_exists = false;
        }

        /// <summary>
        /// Fills the first empty axis label of the eight. An axis found after all eight labels are
        /// in use is not shown. setAxis clears the labels first so they fill from the top on every
        /// tick.
        /// </summary>
        private void setNextLabel(string str)
        {
            if (axis1_label.Text.Length == 0) {
                axis1_label.Text = str;
                return;
            }
            if (axis2_label.Text.Length == 0) {
                axis2_label.Text = str;
                return;
            }

            if (axis3_label.Text.Length == 0) {
                axis3_label.Text = str;
                return;
            }

            if (axis4_label.Text.Length == 0) {
                axis4_label.Text = str;
                return;
            }

            if (axis5_label.Text.Length == 0) {
                axis5_label.Text = str;
                return;
            }

            if (axis6_label.Text.Length == 0) {
                axis6_label.Text = str;
                return;
            }

            if (axis7_label.Text.Length == 0) {
                axis7_label.Text = str;
                return;
            }

            if (axis8_label.Text.Length == 0) {
                axis8_label.Text = str;
                return;
            }
        }

        /// <summary>
        /// Adds an axis once: "Joystick Axis X" to comboBox2 for axis mapping and "Axis X [-]" and
        /// "Axis X [+]" to comboBox4 for button-style mapping. The ref flag records that it is
        /// listed.
        /// </summary>
        private void addAxisToList(ref bool exists, string type)
        {
            if (!exists) {
                comboBox2.Items.Add("Joystick Axis " + type);
                comboBox4.Items.Add("Axis " + type + " [-]");
                comboBox4.Items.Add("Axis " + type + " [+]");
                exists = true;
            }
        }

        /// <summary>
        /// Shows the selected DirectInput device's axes in a fixed order from X to V. An axis
        /// appears once it reports a nonzero value and stays listed after that. For example, if Z
        /// moves before Y, Z takes the second label; once Y moves, Y takes the second label and Z
        /// the third.
        /// </summary>
        private void setAxis(int jstIndex)
        {
            // A disconnected device leaves the labels and lists unchanged.
            if (!jst_DirectInput[jstIndex].isConnected) {
                return;
            }

            axis1_label.Text = "";
            axis2_label.Text = "";
            axis3_label.Text = "";
            axis4_label.Text = "";
            axis5_label.Text = "";
            axis6_label.Text = "";
            axis7_label.Text = "";
            axis8_label.Text = "";

            if (jst_DirectInput[jstIndex].X != 0 || X_exists) {
                setNextLabel("X: " + jst_DirectInput[jstIndex].X);
                addAxisToList(ref X_exists, "X");
            }
            if (jst_DirectInput[jstIndex].Y != 0 || Y_exists) {
                setNextLabel("Y: " + jst_DirectInput[jstIndex].Y);
                addAxisToList(ref Y_exists, "Y");
            }
            if (jst_DirectInput[jstIndex].Z != 0 || Z_exists) {
                setNextLabel("Z: " + jst_DirectInput[jstIndex].Z);
                addAxisToList(ref Z_exists, "Z");
            }
            if (jst_DirectInput[jstIndex].ARx != 0 || ARx_exists) {
                setNextLabel("ARx: " + jst_DirectInput[jstIndex].ARx);
                addAxisToList(ref ARx_exists, "ARx");
            }
            if (jst_DirectInput[jstIndex].ARy != 0 || ARy_exists) {
                setNextLabel("ARy: " + jst_DirectInput[jstIndex].ARy);
                addAxisToList(ref ARy_exists, "ARy");
            }
            if (jst_DirectInput[jstIndex].ARz != 0 || ARz_exists) {
                setNextLabel("ARz: " + jst_DirectInput[jstIndex].ARz);
                addAxisToList(ref ARz_exists, "ARz");
            }
            if (jst_DirectInput[jstIndex].AX != 0 || AX_exists) {
                setNextLabel("AX: " + jst_DirectInput[jstIndex].AX);
                addAxisToList(ref AX_exists, "AX");
            }
            if (jst_DirectInput[jstIndex].AY != 0 || AY_exists) {
                setNextLabel("AY: " + jst_DirectInput[jstIndex].AY);
                addAxisToList(ref AY_exists, "AY");
            }
            if (jst_DirectInput[jstIndex].AZ != 0 || AZ_exists) {
                setNextLabel("AZ: " + jst_DirectInput[jstIndex].AZ);
                addAxisToList(ref AZ_exists, "AZ");
            }
            if (jst_DirectInput[jstIndex].FRx != 0 || FRx_exists) {
                setNextLabel("FRx: " + jst_DirectInput[jstIndex].FRx);
                addAxisToList(ref FRx_exists, "FRx");
            }
            if (jst_DirectInput[jstIndex].FRy != 0 || FRy_exists) {
                setNextLabel("FRy: " + jst_DirectInput[jstIndex].FRy);
                addAxisToList(ref FRy_exists, "FRy");
            }
            if (jst_DirectInput[jstIndex].FRz != 0 || FRz_exists) {
                setNextLabel("FRz: " + jst_DirectInput[jstIndex].FRz);
                addAxisToList(ref FRz_exists, "FRz");
            }
            if (jst_DirectInput[jstIndex].FX != 0 || FX_exists) {
                setNextLabel("FX: " + jst_DirectInput[jstIndex].FX);
                addAxisToList(ref FX_exists, "FX");
            }
            if (jst_DirectInput[jstIndex].FY != 0 || FY_exists) {
                setNextLabel("FY: " + jst_DirectInput[jstIndex].FY);
                addAxisToList(ref FY_exists, "FY");
            }
            if (jst_DirectInput[jstIndex].FZ != 0 || FZ_exists) {
                setNextLabel("FZ: " + jst_DirectInput[jstIndex].FZ);
                addAxisToList(ref FZ_exists, "FZ");
            }
            if (jst_DirectInput[jstIndex].Rx != 0 || Rx_exists) {
                setNextLabel("Rx: " + jst_DirectInput[jstIndex].Rx);
                addAxisToList(ref Rx_exists, "Rx");
            }
            if (jst_DirectInput[jstIndex].Ry != 0 || Ry_exists) {
                setNextLabel("Ry: " + jst_DirectInput[jstIndex].Ry);
                addAxisToList(ref Ry_exists, "Ry");
            }
            if (jst_DirectInput[jstIndex].Rz != 0 || Rz_exists) {
                setNextLabel("Rz: " + jst_DirectInput[jstIndex].Rz);
                addAxisToList(ref Rz_exists, "Rz");
            }
            if (jst_DirectInput[jstIndex].VRx != 0 || VRx_exists) {
                setNextLabel("VRx: " + jst_DirectInput[jstIndex].VRx);
                addAxisToList(ref VRx_exists, "VRx");
            }
            if (jst_DirectInput[jstIndex].VRy != 0 || VRy_exists) {
                setNextLabel("VRy: " + jst_DirectInput[jstIndex].VRy);
                addAxisToList(ref VRy_exists, "VRy");
            }
            if (jst_DirectInput[jstIndex].VRz != 0 || VRz_exists) {
                setNextLabel("VRz: " + jst_DirectInput[jstIndex].VRz);
                addAxisToList(ref VRz_exists, "VRz");
            }
            if (jst_DirectInput[jstIndex].VX != 0 || VX_exists) {
                setNextLabel("VX: " + jst_DirectInput[jstIndex].VX);
                addAxisToList(ref VX_exists, "VX");
            }
            if (jst_DirectInput[jstIndex].VY != 0 || VY_exists) {
                setNextLabel("VY: " + jst_DirectInput[jstIndex].VY);
                addAxisToList(ref VY_exists, "VY");
            }
            if (jst_DirectInput[jstIndex].VZ != 0 || VZ_exists) {
                setNextLabel("VZ: " + jst_DirectInput[jstIndex].VZ);
                addAxisToList(ref VZ_exists, "VZ");
            }
            if (jst_DirectInput[jstIndex].U != 0 || U_exists) {
                setNextLabel("U: " + jst_DirectInput[jstIndex].U);
                addAxisToList(ref U_exists, "U");
            }
            if (jst_DirectInput[jstIndex].V != 0 || V_exists) {
                setNextLabel("V: " + jst_DirectInput[jstIndex].V);
                addAxisToList(ref V_exists, "V");
            }
        }

        /// <summary>
        /// Enumerates XInput controllers and fills the arrays, names and combo the same way as
        /// grabJoysticks. With no controller it returns before touching jst_comboBox or jstStr, and
        /// it leaves the disconnected UI to the caller. The polling interval is set before any
        /// device object is created.
        /// </summary>
        private void grabJoysticks_XInput()
        {
            int devCount = EmbJoystick_XInput.getControllers();
            if (devCount == 0) {
                jst_XInput = null;
                return;
            }
            EmbJoystick_XInput.UpdateInterval(workerInterval);
            jst_comboBox.Items.Clear();
            if (filePath.Length == 0) {
                fileName = "";
            }
            jstStr = "";
            string modelLabelStr = "";

            jst_XInput = new EmbJoystick_XInput[devCount];

            for (int j = 0; j < devCount; j++) {
                jst_XInput[j] = new EmbJoystick_XInput(j);
                String name = jst_XInput[j].getDeviceName();
                if (jstStr.Length > 0) {
                    jstStr += " - ";
                    modelLabelStr += "   ";
                }
                jstStr += Utils.fixFileName(name);
                modelLabelStr += j + "." + Utils.fixFileName(name);
                jst_comboBox.Items.Add(j + ". " + Utils.fixFileName(name));
            }
            // A loaded file keeps its own name, as with DirectInput.
            if (filePath.Length == 0) {
                fileName = jstStr;
            }
            if (jst_comboBox.Items.Count > 0) {
                this.jst_comboBox.SelectedIndex = 0;
                stop_toolStripMenuItem.Enabled = true;
            }
            if (fileName.Length > 0 && !this.DesignMode) {
                model_label.Text = modelLabelStr;
            }
        }

        /// <summary>
        /// Acts only while XInput is the current mode. It stops the shared polling through
        /// EmbJoystick_XInput.StopPolling, then drops the array.
        /// </summary>
        private void releaseXInputDevices()
        {
            if (currentMode == Modes.XInput && jst_XInput != null) {
                EmbJoystick_XInput.StopPolling();
                jst_XInput = null;
            }
        }
        /// <summary>
        /// Adds a stick axis in the XInput naming, for example "Joystick Stick Left X" to comboBox2
        /// and "Stick Left X [-]" and "Stick Left X [+]" to comboBox4.
        /// </summary>
        private void addXInputAxis(string type)
        {
            comboBox2.Items.Add("Joystick " + type);
            comboBox4.Items.Add(type + " [-]");
            comboBox4.Items.Add(type + " [+]");
        }
    }
}
