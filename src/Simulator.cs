/*
 * Turns controller state into Windows keyboard and mouse input. readMapping parses the mapping
 * grid into a list of items and sets each device's mouse-axis properties. simInput then runs on
 * every pass: it polls each device and sends key downs while a key source is held. It acts on
 * mouse buttons, the wheel, the sensitivity switch and vibration only on a press or release. It
 * sums mapped move buttons and axes into one relative pointer move. The threshold and sensitivity
 * fields are static copies that calcDivXY turns into divisors, so the divisors change only when
 * calcDivXY runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelsaLin
{
    /// <summary>
    /// Game mode: reads the mapping grid and, on every pass of the background worker, turns the
    /// devices' buttons, POV and axes into keyboard and mouse input.
    /// </summary>
    static class Simulator
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint numberOfInputs, keyboardInput.INPUT[] inputs, int sizeOfInputStructure);

        private const uint MOUSEEVENTF_MOVE = 0x0001;
        private const uint MOUSEEVENTF_WHEEL = 0x0800;
        /// <summary>
        /// One wheel notch; each press of a wheel source scrolls exactly one.
        /// </summary>
        private const int WHEEL_DELTA = 120;

        /// <summary>
        /// Down and up flags and mouse data of each "Mouse &lt;button&gt;" target.
        /// </summary>
        private static readonly Dictionary<string, uint[]> mouseButtons = new Dictionary<string, uint[]>
        {
            { "Mouse Left", new uint[] { 0x0002, 0x0004, 0 } },
            { "Mouse Right", new uint[] { 0x0008, 0x0010, 0 } },
            { "Mouse Middle", new uint[] { 0x0020, 0x0040, 0 } },
            { "Mouse XButton1", new uint[] { 0x0080, 0x0100, 1 } },
            { "Mouse XButton2", new uint[] { 0x0080, 0x0100, 2 } }
        };

        /// <summary>
        /// Copies of MainForm's boxes: threshold From (2) and To (3), sensitivity 1 Y (4) and X
        /// (5), sensitivity 2 Y (7) and X (8).
        /// </summary>
        public static int numericUpDown2Value = 25000;
        /// <summary>
        /// Values between From and To form the dead zone, both for axis sources read as buttons and
        /// for pointer axes.
        /// </summary>
        public static int numericUpDown3Value = 40000;
        public static int numericUpDown4Value = 15;
        public static int numericUpDown5Value = 15;
        public static int numericUpDown7Value = 1;
        public static int numericUpDown8Value = 1;
        /// <summary>
        /// Selects which sensitivity pair calcDivXY uses; a Sensitivity 1/2 press turns it on.
        /// </summary>
        public static volatile bool sensitivity2 = false;

        private static MainForm mainForm;
        /// <summary>
        /// readMapping swaps in a whole new list, so a pass already looping over the old list
        /// finishes with it.
        /// </summary>
        private static volatile List<mappingItem> items = new List<mappingItem>();
        private static double divX = 1;
        private static double divY = 1;
        /// <summary>
        /// The fractions of a pixel not moved yet, so that slow movement still adds up.
        /// </summary>
        private static double restX = 0;
        private static double restY = 0;

        public static void init(MainForm form)
        {
            mainForm = form;
        }

        /// <summary>
        /// Higher sensitivity (1-100) gives a smaller divisor and so a faster pointer.
        /// </summary>
        public static void calcDivXY()
        {
            if (sensitivity2)
            {
                // Example: a sensitivity of 15 gives 50000 / 15 ≈ 3333. Full deflection at 65535,
                // which is 25535 past To 40000, then moves the pointer about 7.7 pixels per pass.
                divX = 50000.0 / numericUpDown8Value;
                divY = 50000.0 / numericUpDown7Value;
            }
            else
            {
                divX = 50000.0 / numericUpDown5Value;
                divY = 50000.0 / numericUpDown4Value;
            }
        }

        /// <summary>
        /// Builds the items from the grid rows ("Joystick0 Button 3" → device 0, "Button 3").
        /// Mouse axis rows set the device's onMouseX / onMouseY and inversion flags instead.
        /// </summary>
        public static void readMapping(DataGridView grid, DeviceWrapper[] devices)
        {
            List<mappingItem> list = new List<mappingItem>();
            // With no devices the mapping is emptied, so simInput has nothing to send.
            if (devices == null)
            {
                items = list;
                return;
            }
            foreach (DeviceWrapper dev in devices)
            {
                // Clears earlier pointer axes and rebuilds the effect caches, so rows removed from
                // the grid stop acting.
                dev.onMouseX = null;
                dev.onMouseY = null;
                dev.initForce();
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                string dest = Convert.ToString(row.Cells["Keyboard_Mouse"].Value);
                string src = Convert.ToString(row.Cells["Joystick"].Value);
                int space = src.IndexOf(' ');
                int device;
                // Example: in "Joystick1 Axis X [-]" the first space is at 9, so Substring(8, 1)
                // parses device 1 and the source becomes "Axis X [-]". Rows with no number or
                // naming a device beyond the array are skipped.
                if (!src.StartsWith("Joystick") || space < 0 || !int.TryParse(src.Substring(8, space - 8), out device) || device >= devices.Length)
                {
                    continue;
                }
                string source = src.Substring(space + 1);
                if (dest.StartsWith("Mouse Axis "))
                {
                    // The source drops "Axis " and its spaces to name a property, e.g. "Axis Rx"
                    // becomes "Rx" and "Stick Left X" becomes "StickLeftX". When no such property
                    // exists the axis is null and moves nothing.
                    PropertyInfo axis = devices[device].GetType().GetProperty(source.Replace("Axis ", "").Replace(" ", ""));
                    // Any other "Mouse Axis " destination is taken as the Y axis.
                    if (dest.StartsWith("Mouse Axis X"))
                    {
                        devices[device].onMouseX = axis;
                        devices[device].isMouseXInverted = dest.EndsWith("Inverted");
                    }
                    else
                    {
                        devices[device].onMouseY = axis;
                        devices[device].isMouseYInverted = dest.EndsWith("Inverted");
                    }
                    continue;
                }
                mappingItem item = new mappingItem();
                item.Device = device;
                item.Source = source;
                item.Dest = dest;
                if (dest.StartsWith("Keyboard "))
                {
                    // The item's key fields are filled from the text after "Keyboard ".
                    keyboardInput.decodeKey(dest.Substring(9), ref item);
                }
                list.Add(item);
            }
            items = list;
        }

        /// <summary>
        /// One pass: polls every device (a lost one disconnects the window), then sends what the
        /// mapped sources ask for and moves the pointer by the mapped axes.
        /// </summary>
        public static void simInput(DeviceWrapper[] devices)
        {
            if (devices == null)
            {
                return;
            }
            // All devices are polled before any item is read. A lost device ends the pass at once,
            // with nothing sent.
            for (int i = 0; i < devices.Length; i++)
            {
                if (!devices[i].UpdateStatus())
                {
                    mainForm.onJoystickMissing(i);
                    return;
                }
            }
            try
            {
                double dx = 0;
                double dy = 0;
                foreach (mappingItem item in items)
                {
                    DeviceWrapper dev = devices[item.Device];
                    bool pressed = dev.getBtnState(item.Source) > 0;
                    if (pressed)
                    {
                        // A held move source adds full deflection, 32767 divided by the divisor,
                        // on every pass.
                        if (item.Dest == "Mouse Move Up")
                        {
                            dy -= 32767 / divY;
                        }
                        else if (item.Dest == "Mouse Move Down")
                        {
                            dy += 32767 / divY;
                        }
                        else if (item.Dest == "Mouse Move Left")
                        {
                            dx -= 32767 / divX;
                        }
                        else if (item.Dest == "Mouse Move Right")
                        {
                            dx += 32767 / divX;
                        }
                    }
                    if (item.Dest.StartsWith("Keyboard "))
                    {
                        // Sent on every pass while held: keyboardInput's repeat rule decides what
                        // goes out.
                        if (pressed)
                        {
                            keyboardInput.SendKeyDown(item.Target, item.ExtKey, item.CodeType);
                        }
                        else if (item.isPressed)
                        {
                            // A key goes up only once, on the first pass after its source is
                            // released.
                            keyboardInput.SendKeyUp(item.Target, item.ExtKey, item.CodeType);
                        }
                    }
                    else if (pressed != item.isPressed)
                    {
                        // Other destinations act only when the state differs from the previous
                        // pass.
                        onChange(item, dev, pressed);
                    }
                    item.isPressed = pressed;
                }
                foreach (DeviceWrapper dev in devices)
                {
                    if (dev.onMouseX != null)
                    {
                        dx += axisOffset((int)dev.onMouseX.GetValue(dev, null), dev.isMouseXInverted) / divX;
                    }
                    if (dev.onMouseY != null)
                    {
                        dy += axisOffset((int)dev.onMouseY.GetValue(dev, null), dev.isMouseYInverted) / divY;
                    }
                }
                // Example: at 0.4 pixels per pass the pointer stays put twice, then moves 1 pixel
                // on the third pass with 0.2 left over. The cast truncates toward zero, so
                // negative remainders carry over the same way.
                restX += dx;
                restY += dy;
                int moveX = (int)restX;
                int moveY = (int)restY;
                restX -= moveX;
                restY -= moveY;
                if (moveX != 0 || moveY != 0)
                {
                    sendMouse(moveX, moveY, MOUSEEVENTF_MOVE, 0);
                }
            }
            catch (Exception exc)
            {
                // An exception from any item ends only this pass; it is logged, and the next pass
                // starts again from the top.
                Utils.error_log(exc);
            }
        }

        /// <summary>
        /// How far the axis is beyond the dead zone From/To, 0 inside it.
        /// </summary>
        private static int axisOffset(int value, bool inverted)
        {
            // Example with From 25000 and To 40000: 10000 gives -15000, 30000 gives 0 and 50000
            // gives 10000. Motion therefore starts from the edge of the dead zone instead of
            // jumping.
            int offset = 0;
            if (value < numericUpDown2Value)
            {
                offset = value - numericUpDown2Value;
            }
            else if (value > numericUpDown3Value)
            {
                offset = value - numericUpDown3Value;
            }
            return inverted ? -offset : offset;
        }

        /// <summary>
        /// A press or release of a source mapped to a mouse button, the wheel, the sensitivity
        /// switch or a vibration.
        /// </summary>
        private static void onChange(mappingItem item, DeviceWrapper dev, bool pressed)
        {
            uint[] button;
            if (mouseButtons.TryGetValue(item.Dest, out button))
            {
                // button[0] is the down flag, button[1] the up flag and button[2] the mouse data.
                // Only the mouse data tells XButton1 from XButton2.
                sendMouse(0, 0, pressed ? button[0] : button[1], (int)button[2]);
            }
            else if (item.Dest == "Mouse Wheel Up" && pressed)
            {
                // Wheel and sensitivity targets act on press only; releasing them does nothing.
                sendMouse(0, 0, MOUSEEVENTF_WHEEL, WHEEL_DELTA);
            }
            else if (item.Dest == "Mouse Wheel Down" && pressed)
            {
                sendMouse(0, 0, MOUSEEVENTF_WHEEL, -WHEEL_DELTA);
            }
            else if (item.Dest == "Sensitivity 1/2" && pressed)
            {
                if (sensitivity2)
                {
                    // While the second pair is on, a press is handed to mainForm.stopSen2.
                    mainForm.stopSen2();
                }
                else
                {
                    // The flag is set before calcDivXY, so the new divisors come from the second
                    // pair. The loop sound plays only when it is enabled and loaded.
                    sensitivity2 = true;
                    calcDivXY();
                    if (mainForm.sound_checkBox.Checked && mainForm.simpleSound != null)
                    {
                        mainForm.simpleSound.PlayLooping();
                    }
                }
            }
            else if (item.Dest.StartsWith("Vib_"))
            {
                if (pressed)
                {
                    // A vibration target plays on press and stops on release; the device builds
                    // its effect on first use.
                    dev.sendForce(item.Dest);
                }
                else
                {
                    dev.stopForce(item.Dest);
                }
            }
        }

        private static void sendMouse(int dx, int dy, uint flags, int data)
        {
            keyboardInput.INPUT input = new keyboardInput.INPUT();
            input.Type = (uint)keyboardInput.INPUTTYPE.MOUSE;
            input.Data.Mouse.X = dx;
            input.Data.Mouse.Y = dy;
            // A negative wheel delta becomes its two's-complement uint, which Windows reads as a
            // signed scroll amount.
            input.Data.Mouse.MouseData = (uint)data;
            input.Data.Mouse.Flags = flags;
            // The structure size is passed so Windows can check the INPUT layout.
            SendInput(1, new keyboardInput.INPUT[] { input }, Marshal.SizeOf(typeof(keyboardInput.INPUT)));
        }
    }
}
