/*
 * Holds shared constants for communication and settings screens: single ASCII control characters
 * used in telegram framing, and the text arrays for baud rates, VAN codes, line type and use
 * flags.
 */
namespace WelleRex
{
    public static class CommDefine
    {
        #region ASCII Code
        /// <summary>
        /// Control characters as char constants; the trailing comment on each gives its hex value.
        /// </summary>
        public const char NUL = '\0';                                                                               //0x00
        public const char SOH = '\x01';                                                                             //0x01
        public const char FS  = '\x1C';                                                                             //0x1C
        public const char CR  = '\x0D';                                                                             //0x0D
        public const char ESC = '\x1B';                                                                             //0x1B
        public const char FF  = '\x0C';                                                                             //0x0C
        public const char DC1 = '\x11';                                                                             //0x11
        public const char DC2 = '\x12';                                                                             //0x12
        public const char DC4 = '\x14';                                                                             //0x14
        public const char LF  = '\x0A';                                                                             //0x0A
        public const char GS  = '\x1D';                                                                             //0x1D
        public const char SO  = '\x0E';                                                                             //0x0E
        public const char SI  = '\x0F';                                                                             //0x0F
        public const char STX = '\x02';                                                                             //0x02
        public const char ETX = '\x03';                                                                             //0x03
        public const char ENQ = '\x05';                                                                             //0x05
        public const char ACK = '\x06';                                                                             //0x06
        public const char NAK = '\x15';                                                                             //0x15
        public const char DLE = '\x10';                                                                             //0x10
        public const char SYN = '\x16';                                                                             //0x16
        public const char RS  = '\x1E';                                                                             //0x1E
        #endregion

        #region 데이터
        /// <summary>
        /// Baud rates kept as text in ascending order from 9600 to 115200; a caller needing the
        /// number must parse it.
        /// </summary>
        public static string[] Baudrates = new string[]
        {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"
        };

        /// <summary>
        /// Six VAN codes as plain text; these arrays are static but neither const nor readonly, so
        /// any code can reassign their elements at run time.
        /// </summary>
        public static string[] VanCode = new string[]
        {
            "KSN",
            "NIC",
            "KIC",
            "KIS",
            "KOV",
            "DAU"
        };
        /// <summary>
        /// Korean labels for the connection type: "internet" and "dedicated line".
        /// </summary>
        public static string[] VanOption = new string[]
        {
            "인터넷",
            "전용선"
        };

        /// <summary>
        /// Korean labels for "use" and "not use".
        /// </summary>
        public static string[] UseFlag = new string[]
        {
            "사용",
            "비사용"
        };
        #endregion
    }
}
