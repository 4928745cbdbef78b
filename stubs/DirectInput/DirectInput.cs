// Stand-in for Managed DirectX's Microsoft.DirectX.DirectInput (served by no registry), with only the
// members that src/ calls. Attached controllers are read from the text file named by the environment
// variable DIRECTINPUT_DEVICES, one line per controller, re-read at every poll, e.g.
//   name=Pad A; buttons=12; axes=X,Y,Rz; ff=1; X=65535; pov=9000; pressed=0,3
// Listed axes read 32767 unless given, others 0; U and V are the two sliders; pov is -1 unless given.
// A force-feedback controller (ff=1) has actuators on X and Y and lists the ConstantForce effect;
// its effects print a line on standard output when started (with the offsets of the axes they act on)
// and stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass { GameControl = 4 }

    public enum EnumDevicesFlags { AttachedOnly = 1 }

    [Flags]
    public enum CooperativeLevelFlags { Exclusive = 1, NonExclusive = 2, Foreground = 4, Background = 8 }

    public enum DeviceDataFormat { Joystick = 1 }

    [Flags]
    public enum ObjectInstanceFlags { FFActuator = 0x1000000 }

    public enum EffectType { All = 0, ConstantForce = 1 }

    [Flags]
    public enum EffectFlags { ObjectOffsets = 2, Cartesian = 0x10, Spherical = 0x40 }

    public class InputLostException : Exception
    {
        public InputLostException() : base("The device is no longer attached.") { }
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid;
        public string ProductName;
        internal Dictionary<string, string> Values;
    }

    public struct DeviceCaps
    {
        public bool ForceFeedback;
    }

    public struct DeviceObjectInstance
    {
        public ObjectInstanceFlags Flags;
        public int Offset;
    }

    public struct EffectInformation
    {
        public Guid EffectGuid;
        public int EffectType;
    }

    public struct ConstantForce
    {
        public int Magnitude;
    }

    public struct Condition
    {
    }

    public struct Effect
    {
        public EffectType EffectType;
        public EffectFlags Flags;
        public int Duration;
        public int Gain;
        public int SamplePeriod;
        public int TriggerButton;
        public int TriggerRepeatInterval;
        public bool UsesEnvelope;
        public ConstantForce Constant;
        public Condition[] ConditionStruct;
        private int[] direction;
        internal int[] axes;

        public void SetDirection(int[] value)
        {
            this.direction = value;
        }

        public void SetAxes(int[] value)
        {
            this.axes = value;
        }
    }

    public static class DInputHelper
    {
        public static int GetTypeCode(int effectType)
        {
            return effectType & 0xFF;
        }
    }

    public static class Manager
    {
        /// <summary>
        /// The controllers of the device file as it is now. Lines with the same name get
        /// different instance guids by their order.
        /// </summary>
        public static List<DeviceInstance> GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            List<DeviceInstance> list = new List<DeviceInstance>();
            // The device class and enumeration flags are ignored in this stub: every non-empty
            // line of the device file is listed, whereas DirectInput lists only the attached
            // devices of the requested class.
            string path = Environment.GetEnvironmentVariable("DIRECTINPUT_DEVICES");
            string[] lines;
            try
            {
                // Shares write and delete, so that the file can be rewritten while it is polled.
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    lines = reader.ReadToEnd().Split('\n');
                }
            }
            catch (Exception)
            {
                return list;
            }
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (string line in lines)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                DeviceInstance di = new DeviceInstance();
                di.Values = new Dictionary<string, string>();
                foreach (string part in line.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0)
                    {
                        di.Values[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
                    }
                }
                di.ProductName = di.Values.ContainsKey("name") ? di.Values["name"] : "Joystick";
                int n;
                seen.TryGetValue(di.ProductName, out n);
                seen[di.ProductName] = n + 1;
                using (MD5 md5 = MD5.Create())
                {
                    di.InstanceGuid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(di.ProductName + "#" + n)));
                }
                list.Add(di);
            }
            return list;
        }

        internal static DeviceInstance find(Guid guid)
        {
            foreach (DeviceInstance di in GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly))
            {
                if (di.InstanceGuid == guid)
                {
                    return di;
                }
            }
            return null;
        }
    }

    public class JoystickState
    {
        private Dictionary<string, string> values;
        private int[] sliders;
        private int[] pov;
        private byte[] buttons;

        internal JoystickState(Dictionary<string, string> values)
        {
            this.values = values;
            this.sliders = new int[] { this.axis("U"), this.axis("V") };
            this.pov = new int[] { values.ContainsKey("pov") ? Convert.ToInt32(values["pov"]) : -1, -1, -1, -1 };
            this.buttons = new byte[values.ContainsKey("buttons") ? Convert.ToInt32(values["buttons"]) : 0];
            if (values.ContainsKey("pressed"))
            {
                foreach (string b in values["pressed"].Split(','))
                {
                    int i;
                    if (int.TryParse(b.Trim(), out i) && i >= 0 && i < this.buttons.Length)
                    {
                        this.buttons[i] = 128;
                    }
                }
            }
        }

        private int axis(string name)
        {
            if (this.values.ContainsKey(name))
            {
                return Convert.ToInt32(this.values[name]);
            }
            if (this.values.ContainsKey("axes") && Array.IndexOf(this.values["axes"].Replace(" ", "").Split(','), name) >= 0)
            {
                return 32767;
            }
            return 0;
        }

        public int X { get { return this.axis("X"); } }
        public int Y { get { return this.axis("Y"); } }
        public int Z { get { return this.axis("Z"); } }
        public int Rx { get { return this.axis("Rx"); } }
        public int Ry { get { return this.axis("Ry"); } }
        public int Rz { get { return this.axis("Rz"); } }
        public int AX { get { return this.axis("AX"); } }
        public int AY { get { return this.axis("AY"); } }
        public int AZ { get { return this.axis("AZ"); } }
        public int ARx { get { return this.axis("ARx"); } }
        public int ARy { get { return this.axis("ARy"); } }
        public int ARz { get { return this.axis("ARz"); } }
        public int FX { get { return this.axis("FX"); } }
        public int FY { get { return this.axis("FY"); } }
        public int FZ { get { return this.axis("FZ"); } }
        public int FRx { get { return this.axis("FRx"); } }
        public int FRy { get { return this.axis("FRy"); } }
        public int FRz { get { return this.axis("FRz"); } }
        public int VX { get { return this.axis("VX"); } }
        public int VY { get { return this.axis("VY"); } }
        public int VZ { get { return this.axis("VZ"); } }
        public int VRx { get { return this.axis("VRx"); } }
        public int VRy { get { return this.axis("VRy"); } }
        public int VRz { get { return this.axis("VRz"); } }

        public int[] GetSlider()
        {
            return this.sliders;
        }

        public int[] GetPointOfView()
        {
            return this.pov;
        }

        public byte[] GetButtons()
        {
            return this.buttons;
        }
    }

    public class Device : IDisposable
    {
        private static readonly Guid constantForceGuid = new Guid("13541C20-8E33-11D0-9AD0-00A0C9A06E35");
        private Guid instanceGuid;
        private DeviceInstance instance;
        private JoystickState state;
        private bool acquired;

        public Device(Guid instanceGuid)
        {
            this.instanceGuid = instanceGuid;
            this.instance = Manager.find(instanceGuid);
            if (this.instance == null)
            {
                throw new InputLostException();
            }
            this.state = new JoystickState(this.instance.Values);
        }

        internal string Name
        {
            get { return this.instance.ProductName; }
        }

        public DeviceCaps Caps
        {
            get
            {
                DeviceCaps caps = new DeviceCaps();
                caps.ForceFeedback = this.instance.Values.ContainsKey("ff") && this.instance.Values["ff"] == "1";
                return caps;
            }
        }

        /// <summary>
        /// A force-feedback controller has actuators on its X and Y axes (offsets 0 and 4).
        /// </summary>
        public DeviceObjectInstance[] Objects
        {
            get
            {
                // This stub lists only the two actuator objects; DirectInput also lists every
                // axis, button and point-of-view object of the device.
                if (!this.Caps.ForceFeedback)
                {
                    return new DeviceObjectInstance[0];
                }
                DeviceObjectInstance x = new DeviceObjectInstance();
                x.Flags = ObjectInstanceFlags.FFActuator;
                DeviceObjectInstance y = x;
                y.Offset = 4;
                return new DeviceObjectInstance[] { x, y };
            }
        }

        public JoystickState CurrentJoystickState
        {
            // This stub returns the snapshot taken by the constructor or by the last Poll, whereas
            // DirectInput reads the device's current state each time the property is read.
            get { return this.state; }
        }

        /// <summary>
        /// This does nothing in this stub, unlike DirectInput, where it sets the format in which
        /// the device reports its state.
        /// </summary>
        public void SetDataFormat(DeviceDataFormat format)
        {
        }

        /// <summary>
        /// The window handle and flags are ignored in this stub, so exclusive and foreground modes
        /// do not limit access as they do in DirectInput.
        /// </summary>
        public void SetCooperativeLevel(IntPtr handle, CooperativeLevelFlags flags)
        {
        }

        public void Acquire()
        {
            this.acquired = true;
        }

        public void Unacquire()
        {
            this.acquired = false;
        }

        /// <summary>
        /// Re-reads the device file. Throws InputLostException when this controller is no longer
        /// in it.
        /// </summary>
        public void Poll()
        {
            DeviceInstance di = Manager.find(this.instanceGuid);
            if (di == null || !this.acquired)
            {
                throw new InputLostException();
            }
            this.instance = di;
            this.state = new JoystickState(di.Values);
        }

        public EffectInformation[] GetEffects(EffectType type)
        {
            // The requested effect type is ignored in this stub: a force-feedback controller
            // reports only the constant force effect, whatever type is asked for.
            if (!this.Caps.ForceFeedback)
            {
                return new EffectInformation[0];
            }
            EffectInformation ei = new EffectInformation();
            ei.EffectGuid = constantForceGuid;
            ei.EffectType = (int)EffectType.ConstantForce;
            return new EffectInformation[] { ei };
        }

        public void Dispose()
        {
            this.acquired = false;
        }
    }

    public class EffectObject : IDisposable
    {
        private Device device;
        private Effect effect;

        public EffectObject(Guid effectGuid, Effect effect, Device device)
        {
            // The effect guid is ignored and nothing is created, unlike DirectInput, which creates
            // the effect on the device here.
            this.device = device;
            this.effect = effect;
        }

        public void Start(int iterations)
        {
            // This stub only prints the effect's settings. No force is played, and the iteration
            // count is printed but not acted on.
            Console.WriteLine("DirectInput effect start: " + this.device.Name + " " + this.effect.EffectType +
                " magnitude=" + this.effect.Constant.Magnitude + " gain=" + this.effect.Gain +
                " duration=" + this.effect.Duration + " flags=" + this.effect.Flags + " iterations=" + iterations +
                " axes=" + string.Join(",", this.effect.axes));
            Console.Out.Flush();
        }

        public void Stop()
        {
            Console.WriteLine("DirectInput effect stop: " + this.device.Name);
            Console.Out.Flush();
        }

        /// <summary>
        /// The stand-in holds nothing native to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
