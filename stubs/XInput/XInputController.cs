// Stand-in for the XInput controller wrapper: pads 0..3 are the non-empty lines of the text file named by XINPUT_DEVICES (re-read at every poll), and Vibrate / stopVibration print a line on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace XInput {
    /// <summary>
    /// The XInput button bits. The names are the ones the pad file lists after "pressed=".
    /// </summary>
    [Flags]
    public enum GamepadButtons : ushort {
        DPadUp = 0x1,
        DPadDown = 0x2,
        DPadLeft = 0x4,
        DPadRight = 0x8,
        Start = 0x10,
        Back = 0x20,
        LeftThumb = 0x40,
        RightThumb = 0x80,
        LeftShoulder = 0x100,
        RightShoulder = 0x200,
        A = 0x1000,
        B = 0x2000,
        X = 0x4000,
        Y = 0x8000
    }

    public struct XInputGamepad {
        public GamepadButtons wButtons;
        public byte bLeftTrigger;
        public byte bRightTrigger;
        public short sThumbLX;
        public short sThumbLY;
        public short sThumbRX;
        public short sThumbRY;
    }

    public struct XInputVibration {
        public ushort LeftMotorSpeed;
        public ushort RightMotorSpeed;
    }

    /// <summary>
    /// A trigger, stick axis or motor the pad has is 1, one it lacks is 0.
    /// </summary>
    public struct XInputCapabilities {
        public XInputGamepad Gamepad;
        public XInputVibration Vibration;
    }

    /// <summary>
    /// One pad of the file, e.g. the line
    /// "name=Pad X; pressed=A,Start; LT=0; RT=255; LX=-32768; LY=0; RX=0; RY=0; vibration=1".
    /// A trigger or stick axis is present when its key is given; values not given are 0.
    /// </summary>
    public class XInputController {
        private static readonly XInputController[] controllers = new XInputController[4];
        private static readonly List<XInputController> polled = new List<XInputController>();
        private static readonly object pollLock = new object();
        private static Thread pollThread;
        private static volatile bool polling;
        private static volatile int updateFrequency = 25;

        private readonly int index;
        private readonly object stateLock = new object();
        private bool connected;
        private string name = "";
        private XInputGamepad state;
        private XInputCapabilities capabilities;

        private XInputController(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// The same instance for every call with the same index.
        /// </summary>
        public static XInputController RetrieveController(int index)
        {
            if (index < 0 || index >= controllers.Length) {
                throw new ArgumentOutOfRangeException("index");
            }
            lock (controllers) {
                if (controllers[index] == null) {
                    controllers[index] = new XInputController(index);
                }
                return controllers[index];
            }
        }

        /// <summary>
        /// Milliseconds the polling thread sleeps between polls.
        /// </summary>
        public static int UpdateFrequency
        {
            get { return updateFrequency; }
            set { updateFrequency = value; }
        }

        public bool IsConnected
        {
            get { lock (this.stateLock) { return this.connected; } }
        }

        public string Name
        {
            get { lock (this.stateLock) { return this.name; } }
        }

        public XInputGamepad State
        {
            get { lock (this.stateLock) { return this.state; } }
        }

        public XInputCapabilities Capabilities
        {
            get { lock (this.stateLock) { return this.capabilities; } }
        }

        /// <summary>
        /// Adds c to the polled pads and starts the polling thread unless it runs.
        /// </summary>
        public static void StartPolling(XInputController c)
        {
            lock (pollLock) {
                if (!polled.Contains(c)) {
                    polled.Add(c);
                }
                if (pollThread == null) {
                    polling = true;
                    pollThread = new Thread(pollLoop);
                    pollThread.IsBackground = true;
                    pollThread.Name = "XInput polling";
                    pollThread.Start();
                }
            }
        }

        /// <summary>
        /// Stops the polling thread (waiting for it to end) and forgets the polled pads.
        /// </summary>
        public static void StopPolling()
        {
            Thread t;
            lock (pollLock) {
                t = pollThread;
                pollThread = null;
                polling = false;
                polled.Clear();
            }
            if (t != null && t != Thread.CurrentThread) {
                t.Join();
            }
        }

        private static void pollLoop()
        {
            while (polling) {
                XInputController[] pads;
                lock (pollLock) {
                    pads = polled.ToArray();
                }
                foreach (XInputController c in pads) {
                    c.UpdateState();
                }
                Thread.Sleep(Math.Max(1, updateFrequency));
            }
        }

        /// <summary>
        /// Re-reads this pad's line (the index-th non-empty line). No variable, no file or no line
        /// makes the pad disconnected; a read that fails or falls inside a rewrite of the file
        /// keeps the last state.
        /// </summary>
        public void UpdateState()
        {
            string path = Environment.GetEnvironmentVariable("XINPUT_DEVICES");
            string text = "";
            if (!string.IsNullOrEmpty(path)) {
                text = readPadFile(path);
                if (text == null) {
                    return;
                }
            }
            string line = null;
            int n = 0;
            foreach (string l in text.Split('\n')) {
                if (l.Trim().Length > 0) {
                    if (n == this.index) {
                        line = l.Trim();
                        break;
                    }
                    n++;
                }
            }
            bool newConnected = line != null;
            string newName = "";
            XInputGamepad newState = new XInputGamepad();
            XInputCapabilities newCaps = new XInputCapabilities();
            if (newConnected) {
                newName = "XInput Pad " + this.index;
                foreach (string part in line.Split(';')) {
                    int eq = part.IndexOf('=');
                    if (eq < 0) {
                        continue;
                    }
                    string key = part.Substring(0, eq).Trim();
                    string value = part.Substring(eq + 1).Trim();
                    switch (key) {
                        case "name":
                            newName = value;
                            break;
                        case "pressed":
                            foreach (string b in value.Split(',')) {
                                if (Enum.IsDefined(typeof(GamepadButtons), b.Trim())) {
                                    newState.wButtons |= (GamepadButtons)Enum.Parse(typeof(GamepadButtons), b.Trim());
                                }
                            }
                            break;
                        case "LT":
                            newState.bLeftTrigger = (byte)parseNumber(value, 0, 255);
                            newCaps.Gamepad.bLeftTrigger = 1;
                            break;
                        case "RT":
                            newState.bRightTrigger = (byte)parseNumber(value, 0, 255);
                            newCaps.Gamepad.bRightTrigger = 1;
                            break;
                        case "LX":
                            newState.sThumbLX = (short)parseNumber(value, short.MinValue, short.MaxValue);
                            newCaps.Gamepad.sThumbLX = 1;
                            break;
                        case "LY":
                            newState.sThumbLY = (short)parseNumber(value, short.MinValue, short.MaxValue);
                            newCaps.Gamepad.sThumbLY = 1;
                            break;
                        case "RX":
                            newState.sThumbRX = (short)parseNumber(value, short.MinValue, short.MaxValue);
                            newCaps.Gamepad.sThumbRX = 1;
                            break;
                        case "RY":
                            newState.sThumbRY = (short)parseNumber(value, short.MinValue, short.MaxValue);
                            newCaps.Gamepad.sThumbRY = 1;
                            break;
                        case "vibration":
                            if (value == "1") {
                                newCaps.Vibration.LeftMotorSpeed = 1;
                                newCaps.Vibration.RightMotorSpeed = 1;
                            }
                            break;
                    }
                }
            }
            lock (this.stateLock) {
                this.connected = newConnected;
                this.name = newName;
                this.state = newState;
                this.capabilities = newCaps;
            }
        }

        /// <summary>
        /// The file's text, "" when there is no file, or null when it cannot be read. It is opened
        /// sharing write and delete, so that rewriting the file while it is polled does not fail.
        /// </summary>
        private static string readPadFile(string path)
        {
            try {
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))) {
                    return reader.ReadToEnd();
                }
            }
            catch (FileNotFoundException) {
                return "";
            }
            catch (IOException) {
                return null;
            }
        }

        /// <summary>
        /// The integer value clamped to [min, max]; 0 when it is not a number.
        /// </summary>
        private static int parseNumber(string value, int min, int max)
        {
            int n;
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) {
                return 0;
            }
            return Math.Min(max, Math.Max(min, n));
        }

        /// <summary>
        /// Prints e.g. "XInput Vibrate pad=0 left=1 right=1 ms=150".
        /// </summary>
        public void Vibrate(double leftMotor, double rightMotor, TimeSpan length)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            Console.Out.WriteLine("XInput Vibrate pad=" + this.index
                + " left=" + leftMotor.ToString("0.##", inv)
                + " right=" + rightMotor.ToString("0.##", inv)
                + " ms=" + Math.Round(length.TotalMilliseconds).ToString("0", inv));
            Console.Out.Flush();
        }

        public void stopVibration()
        {
            Console.Out.WriteLine("XInput stopVibration pad=" + this.index);
            Console.Out.Flush();
        }
    }
}
