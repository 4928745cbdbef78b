/*
 * Drives the main window and the joystick class against device lines read from the file named in
 * DIRECTINPUT_DEVICES, which Harness.devices rewrites while the program polls it. Each line
 * describes one controller as semicolon-separated key=value pairs. A test builds an input state by
 * appending pairs such as pressed=3, pov=9000 or X=65535 to a base line. The tests cover listing
 * and losing devices, capturing input into the mapping grid with its duplicate checks, the
 * vibration entry and effect, and how button, POV and axis states follow from the two thresholds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// DirectInput controllers through MainForm and EmbJoystick, with the stand-in's device file.
    /// </summary>
    public class DirectInputTests
    {
        /// <summary>
        /// Pad A declares ff=1 and Pad B does not, which decides whether the Vibration entry is
        /// offered. padB ends in a newline, so it can stand alone or follow padA plus a newline.
        /// </summary>
        private const string padA = "name=Pad A; buttons=12; axes=X,Y,Rz; ff=1";
        private const string padB = "name=Pad B; buttons=8; axes=X,Y\n";

        /// <summary>
        /// Copies a combo box's items as strings, so whole lists can be compared with Assert.Equal
        /// or searched with Contains.
        /// </summary>
        public static List<string> items(ComboBox box)
        {
            List<string> list = new List<string>();
            foreach (object item in box.Items) {
                list.Add(item.ToString());
            }
            return list;
        }

        [Fact]
        public void controllersAreListedReconnectedAndLost()
        {
            // With no devices at start the not-connected label shows, and pads written afterwards
            // appear only once the refresh handler runs.
            Harness.reset("", "");
            MainForm form = Harness.open();
            Assert.Equal("Joysticks are not connected!", form.model_label.Text);
            Harness.devices(Harness.diFile, padA + "\n" + padB);
            Harness.click(form, "refresh_pictureBox_Click");
            Assert.Equal(new[] { "0. Pad A", "1. Pad B" }, items(form.jst_comboBox));
            // Rewriting the file with Pad B alone empties the whole list rather than dropping Pad
            // A, so losing any listed device counts as a disconnect.
            Harness.devices(Harness.diFile, padB);
            Assert.True(Harness.waitFor(() => form.jst_comboBox.Items.Count == 0));
            Assert.Equal("Joysticks are not connected!", form.model_label.Text);
            Harness.close(form);
        }

        [Fact]
        public void settingModeCapturesInputAndAssignsRows()
        {
            Harness.reset(padA + "\n" + padB, "");
            MainForm form = Harness.open();
            // Focus on textBox2 puts the window in capture mode: the next input seen on the device
            // is written into it by name, so pov=9000 reads as Pov Right.
            form.textBox2.Focus();
            Harness.devices(Harness.diFile, padA + "; pov=9000\n" + padB);
            Assert.True(Harness.waitFor(() => form.textBox2.Text == "Pov Right"));
            // With the POV still held, the new press of button 3 replaces the text, and the axis
            // label and both axis lists show the X reading.
            Harness.devices(Harness.diFile, padA + "; pov=9000; pressed=3; X=65535\n" + padB);
            Assert.True(Harness.waitFor(() => form.textBox2.Text == "Button 3"));
            Assert.Equal("X: 65535", Harness.get<Label>(form, "axis1_label").Text);
            Assert.Contains("Joystick Axis X", items(form.comboBox2));
            Assert.Contains("Axis X [+]", items(form.comboBox4));

            form.textBox1.Text = "Keyboard A";
            // button1_Click pairs textBox1 with the captured input, and button3_Click pairs the
            // two selected axes; both prefix the device with its index, giving Joystick0.
            Harness.call(form, "button1_Click", null, EventArgs.Empty);
            form.comboBox1.SelectedItem = "Mouse Axis X";
            form.comboBox2.SelectedItem = "Joystick Axis X";
            Harness.call(form, "button3_Click", null, EventArgs.Empty);
            Assert.Equal("Keyboard A", form.dataGridView1.Rows[0].Cells["Keyboard_Mouse"].Value);
            Assert.Equal("Joystick0 Button 3", form.dataGridView1.Rows[0].Cells["Joystick"].Value);
            Assert.Equal("Joystick0 Axis X", form.dataGridView1.Rows[1].Cells["Joystick"].Value);

            // An inverted mouse axis counts as the same axis as its plain form, so Mouse Axis X
            // Inverted is refused under the name Mouse Axis X.
            form.comboBox1.SelectedItem = "Mouse Axis X Inverted";
            form.comboBox2.SelectedItem = "Joystick Axis Y";
            Assert.Equal(new[] { "Mouse Axis X already assigned!" },
                Harness.answering(() => Harness.call(form, "button3_Click", null, EventArgs.Empty)));
            form.comboBox1.SelectedItem = "Mouse Axis Y Inverted";
            form.comboBox2.SelectedItem = "Joystick Axis X";
            Assert.Equal(new[] { "Joystick Axis X already assigned!" },
                Harness.answering(() => Harness.call(form, "button3_Click", null, EventArgs.Empty)));
            // Axis Y is still free on both sides, so this row is added. The next attempt is
            // refused on the mouse side, leaving one button row and two axis rows.
            form.comboBox2.SelectedItem = "Joystick Axis Y";
            Harness.call(form, "button3_Click", null, EventArgs.Empty);
            form.comboBox1.SelectedItem = "Mouse Axis Y Inverted";
            form.comboBox2.SelectedItem = "Joystick Axis Y";
            Assert.Equal(new[] { "Mouse Axis Y already assigned!" },
                Harness.answering(() => Harness.call(form, "button3_Click", null, EventArgs.Empty)));
            Assert.Equal(3, form.dataGridView1.Rows.Count);
            Harness.close(form);
        }

        [Fact]
        public void vibrationIsOfferedForForceFeedbackAndTried()
        {
            Harness.reset(padA + "\n" + padB, "");
            MainForm form = Harness.open();
            // The selection is set first and the commit handler is called by hand, because setting
            // SelectedIndex from code does not raise SelectionChangeCommitted.
            form.jst_comboBox.SelectedIndex = 1;
            Harness.call(form, "on_jst_comboBox_SelectionChangeCommitted");
            Assert.DoesNotContain("Vibration", items(form.comboBox3));
            form.jst_comboBox.SelectedIndex = 0;
            Harness.call(form, "on_jst_comboBox_SelectionChangeCommitted");
            Assert.Equal("Vibration", items(form.comboBox3)[form.comboBox3.Items.Count - 1]);

            string printed;
            using (Stdout output = new Stdout()) {
                // whileOpen drives the Vibration dialog from a timer while the second action,
                // choosing Vibration, opens it; Stdout records the effect lines printed meanwhile.
                Harness.whileOpen<Vibration>(dialog => {
                    dialog.try_button.PerformClick();
                    dialog.stop_button.PerformClick();
                    dialog.done_button.PerformClick();
                }, () => {
                    form.comboBox3.SelectedItem = "Vibration";
                    Harness.call(form, "on_comboBox3_SelectionChangeCommitted");
                });
                printed = output.Text;
            }
            Assert.Contains("DirectInput effect start: Pad A ConstantForce magnitude=10000 gain=10000 duration=100000", printed);
            // The effect acts on both actuator axes of the device, X and Y.
            Assert.Contains("iterations=1 axes=0,4\n", printed);
            Assert.Contains("DirectInput effect stop: Pad A", printed);
            // Closing the dialog with done writes the chosen effect into textBox1 as its mapping
            // name.
            Assert.Equal("Vib_1_4_4_0", form.textBox1.Text);
            Harness.close(form);

            // An effect type the device does not list gives no effect, and clearing still works.
            EmbJoystick pad = new EmbJoystick(IntPtr.Zero);
            // A joystick built directly on device 0 is set up with setDevice, initJoystick and
            // initForce before addForce is tried. An effect type that Pad A does not list makes
            // addForce return -1 rather than throw.
            pad.setDevice(0);
            pad.initJoystick();
            pad.initForce();
            Assert.Equal(-1, pad.addForce((EffectType)3, 10000, EffectFlags.ObjectOffsets, 1000, 10000));
            pad.initForce();
        }

        [Fact]
        public void buttonStatesFollowPovAxesAndTheThresholds()
        {
            // One line sets every input at once: X one above the upper threshold of 40000, Y
            // exactly on it, the POV at 4500 and button 2 pressed.
            Harness.reset("name=Pad A; buttons=4; axes=X,Y; X=40001; Y=40000; pov=4500; pressed=2\n", "");
            // The thresholds are static Simulator values, set here for the joystick class to read.
            // A reading below 25000 counts as the minus direction, and one above 40000 as plus.
            Simulator.numericUpDown2Value = 25000;
            Simulator.numericUpDown3Value = 40000;
            EmbJoystick pad = new EmbJoystick(IntPtr.Zero);
            pad.setDevice(0);
            pad.initJoystick();
            // getBtnState reports 128 for pressed and 0 otherwise. 4500 lies between Up and Right,
            // so only Pov UpRight is pressed, and Button 2 is pressed but not 1 or 4.
            Assert.Equal(128, pad.getBtnState("Pov UpRight"));
            Assert.Equal(0, pad.getBtnState("Pov Up"));
            Assert.Equal(128, pad.getBtnState("Button 2"));
            Assert.Equal(0, pad.getBtnState("Button 1"));
            Assert.Equal(0, pad.getBtnState("Button 4"));
            // X=40001 passes the strict upper bound while Y=40000 does not; neither is below
            // 25000, so Axis X [-] stays released.
            Assert.Equal(128, pad.getBtnState("Axis X [+]"));
            Assert.Equal(0, pad.getBtnState("Axis Y [+]"));
            Assert.Equal(0, pad.getBtnState("Axis X [-]"));

            // UpdateStatus rereads the file. X=24999, one below the lower bound, presses Axis X
            // [-], and the line without pov releases Pov UpRight.
            Harness.devices(Harness.diFile, "name=Pad A; buttons=4; axes=X,Y; X=24999\n");
            Assert.True(pad.UpdateStatus());
            Assert.Equal(128, pad.getBtnState("Axis X [-]"));
            Assert.Equal(0, pad.getBtnState("Pov UpRight"));
            // A different name at index 0 counts as the device being lost: UpdateStatus returns
            // false and isConnected turns false.
            Harness.devices(Harness.diFile, "name=Pad B; buttons=4\n");
            Assert.False(pad.UpdateStatus());
            Assert.False(pad.isConnected);
        }
    }
}
