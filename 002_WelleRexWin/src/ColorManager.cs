/*
 * Central palette for the UI: each static method returns either a named system color or a fixed
 * RGB value built with Color.FromArgb, and nothing keeps state.
 */
using System.Drawing;

namespace WelleRex
{
    public static class ColorManager
    {
        public static Color White()
        {
            return Color.White;
        }
        public static Color Black()
        {
            return Color.Black;
        }
        public static Color Silver()
        {
            return Color.Silver;
        }
        public static Color Gainsboro()
        {
            return Color.Gainsboro;
        }
        public static Color LightGray()
        {
            return Color.LightGray;
        }
        public static Color Red()
        {
            return Color.Red;
        }
        /// <summary>
        /// Returns the named Brown color, not Color.DarkRed.
        /// </summary>
        public static Color DarkRed()
        {
            return Color.Brown;
        }
        public static Color Gray()
        {
            return Color.Gray;
        }
        public static Color DarkGray()
        {
            return Color.DarkGray;
        }
        /// <summary>
        /// MainGray1 to MainGray3 get darker in steps: 235, 230 and 180 on every channel.
        /// </summary>
        public static Color MainGray1()
        {
            return Color.FromArgb(235, 235, 235);
        }
        public static Color MainGray2()
        {
            return Color.FromArgb(230, 230, 230);
        }
        public static Color MainGray3()
        {
            return Color.FromArgb(180, 180, 180);
        }
        /// <summary>
        /// MainBlue1 is a near-white tint, and MainBlue2 to MainBlue4 go from a medium blue to dark
        /// navy.
        /// </summary>
        public static Color MainBlue1()
        {
            return Color.FromArgb(230, 246, 255);
        }
        public static Color MainBlue2()
        {
            return Color.FromArgb(56, 134, 198);
        }
        public static Color MainBlue3()
        {
            return Color.FromArgb(2, 51, 115);
        }
        public static Color MainBlue4()
        {
            return Color.FromArgb(2, 48, 89);
        }
        public static Color CIOrange()
        {
            return Color.FromArgb(255, 45, 0);
        }
        public static Color CIOrange2()
        {
            return Color.FromArgb(255, 102, 0);
        }
        public static Color MouseEnterForeColor()
        {
            return Color.FromArgb(255, 115, 0);
        }
        /// <summary>
        /// CIBlack and ConfigBlack1 both return RGB 50,50,50 but are separate methods, so changing
        /// one does not change the other.
        /// </summary>
        public static Color CIBlack()
        {
            return Color.FromArgb(50, 50, 50);
        }
        public static Color CIBlack2()
        {
            return Color.FromArgb(60, 60, 60);
        }
        public static Color ConfigBlack1()
        {
            return Color.FromArgb(50, 50, 50);
        }
        public static Color DialogBlue1()
        {
            return Color.FromArgb(47, 85, 151);
        }
        public static Color DialogOrange1()
        {
            return Color.FromArgb(255, 75, 0);
        }
        public static Color DialogWhite1()
        {
            return Color.FromArgb(254, 254, 254);
        }
        public static Color ButtonBlue1()
        {
            return Color.FromArgb(96, 164, 191);
        }
        /// <summary>
        /// Returns the named DimGray color.
        /// </summary>
        public static Color DimGray()
        {
            return Color.DimGray;
        }
        public static Color ButtonGray()
        {
            return Color.FromArgb(242, 246, 245);
        }
    }
}
