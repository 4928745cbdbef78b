/*
 * Declares what a device wrapper must offer: force-feedback calls, a vibration stop, a status
 * refresh, raw button bytes and mouse-axis settings.
 */
namespace VelsaLin
{
    using System.Reflection;

    internal interface DeviceWrapper
    {
        int addForce(object type, int magnitude, object flags, int duration, int gain);
        byte getBtnState(object source);
        void initForce();
        void sendForce(string args);
        void stopForce(string args);
        void stopVibration();
        bool UpdateStatus();

        string DeviceInfoStr { get; set; }

        byte[] Buttons { get; }

        int InterfaceType { get; }

        bool isMouseXInverted { get; set; }

        bool isMouseYInverted { get; set; }

        /// <summary>
        /// Axis targets are reflection PropertyInfo values, which lets an implementation pick the
        /// target property at run time.
        /// </summary>
        PropertyInfo onMouseX { get; set; }

        PropertyInfo onMouseY { get; set; }

        int wheel_value { get; set; }
    }
}
