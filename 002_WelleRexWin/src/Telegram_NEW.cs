/*
 * Builds a request telegram in the NI layout. DefineFields lists the ordered wire fields, from a
 * start-of-text byte to an end-of-text byte and a four-character CRC, and the class holds the
 * values for them in plain properties backed by private fields. Setting TransType, PosEntryMode,
 * Reserved or UniqueNo reruns SetFieldEnable, which turns the transform-data and VanFiller fields
 * on or off from that shared private state. SignType switches the signature fields on or off
 * itself. Two static builders fill a Telegram_NI instead, one from fixed byte offsets of a raw
 * buffer and one from optional upper-case JSON keys, and both end by clearing the transform and
 * signature values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// Request telegram whose enable rules read the private fields directly. IsCat and TransType4
    /// only take effect when a setter that runs SetFieldEnable is called next, so set them before
    /// TransType, PosEntryMode, Reserved or UniqueNo.
    /// </summary>
    public class Telegram_NEW : Telegram
    {
        // 입력받는 프로퍼티(InputInfo) 응답받는 프로퍼티(ResponseInfo) TelegramNo TID
        bool _isCat = false;
        /// <summary>
        /// When true, SetFieldEnable disables both transform-data fields whatever the transaction
        /// type is. This setter re-evaluates nothing itself.
        /// </summary>
        public bool IsCat { get { return _isCat; } set { _isCat = value; } }

        string _extraAdmissionType = "";
        public string ExtraAdmissionType { get { return _extraAdmissionType; } set { _extraAdmissionType = value; } }

        /// <summary>
        /// Marks this telegram as a request in the NI layout for the base class.
        /// </summary>
        protected override TelegramType DefineType() { return TelegramType.Request; }
        protected override TelegramSort DefineFormat() { return TelegramSort.NI; }
        protected override List<TelegramField> DefineFields()
        {
            // Builds a new array on each call and wraps it in a new list. Entries run in wire
            // order: a start-of-text byte, a fixed "02" marker, the named data fields, then an
            // end-of-text byte and a four-character CRC. Named entries reuse this class's property
            // names, such as Merchant, CardNo and TaxFree. Most data fields default to null,
            // Software takes AppDefine.Software, and Reader takes a run of zeros.
            TelegramField[] aaa = {
                new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\u0002'),
                new TelegramField(1, "", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "02"),
                new TelegramField(2, 1, "TransType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, false), ""),
                new TelegramField(3, 2, "TransType3", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, false), ""),
                new TelegramField(4, 3, "TransType2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, false), ""),
                new TelegramField(5, 4, "Reserved", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), ""),
                new TelegramField(6, 5, "TransType4", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, false), " "),
                new TelegramField(7, 6, "Merchant", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), null),
                new TelegramField(8, 7, "TradeCode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, false), " "),
                new TelegramField(9, 8, "TerminalNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(10, false), ""),
                new TelegramField(10, 9, "Terminal", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(6, false), ""),
                new TelegramField(11, 10, "TelegramNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(6, false), null),
                new TelegramField(12, 11, "UniqueNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(12, false), null),
                new TelegramField(13, 12, "TotalAmount", TelegramFieldType.Number_NEW, new TelegramFieldLength(12, false), null),
                new TelegramField(14, 13, "Tips", TelegramFieldType.Number_NEW, new TelegramFieldLength(12, false), null),
                new TelegramField(15, 14, "Tax", TelegramFieldType.Number_NEW, new TelegramFieldLength(12, false), null),
                new TelegramField(16, 15, "SupplyAmount", TelegramFieldType.Number_NEW, new TelegramFieldLength(12, false), null),
                new TelegramField(17, 16, "TaxFree", TelegramFieldType.Number_NEW, new TelegramFieldLength(12, false), null),
                new TelegramField(18, 17, "Installment", TelegramFieldType.Number_NEW, new TelegramFieldLength(2, false), null),
                new TelegramField(19, 18, "OrgApprDate", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(6, false), null),
                new TelegramField(20, 19, "OrgApprNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(14, false), null),
                new TelegramField(21, 20, "VanTr", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(20, false), null),
                new TelegramField(22, 21, "PosEntryMode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, false), null),
                new TelegramField(23, 22, "FallbackCode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, false), null),
                new TelegramField(24, 23, "CardNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(30, true), null),
                new TelegramField(25, 24, "Encrypt", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, false), null),
                new TelegramField(26, 25, "Software", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, false), AppDefine.Software),
                new TelegramField(27, 26, "Reader", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, false), "0000000000000000"),
                new TelegramField(28, 27, "EncryptInfo", TelegramFieldType.Hex_NEW, new TelegramFieldLength(20, false), null),
                new TelegramField(29, 28, "TrackII", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(646, true), null),    // 646바이트 암호화된 HEX값 Track2 Hex값 >> 헥사로 변출해서 전송해야함
                new TelegramField(30, 29, "TransFormData", TelegramFieldType.Hex_NEW, new TelegramFieldLength(646, true), null),    // ISP/BC 데이터 및 SPECIAL ISP/BC, 원카드 LASER데이터 이며
                new TelegramField(31, 30, "WorkingKey", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, false), null),
                new TelegramField(32, 31, "Password", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, false), null),
                new TelegramField(33, 32, "SignType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, false), null),
                new TelegramField(34, 33, "SignWorkingKey", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, false), null),
                new TelegramField(35, 34, "SignData", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1600, true), null),
                new TelegramField(36, 35, "OilField", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(3, true), null),
                new TelegramField(37, 36 ,"DutyFreeType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null),			// 면세유종
                new TelegramField(38, 37, "OnCreditDate", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(8, true), null),			// 외상전표일자
                new TelegramField(39, 38, "Flux", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(10, true), null),				// 주유량
                new TelegramField(40, 39, "UnitPrice", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(10, true), null),			// 단가
                new TelegramField(41, 40, "OilCode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null),				// 유종코드
                new TelegramField(42, 41, "CashType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null),				// 현금 영수증 구분값
                new TelegramField(43, 42, "CashCancelType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null),		// 현금 영수증 거래 종류
                new TelegramField(44, 43, "SubmallType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(10, true), null),			// 서브 쇼핑몰 구분 코드
                new TelegramField(45, 44, "MemberField", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(30, true), null),
                new TelegramField(46, 45, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\u0003'),
                new TelegramField(47, 46, "", TelegramFieldType.CRC_NEW, new TelegramFieldLength(4, false), "")
            };
            // The order of the list is the order of the fields in the telegram.
            return new List<TelegramField>(aaa);
        }

        /// <summary>
        /// Backing state shared by the properties and by SetFieldEnable, which reads _transType,
        /// _posEntryMode, _reserved, _transType4, _uniqueNo and _isCat directly rather than through
        /// the properties.
        /// </summary>
        string _transType, _terminalNo, _merchant, _posEntryMode, _workingKey, _orgApprNo, _orgApprDate;
        string _userInfo, _memberId, _memberField,  _reserved, _norverixReserved, _signType, _signVersion, _signData;
        /// <summary>
        /// _vanFiller backs both VANTR and VanFiller, and _filler is separate from both.
        /// </summary>
        string _transType2, _transType3, _transType4, _filler, _vanFiller, _dccData, _uniqueNo, _cardNo, _encrypt, _software, _reader, _terminal, _fallbackCode, _tradeCode, _trackII, _renewalKeydate, _renewalEmvdate;
        string _telephone1, _telephone2, _oilFiled, _dutyFreeType, _onCreditDate, _flux, _unitPrice, _oilCode, _cashType, _cashCancelType, _submallType;
        int _telegramNo, _installment, _signWorkingKey;
        /// <summary>
        /// Amounts are held as double, with the whole currency value in each field.
        /// </summary>
        double _totalAmount, _tips, _tax, _supplyAmount;
        double _taxFree;
        byte[] _encryptInfo, _transFormData, _password;

        public string OrgApprDate { get { return _orgApprDate; } set { _orgApprDate = value; } } // 원승인일자
        public string OrgApprNo { get { return _orgApprNo; } set { _orgApprNo = value; } } // 원승인번호
        public byte[] Password { get { return _password; } set { _password = value; } } // 비밀번호
        public string WorkingKey { get { return _workingKey; } set { _workingKey = value; } } // 작업키(키값 인덱스 지정값) E00 or N06
        public string TrackII { get { return _trackII; } set { _trackII = value; } } // 트랙II
        /// <summary>
        /// Reruns SetFieldEnable because a PC transaction read with entry mode C or R enables the
        /// transform-data fields.
        /// </summary>
        public string PosEntryMode
        {
            get { return _posEntryMode; }
            set { _posEntryMode = value; SetFieldEnable(); }
        } // 단말기가 카드정보를 읽은 방식(S, K, M, C)
        public string Merchant { get { return _merchant; } set { _merchant = value; } } // 업체 코드
        public string TerminalNo { get { return _terminalNo; } set { _terminalNo = value; } } // 터미널 번호
        /// <summary>
        /// Every set reruns SetFieldEnable. IC, IP and MI enable transform data unless IsCat is
        /// true.
        /// </summary>
        public string TransType // 거래구분
        {
            get { return _transType; }
            // 거래구분 EX) BC, ICmd, MS, PC 
            set { _transType = value; SetFieldEnable(); }
        }
        public string TransType2 { get { return _transType2; } set { _transType2 = value; } } // 결제구분 M1, 선불카드 거래
        public string TransType3 { get { return _transType3; } set { _transType3 = value; } } // 전문구분 0200, 0420
        /// <summary>
        /// This setter does not rerun SetFieldEnable, so a value of "T" only changes the
        /// transform-data fields once one of the triggering setters runs.
        /// </summary>
        public string TransType4 { get { return _transType4; } set { _transType4 = value; } } // 승인, 부분취소, EMV 완료통보, 마스타 페이스 수신총건통보 사용
        /// <summary>
        /// Shares _vanFiller with VanFiller, so writing either one changes both.
        /// </summary>
        public string VANTR { get { return _vanFiller; } set { _vanFiller = value; } } // 기타관리 부분
        public string FallbackCode { get { return _fallbackCode; } set { _fallbackCode = value; } } // 폴백표시값(필수값은 아님)
        public string TradeCode { get { return _tradeCode; } set { _tradeCode = value; } } // 업종별 거래 코드
        public string SubmallType { get { return _submallType; } set { _submallType = value; } } // SubMall 서브쇼핑몰 구분 코드 

        public string NorverixReserved { get { return _norverixReserved; } set { _norverixReserved = value; } }  // NORVERIX 전용 예비
        /// <summary>
        /// Reruns SetFieldEnable, where exactly "LPAY" together with a PC or MS TransType enables
        /// the transform-data fields.
        /// </summary>
        public string Reserved
        {
            get { return _reserved; }
            set { _reserved = value; SetFieldEnable(); }
        } // 예비(특수 건)

        public string MemberField { get { return _memberField; } set { _memberField = value; } } // 업체사용영역
        public string MemberId { get { return _memberId; } set { _memberId = value; } } /* -- 업체ID 	--------- */
        public string UserInfo { get { return _userInfo; } set { _userInfo = value; } } // 사용자정보

        public string SignData { get { return _signData; } set { _signData = value; } } // 인증데이터 Hash (사인데이터)
        public string SignVersion { get { return _signVersion; } set { _signVersion = value; } } // 코드버전 E27F
        /// <summary>
        /// Only the exact value "S" enables the four signature-related names. Any other value, null
        /// included, disables them. This setter does its own switching and does not call
        /// SetFieldEnable.
        /// </summary>
        public string SignType
        {
            get { return _signType; }
            set
            {
                _signType = value;
                string[] f = { "SignWorkingKey", "SignVersion", "SignDataLen", "SignData" };
                if (_signType == "S")
                {
                    ChangeEnable(f, true);
                }
                else
                {
                    ChangeEnable(f, false);
                }
            }
        } // 카드이미지(사인) 암호화여부 flag :S(암호화) , N(미암호화)

        public string Terminal { get { return _terminal; } set { _terminal = value; } } // 단말기 정보
        public string RenewalKeyDate { get { return _renewalKeydate; } set { _renewalKeydate = value; } } // 키갱신 일자 REK! 명령수신시 사용	
        public string RenewalEmvDate { get { return _renewalEmvdate; } set { _renewalEmvdate = value; } } // EMV 버전 갱신일자 REV 명령 수신시 사용	

        public string TelePhone1 { get { return _telephone1; } set { _telephone1 = value; } } // 고객 연락처
        public string TelePhone2 { get { return _telephone2; } set { _telephone2 = value; } } // 고객 연락처
        public string OilField { get { return _oilFiled; } set { _oilFiled = value; } } // 유종 사용 영역
        public string DutyFreeType { get { return _dutyFreeType; } set { _dutyFreeType = value; } } // 면세유종
        public string OnCreditDate { get { return _onCreditDate; } set { _onCreditDate = value; } } // 외상전표일자
        public string Flux { get { return _flux; } set { _flux = value; } } // 주유량
        public string UnitPrice { get { return _unitPrice; } set { _unitPrice = value; } } // 단가
        public string OilCode { get { return _oilCode; } set { _oilCode = value; } } // 유종코드
        public string CashType { get { return _cashType; } set { _cashType = value; } } // 현금 영수증 
        public string CashCancelType { get { return _cashCancelType; } set { _cashCancelType = value; } }  // 현금영수증 거래종류 구분자

        public byte[] TransFormData { get { return _transFormData; } set { _transFormData = value; } } // ISP/BC 데이터 및 SPECIAL ISP/BC, 원카드 LASER데이터 이며
        public int SignWorkingKey { get { return _signWorkingKey; } set { _signWorkingKey = value; } }
        public double SupplyAmount { get { return _supplyAmount; } set { _supplyAmount = value; } } // 공급가액
        public double Tax { get { return _tax; } set { _tax = value; } } // 부가세(자급제)
        public double Tips { get { return _tips; } set { _tips = value; } } // 봉사료
        public double TotalAmount { get { return _totalAmount; } set { _totalAmount = value; } } // 승인금액(총금액)
        public int Installment { get { return _installment; } set { _installment = value; } } // 할부(개월)
        public int TelegramNo { get { return _telegramNo; } set { _telegramNo = value; } } /* 전문번호 */
        public byte[] EncryptInfo { get { return _encryptInfo; } set { _encryptInfo = value; } } // 암호화된 카드정보
        public string Reader { get { return _reader; } set { _reader = value; } } // 단말기종
        public string Software { get { return _software; } set { _software = value; } } // 소프트웨어
        public string Encrypt { get { return _encrypt; } set { _encrypt = value; } } // 암호화 여부
        public string CardNo { get { return _cardNo; } set { _cardNo = value; } } // 카드번호
        /// <summary>
        /// The getter can replace the stored value. The setter stores the raw value and reruns
        /// SetFieldEnable, which checks the stored value and not this replacement.
        /// </summary>
        public string UniqueNo
        {
            get
            {
                // Length > 1 makes sure Substring(0, 2) has two characters to take. For example,
                // TerminalNo "BK12345678" with a non-empty PosKey "X1" returns the run of spaces
                // followed by "KSX1". Any other terminal prefix returns _uniqueNo unchanged.
                if (TerminalNo.Length > 1 && AppDefine.PosKey != "")
                {
                    if (TerminalNo.Substring(0, 2) == "BK" || TerminalNo.Substring(0, 2) == "BT")
                    {
                        return "            KS" + AppDefine.PosKey;
                    }
                }
                return _uniqueNo;
            }
            set { _uniqueNo = value; SetFieldEnable(); }
        } // 상점거래고유번호
        public string DccData { get { return _dccData; } set { _dccData = value; } } // DCC COMPACT 데이터 정보
        public string Filler { get { return _filler; } set { _filler = value; } } // FILLER
        public string VanFiller { get { return _vanFiller; } set { _vanFiller = value; } } // 기타관리 부분
        public double TaxFree { get { return _taxFree; } set { _taxFree = value; } } // 면세금액

        /// <summary>
        /// Reads a raw buffer into a new Telegram_NI by fixed byte offset and length, starting at
        /// offset 5, so the first five bytes are not read. String fields go through
        /// Util.GetStringPosData, with the property's current value as the first argument. Numeric
        /// fields go through SafeParseInt or SafeParseDouble. The buffer must reach past offset
        /// 453, where the last read happens.
        /// </summary>
        public static Telegram_NI SetTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_NI resTel = new Telegram_NI();
            // Four transaction-type codes lie back to back: 5–6, 7–8, 9–12 and 13. TerminalNo then
            // takes 14–23 and Merchant 24–27.
            resTel.TransType = Util.GetStringPosData(resTel.TransType, _arrTelegram, 5, 2); // 거래구분

            resTel.TransType2 = Util.GetStringPosData(resTel.TransType2, _arrTelegram, 7, 2); // 결제구분
            resTel.TransType3 = Util.GetStringPosData(resTel.TransType3, _arrTelegram, 9, 4); // 전문구분 0200, 0420
            resTel.TransType4 = Util.GetStringPosData(resTel.TransType4, _arrTelegram, 13, 1); // 취소, 트레스업 구분
            resTel.TerminalNo = Util.GetStringPosData(resTel.TerminalNo, _arrTelegram, 14, 10); // 단말기번호
            resTel.Merchant = Util.GetStringPosData(resTel.Merchant, _arrTelegram, 24, 4); // 가맹업체코드
            // 전문일련번호
            resTel.TelegramNo = Util.SafeParseInt(_arrTelegram, 28, 12);
            resTel.PosEntryMode = Util.GetStringPosData(resTel.PosEntryMode, _arrTelegram, 40, 1); // 단말기 카드정보 읽은 방식  M : (Safe-M) ICreader
            resTel.UniqueNo = Util.GetStringPosData(resTel.UniqueNo, _arrTelegram, 41, 20); // 상점 고유번호.
            resTel.CardNo = Util.GetStringPosData(resTel.CardNo, _arrTelegram, 61, 20); // 카드번호
            resTel.Encrypt = Util.GetStringPosData(resTel.Encrypt, _arrTelegram, 81, 1); // 암호화 여부 플래그
            resTel.Software = Util.GetStringPosData(resTel.Software, _arrTelegram, 82, 16); // 단말기 S/W NAME
            resTel.Reader = Util.GetStringPosData(resTel.Reader, _arrTelegram, 98, 16); // 단말기 H/W NAME
            // EncryptInfo, TrackII and Password are copied as raw byte ranges instead of being
            // decoded into strings. EncryptInfo uses the encoding-aware variant.
            resTel.EncryptInfo = Util.ByteArrayToSubByteEncoding(_arrTelegram, 114, 40); // 암호화된 카드정보(키인 : PAN^YYMM 포맷) UTF8-특수문자가 삽입가능
            resTel.TrackII = Util.ByteArrayToSubByte(_arrTelegram, 154, 37); // 트랙2 정보(마그네틱)
            resTel.Installment = Util.SafeParseInt(_arrTelegram, 192, 2); // 할부개월
            // The five amounts are 12-byte fields at 194, 206, 218, 230 and 242, each 12 past the
            // previous one. The last ends just before WorkingKey at 254.
            resTel.TotalAmount = Util.SafeParseDouble(_arrTelegram, 194, 12); // 승인금액(총금액)
            resTel.Tips = Util.SafeParseDouble(_arrTelegram, 206, 12); // 봉사료
            resTel.Tax = Util.SafeParseDouble(_arrTelegram, 218, 12); // 부가세(자급제)
            resTel.SupplyAmount = Util.SafeParseDouble(_arrTelegram, 230, 12); // 공급가액
            resTel.TaxFree = Util.SafeParseDouble(_arrTelegram, 242, 12); // 면세금액
            resTel.WorkingKey = Util.GetStringPosData(resTel.WorkingKey, _arrTelegram, 254, 2); // 작업키(키값 인덱스 지정값)
            resTel.Password = Util.ByteArrayToSubByte(_arrTelegram, 256, 16); // 카드비밀번호 (결제비밀번호 사용시 :UTF8포맷 특수문자가 삽입)
            resTel.OrgApprNo = Util.GetStringPosData(resTel.OrgApprNo, _arrTelegram, 272, 12); // 원승인번호
            resTel.OrgApprDate = Util.GetStringPosData(resTel.OrgApprDate, _arrTelegram, 284, 6); // 원승인일자
            resTel.UserInfo = Util.GetStringPosData(resTel.UserInfo, _arrTelegram, 290, 13); // 사용자정보
            resTel.MemberId = Util.GetStringPosData(resTel.MemberId, _arrTelegram, 303, 2); /*  업체 ID (4 SPACE) */
            resTel.MemberField = Util.GetStringPosData(resTel.MemberField, _arrTelegram, 305, 30); // 업체 사용영역
            resTel.Reserved = Util.GetStringPosData(resTel.Reserved, _arrTelegram, 335, 4); // 예비(특수건)
            resTel.NorverixReserved = Util.GetStringPosData(resTel.NorverixReserved, _arrTelegram, 339, 20); // NORVERIX 전용 예비
            // DongleType, Medium, CommAgency and CreditType are one byte each at 359 to 362.
            resTel.DongleType = Util.GetStringPosData(resTel.DongleType, _arrTelegram, 359, 1);
            resTel.Medium = Util.GetStringPosData(resTel.Medium, _arrTelegram, 360, 1);
            resTel.CommAgency = Util.GetStringPosData(resTel.CommAgency, _arrTelegram, 361, 1);
            resTel.CreditType = Util.GetStringPosData(resTel.CreditType, _arrTelegram, 362, 1); // 신용카드 종류 S:신용 D:체크
            resTel.Filler = Util.GetStringPosData(resTel.Filler, _arrTelegram, 363, 30); // FILLER(가맹사용분)
            resTel.DccData = Util.GetStringPosData(resTel.DccData, _arrTelegram, 393, 60); // 트랜잭션 처리옵션 데이터
            resTel.VanFiller = Util.GetStringPosData(resTel.VanFiller, _arrTelegram, 453, 0); // 기타 관리 부분
            // Transform and signature values are not taken from the buffer. They are set to null,
            // empty or zero here, and only SignType is read.
            resTel.TransFormData = null;
            resTel.SignData = String.Empty;
            resTel.SignType = Util.GetStringPosData(resTel.SignType, _arrTelegram, 453, 1); // 플래그S : 암호화 flag
            resTel.SignWorkingKey = 0;
            resTel.SignVersion = String.Empty;
            return resTel;
        }
        /// <summary>
        /// Fills a new Telegram_NI from the root object of a JSON document. Every key is optional,
        /// and a missing key leaves that property as Telegram_NI starts it. The expected value kind
        /// is fixed per key: most keys use GetString, TELEGRAMNO uses GetInt32, and SERVICEAMT and
        /// TAXFREEAMT use GetDouble, so a key holding the other JSON kind throws.
        /// </summary>
        public static Telegram_NI SetTelegramField_Json(System.Text.Json.JsonDocument doc)
        {
            // Supply and tax from CalcTax. Both stay 0 when VAT is present, so SupplyAmount ends
            // up 0 if SUPPLYAMT is then missing.
            double allSupply = 0;
            double allTax = 0;
            var root = doc.RootElement;
            Telegram_NI resTel = new Telegram_NI();
            if (root.TryGetProperty("TRADEFLAG", out var el_tradeflag))
                resTel.TransType = el_tradeflag.GetString();
            if (root.TryGetProperty("CLASSFLAG", out var el_classflag))
                resTel.TransType2 = el_classflag.GetString();
            if (root.TryGetProperty("TELEGRAMFLAG", out var el_telegramflag))
                resTel.TransType3 = el_telegramflag.GetString(); // 전문구분 0200, 0420
            if (root.TryGetProperty("TRADETYPE", out var el_tratetype))
                resTel.TransType4 = el_tratetype.GetString(); // 취소, 트레스업 구분
            if (root.TryGetProperty("TERMID", out var el_termid))
                resTel.TerminalNo = el_termid.GetString(); // 단말기번호
            if (root.TryGetProperty("COMPANYINFO", out var el_companyinfo))
                resTel.Merchant = el_companyinfo.GetString(); // 가맹업체코드
            if (root.TryGetProperty("TELEGRAMNO", out var el_telegramno))
                resTel.TelegramNo = el_telegramno.GetInt32(); // 전체일련번호
            if (root.TryGetProperty("POSENTRYMODE", out var el_posentrymode))
                resTel.PosEntryMode = el_posentrymode.GetString(); // 단말기 카드정보 읽은 방식  M : (Safe-M) ICreader
            if (root.TryGetProperty("TRADEUNIQUENO", out var el_tradeuniqueno))
                resTel.UniqueNo = el_tradeuniqueno.GetString();//상점 거래 고유 번호
            if (root.TryGetProperty("NOENCCARD", out var el_noenccard))
                resTel.CardNo = el_noenccard.GetString(); // 카드번호
            if (root.TryGetProperty("ENCFLAG", out var el_encflag))
                resTel.Encrypt = el_encflag.GetString(); // 암호화 여부 플래그
            if (root.TryGetProperty("SWMODELNO", out var el_swmodelno))
                resTel.Software = el_swmodelno.GetString(); // 단말기 S/W NAME
            if (root.TryGetProperty("HWMODELNO", out var el_hwmodelno))
                resTel.Reader = el_hwmodelno.GetString();
            if (root.TryGetProperty("ENCINFO", out var el_encinfo))
                resTel.EncryptInfo = KsEnc.GetBytes(el_encinfo.GetString());
            if (root.TryGetProperty("TRACK2", out var el_track2))
                resTel.TrackII = KsEnc.GetBytes(el_track2.GetString());
            // MONTHS, AMT, VAT, SUPPLYAMT and SIGNKEYINDEX must be JSON strings that parse as
            // numbers, for example "AMT": "1000". A bare JSON number throws in GetString, and
            // non-numeric text throws in Parse.
            if (root.TryGetProperty("MONTHS", out var el_months))
                resTel.Installment = int.Parse(el_months.GetString());
            if (root.TryGetProperty("AMT", out var el_amt))
                resTel.TotalAmount = double.Parse(el_amt.GetString());
            if (root.TryGetProperty("SERVICEAMT", out var el_serviceamt))
                resTel.Tips = el_serviceamt.GetDouble();
            // AMT has to be read before this point because the fallback tax is computed from
            // TotalAmount.
            if (root.TryGetProperty("VAT", out var el_vat))
                resTel.Tax = double.Parse(el_vat.GetString());
            else
            {
                // Without VAT, the tax comes from UtilApp.CalcTax using the configured VanVatType.
                // A zero tax makes the whole total the supply: AMT "1000" with a zero tax gives a
                // SupplyAmount of 1000 below, unless SUPPLYAMT is present.
                resTel.Tax = UtilApp.CalcTax(resTel.TotalAmount, SelmelorConfig.Instance.VanVatType, out allSupply, out allTax);
                if (resTel.Tax == 0)
                    allSupply = resTel.TotalAmount;
            }
            // A given SUPPLYAMT takes precedence over the computed split.
            if (root.TryGetProperty("SUPPLYAMT", out var el_supplyamt))
                resTel.SupplyAmount = double.Parse(el_supplyamt.GetString()); // 공급가액
            else
            {
                resTel.SupplyAmount = allSupply;
            }
            if (root.TryGetProperty("TAXFREEAMT", out var el_taxfreeamt))
                resTel.TaxFree = el_taxfreeamt.GetDouble();
            if (root.TryGetProperty("WORKINGKEYINDEX", out var el_workingkeyindex))
                resTel.WorkingKey = el_workingkeyindex.GetString();//작업키(키값 인덱스 지정값)
            if (root.TryGetProperty("PWD", out var el_pwd))
                resTel.Password = KsEnc.GetBytes(el_pwd.GetString());//카드비밀번호 (결제비밀번호 사용시 :UTF8포맷 특수문자가 삽입)
            if (root.TryGetProperty("APPROVALNO", out var el_approvno))
                resTel.OrgApprNo = el_approvno.GetString();//원승인번호
            if (root.TryGetProperty("TRADETIME", out var el_tradetime))
                resTel.OrgApprDate = el_tradetime.GetString();//원승인일자
            if (root.TryGetProperty("USERINFO", out var el_userinfo))
                resTel.UserInfo = el_userinfo.GetString();//사용자정보
            if (root.TryGetProperty("MERCHANTID", out var el_merchantid))
                resTel.MemberId = el_merchantid.GetString();// 업체 ID (4 SPACE)
            if (root.TryGetProperty("MERCHANTFILLER", out var el_merchantfiller))
                resTel.MemberField = el_merchantfiller.GetString(); // 업체 사용영역 
            if (root.TryGetProperty("RESERVED", out var el_reserved))
                resTel.Reserved = el_reserved.GetString(); // 예비(특수건)
            if (root.TryGetProperty("KSNETRESERVED", out var el_ksnetreserved))
                resTel.NorverixReserved = el_ksnetreserved.GetString();// NORVERIX 전용 예비 
            // DONGLETYPE, MOBILETYPE, MOBILEISSUER and CARDTYPE map onto DongleType, Medium,
            // CommAgency and CreditType.
            if (root.TryGetProperty("DONGLETYPE", out var el_dongletype))
                resTel.DongleType = el_dongletype.GetString();
            if (root.TryGetProperty("MOBILETYPE", out var el_mobiletype))
                resTel.Medium = el_mobiletype.GetString();
            if (root.TryGetProperty("MOBILEISSUER", out var el_mobileissuer))
                resTel.CommAgency = el_mobileissuer.GetString();
            if (root.TryGetProperty("CARDTYPE", out var el_cardtype))
                resTel.CreditType = el_cardtype.GetString(); // 신용카드 종류 S:신용 D:체크
            if (root.TryGetProperty("FILLER", out var el_filler))
                resTel.Filler = el_filler.GetString(); // FILLER(가맹사용분)			
            if (root.TryGetProperty("DCCDATA", out var el_dccdata))
                resTel.DccData = el_dccdata.GetString(); // 트랜잭션 처리옵션 데이터
            if (root.TryGetProperty("TRANSOPTIONDATA", out var el_transoptiondata))
                resTel.TransFormData = KsEnc.GetBytes(el_transoptiondata.GetString());
            // SignType is the one signature value from JSON that survives into the result.
            if (root.TryGetProperty("SIGNFLAG", out var el_signflag))
                resTel.SignType = el_signflag.GetString(); // 플래그S : 암호화 flag
            if (root.TryGetProperty("SIGNKEYINDEX", out var el_signkeyindex))
                resTel.SignWorkingKey = int.Parse(el_signkeyindex.GetString());
            if (root.TryGetProperty("CODEVER", out var el_codever))
                resTel.SignVersion = el_codever.GetString();
            if (root.TryGetProperty("SIGNDATA", out var el_signdata))
                resTel.SignData = el_signdata.GetString();
            // These four are overwritten after all keys are read, so TRANSOPTIONDATA, SIGNDATA,
            // SIGNKEYINDEX and CODEVER never reach the result. SIGNKEYINDEX is still parsed above
            // and can throw.
            resTel.TransFormData = null;
            resTel.SignData = String.Empty;
            resTel.SignWorkingKey = 0;
            resTel.SignVersion = String.Empty;
            return resTel;
        }

        /// <summary>
        /// Decides which optional fields go out, first the transform-data pair and then VanFiller,
        /// using only the private state. The result reflects whatever IsCat, TransType4 and the
        /// other fields hold at the latest triggering setter call.
        /// </summary>
        void SetFieldEnable()
        {
            string[] a = { "TransFormDataLen", "TransFormData" };
            if (_isCat)
            {
                ChangeEnable(a, false);
            }
            else
            {
                // IC, IP and MI enable both fields whatever the entry mode or Reserved value.
                if (_transType == "IC" || _transType == "IP" || _transType == "MI")
                {
                    ChangeEnable(a, true);
                }
                else if ((_transType == "PC" && (_posEntryMode == "C" || _posEntryMode == "R")) || ((_transType == "PC" || _transType == "MS") && _reserved == "LPAY"))
                {
                    // Reached for PC read with entry mode C or R, or for PC or MS with Reserved
                    // exactly "LPAY". MS with entry mode C but no LPAY, for example, falls through
                    // to the checks below.
                    ChangeEnable(a, true);
                }
                else if (_transType4 == "T")        // 트레스업( 카드정보 전송)
                {
                    // TransType4 "T" only counts when none of the type rules above matched. The
                    // length field is dropped and the data field is enabled with a length of 150
                    // instead of 646.
                    ChangeEnable(new string[] { "TransFormDataLen" }, false);
                    ChangeEnable(new string[] { "TransFormData" }, true);
                    // No branch in this method sets the length back, so a later call that takes
                    // another branch keeps 150.
                    ChangeLength("TransFormData", new TelegramFieldLength(150, false));
                }
                else        // 그 외
                {
                    ChangeEnable(a, false);
                }
            }
            // VanFiller is decided separately from the transform-data fields, from the stored
            // unique number alone.
            a = new string[] { "VanFiller" };
            // Null is written back to the field as empty, so the stored value changes on the first
            // call.
            if (_uniqueNo == null)
                _uniqueNo = "";
            // Reads the stored field and not the UniqueNo property, so the getter's BK/BT
            // replacement is never checked here. Trailing spaces are trimmed before the length
            // test.
            string tUniNo = _uniqueNo.TrimEnd();
            bool dsresult = false;
            // Length over 16 keeps Substring(12, 5) inside the string, because 12 + 5 = 17
            // characters are needed. Any twelve characters followed by "DSCAN" at indexes 12 to 16
            // enable VanFiller, and every other value disables it.
            if (tUniNo.Length > 16)
            {
                if (tUniNo.Substring(12, 5) == "DSCAN")
                    dsresult = true;
            }
            ChangeEnable(a, dsresult);
        }
    }
}
