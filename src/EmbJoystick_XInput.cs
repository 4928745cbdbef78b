using System;
using System.Reflection;
using XInput;

namespace VelsaLin {
    /// <summary>
    /// One XInput pad (index 0..3) as a DeviceWrapper. Axis values are on the 0..65535 scale of
    /// the threshold boxes: sticks are raw + 32768, triggers raw * 257.
    /// </summary>
    public class EmbJoystick_XInput : DeviceWrapper {
        /// <summary>
        /// Every button bit in enum order, which is also the order of Buttons and the order in
        /// which getPressedButton looks for the lowest pressed bit.
        /// </summary>
        private static readonly GamepadButtons[] allButtons = (GamepadButtons[])Enum.GetValues(typeof(GamepadButtons));
        /// <summary>
        /// The lists Vibration_XInput shows; its "Vib_&lt;duration&gt;_&lt;left&gt;_&lt;right&gt;"
        /// target holds indexes into them (milliseconds and percent).
        /// </summary>
        private static readonly int[] vibDurations = { 50, 100, 150, 250, 500, 900, 2000, 5000, 10000, 100000, 1000000 };
        private static readonly int[] vibSpeeds = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        public XInputController _selectedController;
        /// <summary>
        /// Read once when the pad is opened; a part the pad has is 1.
        /// </summary>
        public XInputCapabilities caps;

        public EmbJoystick_XInput(int index)
        {
            this._selectedController = XInputController.RetrieveController(index);
            this._selectedController.UpdateState();
            XInputController.StartPolling(this._selectedController);
            this.caps = this._selectedController.Capabilities;
            this.DeviceInfoStr = this._selectedController.Name;
        }

        /// <summary>
        /// The number of pads connected now, read fresh from every slot.
        /// </summary>
        public static int getControllers()
        {
            int count = 0;
            for (int i = 0; i < 4; i++) {
                XInputController c = XInputController.RetrieveController(i);
                c.UpdateState();
                if (c.IsConnected) {
                    count++;
                }
            }
            return count;
        }

        public static void UpdateInterval(int ms)
        {
            XInputController.UpdateFrequency = ms;
        }

        public static void StopPolling()
        {
            XInputController.StopPolling();
        }

        public string getDeviceName()
        {
            return this._selectedController.Name;
        }

        public bool isConnected()
        {
            return this._selectedController.IsConnected;
        }

        /// <summary>
        /// The name of the lowest pressed button bit, e.g. "A" or "DPadUp"; "" when none is
        /// pressed.
        /// </summary>
        public string getPressedButton()
        {
            GamepadButtons pressed = this._selectedController.State.wButtons;
            foreach (GamepadButtons b in allButtons) {
                if ((pressed & b) != 0) {
                    return b.ToString();
                }
            }
            return "";
        }

        public int TriggerLeft
        {
            get { return this._selectedController.State.bLeftTrigger * 257; }
        }

        public int TriggerRight
        {
            get { return this._selectedController.State.bRightTrigger * 257; }
        }

        public int StickLeftX
        {
            get { return this._selectedController.State.sThumbLX + 32768; }
        }

        public int StickLeftY
        {
            get { return this._selectedController.State.sThumbLY + 32768; }
        }

        public int StickRightX
        {
            get { return this._selectedController.State.sThumbRX + 32768; }
        }

        public int StickRightY
        {
            get { return this._selectedController.State.sThumbRY + 32768; }
        }

        /// <summary>
        /// 128 when the mapping source is active, else 0. source is a button name ("A"),
        /// "Trigger Left" / "Trigger Right" (active above the threshold To), or an axis
        /// direction such as "Stick Left X [-]" (active below From) or "Stick Left X [+]"
        /// (active above To).
        /// </summary>
        public byte getBtnState(object source)
        {
            string name = source as string;
            if (name == null) {
                return 0;
            }
            if (Enum.IsDefined(typeof(GamepadButtons), name)) {
                GamepadButtons button = (GamepadButtons)Enum.Parse(typeof(GamepadButtons), name);
                return (this._selectedController.State.wButtons & button) != 0 ? (byte)128 : (byte)0;
            }
            bool below = name.EndsWith(" [-]");
            if (below || name.EndsWith(" [+]")) {
                name = name.Substring(0, name.Length - 4);
            }
            else if (!name.StartsWith("Trigger ")) {
                return 0;
            }
            // The list name without spaces is the property, as Simulator finds mouse axes.
            PropertyInfo axis = this.GetType().GetProperty(name.Replace(" ", ""));
            if (axis == null) {
                return 0;
            }
            int value = (int)axis.GetValue(this, null);
            if (below) {
                return value < Simulator.numericUpDown2Value ? (byte)128 : (byte)0;
            }
            return value > Simulator.numericUpDown3Value ? (byte)128 : (byte)0;
        }

        /// <summary>
        /// 14 entries in GamepadButtons order, 128 for a pressed button, else 0.
        /// </summary>
        public byte[] Buttons
        {
            get
            {
                GamepadButtons pressed = this._selectedController.State.wButtons;
                byte[] result = new byte[allButtons.Length];
                for (int i = 0; i < allButtons.Length; i++) {
                    result[i] = (pressed & allButtons[i]) != 0 ? (byte)128 : (byte)0;
                }
                return result;
            }
        }

        public string DeviceInfoStr { get; set; }

        public int InterfaceType
        {
            get { return (int)MainForm.Modes.XInput; }
        }

        public bool isMouseXInverted { get; set; }

        public bool isMouseYInverted { get; set; }

        public PropertyInfo onMouseX { get; set; }

        public PropertyInfo onMouseY { get; set; }

        public int wheel_value { get; set; }

        /// <summary>
        /// False once the pad is gone.
        /// </summary>
        public bool UpdateStatus()
        {
            return this.isConnected();
        }

        /// <summary>
        /// XInput has no DirectInput effects: nothing to prepare.
        /// </summary>
        public void initForce()
        {
        }

        /// <summary>
        /// XInput has no DirectInput effects, so no effect index is ever given out.
        /// </summary>
        public int addForce(object type, int magnitude, object flags, int duration, int gain)
        {
            return -1;
        }

        /// <summary>
        /// Plays a "Vib_&lt;duration&gt;_&lt;left&gt;_&lt;right&gt;" target of Vibration_XInput,
        /// e.g. "Vib_2_9_9" rumbles both motors at 1.0 for 150 ms.
        /// </summary>
        public void sendForce(string args)
        {
            string[] parts = args.Split('_');
            this._selectedController.Vibrate(vibSpeeds[Convert.ToInt32(parts[2])] / 100.0, vibSpeeds[Convert.ToInt32(parts[3])] / 100.0,
                TimeSpan.FromMilliseconds(vibDurations[Convert.ToInt32(parts[1])]));
        }

        public void stopForce(string args)
        {
            this.stopVibration();
        }

        public void stopVibration()
        {
            this._selectedController.stopVibration();
        }
    }
}
