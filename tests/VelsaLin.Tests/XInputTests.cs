/*
 * Exercises XInput pad support end to end: the interface switch on MainForm, capture of pad input
 * into the text boxes, combo lists and assignment grid, the vibration dialog, loss of the pad, and
 * EmbJoystick_XInput's direction and force decoding. Each test loads pad descriptions through
 * Harness.reset or Harness.devices, drives form handlers directly, and waits for polled results
 * with Harness.waitFor. Most tests end with Harness.close, and the decoding test stops polling in
 * a finally block.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// XInput pads through MainForm and EmbJoystick_XInput, with the stand-in's pad file.
    /// </summary>
    public class XInputTests
    {
        private const string padA = "name=Pad A; buttons=12; axes=X,Y\n";
        /// <summary>
        /// Unlike padA, this line has no trailing newline, so callers append "\n" themselves or add
        /// extra fields before it.
        /// </summary>
        private const string padX = "name=Pad X; LT=0; RT=0; LX=0; LY=0; vibration=1";

        /// <summary>
        /// Setting SelectedIndex from code does not raise SelectionChangeCommitted in WinForms, so
        /// the handler is called explicitly to switch to interface 1.
        /// </summary>
        private static MainForm openXInput()
        {
            Harness.reset(padA, padX + "\n");
            MainForm form = Harness.open();
            form.interface_comboBox.SelectedIndex = 1;
            form.on_interface_comboBox_SelectionChangeCommitted();
            return form;
        }

        [Fact]
        public void switchingInterfaceListsPadsAndAsksToSaveFirst()
        {
            Harness.reset(padA, padX + "\n");
            MainForm form = Harness.open();
            // A file path plus notSaved=true makes the interface switch ask about saving first;
            // answering No must produce exactly one prompt and still switch.
            Harness.set(form, "filePath", System.IO.Path.Combine(Harness.dir, "pads.xml"));
            Harness.set(form, "notSaved", true);
            form.interface_comboBox.SelectedIndex = 1;
            Assert.Equal(new[] { translations.getTextByIndex(75) },
                Harness.answering(() => form.on_interface_comboBox_SelectionChangeCommitted(), DialogResult.No));
            Assert.Equal(new[] { "0. Pad X" }, DirectInputTests.items(form.jst_comboBox));
            // Switching back to interface 0 must restore the other pad list, showing that each
            // switch rebuilds jst_comboBox.
            form.interface_comboBox.SelectedIndex = 0;
            form.on_interface_comboBox_SelectionChangeCommitted();
            Assert.Equal(new[] { "0. Pad A" }, DirectInputTests.items(form.jst_comboBox));
            Harness.close(form);
        }

        [Fact]
        public void settingModeCapturesPadInputAndAssignsRows()
        {
            MainForm form = openXInput();
            form.textBox2.Focus();
            // Replacing the device file while focus is in textBox2 simulates a pad press; the test
            // expects the raw LY of 32767 to be shown as 65535.
            Harness.devices(Harness.xiFile, "name=Pad X; pressed=A; LT=0; RT=0; LX=0; LY=32767; vibration=1\n");
            Assert.True(Harness.waitFor(() => form.textBox2.Text == "A"));
            Assert.True(Harness.waitFor(() => Harness.get<Label>(form, "axis4_label").Text == "Stick Left Y: 65535"));
            Assert.Equal(new[] { "Joystick Stick Left X", "Joystick Stick Left Y" }, DirectInputTests.items(form.comboBox2));
            Assert.Contains("Trigger Left", DirectInputTests.items(form.comboBox4));

            // button1_Click assigns the keyboard text in textBox1 together with the captured pad
            // button in textBox2 to row 0.
            form.textBox1.Text = "Keyboard Space";
            Harness.call(form, "button1_Click", null, EventArgs.Empty);
            form.comboBox1.SelectedItem = "Mouse Axis Y Inverted";
            form.comboBox2.SelectedItem = "Joystick Stick Left Y";
            // button3_Click pairs the selected mouse axis with the selected stick axis in row 1,
            // with the pad index prefixed as "Joystick0".
            Harness.call(form, "button3_Click", null, EventArgs.Empty);
            Assert.Equal("Joystick0 A", form.dataGridView1.Rows[0].Cells["Joystick"].Value);
            Assert.Equal("Mouse Axis Y Inverted", form.dataGridView1.Rows[1].Cells["Keyboard_Mouse"].Value);
            Assert.Equal("Joystick0 Stick Left Y", form.dataGridView1.Rows[1].Cells["Joystick"].Value);
            Harness.close(form);
        }

        [Fact]
        public void vibrationDialogTriesStopsAndGivesItsTarget()
        {
            MainForm form = openXInput();
            string printed;
            // Vibration calls are checked through their printed trace, so standard output is
            // captured for the whole dialog session.
            using (Stdout output = new Stdout()) {
                Harness.whileOpen<Vibration_XInput>(dialog => {
                    dialog.try_button.PerformClick();
                    dialog.stop_button.PerformClick();
                    dialog.done_button.PerformClick();
                }, () => {
                    // Choosing "Vibration" opens the dialog; the first lambda clicks Try, Stop and
                    // Done while it is open.
                    form.comboBox3.SelectedItem = "Vibration";
                    form.on_comboBox3_SelectionChangeCommitted();
                });
                printed = output.Text;
            }
            Assert.Contains("XInput Vibrate pad=0 left=1 right=1 ms=150\n", printed);
            Assert.Contains("XInput stopVibration pad=0\n", printed);
            Assert.Equal("Vib_2_9_9", form.textBox1.Text);
            Harness.close(form);

            // Without a pad, Try does nothing, as Stop and Done.
            using (Vibration_XInput dialog = new Vibration_XInput(null)) {
                Harness.call(dialog, "try_button_Click", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void lostPadDisconnectsTheWindow()
        {
            MainForm form = openXInput();
            // An empty device file means no pads, so the form must clear its list and report the
            // disconnect.
            Harness.devices(Harness.xiFile, "");
            Assert.True(Harness.waitFor(() => form.jst_comboBox.Items.Count == 0));
            Assert.Equal("Joysticks are not connected!", form.model_label.Text);
            Harness.close(form);
        }

        [Fact]
        public void stickAndTriggerDirectionsAndVibrationTargetsDecode()
        {
            Harness.reset("", "name=Pad X; pressed=B; RT=156; LX=-7769; LY=7232\n");
            // Both numeric values are set before the pad is constructed so that its decoding sees
            // them.
            Simulator.numericUpDown2Value = 25000;
            Simulator.numericUpDown3Value = 40000;
            EmbJoystick_XInput pad = new EmbJoystick_XInput(0);
            try {
                Assert.Equal(128, pad.getBtnState("B"));
                Assert.Equal(0, pad.getBtnState("A"));
                Assert.Equal(128, pad.getBtnState("Trigger Right"));
                Assert.Equal(0, pad.getBtnState("Trigger Left"));
                Assert.Equal(128, pad.getBtnState("Stick Left X [-]"));
                Assert.Equal(0, pad.getBtnState("Stick Left X [+]"));
                // LY=7232 must not count as pressed, while 7233 below must, which pins the exact
                // boundary.
                Assert.Equal(0, pad.getBtnState("Stick Left Y [+]"));
                Harness.devices(Harness.xiFile, "name=Pad X; LY=7233\n");
                // Forces a fresh state read so the new LY value is used without waiting for a
                // poll.
                pad._selectedController.UpdateState();
                Assert.Equal(128, pad.getBtnState("Stick Left Y [+]"));
                using (Stdout output = new Stdout()) {
                    // The test expects "Vib_10_1_0" to give left 0.2, right 0.1 and 1000000 ms.
                    pad.sendForce("Vib_10_1_0");
                    Assert.Contains("XInput Vibrate pad=0 left=0.2 right=0.1 ms=1000000\n", output.Text);
                }
            }
            finally {
                // Done in finally so that polling stops even when an assertion fails and does not
                // leak into other tests.
                EmbJoystick_XInput.StopPolling();
            }
        }
    }
}
