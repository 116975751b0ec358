/*
 * Maps reader model strings to DeviceCategoryEnum values by substring matching and builds feature
 * checks on that mapping. Most Is... methods run GetDeviceCategory and ask Enum.IsDefined whether
 * the category's integer value is also defined in a feature enum, so those enums must reuse
 * DeviceCategoryEnum's numbers. GetDeviceManufacture reads the maker from the numeric range of the
 * category, and GetDeviceName maps a category back to a display name. The port and index helpers
 * compare against SelmelorConfig.Instance, so their results follow the current configuration.
 */
using System;
using System.Collections.Generic;

namespace WelleRex
{
    /// <summary>
    /// 장치 분류에 사용할 Class 입니다.
    /// </summary>
    class DeviceCategory
    {
        /// <summary>
        /// 리더기 장치 이름을 확인하여 카테고리를 구분합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static DeviceCategoryEnum GetDeviceCategory(string readerName)
        {
            // Stays NONE when no pattern matches, including for an empty name. A null name throws
            // at the first Contains call.
            DeviceCategoryEnum deviceCategory = DeviceCategoryEnum.NONE;

            // Order matters because Contains matches substrings: "KSR-02A" also contains "KSR-02",
            // so the 02A, S8A and 6000S forms are tested before their shorter names, and moving a
            // shorter pattern above them would misclassify those models. Most models are accepted
            // with or without the hyphen, and the first match wins. The short "NC1" pattern comes
            // last, so any name holding it that matched nothing earlier becomes NC1_KSN_MP250001.
            if (readerName.Contains("KSR01") || readerName.Contains("KSR-01"))
                deviceCategory = DeviceCategoryEnum.KSR_01;
            else if (readerName.Contains("KSR02A") || readerName.Contains("KSR-02A"))
                deviceCategory = DeviceCategoryEnum.KSR_02A;
            else if (readerName.Contains("KSR02") || readerName.Contains("KSR-02"))
                deviceCategory = DeviceCategoryEnum.KSR_02;
            else if (readerName.Contains("KSPS5") || readerName.Contains("KSP-S5"))
                deviceCategory = DeviceCategoryEnum.KSP_S5;
            else if (readerName.Contains("KSPS6") || readerName.Contains("KSP-S6"))
                deviceCategory = DeviceCategoryEnum.KSP_S6;
            else if (readerName.Contains("KSPS7") || readerName.Contains("KSP-S7"))
                deviceCategory = DeviceCategoryEnum.KSP_S7;
            else if (readerName.Contains("KSPS8A") || readerName.Contains("KSP-S8A"))
                deviceCategory = DeviceCategoryEnum.KSP_S8A;
            else if (readerName.Contains("KSPS8") || readerName.Contains("KSP-S8"))
                deviceCategory = DeviceCategoryEnum.KSP_S8;
            else if (readerName.Contains("KSR06") || readerName.Contains("KSR-06"))
                deviceCategory = DeviceCategoryEnum.KSR_06;
            else if (readerName.Contains("TSRA") || readerName.Contains("TS-RA"))
                deviceCategory = DeviceCategoryEnum.TS_RA0001;
            else if (readerName.Contains("TS-KN-RA"))
                deviceCategory = DeviceCategoryEnum.TS_KN_RA0002;
            else if (readerName.Contains("KSP6000S") || readerName.Contains("KSP-6000S"))
                deviceCategory = DeviceCategoryEnum.KSP_6000S;
            else if (readerName.Contains("KSP6000") || readerName.Contains("KSP-6000"))
                deviceCategory = DeviceCategoryEnum.KSP_6000;
            else if (readerName.Contains("SPAY8800") || readerName.Contains("SPAY-8800"))
                deviceCategory = DeviceCategoryEnum.SPAY_8800;
            else if (readerName.Contains("SPD800") || readerName.Contains("SPD-800"))
                deviceCategory = DeviceCategoryEnum.SPD_800KS;
            else if (readerName.Contains("KSR501SM") || readerName.Contains("KSR-501SM"))
                deviceCategory = DeviceCategoryEnum.KSR_501SM;
            else if (readerName.Contains("KSRHSMS") || readerName.Contains("KSR-HSMS"))
                deviceCategory = DeviceCategoryEnum.KSR_HSMS100;
            else if (readerName.Contains("PP311SM"))
                deviceCategory = DeviceCategoryEnum.KSR_PP311SM;
            else if (readerName.Contains("SMIMU"))
                deviceCategory = DeviceCategoryEnum.KSR_SMIMU;
            else if (readerName.Contains("QSM-S500TWKN"))
                deviceCategory = DeviceCategoryEnum.QSM_S500TWKN;
            else if (readerName.Contains("TTM210"))
                deviceCategory = DeviceCategoryEnum.KSR_TTM210S;
            else if (readerName.Contains("TDR210") || readerName.Contains("TDR-210"))
                deviceCategory = DeviceCategoryEnum.KSR_TDR210T;
            else if (readerName.Contains("TCP11"))
                deviceCategory = DeviceCategoryEnum.KSR_TCP_11;
            else if (readerName.Contains("TCP21"))
                deviceCategory = DeviceCategoryEnum.KSR_TCP_21;
            else if (readerName.Contains("KNFF2") || readerName.Contains("KNF-F2"))
                deviceCategory = DeviceCategoryEnum.KNF_F2;
            else if (readerName.Contains("SPAY600") || readerName.Contains("SPAY-600"))
                deviceCategory = DeviceCategoryEnum.SPAY_600KS;
            else if (readerName.Contains("SPAY9000") || readerName.Contains("SPAY-9000"))
                deviceCategory = DeviceCategoryEnum.SPAY_9000KS;
            else if (readerName.Contains("KSR-633D"))
                deviceCategory = DeviceCategoryEnum.KSR_633D;
            else if (readerName.Contains("KSR-633S"))
                deviceCategory = DeviceCategoryEnum.KSR_633S;
            else if (readerName.Contains("KSR-633R"))
                deviceCategory = DeviceCategoryEnum.KSR_633R;
            else if (readerName.Contains("KSR-633C"))
                deviceCategory = DeviceCategoryEnum.KSR_633C;
            else if (readerName.Contains("NC1"))
                deviceCategory = DeviceCategoryEnum.NC1_KSN_MP250001;



            // Exactly one category comes back, the first match or NONE.
            return deviceCategory;
        }

        /// <summary>
        /// 제조사 분류
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static ManufactureFirmType GetDeviceManufacture(string readerName)
        {
            // Works on the category's integer value, where each block of ten values belongs to one
            // maker. For example, a value of 45 falls in 40 to 49 and gives SCSPRO_KSR.
            int deviceCategory = (int)GetDeviceCategory(readerName);
            // The ranges do not overlap, so at most one branch assigns. Values from 70 to 89,
            // below 0, or from 100 up all end as UNSUPPORTED.
            ManufactureFirmType ret = ManufactureFirmType.UNSUPPORTED;
            if (deviceCategory >= 0 && deviceCategory < 30)   // Start (0) ~ End (29)
                ret = ManufactureFirmType.NORVERIX;
            if (deviceCategory >= 30 && deviceCategory < 40)   // Start (30) ~ End (39)
                ret = ManufactureFirmType.SCSPRO;
            if (deviceCategory >= 40 && deviceCategory < 50)   // Start (40) ~ End (49)
                ret = ManufactureFirmType.SCSPRO_KSR;
            if (deviceCategory >= 50 && deviceCategory < 60)   // Start (50) ~ End (59)
                ret = ManufactureFirmType.TITENG_TTM;
            if (deviceCategory >= 60 && deviceCategory < 70)   // Start (60) ~ End (69)
                ret = ManufactureFirmType.TITENG_TDR;
            if (deviceCategory >= 80 && deviceCategory < 90)
                ret = ManufactureFirmType.UNSUPPORTED;
            if (deviceCategory >= 90 && deviceCategory < 100)
                ret = ManufactureFirmType.KNF;
            return ret;
        }



        /// <summary>
        /// 기기 이름을 리턴합니다.
        /// </summary>
        /// <param name="deviceCategory">장비 종류</param>
        /// <returns></returns>
        public static string GetDeviceName(DeviceCategoryEnum deviceCategory)
        {
            // Gives the display name for a category, or an empty string for NONE and any value not
            // listed. The names do not always map back: "TS-01" and "TS-02" contain none of the TS
            // patterns that GetDeviceCategory tests.
            string readerName = "";
            if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_01)
                readerName = "KSR-01";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_02)
                readerName = "KSR-02";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_02A)
                readerName = "KSR-02A";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_S5)
                readerName = "KSP-S5";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_S6)
                readerName = "KSP-S6";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_S7)
                readerName = "KSP-S7";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_S8)
                readerName = "KSP-S8";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_S8A)
                readerName = "KSP-S8A";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_06)
                readerName = "KSR-06";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.TS_RA0001)
                readerName = "TS-01";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.TS_KN_RA0002)
                readerName = "TS-02";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_6000)
                readerName = "KSP-6000";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSP_6000S)
                readerName = "KSP-6000S";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.SPD_800KS)
                readerName = "SPD-800KS";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.SPAY_8800)
                readerName = "SPAY-8800";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_501SM)
                readerName = "KSR-501SM";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_HSMS100)
                readerName = "KSR-HSMS100";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_PP311SM)
                readerName = "KSR-PP311SM";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_SMIMU)
                readerName = "KSR-SMIMU";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.QSM_S500TWKN)
                readerName = "QSM-S500TWKN";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_TTM210S)
                readerName = "KSR-TTM210S";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_TDR210T)
                readerName = "KSR-TDR210T";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_TCP_11)
                readerName = "KSR-TCP11";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_TCP_21)
                readerName = "KSR-TCP21";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.SPAY_600KS)
                readerName = "SPAY-600KS";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.SPAY_9000KS)
                readerName = "SPAY-9000KS";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KNF_F2)
                readerName = "KNF-F2";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_633D)
                readerName = "KSR-633D";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_633R)
                readerName = "KSR-633R";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_633S)
                readerName = "KSR-633S";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.KSR_633C)
                readerName = "KSR-633C";
            else if ((int)deviceCategory == (int)DeviceCategoryEnum.NC1_KSN_MP250001)
                readerName = "NC1";

            return readerName;
        }

        /// <summary>
        /// 서명패드 이름을 반환 합니다.
        /// </summary>
        /// <returns></returns>
        public static string[] GetMultipadNames()
        {
            // Derives pad names from MultiPadEnum member names by dropping the text up to and
            // including the first underscore and turning the remaining underscores into hyphens. A
            // member named "AA_BB_CC" yields "BB-CC".
            List<string> names = new List<string>();

            foreach (string name in Enum.GetNames(typeof(MultiPadEnum)))
            {
                int idx = name.IndexOf('_');
                // Skips names with no underscore, and names whose first underscore is their last
                // character, since nothing would remain.
                if (idx >= 0 && idx < name.Length - 1)
                {
                    string readerName = name.Substring(idx + 1);
                    if (readerName.Contains("_"))
                        readerName = readerName.Replace("_", "-");

                    names.Add(readerName);
                }
            }

            // Names come out in the order Enum.GetNames returns them, which is sorted by the
            // members' values.
            return names.ToArray();
        }

        /// <summary>
        /// KNF_F2 리더기 이름을 반환 합니다.
        /// </summary>
        /// <returns></returns>
        public static string[] GetKnfF2Names()
        {
            // Uses the same derivation as GetMultipadNames, applied to KNFF2ReaderEnum member
            // names, so "AA_BB_CC" would again give "BB-CC".
            List<string> names = new List<string>();

            foreach (string name in Enum.GetNames(typeof(KNFF2ReaderEnum)))
            {
                int idx = name.IndexOf('_');
                if (idx >= 0 && idx < name.Length - 1)
                {
                    string readerName = name.Substring(idx + 1);
                    if (readerName.Contains("_"))
                        readerName = readerName.Replace("_", "-");

                    names.Add(readerName);
                }
            }

            return names.ToArray();
        }


        /// <summary>
        /// MultiPad 인지 확인합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsMultiPad(string readerName)
        {
            // Unlike the other checks, a null or empty name returns false here instead of reaching
            // GetDeviceCategory.
            if (string.IsNullOrEmpty(readerName))
                return false;

            // True when the category's integer value is a defined value of MultiPadEnum. An
            // unknown name is tested as NONE's value, so it counts only if MultiPadEnum defines
            // that same number.
            return Enum.IsDefined(typeof(MultiPadEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// QR인식 리더기 인지 확인합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsQrReader(string readerName)
        {
            // True when the category value is defined in either QR enum. The category is looked up
            // separately for each enum.
            return Enum.IsDefined(typeof(QRMultiPadEnum), (int)GetDeviceCategory(readerName)) ||
                   Enum.IsDefined(typeof(QRReaderEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// KNF_F2 리더기 인지 확인합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsKNFF2Reader(string readerName)
        {
            // This check and the ones after it have no null guard, so a null name throws inside
            // GetDeviceCategory.
            return Enum.IsDefined(typeof(KNFF2ReaderEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// TossFront 장비인지 확인
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsTossFront(string readerName)
        {
            return Enum.IsDefined(typeof(TossFrontEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// NaverConnect 장비인지 확인
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsNaverConnect(string readerName)
        {
            return Enum.IsDefined(typeof(NaverConnectEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// TC 장비인지 확인
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsTCDevice(string readerName)
        {
            return Enum.IsDefined(typeof(TCDeviceEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// NFC 리더기기 인지 확인합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsNFCReader(string readerName)
        {
            return Enum.IsDefined(typeof(NFCReaderEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// DCCSelect Pad인지 리턴합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsImageSelectPad(string readerName)
        {
            return Enum.IsDefined(typeof(DCCSelectEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// LineTouch Pad인지 리턴합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsLineTouchPad(string readerName)
        {
            return Enum.IsDefined(typeof(LineTouchEnum), (int)GetDeviceCategory(readerName));
        }

        /// <summary>
        /// KeyIn Pad인지 리턴합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static bool IsKeyInPad(string readerName)
        {
            return Enum.IsDefined(typeof(KeyInPadEnum), (int)GetDeviceCategory(readerName));
        }

        public static bool IsTitengReader(string readerName)
        {
            return Enum.IsDefined(typeof(TitengReaderEnum), (int)GetDeviceCategory(readerName));
        }

        public static bool IsDualIReader(string readerName)
        {
            return Enum.IsDefined(typeof(DualIReaderEnum), (int)GetDeviceCategory(readerName));
        }
        public static bool IsNotCheckCashIC(string readerName)
        {
            // Gives the same result as calling IsTitengReader and IsDualIReader and combining them
            // with OR.
            return Enum.IsDefined(typeof(TitengReaderEnum), (int)GetDeviceCategory(readerName)) ||
                       Enum.IsDefined(typeof(DualIReaderEnum), (int)GetDeviceCategory(readerName));
        }

        public static bool IsUnionAID(string readerName)
        {
            return Enum.IsDefined(typeof(UnionAIDDeviceEnum), (int)GetDeviceCategory(readerName));
        }

        public static bool IsIntiallize8Reader(string readerName)
        {
            // True for every name whose category value lies in the NORVERIX range of 0 to 29, and
            // also for SPAY_8800 wherever its value falls.
            return (int)GetDeviceManufacture(readerName) == (int)ManufactureFirmType.NORVERIX || GetDeviceCategory(readerName) == DeviceCategoryEnum.SPAY_8800;
        }

        /// <summary>
        /// 멀티페드 포트 반환
        /// </summary>
        /// <returns></returns>
        public static string GetMultipPadPort()
        {
            // Returns a reader port only when the sign pad shares it and the reader configured on
            // that port is a multipad. Otherwise it returns an empty string.
            string MultipPadPort = "";
            // The first port match decides. If the sign pad shares ReaderPort with a reader that
            // is not a multipad, ReaderPort2 is never checked, even when it names the same port.
            if (SelmelorConfig.Instance.SignpadPort == SelmelorConfig.Instance.ReaderPort)
            {
                if (IsMultiPad(SelmelorConfig.Instance.ReaderVersion))
                {
                    MultipPadPort = SelmelorConfig.Instance.ReaderPort;
                }
            }
            else if (SelmelorConfig.Instance.SignpadPort == SelmelorConfig.Instance.ReaderPort2)
            {
                if (IsMultiPad(SelmelorConfig.Instance.ReaderVersion2))
                {
                    MultipPadPort = SelmelorConfig.Instance.ReaderPort2;
                }
            }
            return MultipPadPort;
        }

        /// <summary>
        /// 장치 인덱스를 반환 합니다.
        /// </summary>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static DeviceIndexEnum GetDeviceIndex(string readerName)
        {
            // Exact name matches win, tested against the first reader and then the second. Failing
            // both, the slot holding a KSP_S8 reader is chosen, first slot first, and Reader1 is
            // the fallback.
            DeviceIndexEnum deviceIndex = DeviceIndexEnum.Reader1;
            if (readerName == SelmelorConfig.Instance.ReaderVersion)
            {
                deviceIndex = DeviceIndexEnum.Reader1;
            }
            else if (readerName == SelmelorConfig.Instance.ReaderVersion2)
            {
                deviceIndex = DeviceIndexEnum.Reader2;
            }
            else if (DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion) == DeviceCategoryEnum.KSP_S8)
            {
                deviceIndex = DeviceIndexEnum.Reader1;
            }
            else if (DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2) == DeviceCategoryEnum.KSP_S8)
            {
                deviceIndex = DeviceIndexEnum.Reader2;
            }
            return deviceIndex;
        }

        public static bool IsOnlyF2Use()
        {
            bool ret = false;
            DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion);

            return ret;
        }
    }
}
