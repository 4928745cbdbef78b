/*
 * Injects synthetic key presses through the Win32 SendInput call, and converts between key events,
 * stored key names and the codes that get sent. SendKeyDown and SendKeyUp share three static
 * fields that filter repeated downs of one code. A repeat is dropped for 0.6 s, and after that it
 * goes through only for code types that allow repeating, until SendKeyUp clears the state.
 * encodeKey names a pressed key, adding Left or Right to Shift, Ctrl and Alt, and decodeKey reads
 * such a name back into a mappingItem's code type, target code and extended flag. The nested
 * structs mirror the Win32 INPUT layout that SendInput reads.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelsaLin
{
    class keyboardInput
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint numberOfInputs, INPUT[] inputs, int sizeOfInputStructure);

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(Keys vKey);

        /// <summary>
        /// With a map type of 0 it turns a virtual-key code into a scan code, and returns 0 where
        /// there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int MapVirtualKey(int uCode, int uMapType);

        /// <summary>
        /// Tick time of the last down that was sent; it changes only after SendInput succeeds.
        /// </summary>
        private static long prevKeyDownTime = 0;
        /// <summary>
        /// Code of the last down that was sent. It is -1 after a key up, so the next down of any
        /// code goes out at once.
        /// </summary>
        private static int prevScanCode = -1;
        /// <summary>
        /// True once a held code has outlasted the 0.6 s wait; from then on each further down of
        /// that code is sent.
        /// </summary>
        private static bool isRepeat = false;

        public static void SendKeyDown(int code, bool extKey, mappingItem.CodeTypes codeType)
        {
            if (code < 0)
                return;

            long curTime = DateTime.UtcNow.Ticks;

            // A DateTime tick is 100 ns, so 6000000 ticks is 0.6 s. Example with one Scan code: a
            // down at 0 s is sent, one at 0.3 s is dropped, one at 0.7 s sets isRepeat and is
            // sent, and one at 0.75 s is sent because isRepeat holds. A Vk_NoRepeat code is not
            // sent again until a key up or a down of another code comes between.
            if (code == prevScanCode)
            {
                if (curTime - prevKeyDownTime < 6000000)
                {
                    if (!isRepeat)
                        return;
                }
                else if (codeType == mappingItem.CodeTypes.Scan || codeType == mappingItem.CodeTypes.Vk_Repeat)
                {
                    isRepeat = true;
                }
                else
                    return;
            }
            else
                isRepeat = false; // Another code: its repeats wait the 0.6 s too

            INPUT input = new INPUT() { Type = (uint)INPUTTYPE.KEYBOARD };
            input.Data.Keyboard = new KEYBDINPUT();

            // Scan-code sends leave Vk at 0 and set SCANCODE so that the scan field is the one
            // read; virtual-key sends leave Scan at 0.
            if (codeType == mappingItem.CodeTypes.Scan)
            {
                input.Data.Keyboard.Vk = 0;
                input.Data.Keyboard.Scan = (ushort)code;
                if (extKey)
                    input.Data.Keyboard.Flags = (uint)(KEYEVENTF.EXTENDEDKEY | KEYEVENTF.SCANCODE);
                else
                    input.Data.Keyboard.Flags = (uint)KEYEVENTF.SCANCODE;
            }
            else
            {
                input.Data.Keyboard.Vk = (ushort)code;
                input.Data.Keyboard.Scan = 0;
                if (extKey)
                    input.Data.Keyboard.Flags = (uint)KEYEVENTF.EXTENDEDKEY;
                else
                    input.Data.Keyboard.Flags = 0;
            }

            // A Time of 0 lets the system stamp the event itself.
            input.Data.Keyboard.Time = 0;
            input.Data.Keyboard.ExtraInfo = IntPtr.Zero;

            INPUT[] inpt = { input };

            // The size passed is that of the whole INPUT struct, union included. A return of 0
            // means nothing was sent, and the throw leaves the repeat state unchanged.
            if (SendInput(1, inpt, Marshal.SizeOf(typeof(INPUT))) == 0)
            {
                throw new Exception();
            }
            else
            {
                prevKeyDownTime = curTime;
                prevScanCode = code;
            } 
        }

        public static void SendKeyUp(int code, bool extKey, mappingItem.CodeTypes codeType)
        {
            if (code < 0)
                return;

            // Clearing both fields means a down of the same code right after this up is sent with
            // no wait.
            isRepeat = false;
            prevScanCode = -1;

            INPUT input = new INPUT() { Type = (uint)INPUTTYPE.KEYBOARD };
            input.Data.Keyboard = new KEYBDINPUT();

            // The up is built the same way as the down, with KEYUP added to the flags.
            if (codeType == mappingItem.CodeTypes.Scan)
            {
                input.Data.Keyboard.Vk = 0;
                input.Data.Keyboard.Scan = (ushort)code;
                if (extKey)
                    input.Data.Keyboard.Flags = (uint)(KEYEVENTF.EXTENDEDKEY | KEYEVENTF.SCANCODE | KEYEVENTF.KEYUP);
                else
                    input.Data.Keyboard.Flags = (uint)(KEYEVENTF.SCANCODE | KEYEVENTF.KEYUP);
            }
            else
            {
                input.Data.Keyboard.Vk = (ushort)code;
                input.Data.Keyboard.Scan = 0;
                if (extKey)
                    input.Data.Keyboard.Flags = (uint)(KEYEVENTF.EXTENDEDKEY | KEYEVENTF.KEYUP);
                else
                    input.Data.Keyboard.Flags = (uint)KEYEVENTF.KEYUP;
            }

            input.Data.Keyboard.Time = 0;
            input.Data.Keyboard.ExtraInfo = IntPtr.Zero;

            INPUT[] inpt = { input };

            if (SendInput(1, inpt, Marshal.SizeOf(typeof(INPUT))) == 0)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// The Shift, Ctrl and Alt key events do not tell left from right, so the live state of the
        /// left key decides (the high bit of GetAsyncKeyState, not the pressed-since-last-call bit).
        /// If the left key is not down, the right one is assumed.
        /// </summary>
        public static string encodeKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                if ((GetAsyncKeyState(Keys.LShiftKey) & 0x8000) != 0)
                    return "ShiftKey Left";
                else
                    return "ShiftKey Right";
            }

            if (e.KeyCode == Keys.ControlKey)
            {
                if ((GetAsyncKeyState(Keys.LControlKey) & 0x8000) != 0)
                    return "ControlKey Left";
                else
                    return "ControlKey Right";
            }

            if (e.KeyCode == Keys.Menu)
            {
                if ((GetAsyncKeyState(Keys.LMenu) & 0x8000) != 0)
                    return "Menu Left";
                else
                    return "Menu Right";
            }

            return e.KeyCode.ToString();
        }

        public static void decodeKey(string keyStr, ref mappingItem item)
        {
            // Each suffix is stripped together with its leading space so the rest parses as a Keys
            // name; the arrow names Left and Right have no space and stay whole. An unknown name
            // makes Enum.Parse throw.
            string tempKeyStr = keyStr.Replace(" Left", "");
            tempKeyStr = tempKeyStr.Replace(" Right", "");

            Keys key = (Keys)Enum.Parse(typeof(Keys), tempKeyStr);

            // Scan is the default; only the browser, media, volume and launch branches switch to a
            // virtual-key code type.
            item.CodeType = mappingItem.CodeTypes.Scan;

            if (keyStr == "ShiftKey Right")
            {
                item.ExtKey = false;
                // Right Shift gets a fixed scan code rather than a mapped one. The other left and
                // right pairs share the mapped code of the generic key and differ only in ExtKey.
                item.Target = 0x36;
            }
            else if (keyStr == "ShiftKey Left")
            {
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "ControlKey Right")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "ControlKey Left")
            {
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "Menu Right")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "Menu Left")
            {
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "LWin" || keyStr == "RWin" || keyStr == "Apps")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "Up" || keyStr == "Down" || keyStr == "Left" || keyStr == "Right")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "Insert" || keyStr == "Delete" || keyStr == "Home" || keyStr == "End" || keyStr == "PageUp" || keyStr == "Next")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "NumLock" || keyStr == "Divide")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "Return")
            {
                // Enter takes its extended flag from extEnter as it stands when decodeKey runs.
                item.ExtKey = extEnter;
                item.Target = MapVirtualKey((int)key, 0);
            }
            else if (keyStr == "BrowserBack" || keyStr == "BrowserForward" || keyStr == "BrowserRefresh" || keyStr == "BrowserStop" || keyStr == "BrowserSearch" || keyStr == "BrowserFavorites" || keyStr == "BrowserHome")
            {
                // These keys are sent by virtual-key code, and as Vk_NoRepeat a held key yields
                // one down until its key up.
                item.CodeType = mappingItem.CodeTypes.Vk_NoRepeat;
                item.ExtKey = true;
                item.Target = (int)key;
            }
            else if (keyStr == "VolumeMute" || keyStr == "MediaNextTrack" || keyStr == "MediaPreviousTrack" || keyStr == "MediaStop" || keyStr == "MediaPlayPause")
            {
                item.CodeType = mappingItem.CodeTypes.Vk_NoRepeat;
                item.ExtKey = true;
                item.Target = (int)key;
            }
            else if (keyStr == "VolumeDown" || keyStr == "VolumeUp")
            {
                // Volume keys alone use Vk_Repeat, so holding one keeps sending downs after the
                // 0.6 s wait.
                item.CodeType = mappingItem.CodeTypes.Vk_Repeat;
                item.ExtKey = true;
                item.Target = (int)key;
            }
            else if (keyStr == "LaunchMail" || keyStr == "SelectMedia" || keyStr == "LaunchApplication1" || keyStr == "LaunchApplication2")
            {
                item.CodeType = mappingItem.CodeTypes.Vk_NoRepeat;
                item.ExtKey = true;
                item.Target = (int)key;
            }
            else
            {
                // Any other key is sent as its mapped scan code with no extended flag.
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)key, 0);
            }
        }

        /// <summary>
        /// Read only by the Return branch of decodeKey; it starts false and, being public, can be
        /// changed before that call.
        /// </summary>
        public static bool extEnter = false;

        #region sendinput
        /// <summary>
        /// Values of the Win32 INPUT type field; only KEYBOARD is used here.
        /// </summary>
        internal enum INPUTTYPE : uint
        {
            MOUSE = 0,
            KEYBOARD = 1,
            HARDWARE = 2
        }

        #region Input Structures

        [StructLayout(LayoutKind.Sequential)]
        internal struct INPUT
        {
            public uint Type;
            public MOUSEKEYBDHARDWAREINPUT Data;
        }

        /// <summary>
        /// All three members start at offset 0, mirroring the Win32 union, so the struct is as
        /// large as its largest member, MOUSEINPUT.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct MOUSEKEYBDHARDWAREINPUT
        {
            [FieldOffset(0)]
            public HARDWAREINPUT Hardware;
            [FieldOffset(0)]
            public KEYBDINPUT Keyboard;
            [FieldOffset(0)]
            public MOUSEINPUT Mouse;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct HARDWAREINPUT
        {
            public uint Msg;
            public ushort ParamL;
            public ushort ParamH;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct KEYBDINPUT
        {
            public ushort Vk;
            public ushort Scan;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MOUSEINPUT
        {
            public int X;
            public int Y;
            public uint MouseData;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        #endregion

        /// <summary>
        /// Flag values as SendInput reads them; UNICODE is not used here.
        /// </summary>
        [Flags]
        enum KEYEVENTF : uint
        {
            EXTENDEDKEY = 0x0001,
            KEYUP = 0x0002,
            UNICODE = 0x0004,
            SCANCODE = 0x0008,
        }
        #endregion
    }
}
