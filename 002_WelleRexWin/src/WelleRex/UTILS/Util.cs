using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.Win32;

namespace WelleRex
{
    /// <summary>
    /// 전문/장치 처리에서 공통으로 사용하는 Utility 함수들
    /// (CP949 바이트 단위 자르기, Base64, Hex, 형변환, CRC16, 암복호화, 레지스트리)
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// 전문 문자셋 (CP949 / EUC-KR 확장완성형)
        /// </summary>
        private static readonly Encoding EucKr = Encoding.GetEncoding(949);

        #region 바이트 배열 자르기

        /// <summary>
        /// 잘라낼 범위를 배열 크기 안으로 맞춤. 시작 위치가 범위 밖이면 false
        /// </summary>
        private static bool ClampRange(byte[] data, int pos, ref int len)
        {
            if (data == null || pos < 0 || len <= 0 || pos >= data.Length) { return false; }
            if (len > data.Length - pos) { len = data.Length - pos; }
            return true;
        }

        /// <summary>
        /// 전문 배열의 pos 위치부터 len 바이트를 CP949 문자열로 구함.
        /// 위치가 전문 범위를 벗어나면 기존값(없으면 "")을 유지
        /// </summary>
        /// <param name="current">현재 필드값</param>
        /// <param name="data">전문</param>
        /// <param name="pos">시작 위치(0부터)</param>
        /// <param name="len">바이트 길이</param>
        public static string GetStringPosData(string current, byte[] data, int pos, int len)
        {
            if (!ClampRange(data, pos, ref len)) { return current ?? ""; }
            return EucKr.GetString(data, pos, len);
        }

        /// <summary>
        /// 배열의 pos 위치부터 len 바이트를 문자열로 (범위 밖이면 "")
        /// </summary>
        public static string BytesToSubString(byte[] data, int pos, int len)
        {
            if (!ClampRange(data, pos, ref len)) { return ""; }
            return EucKr.GetString(data, pos, len);
        }

        /// <summary>
        /// 배열의 pos 위치부터 len 바이트를 EUC-KR(CP949) 한글 문자열로 (범위 밖이면 "")
        /// </summary>
        public static string ByteArrayToSubByteEucKr(byte[] data, int pos, int len)
        {
            if (!ClampRange(data, pos, ref len)) { return ""; }
            return EucKr.GetString(data, pos, len);
        }

        /// <summary>
        /// 배열의 pos 위치부터 len 바이트 복사 (범위를 넘는 부분은 제외)
        /// </summary>
        public static byte[] ByteArrayToSubByte(byte[] data, int pos, int len)
        {
            if (!ClampRange(data, pos, ref len)) { return new byte[0]; }
            byte[] buf = new byte[len];
            Buffer.BlockCopy(data, pos, buf, 0, len);
            return buf;
        }

        /// <summary>
        /// 배열의 pos 위치부터 len 바이트를 Base64 문자열 바이트로 (Byte64 필드 저장 형식)
        /// </summary>
        public static byte[] ByteArrayToSubByteEncoding(byte[] data, int pos, int len)
        {
            return Base64Encoding(ByteArrayToSubByte(data, pos, len), EucKr);
        }

        /// <summary>
        /// 두 배열을 이어붙임 (null 은 빈 배열로 취급)
        /// </summary>
        public static byte[] Combine(byte[] first, byte[] second)
        {
            first = first ?? new byte[0];
            second = second ?? new byte[0];
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// 두 배열의 내용 비교
        /// </summary>
        public static bool ByteArrayIsEqual(byte[] a, byte[] b)
        {
            if (a == null || b == null) { return a == b; }
            if (a.Length != b.Length) { return false; }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i]) { return false; }
            }
            return true;
        }

        /// <summary>
        /// 전문 숫자필드(pos, len)를 int 로 (공백/비숫자는 0)
        /// </summary>
        public static int SafeParseInt(byte[] data, int pos, int len)
        {
            return ToInteger(BytesToSubString(data, pos, len));
        }

        /// <summary>
        /// 전문 금액필드(pos, len)를 double 로 (공백/비숫자는 0)
        /// </summary>
        public static double SafeParseDouble(byte[] data, int pos, int len)
        {
            return ToDouble(BytesToSubString(data, pos, len));
        }
        #endregion

        #region 문자열

        /// <summary>
        /// 구분자로 나눈 index 번째 조각 (없으면 "")
        /// </summary>
        public static string Piece(string str, char separator, int index)
        {
            if (str == null || index < 0) { return ""; }
            string[] parts = str.Split(separator);
            return index < parts.Length ? parts[index] : "";
        }

        /// <summary>
        /// 왼쪽부터 len 바이트(CP949, 한글 2바이트)까지 자름. 한글 글자가 중간에 잘리지 않게 함
        /// </summary>
        public static string LeftH(string str, int len)
        {
            if (string.IsNullOrEmpty(str) || len <= 0) { return ""; }
            int bytes = 0;
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                int w = EucKr.GetByteCount(c.ToString());
                if (bytes + w > len) { break; }
                bytes += w;
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// index 위치부터 length 글자를 c 로 바꿈 (카드번호 마스킹)
        /// </summary>
        public static string ReplaceAt(string str, int index, int length, char c)
        {
            if (string.IsNullOrEmpty(str) || index < 0 || index >= str.Length || length <= 0) { return str ?? ""; }
            if (length > str.Length - index) { length = str.Length - index; }
            return str.Substring(0, index) + new string(c, length) + str.Substring(index + length);
        }

        /// <summary>
        /// 소수점 places 자리 아래 절사 (places 가 음수면 10^-places 단위 절사)
        /// </summary>
        public static double Cut(double value, int places)
        {
            try
            {
                decimal pow = (decimal)Math.Pow(10, places);
                return (double)(Math.Truncate((decimal)value * pow) / pow);
            }
            catch (OverflowException)
            {
                return Math.Truncate(value);
            }
        }

        /// <summary>
        /// JSON 전문 여부 ({...} 또는 [...] 형식이고 파싱 가능)
        /// </summary>
        public static bool IsValidJson(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) { return false; }
            str = str.Trim();
            if (!((str.StartsWith("{") && str.EndsWith("}")) || (str.StartsWith("[") && str.EndsWith("]")))) { return false; }
            try
            {
                using (JsonDocument.Parse(str)) { }
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        /// <summary>
        /// IPv4 주소 형식(n.n.n.n) 여부
        /// </summary>
        public static bool isIPAddress(string ip)
        {
            if (string.IsNullOrWhiteSpace(ip)) { return false; }
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4) { return false; }
            foreach (string p in parts)
            {
                if (p.Length == 0 || p.Length > 3 || !p.All(char.IsDigit) || int.Parse(p) > 255) { return false; }
            }
            IPAddress addr;
            return IPAddress.TryParse(ip.Trim(), out addr) && addr.AddressFamily == AddressFamily.InterNetwork;
        }
        #endregion

        #region 형변환

        /// <summary>
        /// object 를 문자열로 (null 은 "")
        /// </summary>
        public static string ToString(object obj)
        {
            if (obj == null || obj is DBNull) { return ""; }
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// object 를 int 로 (공백, 비숫자, null 은 0 / 소수는 버림)
        /// </summary>
        public static int ToInteger(object obj)
        {
            if (obj == null || obj is DBNull) { return 0; }
            if (obj is byte || obj is sbyte || obj is short || obj is ushort || obj is int || obj is char)
            {
                return Convert.ToInt32(obj);
            }
            string s = ToString(obj).Trim().Replace(",", "");
            int iv;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out iv)) { return iv; }
            double dv;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out dv)
                && dv >= int.MinValue && dv <= int.MaxValue)
            {
                return (int)Math.Truncate(dv);
            }
            return 0;
        }

        /// <summary>
        /// object 를 double 로 (공백, 비숫자, null 은 0)
        /// </summary>
        public static double ToDouble(object obj)
        {
            if (obj == null || obj is DBNull) { return 0; }
            if (obj is double) { return (double)obj; }
            if (obj is IConvertible && !(obj is string) && !(obj is char))
            {
                try { return Convert.ToDouble(obj, CultureInfo.InvariantCulture); } catch { return 0; }
            }
            string s = ToString(obj).Trim().Replace(",", "");
            double dv;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out dv) ? dv : 0;
        }

        /// <summary>
        /// 문자열을 long 으로 (비숫자는 0)
        /// </summary>
        public static long ToInt64(string str)
        {
            long lv;
            return long.TryParse((str ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lv) ? lv : 0;
        }
        #endregion

        #region Base64 / Hex

        /// <summary>
        /// 원본 바이트 → Base64 문자열의 바이트 (Byte64 필드 저장 형식)
        /// </summary>
        public static byte[] Base64Encoding(byte[] data, Encoding enc)
        {
            return (enc ?? EucKr).GetBytes(Convert.ToBase64String(data ?? new byte[0]));
        }

        /// <summary>
        /// Base64 문자열의 바이트 → 원본 바이트. 잘못된 Base64 는 빈 배열
        /// </summary>
        public static byte[] Base64Decoding(byte[] data, Encoding enc)
        {
            if (data == null || data.Length == 0) { return new byte[0]; }
            try
            {
                return Convert.FromBase64String((enc ?? EucKr).GetString(data));
            }
            catch (FormatException)
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// 원본 바이트 → Base64 문자열
        /// </summary>
        public static string Base64EncodingToString(byte[] data)
        {
            return Convert.ToBase64String(data ?? new byte[0]);
        }

        /// <summary>
        /// 문자열(CP949) → Base64 문자열의 바이트 (JSON/화면 입력값을 Byte64 필드에 넣을 때)
        /// </summary>
        public static byte[] GetBase64Bytes(string str)
        {
            return Base64Encoding(EucKr.GetBytes(str ?? ""), Encoding.ASCII);
        }

        /// <summary>
        /// Base64 문자열 → 원본 바이트. 잘못된 Base64 는 빈 배열
        /// </summary>
        public static byte[] Base64ToBytes(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64)) { return new byte[0]; }
            try
            {
                return Convert.FromBase64String(base64.Trim());
            }
            catch (FormatException)
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// 줄 단위 Base64 파일 내용 → 각 줄을 풀어 이은 바이트.
        /// 잘못된 줄이 있으면 null (파일 경로는 로그용)
        /// </summary>
        public static byte[] Base64ToBytes(string text, string filePath)
        {
            if (string.IsNullOrWhiteSpace(text)) { return null; }
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.Trim().Length == 0) { continue; }
                    try
                    {
                        byte[] buf = Convert.FromBase64String(line.Trim());
                        ms.Write(buf, 0, buf.Length);
                    }
                    catch (FormatException)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "Base64 변환 실패: " + filePath);
                        return null;
                    }
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 바이트 → 대문자 Hex 문자열 (구분자 없음)
        /// </summary>
        public static string ByteArrayToHexString(byte[] data)
        {
            return data == null ? "" : ByteArrayToHexString(data, 0, data.Length);
        }

        /// <summary>
        /// 바이트 pos 위치부터 len 바이트 → 대문자 Hex 문자열 (구분자 없음)
        /// </summary>
        public static string ByteArrayToHexString(byte[] data, int pos, int len)
        {
            if (!ClampRange(data, pos, ref len)) { return ""; }
            StringBuilder sb = new StringBuilder(len * 2);
            for (int i = pos; i < pos + len; i++) { sb.Append(data[i].ToString("X2")); }
            return sb.ToString();
        }

        /// <summary>
        /// 바이트 → 대문자 Hex 문자열 (구분자 없음)
        /// </summary>
        public static string ByteArrayToHexStringNoSeparator(byte[] data)
        {
            return ByteArrayToHexString(data);
        }

        /// <summary>
        /// 로그용 Hex 덤프 (한 줄 16바이트: 오프셋, Hex, 출력가능 문자)
        /// </summary>
        public static string ByteArrayToHexStringLog(byte[] data)
        {
            if (data == null || data.Length == 0) { return "(0 bytes)"; }
            StringBuilder sb = new StringBuilder();
            for (int row = 0; row < data.Length; row += 16)
            {
                int cnt = Math.Min(16, data.Length - row);
                sb.Append(row.ToString("X4")).Append(": ");
                for (int i = 0; i < 16; i++)
                {
                    sb.Append(i < cnt ? data[row + i].ToString("X2") + " " : "   ");
                }
                sb.Append(" ");
                for (int i = 0; i < cnt; i++)
                {
                    byte b = data[row + i];
                    sb.Append(b >= 0x20 && b < 0x7F ? (char)b : '.');
                }
                if (row + 16 < data.Length) { sb.AppendLine(); }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Hex 문자열 → 바이트 ("0004" → 00 04). 공백/'-' 구분자는 무시
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            if (string.IsNullOrEmpty(hex)) { return new byte[0]; }
            hex = hex.Replace(" ", "").Replace("-", "");
            if (hex.Length % 2 != 0) { hex = "0" + hex; }
            byte[] ret = new byte[hex.Length / 2];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return ret;
        }
        #endregion

        #region CRC16

        /// <summary>
        /// CRC-16/XMODEM (다항식 0x1021, 초기값 0x0000, 반사 없음).
        /// XModem 'C' 모드 블록 검사와 키 다운로드 전문 CRC 에 사용
        /// </summary>
        public static ushort ComputeCRC16(byte[] data)
        {
            ushort crc = 0x0000;
            if (data == null) { return crc; }
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// CRC-16/XMODEM 을 big-endian 2바이트로 (전문 CRC 필드)
        /// </summary>
        public static byte[] ComputeCRC16_2(byte[] data)
        {
            ushort crc = ComputeCRC16(data);
            return new byte[] { (byte)(crc >> 8), (byte)(crc & 0xFF) };
        }
        #endregion

        #region 네이티브 / 시스템

        /// <summary>
        /// 문자열을 비관리 메모리에 ANSI(CP949) + NULL 종료로 복사 (서명패드 DLL 인자).
        /// 해제는 Marshal.FreeHGlobal
        /// </summary>
        public static IntPtr makeIntPtrFormat(string str)
        {
            byte[] buf = EucKr.GetBytes(str ?? "");
            IntPtr ptr = Marshal.AllocHGlobal(buf.Length + 1);
            Marshal.Copy(buf, 0, ptr, buf.Length);
            Marshal.WriteByte(ptr, buf.Length, 0);
            return ptr;
        }

        /// <summary>
        /// 사용중인 첫 번째 물리 네트워크 어댑터의 MAC 주소 (XX:XX:XX:XX:XX:XX, 없으면 "")
        /// </summary>
        public static string GetMacAddress()
        {
            try
            {
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                             && n.GetPhysicalAddress().GetAddressBytes().Length == 6)
                    .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up)
                    .FirstOrDefault();
                if (nic == null) { return ""; }
                return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "MAC 주소 조회 실패: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 시작프로그램(Run 키) 등록/해제
        /// </summary>
        /// <param name="type">레지스트리 루트</param>
        /// <param name="path">Run 키 경로</param>
        /// <param name="name">값 이름</param>
        /// <param name="value">실행 파일 경로</param>
        /// <param name="register">true: 등록, false: 해제</param>
        public static void SetRunRegistry(RegistryType type, string path, string name, string value, bool register)
        {
            RegistryKey root;
            switch (type)
            {
                case RegistryType.ClassesRoot: root = Registry.ClassesRoot; break;
                case RegistryType.LocalMachine: root = Registry.LocalMachine; break;
                case RegistryType.Users: root = Registry.Users; break;
                case RegistryType.CurrentConfig: root = Registry.CurrentConfig; break;
                case RegistryType.CurrentUser:
                default: root = Registry.CurrentUser; break;
            }

            try
            {
                using (RegistryKey key = root.CreateSubKey(path))
                {
                    if (key == null) { return; }
                    if (register)
                    {
                        key.SetValue(name, value, RegistryValueKind.String);
                    }
                    else
                    {
                        key.DeleteValue(name, false);
                    }
                }
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "시작프로그램 " + (register ? "등록" : "해제") + ": " + path + "\\" + name);
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "시작프로그램 레지스트리 설정 실패: " + ex.Message);
            }
        }
        #endregion

        #region 암복호화 (POS 일련번호)

        /// <summary>
        /// AES-256-CBC 암호화. 키 = SHA-256(key), 임의 IV 16바이트를 앞에 붙여 Base64 로 반환
        /// </summary>
        public static string EncryptString(string plain, string key)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.GenerateIV();
                byte[] src = Encoding.UTF8.GetBytes(plain ?? "");
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    byte[] cipher = enc.TransformFinalBlock(src, 0, src.Length);
                    return Convert.ToBase64String(Combine(aes.IV, cipher));
                }
            }
        }

        /// <summary>
        /// EncryptString 의 복호화. 키가 다르거나 형식이 틀리면 plain = ""
        /// </summary>
        public static void DecryptString(string encrypted, string key, out string plain)
        {
            plain = "";
            try
            {
                byte[] all = Convert.FromBase64String(encrypted ?? "");
                if (all.Length < 32 || all.Length % 16 != 0) { return; }
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;
                    aes.IV = ByteArrayToSubByte(all, 0, 16);
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                    {
                        plain = Encoding.UTF8.GetString(dec.TransformFinalBlock(all, 16, all.Length - 16));
                    }
                }
            }
            catch (Exception ex)
            {
                plain = "";
                UtilApp.selmelorLog(LogTag.ERROR1, "POS 일련번호 복호화 실패: " + ex.Message);
            }
        }
        #endregion
    }
}
