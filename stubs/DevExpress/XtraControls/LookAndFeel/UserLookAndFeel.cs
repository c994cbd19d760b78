// Stand-in for the DevExpress controls (look-and-feel and skin switches). Skins are not rebuilt: the controls
// draw in the plain Windows Forms style, so these settings are only kept.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
            Style = LookAndFeelStyle.Skin;
        }

        public LookAndFeelStyle Style { get; set; }

        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.Skins
{
    using System;

    /// <summary>
    /// Whether forms are drawn with skins. Form skins are off before Vista in the original; here the
    /// flag is only kept.
    /// </summary>
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }

        public static void DisableFormSkins()
        {
            FormSkinsEnabled = false;
        }

        public static void EnableFormSkinsIfNotVista()
        {
            OperatingSystem os = Environment.OSVersion;
            bool vista = os.Platform == PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 0;
            FormSkinsEnabled = !vista;
        }
    }
}
