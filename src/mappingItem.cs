namespace VelsaLin
{
    /// <summary>
    /// One mapping row as game mode uses it: the device and source it reads, the target it
    /// drives and, for keyboard targets, the code that keyboardInput.decodeKey gives.
    /// </summary>
    class mappingItem
    {
        public enum CodeTypes { Scan, Vk_Repeat, Vk_NoRepeat };

        public CodeTypes CodeType;
        public bool ExtKey;
        public int Target;

        /// <summary>
        /// The device index of "Joystick&lt;i&gt;" and the source after that prefix.
        /// </summary>
        public int Device;
        public string Source;
        public string Dest;
        /// <summary>
        /// The source's state on the previous pass, so presses and releases can be told apart.
        /// </summary>
        public bool isPressed = false;
    }
}
