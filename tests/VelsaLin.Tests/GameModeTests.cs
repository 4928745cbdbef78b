/*
 * Puts the window into game mode with a mapping grid filled in by the test, then rewrites the
 * device files and waits for the input events that appear on standard output as SendInput lines.
 * openWith prepares each case. Stdout.expect consumes output up to each expected line, so events
 * are checked in the order they are sent. The axis test bypasses game mode and calls Simulator's
 * steps directly with fixed thresholds, to check the arithmetic of mouse moves.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// Game mode through MainForm and Simulator, read from the SendInput lines of the win32
    /// stand-in.
    /// </summary>
    public class GameModeTests
    {
        private const string pad = "name=Pad A; buttons=4; axes=X,Y";

        /// <summary>
        /// rows is read as pairs of a keyboard or mouse source and a joystick input, each added
        /// with an empty action; an odd count would index past the end. A non-empty XInput
        /// description also switches the interface selector to index 1 and commits it by hand.
        /// </summary>
        private static MainForm openWith(string directInput, string xinput, params string[] rows)
        {
            Harness.reset(directInput, xinput);
            MainForm form = Harness.open();
            if (xinput.Length > 0) {
                form.interface_comboBox.SelectedIndex = 1;
                form.on_interface_comboBox_SelectionChangeCommitted();
            }
            for (int i = 0; i < rows.Length; i += 2) {
                form.dataGridView1.Rows.Add(new object[] { rows[i], rows[i + 1], "" });
            }
            return form;
        }

        [Fact]
        public void mappedControllerInputBecomesKeysAndMouseUntilStopped()
        {
            MainForm form = openWith(pad + "\n", "",
                "Keyboard A", "Joystick0 Button 0", "Keyboard Up", "Joystick0 Pov Up", "Keyboard D", "Joystick0 Axis X [+]",
                "Mouse Left", "Joystick0 Button 1", "Mouse Wheel Up", "Joystick0 Button 2", "Sensitivity 1/2", "Joystick0 Button 3",
                "Mouse Axis Y Inverted", "Joystick0 Axis Y");
            using (Stdout output = new Stdout()) {
                // Checking the game radio button starts game mode, and each device rewrite below
                // then yields the next expected event.
                form.game_radioButton.Checked = true;
                Harness.devices(Harness.diFile, pad + "; pressed=0\n");
                output.expect("SendInput key down scan=0x1E ext=0\n");
                // Moving from button 0 to the POV releases A before pressing Up, whose line
                // carries ext=1, unlike the letter keys.
                Harness.devices(Harness.diFile, pad + "; pov=0\n");
                output.expect("SendInput key up scan=0x1E ext=0\n");
                output.expect("SendInput key down scan=0x48 ext=1\n");
                // X=40001 presses D and 40000 releases it, so the plus direction needs a reading
                // strictly above the bound.
                Harness.devices(Harness.diFile, pad + "; X=40001\n");
                output.expect("SendInput key down scan=0x20 ext=0\n");
                Harness.devices(Harness.diFile, pad + "; X=40000; pressed=1\n");
                output.expect("SendInput key up scan=0x20 ext=0\n");
                output.expect("SendInput mouse left down\n");
                // Releasing button 1 lifts the left button, and button 2 gives one wheel step of
                // 120, the standard Windows wheel delta.
                Harness.devices(Harness.diFile, pad + "; pressed=2\n");
                output.expect("SendInput mouse left up\n");
                output.expect("SendInput mouse wheel 120\n");
                // Y at its maximum on the inverted row moves the cursor up by 8. After button 3's
                // Sensitivity 1/2 row sets sensitivity2, the same reading moves it by 1.
                Harness.devices(Harness.diFile, pad + "; Y=65535\n");
                output.expect("SendInput mouse move 0 -8\n");
                Harness.devices(Harness.diFile, pad + "; Y=65535; pressed=3\n");
                Assert.True(Harness.waitFor(() => Simulator.sensitivity2));
                // clear drops moves printed before the flag took effect, so the check below sees
                // only later output.
                output.clear();
                output.expect("SendInput mouse move 0 -1\n");
                Assert.DoesNotContain("move 0 -8", output.Text);

                // The stop item pauses output. After one pump lets pending lines land and clear
                // discards them, a second pump must print nothing although button 0 is held.
                // Clicking the item again resumes, and the still-held button sends A down at once.
                Harness.call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                Harness.devices(Harness.diFile, pad + "; pressed=0\n");
                Harness.pump(300);
                output.clear();
                Harness.pump(300);
                Assert.Equal("", output.Text);
                Harness.call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                output.expect("SendInput key down scan=0x1E ext=0\n");
                Harness.devices(Harness.diFile, pad + "\n");
                output.expect("SendInput key up scan=0x1E ext=0\n");

                // Going back to setting mode resets sensitivity2 and stops all output.
                form.setting_radioButton.Checked = true;
                Assert.False(Simulator.sensitivity2);
                Harness.pump(300);
                output.clear();
                Harness.pump(300);
                Assert.Equal("", output.Text);
            }
            Harness.close(form);
        }

        [Fact]
        public void mappedPadInputBecomesKeysAndMouse()
        {
            MainForm form = openWith(pad + "\n", "name=Pad X; LY=0\n",
                "Keyboard Space", "Joystick0 A", "Mouse Axis Y Inverted", "Joystick0 Stick Left Y");
            using (Stdout output = new Stdout()) {
                form.game_radioButton.Checked = true;
                // XInput buttons and sticks map the same way: A sends Space, and LY at its maximum
                // on the inverted row moves the cursor up by 7.
                Harness.devices(Harness.xiFile, "name=Pad X; pressed=A; LY=0\n");
                output.expect("SendInput key down scan=0x39 ext=0\n");
                Harness.devices(Harness.xiFile, "name=Pad X; LY=32767\n");
                output.expect("SendInput key up scan=0x39 ext=0\n");
                output.expect("SendInput mouse move 0 -7\n");
            }
            Harness.close(form);
        }

        [Fact]
        public void heldKeyRepeatsOnlyAfterAPause()
        {
            MainForm form = openWith(pad + "\n", "", "Keyboard A", "Joystick0 Button 0");
            using (Stdout output = new Stdout()) {
                form.game_radioButton.Checked = true;
                // After the first key down, 400 ms pass with no repeat. By 600 ms later more than
                // five have been sent, so auto-repeat starts only after a pause and then runs
                // quickly.
                Harness.devices(Harness.diFile, pad + "; pressed=0\n");
                Assert.True(Harness.waitFor(() => output.Text.Contains("key down")));
                Harness.pump(400);
                Assert.Single(Regex.Matches(output.Text, "key down scan=0x1E"));
                Harness.pump(600);
                Assert.True(Regex.Matches(output.Text, "key down scan=0x1E").Count > 5);
                Harness.devices(Harness.diFile, pad + "\n");
                output.expect("SendInput key up scan=0x1E ext=0\n");
            }
            Harness.close(form);
        }

        [Fact]
        public void axesMoveOnlyBeyondTheDeadZoneInvertedAndBySensitivity()
        {
            MainForm form = openWith(pad + "; X=30000; Y=30000\n", "",
                "Mouse Axis X", "Joystick0 Axis X", "Mouse Axis Y Inverted", "Joystick0 Axis Y", "Mouse Move Right", "Joystick0 Button 0");
            // Simulator is set up by hand: init, the thresholds, two other numericUpDown values
            // and calcDivXY before readMapping. simInput is then called once per step, so each
            // output is exactly one call's worth.
            Simulator.init(form);
            EmbJoystick[] devices = { new EmbJoystick(IntPtr.Zero) };
            devices[0].setDevice(0);
            devices[0].initJoystick();
            Simulator.numericUpDown2Value = 25000;
            Simulator.numericUpDown3Value = 40000;
            Simulator.numericUpDown5Value = 20;
            Simulator.numericUpDown4Value = 10;
            Simulator.calcDivXY();
            Simulator.readMapping(form.dataGridView1, devices);
            // restX and restY are private statics that carry over between tests, so they are
            // zeroed by reflection to make the rounded moves predictable.
            foreach (string rest in new[] { "restX", "restY" }) {
                typeof(Simulator).GetField(rest, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0.0);
            }
            using (Stdout output = new Stdout()) {
                // 30000 on both axes lies between 25000 and 40000, so nothing moves.
                Simulator.simInput(devices);
                Assert.Equal("", output.Text);
                Harness.devices(Harness.diFile, pad + "; X=10000; Y=10000\n");
                // At 10000 both axes are below the lower bound: X moves left by 6, and Y, being
                // inverted, moves down by 3.
                Simulator.simInput(devices);
                Assert.Equal("SendInput mouse move -6 3\n", output.Text);
                output.clear();
                Harness.devices(Harness.diFile, pad + "; X=40000; Y=45000; pressed=0\n");
                // Here the move right of 13 comes with button 0's Mouse Move Right row pressed and
                // X at the upper bound, while Y=45000 on the inverted row moves up by 1.
                Simulator.simInput(devices);
                Assert.Equal("SendInput mouse move 13 -1\n", output.Text);
            }
            Harness.close(form);
        }

        [Fact]
        public void lostControllerInGameModeDisconnectsTheWindow()
        {
            MainForm form = openWith(pad + "\n", "", "Keyboard A", "Joystick0 Button 0");
            form.game_radioButton.Checked = true;
            // An empty device file in game mode empties the list and shows the not-connected
            // label, as it does in setting mode.
            Harness.devices(Harness.diFile, "");
            Assert.True(Harness.waitFor(() => form.jst_comboBox.Items.Count == 0));
            Assert.Equal("Joysticks are not connected!", form.model_label.Text);
            Harness.close(form);
        }
    }
}
