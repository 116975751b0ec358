/*
 * Models the CP request telegram: a fixed-width layout of 32 entries and the properties that hold
 * its values. DefineType marks it as a Request and DefineFormat returns TelegramSort.Wechat.
 * DefineFields lists the entries, framed by a length entry, STX, a 0x1C separator after TrackII,
 * ETX and a carriage return. SetTelegramField_Byte goes the other way: it slices a received byte
 * array at fixed offsets that match those declared lengths. When automatic VAT is configured in
 * SelmelorConfig, it then replaces the parsed Tax and SupplyAmount with computed values.
 */
using System;
using System.Collections.Generic;


namespace WelleRex
{
    /// <summary>
    /// CP 승인 요청 전문
    /// </summary>
    public class Telegram_CP : Telegram
    {
        private string _transType;				    //거래구분	2
        private string _terminalNo;				    //단말기ID	10
        private string _merchant;				    //가맹점식별번호	4
        /// <summary>
        /// Stored as an int but read from and declared as a 12-byte Number entry at index 5.
        /// </summary>
        private int _telegramNo;				    //전문일련번호	12
        private string _posEntryMode;		    	//POSEntryMode	1
        /// <summary>
        /// Declared as a 2-byte entry at index 14 with default "AA", and read from offset 110.
        /// </summary>
        private string _workingKey;				    //WorkingKeyIndex	2
        private string _orgApprNo;			        //원승인번호	12
        private string _orgApprDate;			    // 원거래일자 6
        private string _userInfo;				    //고객정보	13
        private string _memberId;				    //가맹점관리부호	2
        private string _memberField;			    	//가맹점관리필드 31
        private string _pointCategory;                 // 포인트사용구분 4
        private string _reserved;			             //예약필드 5
        private string _norverixReserved;				    //Norverix 예약 필(Bxx)	20
        private string _dongleType;                     // 동글타입
        /// <summary>
        /// TotalAmount, PartCancelAmount, Tax and SupplyAmount are doubles. They are parsed from
        /// four consecutive 9-byte Number2 entries.
        /// </summary>
        private double _totalAmount;			        //총거래금액	9
        private double _tips;					        //봉사료	9
        private double _tax;					        //부가세	9
        private double _supplyAmount;			        //공급가액	9
        private string _medium;                      //매체구분
        /// <summary>
        /// CommAgency, Medium, CreditType and DongleType are each single-byte entries, at indices
        /// 25, 24, 26 and 23.
        /// </summary>
        private string _commAgency;                  //1=NORVERIX 2=KICC 3=NICE
        private string _creditType;                  //1:카드사오류 2:원천사오류
        private double _partCancelAmount;            //취소금액

        private string _checkCategory;				// 체크구분

        /// <summary>
        /// Raw bytes taken as 37 bytes from offset 34. The layout declares them as a Byte64 entry
        /// of length 37 with a null default.
        /// </summary>
        private byte[] _trackII;				    //TEST CARD No(전자서명 Data Length)	100	

        /// <summary>
        /// Raw 16 bytes from offset 112, declared as the Byte64 entry at index 15.
        /// </summary>
        private byte[] _password;				    //인터넷 결재 비밀번호	16

        /// <summary>
        /// The longest entry: 200 bytes at index 29, read from offset 221.
        /// </summary>
        private string _cpsInfo;                     //CPS 암호화 정보

        /// <summary>
        /// 해당 전문의 타입을 정의한다.
        /// </summary>
        /// <returns></returns>
        protected override TelegramType DefineType()
        {
            // Marks this telegram as a request. Telegram_AP_Res returns Response here.
            return TelegramType.Request;
        }

        /// <summary>
        /// 해당전문의 각 항목의 이름과 속성을 정의한다..
        /// </summary>
        protected override TelegramSort DefineFormat()
        {
            // Tells the base class that this layout is TelegramSort.Wechat.
            return TelegramSort.Wechat;
        }

        protected override List<TelegramField> DefineFields()
        {
            // The declared lengths give the offsets that SetTelegramField_Byte uses. A 4-byte
            // length entry plus a 1-byte STX puts TransType at 5. Summing on, the 0x1C separator
            // sits at 71, CheckCategory at 72, CpsInfo at 221, ETX at 421 and the carriage return
            // at 422, for 423 bytes in all. PosEntryMode defaults to "S", WorkingKey to "AA" and
            // DongleType to "N". The unnamed one-byte entries 27 and 28 default to "N" and have no
            // property.
            return new List<TelegramField>(){
                         new TelegramField(0,""	    , TelegramFieldType.Length_All ,new TelegramFieldLength(4, false),	(Object)0),
                         new TelegramField(1,""	    , TelegramFieldType.Protocol,  new TelegramFieldLength(1, false),	    (Object)'\x02'),
				         new TelegramField(2,"TransType"   ,  TelegramFieldType.Charactor, new TelegramFieldLength(2, false),	    (Object)""),
                         new TelegramField(3,"TerminalNo"  ,  TelegramFieldType.Charactor, new TelegramFieldLength(10, false),	(Object)""),
				         new TelegramField(4,"Merchant"    ,  TelegramFieldType.Charactor, new TelegramFieldLength(4, false),	    (Object)""),
				         new TelegramField(5,"TelegramNo"  ,  TelegramFieldType.Number,	new TelegramFieldLength(12, false),	    (Object)0),
				         new TelegramField(6,"PosEntryMode",  TelegramFieldType.Charactor, new TelegramFieldLength(1, false),	    (Object)"S"),
                         new TelegramField(7,"TrackII"     ,	 TelegramFieldType.Byte64,    new TelegramFieldLength(37, false),	(Object)null),
				         new TelegramField(8,""	        ,TelegramFieldType.Protocol,    new TelegramFieldLength(1, false),	(Object)'\x1c'),
                         new TelegramField(9,"CheckCategory"   ,	TelegramFieldType.Charactor, new TelegramFieldLength(2, false),	(Object)""),
                         new TelegramField(10,"TotalAmount"	    ,  TelegramFieldType.Number2,	new TelegramFieldLength(9, false),	(Object)0),
                         new TelegramField(11,"PartCancelAmount"    ,  TelegramFieldType.Number2,	new TelegramFieldLength(9, false),	(Object)0),
                         new TelegramField(12,"Tax"		        ,  TelegramFieldType.Number2,	new TelegramFieldLength(9, false),	(Object)0),
                         new TelegramField(13,"SupplyAmount"        ,TelegramFieldType.Number2,	new TelegramFieldLength(9, false),	(Object)0),
                         new TelegramField(14,"WorkingKey"	    ,  TelegramFieldType.Charactor,	new TelegramFieldLength(2, false),	(Object)"AA"),
                         new TelegramField(15,"Password"            ,TelegramFieldType.Byte64,    new TelegramFieldLength(16, false),  (Object)null),
				         new TelegramField(16,"OrgApprNo"	    ,	TelegramFieldType.Charactor,  new TelegramFieldLength(12, false), (Object)""),
                         new TelegramField(17,"OrgApprDate"		    ,TelegramFieldType.Charactor, new TelegramFieldLength(6, false), (Object)""),
                         new TelegramField(18,"UserInfo"	        ,	TelegramFieldType.Charactor,  new TelegramFieldLength(13, false), (Object)""),
                         new TelegramField(19,"MemberId"		    ,TelegramFieldType.Charactor, new TelegramFieldLength(2, false), (Object)""),
				         new TelegramField(20,"MemberField"	,	TelegramFieldType.Charactor,  new TelegramFieldLength(30, false),	(Object)""),
                         new TelegramField(21,"PointCategory",TelegramFieldType.Charactor,new TelegramFieldLength(4, false),(Object)""),
				         new TelegramField(22,"NorverixReserved"     ,TelegramFieldType.Charactor,	new TelegramFieldLength(20, false),	(Object)""),
                         new TelegramField(23,"DongleType"      ,   TelegramFieldType.Charactor, new TelegramFieldLength(1, false),(Object)"N"),
                         new TelegramField(24,"Medium"          ,  TelegramFieldType.Charactor, new TelegramFieldLength(1, false),(Object)""),
				         new TelegramField(25,"CommAgency"      ,  TelegramFieldType.Charactor, new TelegramFieldLength(1, false),(Object)""),
				         new TelegramField(26,"CreditType"		,TelegramFieldType.Charactor,    new TelegramFieldLength(1, false),(Object)""),

                         new TelegramField(27,""		        ,TelegramFieldType.Charactor,	new TelegramFieldLength(1, false),	(Object)"N"),	//카드중복할인 
                         new TelegramField(28,""		        ,TelegramFieldType.Charactor,	new TelegramFieldLength(1, false),	(Object)"N"),//사이버사이드영역 예비4
                         
                         new TelegramField(29,"CpsInfo"		        ,TelegramFieldType.Charactor,	new TelegramFieldLength(200, false),	(Object)""),//CPS 암호화

                         new TelegramField(30,""		        ,TelegramFieldType.Protocol,	new TelegramFieldLength(1, false),	(Object)'\x03'),
                         new TelegramField(31,""		        ,TelegramFieldType.Protocol,	new TelegramFieldLength(1, false),	(Object)'\r')		
			};
        }

        /// <summary>
        /// Six characters at index 17, read from offset 140, just after the 12-byte OrgApprNo.
        /// </summary>
        public string OrgApprDate
        {
            get { return _orgApprDate; }
            set { _orgApprDate = value; }
        }

        public string OrgApprNo
        {
            get { return _orgApprNo; }
            set { _orgApprNo = value; }
        }

        public byte[] Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// WorkingKeyIndex
        /// </summary>
        public string WorkingKey
        {
            get { return _workingKey; }
            set { _workingKey = value; }
        }

        /// <summary>
        /// Track II
        /// </summary>
        public byte[] TrackII
        {
            get { return _trackII; }
            set { _trackII = value; }
        }

        /// <summary>
        /// CPS 암호화 정보
        /// </summary>
        public string CpsInfo
        {
            get { return _cpsInfo; }
            set { _cpsInfo = value; }
        }


        /// <summary>
        /// POSEntryMode
        /// 값 중 K인경우 길이 32 BYTE 전문 유효체크를 하지 않음.
        /// </summary>
        public string PosEntryMode
        {
            get { return _posEntryMode; }
            set { _posEntryMode = value; }
        }

        /// <summary>
        /// 체크구분 값 중 IC, FA인경우  TrackII 값이 없어 길이체크를 하지 않음.
        /// </summary>
        public string CheckCategory
        {
            get { return _checkCategory; }
            set { _checkCategory = value; }
        }

        /// <summary>
        /// 포인트사용구분
        /// </summary>
        public string PointCategory
        {
            get { return _pointCategory; }
            set { _pointCategory = value; }
        }

        /// <summary>
        /// 가맹점식별번호
        /// </summary>
        public string Merchant
        {
            get { return _merchant; }
            set { _merchant = value; }
        }

        /// <summary>
        /// 단말기ID
        /// </summary>
        public string TerminalNo
        {
            get { return _terminalNo; }
            set { _terminalNo = value; }
        }

        /// <summary>
        /// 거래구분
        /// </summary>
        public string TransType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        /// <summary>
        /// 통신사 코드(SKT/KTF/LGT/기타)
        /// </summary>
        public string CreditType
        {
            get { return _creditType; }
            set { _creditType = value; }
        }

        /// <summary>
        /// 통신사 사업자코드
        /// </summary>
        public string CommAgency
        {
            get { return _commAgency; }
            set { _commAgency = value; }
        }

        /// <summary>
        /// 매체구분
        /// </summary>
        public string Medium
        {
            get { return _medium; }
            set { _medium = value; }
        }

        /// <summary>
        /// 개인정보동의 타입
        /// </summary>
        public string DongleType
        {
            get { return _dongleType; }
            set { _dongleType = value; }
        }
            
        /// <summary>
        /// NORVERIX 예약
        /// </summary>
        public string NorverixReserved
        {
            get { return _norverixReserved; }
            set { _norverixReserved = value; }
        }

        /// <summary>
        /// 예약필드
        /// </summary>
        public string Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }

        /// <summary>
        /// 가맹점관리필드
        /// </summary>
        public string MemberField
        {
            get { return _memberField; }
            set { _memberField = value; }
        }


        /// <summary>
        /// 가맹점 관리부호
        /// </summary>
        public string MemberId
        {
            get { return _memberId; }
            set { _memberId = value; }
        }

        /// <summary>
        /// 고객정보
        /// </summary>
        public string UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }


        /// <summary>
        /// 공급금액
        /// (총거래금액 - 비과세 - 봉사료 - 부가세)
        /// 과세 상품의 금액
        /// 공급금액의 10%가 부가세가 된다.
        /// </summary>
        public double SupplyAmount
        {
            get { return _supplyAmount; }
            set { _supplyAmount = value; }
        }

        /// <summary>
        /// 부가세
        /// 총 거래 금액(미화 포함) = 공급금액 + 부가세 + 봉사료
        ///  1. 총거래금액이 과세인경우 
        ///     총거래금액 -  부가세 - 봉사료 = 비과세(면세상품이 없는 경우 비과세는 필수가 아님) + 과세
        ///     부가세 = 과세금액 X 0.1을 하면 된다.
        ///  2. 총거래 금액이 면세인경우는 부가세, 봉사료는 “0”이 되며 비과세도 강제적으로 총거래금액이 된다. 단만 차후 전송 시 과세 입력이 가능하다.
        ///     총거래금액 -면세 = 비과세 가된다.(과세 상품이 없으면 비과세는 필수가 아님)
        /// 3. 과세부가세와 관련하여 포인트 금액은 둘다 필수사항이 아니다. 필수가 아니라는 의미는 거래를 요청하는 쪽에서 자동 계산해도 되고(권장), 사용하는 쪽에서(POS등) 하는 방법이 있다. 이경우 User 화면에서 자동으로 처리할 수 있도록 처리해야 한다.
        /// </summary>
        public double Tax
        {
            get { return _tax; }
            set { _tax = value; }
        }

        /// <summary>
        /// 봉사료
        /// </summary>
        public double Tips
        {
            get { return _tips; }
            set { _tips = value; }
        }

        /// <summary>
        /// 전문 총거래금액
        /// 실거래(승인)에서 승인 된 금액
        /// (승인요 총거래금액 = 공급가액+부가세+봉사료+포인트)
        /// </summary>
        public double TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        /// <summary>
        /// 부분취소금액 : 승인 일 경우 “0” AP_REQ_21 , 12, 15인경우 “0”
        /// 부분 취소 일 경우 12, 15인경우 취소금액 입력
        /// </summary>
        public double PartCancelAmount
        {
            get { return _partCancelAmount; }
            set { _partCancelAmount = value; }
        }

        /// <summary>
        /// 거래고유번호
        /// </summary>
        public int TelegramNo
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }

        /// <summary>
        /// Parses a raw request into a new Telegram_CP by hard-coded offsets rather than through
        /// DefineFields. The numbers here therefore have to be kept in step with the declared
        /// lengths above. The new modifier hides an inherited static member of the same name, so a
        /// call through Telegram does not reach this one. Text goes through Util.GetStringPosData,
        /// numbers through SafeParseInt and SafeParseDouble, and TrackII and Password through
        /// ByteArrayToSubByte.
        /// </summary>
        public static new Telegram_CP SetTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_CP telegram = new Telegram_CP();

            // The first argument is the property's current value, which is null on a freshly
            // created object. Offset 5 skips the 4-byte length entry and the STX byte.
            telegram.TransType = Util.GetStringPosData(telegram.TransType, _arrTelegram, 5, 2);
            telegram.TerminalNo = Util.GetStringPosData(telegram.TerminalNo, _arrTelegram, 7, 10);
            telegram.Merchant = Util.GetStringPosData(telegram.Merchant, _arrTelegram, 17, 4);
            // TelegramNo comes from the 12 bytes at offset 21, right after TerminalNo (7 to 16)
            // and Merchant (17 to 20).
            telegram.TelegramNo = Util.SafeParseInt(_arrTelegram, 21, 12);

            // PosEntryMode is the single byte at offset 33.
            telegram.PosEntryMode = Util.GetStringPosData(telegram.PosEntryMode, _arrTelegram, 33, 1);
            // Covers offsets 34 to 70. Byte 71 is the 0x1C separator, which is why CheckCategory
            // starts at 72 and not 71.
            telegram.TrackII = Util.ByteArrayToSubByte(_arrTelegram, 34, 37);

            telegram.CheckCategory = Util.GetStringPosData(telegram.CheckCategory, _arrTelegram, 72, 2);

            // Four 9-byte amounts back to back, at offsets 74, 83, 92 and 101.
            telegram.TotalAmount = Util.SafeParseDouble(_arrTelegram, 74, 9);
            telegram.PartCancelAmount = Util.SafeParseDouble(_arrTelegram, 83, 9);
            telegram.Tax = Util.SafeParseDouble(_arrTelegram, 92, 9);
            telegram.SupplyAmount = Util.SafeParseDouble(_arrTelegram, 101, 9);

            // This runs after Tax and SupplyAmount are parsed, so it overrides them. With
            // VanVatType "2", Tax becomes 0 and SupplyAmount takes the whole TotalAmount.
            // Otherwise UtilApp.CalcTax computes Tax and SupplyAmount is the remainder. For
            // example, if CalcTax returned 91 for a total of 1000, SupplyAmount would be 909.
            if(SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
            {
                if (SelmelorConfig.Instance.VanVatType == "2")
                {
                    telegram.Tax = 0;
                    telegram.SupplyAmount = telegram.TotalAmount;
                }
                else
                {
                    telegram.Tax = UtilApp.CalcTax(telegram.TotalAmount, SelmelorConfig.Instance.VanVatType);
                    telegram.SupplyAmount = telegram.TotalAmount - telegram.Tax;
                }
            }

            // Parsing resumes at 110, immediately after the last amount. WorkingKey is 2 bytes and
            // Password follows at 112.
            telegram.WorkingKey = Util.GetStringPosData(telegram.WorkingKey, _arrTelegram, 110, 2);
            telegram.Password = Util.ByteArrayToSubByte(_arrTelegram, 112, 16);

            // OrgApprNo (12 bytes), OrgApprDate (6) and UserInfo (13) run contiguously from offset
            // 128 to 158.
            telegram.OrgApprNo = Util.GetStringPosData(telegram.OrgApprNo, _arrTelegram, 128, 12);
            telegram.OrgApprDate = Util.GetStringPosData(telegram.OrgApprDate, _arrTelegram, 140, 6);
            telegram.UserInfo = Util.GetStringPosData(telegram.UserInfo, _arrTelegram, 146, 13);

            // MemberId at 159, MemberField as 30 bytes at 161, PointCategory at 191 and
            // NorverixReserved as 20 bytes at 195, matching indices 19 to 22.
            telegram.MemberId = Util.GetStringPosData(telegram.MemberId, _arrTelegram, 159, 2);
            telegram.MemberField = Util.GetStringPosData(telegram.MemberField, _arrTelegram, 161, 30);
            telegram.PointCategory = Util.GetStringPosData(telegram.PointCategory, _arrTelegram, 191, 4);
            telegram.NorverixReserved = Util.GetStringPosData(telegram.NorverixReserved, _arrTelegram, 195, 20);
            // Four one-byte flags in turn at offsets 215, 216, 217 and 218.
            telegram.DongleType = Util.GetStringPosData(telegram.DongleType, _arrTelegram, 215, 1);
            telegram.Medium = Util.GetStringPosData(telegram.Medium, _arrTelegram, 216, 1);
            telegram.CommAgency = Util.GetStringPosData(telegram.CommAgency, _arrTelegram, 217, 1);
            telegram.CreditType = Util.GetStringPosData(telegram.CreditType, _arrTelegram, 218, 1);
            // Starts at 221, not 219, because bytes 219 and 220 belong to the two unnamed "N"
            // entries, which have no property and are not read.
            telegram.CpsInfo = Util.GetStringPosData(telegram.CpsInfo, _arrTelegram, 221, 200);
            return telegram;

        }
    }
}
