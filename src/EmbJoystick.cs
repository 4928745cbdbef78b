/*
 * Wraps one attached DirectInput game controller. setDevice picks it by its index among attached
 * controllers, initJoystick sets its data format and cooperative level and acquires it, and
 * UpdateStatus then polls it on each pass. Each poll copies every axis, both sliders, the first
 * POV and the buttons into properties. getBtnState answers mapping sources from that copied state,
 * so its answers are only as fresh as the last successful poll. Force-feedback effects are built
 * on first use of each "Vib_" target, cached by target string in forces, and played or stopped
 * through a DirectInputVibrator; ReleaseJoystick stops them before letting the device go.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.DirectX.DirectInput;

namespace VelsaLin
{
    /// <summary>
    /// One DirectInput game controller: its polled axes, POV and buttons, button states for the
    /// mapping sources and its force-feedback effects.
    /// </summary>
    class EmbJoystick : DeviceWrapper
    {
        /// <summary>
        /// The lists the Vibration dialog shows. "Vib_" targets hold indexes into them.
        /// </summary>
        private static readonly int[] durations = { 50, 100, 150, 250, 500, 900, 2000, 5000, 10000, 100000, 1000000 };
        /// <summary>
        /// levels serves as both the magnitude list and the gain list. durations are milliseconds,
        /// which sendForce multiplies by 1000 into the microseconds DirectInput effects use.
        /// </summary>
        private static readonly int[] levels = { 2000, 4000, 6000, 8000, 10000 };
        /// <summary>
        /// POV directions in the order of the 8 entries that follow the device's buttons, each
        /// at its angle in hundredths of a degree: Up is 0, UpRight 4500 and so on.
        /// </summary>
        private static readonly string[] povDirections = { "Up", "UpRight", "Right", "DownRight", "Down", "DownLeft", "Left", "UpLeft" };

        private IntPtr handle;
        private DirectInputVibrator vibrator;
        /// <summary>
        /// Maps a whole "Vib_" target string to the effect index addForce returned, -1 included, so
        /// a failed creation is not retried until initForce clears the map. Every effect method
        /// locks on this dictionary, and the lock also covers replacing vibrator.
        /// </summary>
        private Dictionary<string, int> forces = new Dictionary<string, int>();
        /// <summary>
        /// Starts as 8 zeros, only the POV part, so before the first poll no "Button n" source is
        /// pressed and POV lookups stay in range.
        /// </summary>
        private byte[] buttons = new byte[povDirections.Length];

        public Device joystickDevice;
        public bool isConnected = false;

        public EmbJoystick(IntPtr handle)
        {
            this.handle = handle;
        }

        public static int getControllers()
        {
            // Counts the same enumeration that setDevice indexes, so valid indexes run from 0 to
            // this count minus one.
            return Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly).Count;
        }

        /// <summary>
        /// Selects the index-th attached controller and returns its name.
        /// </summary>
        public string setDevice(int index)
        {
            DeviceInstance di = Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly)[index];
            this.joystickDevice = new Device(di.InstanceGuid);
            this.DeviceInfoStr = di.ProductName;
            return di.ProductName;
        }

        public void initJoystick()
        {
            this.joystickDevice.SetDataFormat(DeviceDataFormat.Joystick);
            // Background lets the device be read while the window is not in front, and DirectInput
            // plays force-feedback effects only on a device acquired exclusively.
            this.joystickDevice.SetCooperativeLevel(this.handle, CooperativeLevelFlags.Background | CooperativeLevelFlags.Exclusive);
            this.joystickDevice.Acquire();
            this.isConnected = true;
            // An immediate poll fills the axes and Buttons before the first pass reads them.
            this.UpdateStatus();
        }

        public void ReleaseJoystick()
        {
            // Effects are stopped while the device is still acquired, before Unacquire and
            // Dispose.
            this.stopVibration();
            this.isConnected = false;
            this.joystickDevice.Unacquire();
            this.joystickDevice.Dispose();
        }

        /// <summary>
        /// Polls the device and copies its state. False when the device is lost.
        /// </summary>
        public bool UpdateStatus()
        {
            JoystickState state;
            try
            {
                // Poll or reading the state throws when the device is lost. The caller then gets
                // false, and the properties keep the values from the last good poll.
                this.joystickDevice.Poll();
                state = this.joystickDevice.CurrentJoystickState;
            }
            catch (Exception)
            {
                this.isConnected = false;
                return false;
            }
            this.X = state.X; this.Y = state.Y; this.Z = state.Z;
            this.Rx = state.Rx; this.Ry = state.Ry; this.Rz = state.Rz;
            this.AX = state.AX; this.AY = state.AY; this.AZ = state.AZ;
            this.ARx = state.ARx; this.ARy = state.ARy; this.ARz = state.ARz;
            this.FX = state.FX; this.FY = state.FY; this.FZ = state.FZ;
            this.FRx = state.FRx; this.FRy = state.FRy; this.FRz = state.FRz;
            this.VX = state.VX; this.VY = state.VY; this.VZ = state.VZ;
            this.VRx = state.VRx; this.VRy = state.VRy; this.VRz = state.VRz;
            this.U = state.GetSlider()[0];
            this.V = state.GetSlider()[1];
            this.Pov = state.GetPointOfView()[0];

            byte[] deviceButtons = state.GetButtons();
            byte[] all = new byte[deviceButtons.Length + povDirections.Length];
            deviceButtons.CopyTo(all, 0);
            // A diagonal presses its own entry only. A centred POV reads -1 and presses none.
            for (int i = 0; i < povDirections.Length; i++)
            {
                // Only exact multiples of 4500 match. Pov 4500 sets only index 1 (UpRight), and -1
                // or any angle between the eight sets no entry. Example: a pad with 12 buttons
                // gets 20 entries, with 12 to 19 being Up to UpLeft.
                if (this.Pov == i * 4500)
                {
                    all[deviceButtons.Length + i] = 128;
                }
            }
            // The array is replaced, not updated, so an array that Buttons handed out earlier
            // keeps the old state.
            this.buttons = all;
            return true;
        }

        /// <summary>
        /// source is a mapping source without its "Joystick&lt;i&gt; " prefix: "Button 3",
        /// "Pov Up" or "Axis X [-]". An axis direction is pressed beyond the threshold From/To.
        /// </summary>
        public byte getBtnState(object source)
        {
            string str = source.ToString();
            byte[] state = this.buttons;
            if (str.StartsWith("Button "))
            {
                int index = Convert.ToInt32(str.Substring(7));
                // Indexes at or past the device's own buttons return 0, so a "Button n" source
                // never reads the POV entries. Text after "Button " that is not a number makes
                // Convert throw.
                return index < state.Length - povDirections.Length ? state[index] : (byte)0;
            }
            if (str.StartsWith("Pov "))
            {
                int index = Array.IndexOf(povDirections, str.Substring(4));
                return index < 0 ? (byte)0 : state[state.Length - povDirections.Length + index];
            }
            if (str.StartsWith("Axis ") && str.Length > 9)
            {
                // Example: "Axis Rz [+]" has length 11, so Substring(5, 2) yields "Rz", which is
                // read by reflection from the property of that name. A value equal to From or To
                // counts as not pressed.
                PropertyInfo axis = this.GetType().GetProperty(str.Substring(5, str.Length - 9));
                if (axis == null)
                {
                    return 0;
                }
                int value = (int)axis.GetValue(this, null);
                if (str.EndsWith("[-]") && value < Simulator.numericUpDown2Value)
                {
                    return 128;
                }
                if (str.EndsWith("[+]") && value > Simulator.numericUpDown3Value)
                {
                    return 128;
                }
            }
            return 0;
        }

        public void initForce()
        {
            lock (this.forces)
            {
                // The old vibrator's effects are cleared together with the forces map, so no stale
                // effect index survives.
                if (this.vibrator != null)
                {
                    this.vibrator.clearForces();
                    this.vibrator = null;
                }
                this.forces.Clear();
                if (this.joystickDevice.Caps.ForceFeedback)
                {
                    this.vibrator = new DirectInputVibrator(this.joystickDevice);
                }
            }
        }

        public int addForce(object type, int magnitude, object flags, int duration, int gain)
        {
            if (this.vibrator == null)
            {
                return -1;
            }
            return this.vibrator.addForce(this.joystickDevice, (EffectType)type, magnitude, (EffectFlags)flags, duration, gain);
        }

        /// <summary>
        /// Plays the effect of a "Vib_duration_gain_magnitude_effect" target, created on its first
        /// use as the Vibration dialog's Try creates it.
        /// </summary>
        public void sendForce(string args)
        {
            lock (this.forces)
            {
                int index;
                if (!this.forces.TryGetValue(args, out index))
                {
                    if (this.vibrator == null)
                    {
                        this.initForce();
                    }
                    string[] parts = args.Split('_');
                    // Trace: "Vib_3_4_2_0" gives a duration of 250 ms, passed as 250000, gain
                    // levels[4] = 10000, magnitude levels[2] = 6000 and a Cartesian direction. Any
                    // last field other than "0" chooses Spherical.
                    EffectFlags effectFlag = parts[4] == "0" ? EffectFlags.Cartesian : EffectFlags.Spherical;
                    index = this.addForce(EffectType.ConstantForce, levels[Convert.ToInt32(parts[3])], EffectFlags.ObjectOffsets | effectFlag,
                        durations[Convert.ToInt32(parts[1])] * 1000, levels[Convert.ToInt32(parts[2])]);
                    // The index is stored even when it is -1, so a target that could not be made
                    // is skipped on later sends.
                    this.forces[args] = index;
                }
                if (index >= 0)
                {
                    this.vibrator.sendForce(index);
                }
            }
        }

        public void stopForce(string args)
        {
            lock (this.forces)
            {
                int index;
                if (this.forces.TryGetValue(args, out index) && index >= 0)
                {
                    this.vibrator.stopForce(index);
                }
            }
        }

        public void stopVibration()
        {
            lock (this.forces)
            {
                // Stops every cached effect but keeps each one cached for later sends.
                foreach (int index in this.forces.Values)
                {
                    if (index >= 0)
                    {
                        this.vibrator.stopForce(index);
                    }
                }
            }
        }

        public string DeviceInfoStr { get; set; }

        /// <summary>
        /// The device's buttons followed by 8 entries for the POV directions.
        /// </summary>
        public byte[] Buttons
        {
            get { return this.buttons; }
        }

        public int InterfaceType
        {
            get { return (int)MainForm.Modes.DirectInput; }
        }

        public bool isMouseXInverted { get; set; }

        public bool isMouseYInverted { get; set; }

        public PropertyInfo onMouseX { get; set; }

        public PropertyInfo onMouseY { get; set; }

        public int wheel_value { get; set; }

        /// <summary>
        /// POV in hundredths of a degree clockwise from up, -1 when centred.
        /// </summary>
        public int Pov { get; private set; }

        /// <summary>
        /// Raw DirectInput axis values. getBtnState and Simulator find these properties by name
        /// through reflection, so renaming one breaks the mappings that use it.
        /// </summary>
        public int X { get; private set; }
        public int Y { get; private set; }
        public int Z { get; private set; }
        public int Rx { get; private set; }
        public int Ry { get; private set; }
        public int Rz { get; private set; }
        public int AX { get; private set; }
        public int AY { get; private set; }
        public int AZ { get; private set; }
        public int ARx { get; private set; }
        public int ARy { get; private set; }
        public int ARz { get; private set; }
        public int FX { get; private set; }
        public int FY { get; private set; }
        public int FZ { get; private set; }
        public int FRx { get; private set; }
        public int FRy { get; private set; }
        public int FRz { get; private set; }
        public int VX { get; private set; }
        public int VY { get; private set; }
        public int VZ { get; private set; }
        public int VRx { get; private set; }
        public int VRy { get; private set; }
        public int VRz { get; private set; }
        /// <summary>
        /// The two sliders.
        /// </summary>
        public int U { get; private set; }
        public int V { get; private set; }
    }
}
