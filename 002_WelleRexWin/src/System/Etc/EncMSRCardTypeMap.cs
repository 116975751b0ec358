/*
 * Converts two-character card type codes into EncMSRCardType values through one shared static
 * dictionary.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public static class EncMSRCardTypeMap
    {
        /// <summary>
        /// Lookups use the default case-sensitive comparer. "1D" maps to BARCODE, and both "KI" and
        /// "KN" map to KI, so the map cannot be reversed one-to-one.
        /// </summary>
        public static readonly Dictionary<string, EncMSRCardType> map = new Dictionary<string, EncMSRCardType>
    {
        { "MS", EncMSRCardType.MS },
        { "IC", EncMSRCardType.IC },
        { "FB", EncMSRCardType.FB },
        { "MT", EncMSRCardType.MT },
        { "RF", EncMSRCardType.RF },
        { "1D", EncMSRCardType.BARCODE },
        { "QR", EncMSRCardType.QR },
        { "PO", EncMSRCardType.PO },
        { "CC", EncMSRCardType.CC },
        { "CS", EncMSRCardType.CS },
        { "CD", EncMSRCardType.CD },
        { "KI", EncMSRCardType.KI },
        { "KN", EncMSRCardType.KI },

    };
    }
}
