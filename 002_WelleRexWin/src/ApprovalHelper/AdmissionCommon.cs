using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

namespace WelleRex.Model.Com.ApprovalHelper
{
    /// <summary>
    /// 승인/인식 관련 공용 함수 및 상수
    /// </summary>
    public static class AdmissionCommon
    {
        public const string STR_CASHRECEIPT_AUTO = "0100001234";
        public const string STR_CASHRECEIPT_AUTO2 = "010****234";

        public const string CARD_BIN_BC = "010001";
        public const string CARD_BIN_KB = "010002";
        public const string CARD_BIN_HD = "010008";
        public const string CARD_BIN_KEB = "010003";

        #region [승인 API 상수]
        public const string CRY_VAN_API = "P";
        public const string CRY_BUSINESS_NUMBER = "";

#if DEBUG
        public const string CRY_CONTENT_TYPE = "application/json";
        public const string CRY_MSALT = "MA01";
        public const string CRY_BASE_URL = "https://qrt.payment-gateway.example";
#else
        public const string CRY_CONTENT_TYPE = "application/json";
        public const string CRY_MSALT = "MA01";
        public const string CRY_BASE_URL = "https://qrt.payment-gateway.example";
#endif

        public const string CRY_PATH_QR_API = "/van/cps/v1/qr.jsp";
        /// <summary>
        /// QR 결제 결과 조회 API URL
        /// </summary>
        public const string CRY_PATH_QUERY_API = "/van/cps/v1/query.jsp";
        /// <summary>
        /// QR 결제 취소 API URL (전문번호: J000)
        /// </summary>
        public const string CRY_PATH_REFUND_API = "/van/cps/v1/refund.jsp";
        public const string CRY_PATH_CLOSE_API = "/van/cps/v1/close.jsp";
        #endregion


        private const string HKEY = "YOUR_HASH_KEY_32_CHARACTERS_HERE";

        /// <summary>
        /// 설정 파일의 IP에 따라 API BaseURL 반환
        /// SelmelorConfig.Instance.VanIP가 운영 IP이면 운영(REAL) URL, 아니면 기본 URL
        /// </summary>
        /// <returns>API BaseURL</returns>
        public static string GetCryBaseUrl()
        {
            try
            {
                if (SelmelorConfig.Instance != null)
                {
                    // 운영 서버 IP
                    var vanIp = SelmelorConfig.Instance.VanIP;
                    if (vanIp == "203.0.113.137")
                    {
                        // 운영(REAL)
                        return "https://qr.payment-gateway.example";
                    }
                }
            }
            catch
            {
                // 오류 시 기본값 반환
            }
            
            // 기본값
            return SelmelorConfig.Instance.QrCryptoUrl;  // ini [qr] cryptourl, 기본값 CRY_BASE_URL
        }

        public static bool CheckNoCVM(double amount, out double amount_max)
        {
            amount_max = 0;
            double signpadStartAmt = 0;
            if (string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadStartAmt) == true)
            {
                signpadStartAmt = AppDefine.AppStartAmout;
            }
            else
            {
                signpadStartAmt = Int32.Parse(SelmelorConfig.Instance.SignpadStartAmt);
            }

            if (TelegramChecker.Instance.IsCITelegram == true)
            {
                return true;  //전문 cis일때
            }
            if (TelegramChecker.Instance.IsRecetiptCard == true)
            {
                return true;  //캐시 영수증 카드일때
            }
            if (TelegramChecker.Instance.IsSpeedTransaction == true)
            {
                return true;  //빠른 거래일때
            }
            if (TelegramChecker.Instance.IsSignNoUse == true)
            {
                return true;  //전자서명이 설정이 서명이 없을때
            }
            if (SelmelorConfig.Instance.SignpadControl == AppDefine.NONE_USE)
            {
                signpadStartAmt = 0;
                if (TelegramChecker.Instance.IsSignPrevUse == true)
                {
                    return true; //이전 사인 콘트럴 일때
                }
                if (TelegramChecker.Instance.IsSignMadePOS == true)
                {
                    return true; //POS 서명일때
                }
                if (TelegramChecker.Instance.IsSignNoUseDefault == true)
                {
                    return true; //전자서명이 설정이 서명이 없을때
                }

                if (string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort) == false)
                {
                    if (TelegramChecker.Instance.IsSignWelleRex == true)
                    {
                        return false;
                    }
                }
                else
                {
                    if (TelegramChecker.Instance.IsSignWelleRex == true)
                    {
                        return true; //전자서명이 설정이 KSnCAT일때
                    }
                }

            }

            return (amount <= signpadStartAmt || TelegramChecker.Instance.IsRecetiptCard == true) ? true : false;
        }
        /// <summary>
        /// 카드 정보를 통해 해당 카드의 결제 수단 종류를 판별
        /// </summary>
        /// <param name="trackII">Track II 문자열 또는 카드번호</param>
        /// <returns>카드 인식 결과</returns>
        public static CardRecognizeEnum CardRecognize(string trackII)
        {
            CardRecognizeEnum ret = CardRecognizeEnum.None;

            if (trackII == "") return ret;

            bool bContainsCard = trackII.Contains("=");
            string sCardNo = Util.Piece(trackII, '=', 0);

            // 현금영수증
            if (bContainsCard && sCardNo.Length >= 13 && sCardNo.Length == 18 && Util.Piece(trackII, '=', 1) == "")
            {
                ret = CardRecognizeEnum.CashreceiptCard;
            }

            // 위쳇페이
            if (ret == CardRecognizeEnum.None && bContainsCard == false && sCardNo.Length == 18)
            {
                string compareString = sCardNo.Substring(0, 2);

                if (Util.ToInteger(compareString) >= 10 && Util.ToInteger(compareString) <= 15)
                {
                    ret = CardRecognizeEnum.Wechat;
                }
            }

            // 자원번호
            if (ret == CardRecognizeEnum.None && bContainsCard == false && sCardNo.Length == 13)
            {
                ret = CardRecognizeEnum.ResNumber;
            }

            // 전화번호
            if (ret == CardRecognizeEnum.None && sCardNo.Length == 11 && sCardNo.Substring(0, 2) == "01")
            {
                ret = CardRecognizeEnum.PhoneNumber;
            }
            if (ret == CardRecognizeEnum.None && sCardNo.Length == 10 && sCardNo.Substring(0, 2) == "01")
            {
                ret = CardRecognizeEnum.PhoneNumber;
            }

            // 알리페이, 제로페이 구분
            if (ret == CardRecognizeEnum.None && bContainsCard == false && sCardNo.Length >= 16)
            {
                if (sCardNo.Length <= 24)
                {
                    if (sCardNo.Length == 24 && sCardNo.Substring(0, 8) == "28100602")
                    {
                        // 카카오페이
                        ret = CardRecognizeEnum.Kakaopay;
                    }
                    else if (sCardNo.Length == 24 && sCardNo.Substring(0, 6) == "800088")
                    {
                        // 제로페이
                        ret = CardRecognizeEnum.Zeropay;
                    }
                    else if (sCardNo.Length == 22 && sCardNo.Substring(0, 6) == "871055")
                    {
                        // 엘페이
                        ret = CardRecognizeEnum.LPay;
                    }
                    else
                    {
                        string compareString = sCardNo.Substring(0, 2);

                        if (Util.ToInteger(compareString) >= 25 && Util.ToInteger(compareString) <= 30)
                        {
                            ret = CardRecognizeEnum.Allipay;
                        }
                    }
                }
                else if (sCardNo.Length >= 21 && sCardNo.Substring(0, 2) == "3-")
                {
                    ret = CardRecognizeEnum.Zeropay;
                }
            }

            // NORVERIX 선불카드 처리
            if (sCardNo.Length == 16 || sCardNo.Length == 20)
            {
                if (sCardNo.Substring(0, 6) == "207202")
                {
                    // NORVERIX
                    ret = CardRecognizeEnum.NORVERIXPrepaid;
                }
            }

            // 알링크
            if (ret == CardRecognizeEnum.None && bContainsCard == false && sCardNo.Length > 6)
            {
                if (sCardNo.Substring(0, 6) == "657676")
                {
                    ret = CardRecognizeEnum.Alink;
                }
            }

            // 숫자입력
            if (ret == CardRecognizeEnum.None && bContainsCard == false && sCardNo.Length <= 8)
            {
                ret = CardRecognizeEnum.Numeric;
            }

            return ret;
        }

        /// <summary>
        /// Authorization 헤더 생성
        /// 형식: "KsvanApi P;;MA01;<요청시각>;<요청시각>:<eToken>"
        /// </summary>
        /// <param name="authType">인증 타입 (P: 개인가맹점, C: 사업자)</param>
        /// <param name="businessNo">사업자번호 (개인가맹점인 경우 공란)</param>
        /// <param name="msalt">Merchant Salt (가맹점 Salt)</param>
        /// <param name="requestTime">요청시각 (YYYYMMDDHHMMSS, 14자리, KST 기준)</param>
        /// <returns>Authorization 헤더 문자열</returns>
        public static string GenerateAuthorizationHeader(string authType, string businessNo, string msalt, string requestTime)
        {
            // eToken 생성
            string eToken = GenerateEToken(requestTime);
            
            string header = "KsvanApi " + authType + ";" + businessNo + ";" + msalt + ";" + requestTime + ";" + requestTime + ":" + eToken;
            
            return header;
        }

        /// <summary>
        /// eToken 생성 (SHA256 사용)
        /// SHA256('date+":"+해시키')의 값 사용
        /// </summary>
        /// <param name="curr_date_14">요청시각 (YYYYMMDDHHMMSS, 14자리, KST 기준)</param>
        /// <returns>eToken (SHA256 해시값, Hex 문자열)</returns>
        public static string GenerateEToken(string curr_date_14)
        {
            try
            {
                // SHA256(datetime + ":" + HashKey)
                if (string.IsNullOrEmpty(curr_date_14) || curr_date_14.Length != 14)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, string.Format("AdmissionCommon GenerateEToken: curr_date_14 길이 오류 (길이: {0})", curr_date_14?.Length ?? 0));
                    return "";
                }

                // date(14) + ":"(1) + HashKey(32) = 47바이트
                byte[] src = new byte[47];
                int nOffset = 0;
                
                // date(14) - ASCII
                Array.Copy(Encoding.ASCII.GetBytes(curr_date_14), 0, src, nOffset, 14);
                nOffset += 14;
                
                // ":" (1바이트)
                src[nOffset] = 0x3A;
                nOffset++;
                
                // HashKey(32) - ASCII
                Array.Copy(Encoding.ASCII.GetBytes(HKEY), 0, src, nOffset, 32);
                nOffset += 32;

                // src 배열을 실제 사용된 크기만큼만 사용
                byte[] data = new byte[nOffset];
                Array.Copy(src, 0, data, 0, nOffset);

                // SHA-256 해시 생성
                byte[] hash;
                using (SHA256 sha256 = SHA256.Create())
                {
                    hash = sha256.ComputeHash(data);
                }

                // Hex 문자열로 변환 (Binary to Hex)
                StringBuilder hexString = new StringBuilder(64);
                for (int i = 0; i < 32; i++) // SHA-256 해시는 항상 32바이트
                {
                    hexString.Append(hash[i].ToString("X2"));
                }

                return hexString.ToString();
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "AdmissionCommon GenerateEToken 오류: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 요청시각 생성 (KST 기준, 14자리: YYYYMMDDHHMMSS)
        /// </summary>
        /// <returns>요청시각 문자열</returns>
        public static string GetCurrentRequestTime()
        {
            try
            {
                // KST (Korea Standard Time, UTC+9) 시간대 정보 획득
                TimeZoneInfo kstZone = TimeZoneInfo.FindSystemTimeZoneById("Korea Standard Time");
                
                // UTC 시간을 KST로 변환
                DateTime kstTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, kstZone);
                
                // YYYYMMDDHHMMSS 형식으로 변환 (14자리)
                return kstTime.ToString("yyyyMMddHHmmss");
            }
            catch
            {
                // 시간대 정보 획득 실패 시 현재 시간 반환
                return DateTime.Now.ToString("yyyyMMddHHmmss");
            }
        }
    }

    /// <summary>
    /// BC QR 페이 처리 클래스
    /// EMV 표준 QR 코드를 파싱하여 결제 처리
    /// </summary>
    public class BCQRPay
    {
        /// <summary>
        /// QR 데이터 구조체
        /// </summary>
        public class QRData
        {
            public byte[] DFN = new byte[18];
            public byte[] AppLabel = new byte[18];
            public byte[] Track2 = new byte[20];
            public byte[] PAN = new byte[11];
            public byte[] CSN = new byte[2];

            public byte[] AIP = new byte[2];
            public byte[] IAD = new byte[33];
            public byte[] ARQC = new byte[8];
            public byte[] CID = new byte[4];
            public byte[] ATC = new byte[2];
            public byte[] UnpTableNum = new byte[4];
        }

        #region [카드 데이터 생성]
        /// <summary>
        /// 카드 데이터 생성
        /// </summary>
        /// <param name="qrData">QR 데이터</param>
        /// <param name="data">OUT:생성된 데이터</param>
        /// <param name="track2">OUT:파싱된 Track2</param>
        /// <returns></returns>
        public int MakeCardData(QRData qrData, out byte[] data, out string track2)
        {
            int nCount;
            int nLength = 0;
            int nLengthByte = 0;
            int nData = 0;
            byte[] temp;
            byte[] buf = new byte[1024];

            data = new byte[0];
            track2 = "";

            nCount = qrData.DFN[1] + 2;
            Buffer.BlockCopy(qrData.DFN, 0, buf, nData, nCount);
            nData += nCount;

            buf[nData++] = 0x03;
            buf[nData++] = 16;
            buf[nData++] = 0;

            buf[nData++] = qrData.CSN[0];

            //track2
            nCount = qrData.Track2[0];
            temp = new byte[nCount];
            Buffer.BlockCopy(qrData.Track2, 1, temp, 0, nCount);
            string track2_ = BytesToHexString(temp);
            track2_ = track2_.Split('D')[0];
            if (track2_.Length % 2 != 0)
            {
                track2_ = "0" + track2_;
            }
            temp = HexStringToBytes(track2_);
            nCount = temp.Length;
            buf[nData++] = (byte)nCount;
            Buffer.BlockCopy(temp, 0, buf, nData, temp.Length);
            nData += temp.Length;

            //track2_
            nCount = qrData.Track2[0];
            temp = new byte[nCount];
            Buffer.BlockCopy(qrData.Track2, 1, temp, 0, nCount);
            string track2_2 = BytesToHexString(temp);
            track2_2 = track2_2.Split('F')[0];

            track2 = track2_2.Replace("D", "=");

            if (track2_2.Length % 2 != 0)
            {
                track2_2 = "0" + track2_2;
            }

            temp = HexStringToBytes(track2_2);
            nCount = temp.Length;
            buf[nData++] = (byte)nCount;
            Buffer.BlockCopy(temp, 0, buf, nData, temp.Length);
            nData += temp.Length;

            nLengthByte = nData;
            nData++;

            //cid
            if (qrData.CID[0] != 0)
            {
                nCount = qrData.CID[2] + 3;
                Buffer.BlockCopy(qrData.CID, 0, buf, nData, nCount);
            }
            else
            {
                nCount = 4;
                Buffer.BlockCopy(new byte[] { 0x9F, 0x27, 0x01, 0x00 }, 0, buf, nData, nCount);
            }
            nLength += nCount;
            nData += nCount;


            //ATC
            nCount = 9;
            Buffer.BlockCopy(new byte[] { 0x9F, 0x03, 0x06, 0, 0, 0, 0, 0, 0 }, 0, buf, nData, nCount);
            nLength += nCount;
            nData += nCount;

            //IAD
            if (qrData.IAD[4] != 0)
            {
                if (qrData.IAD[4] + 1 > qrData.IAD.Length - 4)
                {
                    return -1;
                }
                nCount = 2;
                Buffer.BlockCopy(new byte[] { 0x9F, 0x34 }, 0, buf, nData, nCount);
                nLength += nCount;
                nData += nCount;
                nCount = qrData.IAD[4] + 1;
                Buffer.BlockCopy(qrData.IAD, 4, buf, nData, nCount);
            }
            else
            {
                nCount = 6;
                Buffer.BlockCopy(new byte[] { 0x9F, 0x34, 0x03, 0xA0, 0x00, 0x00 }, 0, buf, nData, nCount);
            }
            nLength += nCount;
            nData += nCount;

            //POS Entry Mode
            nCount = 4;
            Buffer.BlockCopy(new byte[] { 0x9F, 0x35, 0x01, 0x22 }, 0, buf, nData, nCount);
            nLength += nCount;
            nData += nCount;

            //POI Info
            nCount = 11;
            Buffer.BlockCopy(new byte[] { 0x9F, 0x1E, 0x08, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30 }, 0, buf, nData, nCount);
            nLength += nCount;
            nData += nCount;

            //Issuer Country
            nCount = 4;
            Buffer.BlockCopy(new byte[] { 0x9F, 0x53, 0x01, 0x52 }, 0, buf, nData, nCount);
            nLength += nCount;
            nData += nCount;


            //AID
            nCount = qrData.DFN[1] + 2;
            Buffer.BlockCopy(qrData.DFN, 0, buf, nData, nCount);
            nLength += nCount;
            nData += nCount;

            //INSTALLMENT
            nCount = 5;
            if (Compare(qrData.DFN, 2, new byte[] { 0xA0, 0x00, 0x00, 0x03, 0x33, 0x01 }, 6))
            {
                Buffer.BlockCopy(new byte[] { 0x9F, 0x09, 0x02, 0x00, 0x20 }, 0, buf, nData, nCount);
            }
            else if (Compare(qrData.DFN, 2, new byte[] { 0xD4, 0x10, 0x00, 0x00, 0x01, 0x40, 0x10 }, 7))
            {
                Buffer.BlockCopy(new byte[] { 0x9F, 0x09, 0x02, 0x01, 0x00 }, 0, buf, nData, nCount);
            }
            else
            {
                return -1;
            }
            nLength += nCount;
            nData += nCount;

            //Application Program Identifier(Ver.)
            nCount = 7;
            Buffer.BlockCopy(new byte[] { 0x9F, 0x41, 0x04, 0x00, 0x00, 0x00, 0x00 }, 0, buf, nData, nCount);
            nLength += nCount;
            nData += nCount;


            buf[nLengthByte] = (byte)nLength;

            nCount = 6;
            Buffer.BlockCopy(new byte[] { 0x05, 0x05, 0x00, 0x00, 0x20, 0x00 }, 0, buf, nData, nCount);
            nData += nCount;

            nCount = 8;
            Buffer.BlockCopy(qrData.ARQC, 0, buf, nData, nCount);
            nData += nCount;

            nCount = qrData.IAD[0] + 1;

            Buffer.BlockCopy(qrData.IAD, 0, buf, nData, nCount);
            nData += nCount;
            nCount = 2;
            Buffer.BlockCopy(qrData.AIP, 0, buf, nData, nCount);
            nData += nCount;
            nCount = 2;
            Buffer.BlockCopy(qrData.ATC, 0, buf, nData, nCount);
            nData += nCount;
            nCount = 4;
            if (Compare(qrData.UnpTableNum, 0, new byte[4], 4))
            {
                Buffer.BlockCopy(new byte[] { 0x12, 0x34, 0x56, 0x78 }, 0, buf, nData, nCount);
            }
            else
            {
                Buffer.BlockCopy(qrData.UnpTableNum, 0, buf, nData, nCount);
            }
            nData += nCount;
            nCount = 5;
            Buffer.BlockCopy(new byte[] { 0x00, 0x00, 0x00, 0x08, 0x00 }, 0, buf, nData, nCount);
            nData += nCount;
            nCount = 3;
            temp = HexStringToBytes(DateTime.Now.ToString("yyMMdd"));
            Buffer.BlockCopy(temp, 0, buf, nData, nCount);
            nData += nCount;
            buf[nData++] = 0x00;
            nCount = 3;
            Buffer.BlockCopy(new byte[] { 0xe0, 0xe8, 0xc0 }, 0, buf, nData, nCount);
            nData += nCount;
            nCount = 2;
            Buffer.BlockCopy(new byte[] { 0x07, 0x42 }, 0, buf, nData, nCount);
            nData += nCount;


            data = new byte[nData];
            Buffer.BlockCopy(buf, 0, data, 0, nData);

            return nData;
        }
        #endregion

        #region [QR 데이터 파싱]
        /// <summary>
        /// QR 코드를 파싱하여 QR 데이터 객체 목록을 반환
        /// </summary>
        /// <param name="qrCode">Base64로 인코딩된 QR 코드</param>
        /// <returns>파싱된 QR 데이터 목록</returns>
        public List<QRData> GetQRData(string qrCode)
        {
            int nCount;
            int nQPAY = -1;
            int nPos = 0;
            int nLength;
            int nV;
            int nI;
            List<QRData> list = new List<QRData>();

            byte[] buf;

            try
            {
                buf = Util.Base64ToBytes(qrCode);
            }
            catch
            {
                return list;
            }
            if (buf == null || buf.Length < 6)
                return list;

            if (buf[nPos++] != 0x85)
            {
                return list;
            }

            nCount = buf[nPos++];
            if (!Compare(buf, nPos, new byte[] { 0x43, 0x50, 0x56, 0x30, 0x31 }, nCount))
            {
                return list;
            }
            nPos += nCount;

            nLength = nCount + 2;

            try
            {
                while (nPos < buf.Length)
                {
                    if (buf[nPos] == 0x61)
                    {
                        nPos++;
                        nCount = buf[nPos++];
                        nLength += nCount + 2;
                        nQPAY++;
                        list.Add(new QRData());

                        while (nPos < nLength)
                        {
                            if (buf[nPos] == 0x4F)
                            {
                                //application identifier (AID,DF Name)
                                list[nQPAY].DFN[0] = 0x84;
                                nPos++;

                                list[nQPAY].DFN[1] = buf[nPos++];
                                nCount = list[nQPAY].DFN[1];

                                Buffer.BlockCopy(buf, nPos, list[nQPAY].DFN, 2, nCount);
                                nPos += nCount;
                            }
                            else if (buf[nPos] == 0x50)
                            {
                                nPos++;
                                nCount = buf[nPos++];
                                Buffer.BlockCopy(buf, nPos, list[nQPAY].AppLabel, 0, nCount);
                                nPos += nCount;
                            }
                            else if (buf[nPos] == 0x57)
                            {
                                nPos++;
                                list[nQPAY].Track2[0] = buf[nPos++];
                                nCount = list[nQPAY].Track2[0];
                                Buffer.BlockCopy(buf, nPos, list[nQPAY].Track2, 1, nCount);
                                nPos += nCount;
                            }
                            else if (buf[nPos] == 0x5A)
                            {
                                nPos++;
                                list[nQPAY].PAN[0] = buf[nPos++];
                                nCount = list[nQPAY].PAN[0];
                                Buffer.BlockCopy(buf, nPos, list[nQPAY].PAN, 1, nCount);
                                nPos += nCount;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x5f, 0x20 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x5f, 0x2d }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x5f, 0x50 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x9F, 0x08 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x9F, 0x19 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x9F, 0x24 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x9F, 0x25 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x5F, 0x34 }, 2))
                            {
                                nPos += 2;
                                nCount = buf[nPos++];
                                Buffer.BlockCopy(buf, nPos, list[nQPAY].CSN, 0, nCount);
                                nPos += nCount;
                            }
                            else if (Compare(buf, nPos, new byte[] { 0x9F, 0x60 }, 2))
                            {
                                nPos += 2;
                                nPos += buf[nPos] + 1;
                            }
                            else if (buf[nPos] == 0x63)
                            {
                                nPos++;
                                nV = buf[nPos++];
                                nI = nPos;
                                while (nPos - nI < nV)
                                {
                                    if (buf[nPos] == 0x82)
                                    {
                                        nPos++;
                                        nCount = buf[nPos++];
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].AIP, 0, nCount);
                                        nPos += nCount;
                                    }
                                    else if (Compare(buf, nPos, new byte[] { 0x9F, 0x10 }, 2))
                                    {
                                        nPos += 2;
                                        list[nQPAY].IAD[0] = buf[nPos++];
                                        nCount = list[nQPAY].IAD[0];
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].IAD, 1, nCount);
                                        nPos += nCount;
                                    }
                                    else if (Compare(buf, nPos, new byte[] { 0x9F, 0x26 }, 2))
                                    {
                                        nPos += 2;
                                        nCount = buf[nPos++];
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].ARQC, 0, nCount);
                                        nPos += nCount;
                                    }
                                    else if (Compare(buf, nPos, new byte[] { 0x9F, 0x27 }, 2))
                                    {
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].CID, 0, 2);
                                        nPos += 2;
                                        list[nQPAY].CID[2] = buf[nPos++];
                                        nCount = list[nQPAY].CID[2];
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].CID, 3, nCount);
                                        nPos += nCount;
                                    }
                                    else if (Compare(buf, nPos, new byte[] { 0x9F, 0x36 }, 2))
                                    {
                                        nPos += 2;
                                        nCount = buf[nPos++];
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].ATC, 0, nCount);
                                        nPos += nCount;
                                    }
                                    else if (Compare(buf, nPos, new byte[] { 0x9F, 0x37 }, 2))
                                    {
                                        nPos += 2;
                                        nCount = buf[nPos++];
                                        Buffer.BlockCopy(buf, nPos, list[nQPAY].UnpTableNum, 0, nCount);
                                        nPos += nCount;
                                    }
                                    else
                                    {
                                        nPos++;
                                    }
                                }
                            }
                            else
                            {
                                nPos++;
                            }
                        }
                    }
                    else if (buf[nPos] == 0x62)
                    {
                        nPos++;
                        nPos += buf[nPos] + 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                // TLV 길이가 QR 데이터 또는 필드 크기를 벗어나면 인식하지 않음
                return new List<QRData>();
            }
            catch (ArgumentException)
            {
                // TLV 길이가 QR 데이터 또는 필드 크기를 벗어나면 인식하지 않음
                return new List<QRData>();
            }

            return list;
        }
        #endregion

        #region [헬퍼 메서드]
        /// <summary>
        /// 바이트 배열 비교
        /// </summary>
        /// <param name="buf">비교할 바이트 배열</param>
        /// <param name="idx">시작 인덱스</param>
        /// <param name="buf2">비교 대상 바이트 배열</param>
        /// <param name="len">비교 길이</param>
        /// <returns>일치 여부</returns>
        private bool Compare(byte[] buf, int idx, byte[] buf2, int len)
        {
            if (buf == null || buf2 == null)
                return false;
            if (buf.Length < idx + len || buf2.Length < len)
                return false;
            
            for (int i = 0; i < len; i++)
            {
                if (buf[idx + i] != buf2[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 바이트 배열을 Hex 문자열로 변환
        /// </summary>
        /// <param name="data">변환할 바이트 배열</param>
        /// <returns>Hex 문자열</returns>
        private string BytesToHexString(byte[] data)
        {
            if (data == null || data.Length < 1)
            {
                return "";
            }

            StringBuilder stringBuilder = new StringBuilder(data.Length * 2);

            foreach (byte num in data)
            {
                stringBuilder.Append(Convert.ToString(num, 16).PadLeft(2, '0'));
            }

            return stringBuilder.ToString().ToUpper();
        }

        /// <summary>
        /// Hex 문자열을 바이트 배열로 변환
        /// </summary>
        /// <param name="s">Hex 문자열</param>
        /// <returns>바이트 배열</returns>
        private byte[] HexStringToBytes(string s)
        {
            // 1. 전처리 (입력 문자열 정리)
            s = s.Replace(" ", "");

            // 2. 유효성 검사 (빈 문자열, 홀수 길이 확인)
            if (s == "" || s.Length % 2 != 0)
            {
                return new byte[0];
            }
            
            // 3. 변환 수행
            byte[] result = new byte[s.Length / 2];

            for (int i = 0; i < s.Length; i += 2)
            {
                // 2글자씩 잘라서 변환 (16은 16진수 의미함)
                // 예: "1A" -> 26
                result[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            }

            return result;
        }
        #endregion
    }
}
