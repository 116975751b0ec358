/*
 * Models the AP response telegram as a fixed-width field layout, with one backing field per value,
 * and turns it into two other shapes. DefineType, DefineFormat and DefineFields override the
 * Telegram base class. Together they declare a Response of sort AP_Res with 43 entries, indices 0
 * to 42. The entries are framed by a length entry, an STX byte, an ETX byte and a carriage return.
 * Properties hold the values. The TransType, TransType4 and Reserved setters re-run
 * SetFieldEnable, which turns the TransFormData entries on or off from the current values.
 * ConvertQBTelegramFormat copies this instance into a Telegram_QB_Res, and
 * ConvertResTelegramAPToJson copies a given telegram into a Telegram_Json_AP_Res.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace WelleRex
{
    /// <summary>
    /// AP 응답 전문
    /// </summary>
    public class Telegram_AP_Res : Telegram
    {
        /// <summary>
        /// SetFieldEnable reads this together with _transType4 and _reserved. "IC" or "IP" here
        /// enables both TransFormData entries, whatever the other two hold.
        /// </summary>
        private string _transType;			//거래구분	2
        private string _terminalNo;			//단말기ID	10
        private string _merchant;				//가맹점식별번호	4
        private string _status;		        //응답구분	1
        /// <summary>
        /// Holds the 12-character ApprDateTime entry at index 12. The JSON conversion writes it out
        /// as TRADETIME.
        /// </summary>
        private string _apprDateTime;		//취소일시	12
        private string _cardType;			//카드구분	N1

        private string _message1;			//메세지1	16
        private string _message2;			//메세지2	16

        private string _apprNo;			//승인번호	12
        private string _memberNo;			//가맹점번호	20
        private string _memberID;			//가맹점관리부호(VAN사/관리대리점코드)	2
        /// <summary>
        /// The layout entry MemberField at index 37 is declared with 30 bytes, and that declaration
        /// is the width the format uses.
        /// </summary>
        private string _memberField;		    //가맹점관리필드(관리단말기번호[5]+단말기고유번호[10]+설치일[8]+해지일[8])   31

        private string _issuerCode;			//발급사코드	2
        private string _cardName;			//발급사명	16
        private string _acquirerCode;			//매입사코드	2
        private string _acquirerName;			//매입사명	16
        private string _workingKeyIndex;		//WorkingKeyIndex 	1
        private string _workingKey;			//승인번호에 3,4,5번째 자리의 숫자를 16배한 결과값 4
        private string _notice1;			//공지사항(화면디스플레이)	40
        private string _notice2;			//공지사항(Notice2)	40
        private string _reserved;	//예약필드	5
        private string _norverixReserved;		    //NORVERIX 예약 필드	40
        private string _uniqueNo;             //고유번호             20

        /// <summary>
        /// The three service fields follow TransType directly in the layout as indices 3, 4 and 5
        /// (2, 4 and 1 bytes). Of them, only TransType4 affects SetFieldEnable.
        /// </summary>
        private string _transType2;           //결제서비스구분       2
        private string _transType3;           //서비스업무구분       4
        private string _transType4;           //서비스유형           1

        private string _filler;               //확장길이  100
        private string _dccData;               //다중통화데이터

        /// <summary>
        /// Both response codes are 4-byte entries at indices 10 and 11. ResCode2 is written to the
        /// JSON as CORPRESPCODE.
        /// </summary>
        private string _resCode;              // 응답코드
        private string _resCode2;             // 응답코드2

        private string _paymentType;          //결제수단            2

        private string _bankCode;             // 은행코드
        private string _bankName;           // 은행명
        private string _bankInfo;           // 계좌번호 OR 인터넷뱅킹ID
        private string _memberCharge;       // 입점사 수수료

        /// <summary>
        /// OrgApprNo and ApprNo are both 30-byte entries (indices 14 and 15), much wider than the
        /// other code fields.
        /// </summary>
        private string _orgApprNo;           // 승인번호
        /// <summary>
        /// Backs the property named INSTITUTIONERRMSG, which is the name of the 100-byte entry at
        /// index 19. The QB conversion hands it over as OrgErrorCode.
        /// </summary>
        private string _orgErrorMsg;         // 응답코드 메세지
        private string _helpDesk;            // 콜센터 전화번호

        /// <summary>
        /// Kept as an int, although the layout declares TelegramNo as a 12-digit Number entry. The
        /// QB conversion turns it into zero-padded text.
        /// </summary>
        private int _telegramNo;             // 전문일련번호(임시망상취소시 필요)

        /// <summary>
        /// Point1 to Point4 are doubles mapped to 12-byte Number2 entries at indices 29 to 32.
        /// </summary>
        private double _point1;               // 즉시할인  
        private double _point2;               // 포인트사용
        private double _point3;               // 포인트가맹점수수료
        private double _point4;               // VAN사 포인트 수수료
        private string _balance;              // 잔액
        #region 속성
        /// <summary>
        /// Raw bytes for the entry named TransFormData. SetFieldEnable changes that entry's enabled
        /// state and length.
        /// </summary>
        private byte[] _transFormData;	//거래정보 Format 데이터
        #endregion

        /// <summary>
        /// 해당 전문의 타입을 정의한다.
        /// </summary>
        /// <returns></returns>
        protected override TelegramType DefineType()
        {
            // Marks this telegram as a response. Telegram_CP returns Request here instead.
            return TelegramType.Response;
        }

        /// <summary>
        /// 해당전문의 각 항목의 이름과 속성을 정의한다..
        /// </summary>
        protected override TelegramSort DefineFormat()
        {
            // Tells the base class that this layout is TelegramSort.AP_Res.
            return TelegramSort.AP_Res;
        }
        protected override List<TelegramField> DefineFields()
        {
            // Entries are listed in index order 0 to 42, and their declared lengths add up to 709
            // bytes, framing included. The unnamed entries are the framing: index 0 is Length_All
            // with default 0, index 1 is STX, 41 is ETX and 42 is a carriage return. Every named
            // entry has a string or numeric zero default.
            return new List<TelegramField>()
			{
					new TelegramField(0, "" ,TelegramFieldType.Length_All,	                new TelegramFieldLength(4, false),	    (Object)0),
					new TelegramField(1, ""	, TelegramFieldType.Protocol,	            new TelegramFieldLength(1, false),  	    (Object)'\x02'),
					new TelegramField(2, "TransType"		,TelegramFieldType.Charactor,	new TelegramFieldLength(2, false),    	(Object)""),
                    new TelegramField(3, "TransType2"     ,TelegramFieldType.Charactor,	new TelegramFieldLength(2, false),   	(Object)""),
                    new TelegramField(4, "TransType3"     ,TelegramFieldType.Charactor,	new TelegramFieldLength(4, false),   	(Object)""),
                    new TelegramField(5, "TransType4"     ,TelegramFieldType.Charactor,	new TelegramFieldLength(1, false),   	(Object)""),
		            new TelegramField(6, "TerminalNo"		,TelegramFieldType.Charactor,	new TelegramFieldLength(10, false),   	(Object)""),
					new TelegramField(7, "Merchant"	    	,TelegramFieldType.Charactor,	new TelegramFieldLength(4, false),   	(Object)""),
                    new TelegramField(8, "TelegramNo"          ,TelegramFieldType.Number,	new TelegramFieldLength(12, false),   	(Object)0),
					new TelegramField(9, "Status"	    	,TelegramFieldType.Charactor,	new TelegramFieldLength(1, false),   	(Object)""), 
                    new TelegramField(10, "ResCode"	      ,TelegramFieldType.Charactor,	new TelegramFieldLength(4, false),   	(Object)""), 
                    new TelegramField(11, "ResCode2"	      ,TelegramFieldType.Charactor,	new TelegramFieldLength(4, false),   	(Object)""), 
                    new TelegramField(12, "ApprDateTime"   ,TelegramFieldType.Charactor,	new TelegramFieldLength(12, false),   	(Object)""), 
                    new TelegramField(13, "PaymentType"    ,TelegramFieldType.Charactor,	new TelegramFieldLength(2, false),   	(Object)""), 

                    new TelegramField(14, "OrgApprNo"    ,TelegramFieldType.Charactor,	new TelegramFieldLength(30, false),   	(Object)""), 
                    new TelegramField(15, "ApprNo"         , TelegramFieldType.Charactor, new TelegramFieldLength(30, false), (Object)""),
                    new TelegramField(16, "UniqueNo"         ,TelegramFieldType.Charactor,	new TelegramFieldLength(20, false), (Object)""),
                    
                    new TelegramField(17, "Message1"	    ,TelegramFieldType.Charactor,	new TelegramFieldLength(16, false),   	(Object)""),
					new TelegramField(18, "Message2"	    ,TelegramFieldType.Charactor,	new TelegramFieldLength(16, false),   	(Object)""),
					new TelegramField(19, "INSTITUTIONERRMSG" ,TelegramFieldType.Charactor, new TelegramFieldLength(100, false),     (Object)""),

                    new TelegramField(20, "MemberNo"	        ,TelegramFieldType.Charactor,	new TelegramFieldLength(20, false),  (Object)""),
                    new TelegramField(21, "IssuerCode"        ,TelegramFieldType.Charactor,	new TelegramFieldLength(2, false),       (Object)""),
                    new TelegramField(22, "CardName"        ,TelegramFieldType.Charactor,	new TelegramFieldLength(16, false),      (Object)""),
                    new TelegramField(23, "AcquirerCode"     ,TelegramFieldType.Charactor,	new TelegramFieldLength(2, false),       (Object)""),
					new TelegramField(24, "AcquirerName"     ,TelegramFieldType.Charactor,	new TelegramFieldLength(16, false),      (Object)""),
                    new TelegramField(25, "BankCode"         ,TelegramFieldType.Charactor,	new TelegramFieldLength(3, false),       (Object)""),
                    new TelegramField(26, "BankName"         ,TelegramFieldType.Charactor,	new TelegramFieldLength(16, false),      (Object)""),
					new TelegramField(27, "BankInfo"         ,TelegramFieldType.Charactor,	new TelegramFieldLength(20, false),      (Object)""),
                    new TelegramField(28, "MemberCharge"    ,TelegramFieldType.Charactor,	new TelegramFieldLength(12, false),      (Object)""),
                    new TelegramField(29, "Point1"    ,  TelegramFieldType.Number2,	new TelegramFieldLength(12, false),      (Object)0),
                    new TelegramField(30, "Point2"    ,  TelegramFieldType.Number2,	new TelegramFieldLength(12, false),      (Object)0),
                    new TelegramField(31, "Point3"    ,  TelegramFieldType.Number2,	new TelegramFieldLength(12, false),      (Object)0),
                    new TelegramField(32, "Point4"    ,  TelegramFieldType.Number2,	new TelegramFieldLength(12, false),      (Object)0),
                    new TelegramField(33, "HelpDesk"         ,TelegramFieldType.Charactor,    new TelegramFieldLength(20, false),      (Object)""),

                    new TelegramField(34, "Notice1"    ,TelegramFieldType.Charactor,    new TelegramFieldLength(40, false), 		(Object)""),
					new TelegramField(35, "Notice2"	   ,TelegramFieldType.Charactor,	new TelegramFieldLength(40, false), 		(Object)""),
					new TelegramField(36, "MemberID"	    ,TelegramFieldType.Charactor,	new TelegramFieldLength(2, false), 		(Object)""),
                    new TelegramField(37, "MemberField"	  ,TelegramFieldType.Charactor,	new TelegramFieldLength(30, false), 		(Object)""),
					new TelegramField(38, "Reserved"	   ,TelegramFieldType.Charactor,		new TelegramFieldLength(5, false), 		(Object)""),
					new TelegramField(39, "NorverixReserved"     ,TelegramFieldType.Charactor,  new TelegramFieldLength(40, false), 		(Object)""),

                    new TelegramField(40, "Filler"         ,TelegramFieldType.Charactor, new TelegramFieldLength(100, false), (Object)""),

                    new TelegramField(41, ""			,TelegramFieldType.Protocol,	new TelegramFieldLength(1, false),  	(Object)'\x03'),
					new TelegramField(42, ""			,TelegramFieldType.Protocol,	new TelegramFieldLength(1, false),  	(Object)'\r')

			};
        }

        /// <summary>
        /// 응답전문을 QB 응답전문으로 변환한다.
        /// </summary>
        public Telegram ConvertQBTelegramFormat()
        {
            // Builds a new QB response from the properties assigned below. PaymentType,
            // MemberCharge, Point4, HelpDesk, MemberID and MemberField are not assigned, so they
            // keep whatever Telegram_QB_Res starts with.
            Telegram_QB_Res telegramQbRes = new Telegram_QB_Res();

            // The result's TransType depends on the shared TelegramChecker singleton, not on this
            // telegram: "QB" when IsQBTelegram is true, otherwise "TC". The original TransType is
            // not carried over.
            if (TelegramChecker.Instance.IsQBTelegram)
            {
                telegramQbRes.TransType = "QB";
            }
            else
            {
                telegramQbRes.TransType = "TC";
            }

            telegramQbRes.TransType2 = this.TransType2;
            telegramQbRes.TransType3 = this.TransType3;
            telegramQbRes.TransType4 = this.TransType4;
            telegramQbRes.TerminalNo = this.TerminalNo;
            telegramQbRes.Merchant = this.Merchant;
            // Turns the int into 12-character text, so 345 becomes "000000000345". A non-negative
            // int has at most 10 digits, so padding is always needed and nothing is cut off.
            telegramQbRes.TelegramNo = TelegramNo.ToString().PadLeft(12, '0');
            telegramQbRes.Status = this.Status;
            telegramQbRes.ResCode = this.ResCode;
            telegramQbRes.ResCode2 = this.ResCode2;
            telegramQbRes.ApprDateTime = this.ApprDateTime;
            telegramQbRes.Message1 = this.Message1;
            telegramQbRes.Message2 = this.Message2;
            // The 100-byte institution error message text is assigned to the target's
            // OrgErrorCode.
            telegramQbRes.OrgErrorCode = this.INSTITUTIONERRMSG;
            telegramQbRes.ApprNo = this.ApprNo;
            telegramQbRes.OrgApprNo = this.OrgApprNo;
            telegramQbRes.UniqueNo = this.UniqueNo;
            telegramQbRes.MemberNo = this.MemberNo;     // 가맹점번호
            telegramQbRes.IssuerCode = this.IssuerCode; // 발급사코드
            telegramQbRes.CardName = this.CardName;  			// 발급사명
            telegramQbRes.AcquirerCode = this.AcquirerCode; // 매입사코드
            telegramQbRes.AcquirerName = this.AcquirerName; // 매입사명
            // Only Point1 to Point3 are passed on. Point4 is read by the JSON conversion but not
            // here.
            telegramQbRes.Point1 = this.Point1;  // 즉시할인
            telegramQbRes.Point2 = this.Point2;  // 포인트사용 
            telegramQbRes.Point3 = this.Point3; // 포인트가맹점부담금
            telegramQbRes.BankCode = this.BankCode;  // 은행코드 
            telegramQbRes.BankName = this.BankName;  // 은행명 
            telegramQbRes.BankInfo = this.BankInfo;  // 계좌번호 or 인터넷뱅킹ID
            telegramQbRes.Notice1 = this.Notice1;
            telegramQbRes.Notice2 = this.Notice2;

            // The trailing reserved and filler values are copied as they are, including Reserved,
            // which also drives SetFieldEnable on this side.
            telegramQbRes.Reserved = this.Reserved;
            telegramQbRes.NorverixReserved = this.NorverixReserved;
            telegramQbRes.Filler = this.Filler;

            return telegramQbRes;
        }

        public string ResCode
        {
            get { return _resCode; }
            set { _resCode = value; }
        }

        public string ResCode2
        {
            get { return _resCode2; }
            set { _resCode2 = value; }
        }

        public string Message1
        {
            get { return _message1; }
            set { _message1 = value; }
        }

        public string Message2
        {
            get { return _message2; }
            set { _message2 = value; }
        }

        public string CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        public string ApprDateTime
        {
            get { return _apprDateTime; }
            set { _apprDateTime = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string Merchant
        {
            get { return _merchant; }
            set { _merchant = value; }
        }

        public string TerminalNo
        {
            get { return _terminalNo; }
            set { _terminalNo = value; }
        }

        /// <summary>
        /// Each assignment re-runs SetFieldEnable against the current _transType4 and _reserved as
        /// well. When TransType, TransType4 and Reserved are set one after another, the last setter
        /// to run decides the final enabled state.
        /// </summary>
        public string TransType
        {
            get { return _transType; }
            set { _transType = value; SetFieldEnable(); }
        }

        public string TransType2
        {
            get { return _transType2; }
            set { _transType2 = value; }
        }

        public string TransType3
        {
            get { return _transType3; }
            set { _transType3 = value; }
        }

        /// <summary>
        /// Also re-runs SetFieldEnable. "T" selects the 32-byte TransFormData case, but only when
        /// TransType is neither "IC" nor "IP" and Reserved is not "LPAY".
        /// </summary>
        public string TransType4
        {
            get { return _transType4; }
            set { _transType4 = value; SetFieldEnable();}
        }

        /// <summary>
        /// WorkingKeyIndex, WorkingKey, CardType, Balance and DccData have no entry in
        /// DefineFields. They are set and read only through these properties.
        /// </summary>
        public string WorkingKeyIndex
        {
            get { return _workingKeyIndex; }
            set { _workingKeyIndex = value; }
        }

        public string AcquirerName
        {
            get { return _acquirerName; }
            set { _acquirerName = value; }
        }

        public string AcquirerCode
        {
            get { return _acquirerCode; }
            set { _acquirerCode = value; }
        }

        /// <summary>
        /// CardName is the 16-byte entry at index 22. The JSON conversion sends it as CARDNAME.
        /// </summary>
        public string CardName
        {
            get
            {
                return _cardName;
            }
            set { _cardName = value; }
        }

        public string IssuerCode
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }

        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; }
        }

        public string MemberCharge
        {
            get { return _memberCharge; }
            set { _memberCharge = value; }
        }

        public string PaymentType
        {
            get { return _paymentType; }
            set { _paymentType = value; }
        }

        public string BankCode
        {
            get { return _bankCode; }
            set { _bankCode = value; }
        }

        public string BankName
        {
            get { return _bankName; }
            set { _bankName = value; }
        }

        public string BankInfo
        {
            get { return _bankInfo; }
            set { _bankInfo = value; }
        }

        public string MemberID
        {
            get { return _memberID; }
            set { _memberID = value; }
        }

        public string MemberField
        {
            get { return _memberField; }
            set { _memberField = value; }
        }

        public string OrgApprNo
        {
            get { return _orgApprNo; }
            set { _orgApprNo = value; }
        }

        /// <summary>
        /// This property name matches the entry at index 19 and the JSON property of the same name,
        /// while its backing field is _orgErrorMsg.
        /// </summary>
        public string INSTITUTIONERRMSG
        {
            get { return _orgErrorMsg; }
            set { _orgErrorMsg = value; }
        }

        public string HelpDesk
        {
            get { return _helpDesk; }
            set { _helpDesk = value; }
        }

        public string ApprNo
        {
            get { return _apprNo; }
            set { _apprNo = value; }
        }

        #region KSNET예약필드
        /// <summary>
        /// The 40-byte entry at index 39. The JSON conversion writes it as KSNETRESERVED.
        /// </summary>
        public string NorverixReserved
        {
            get { return _norverixReserved; }
            set { _norverixReserved = value; }
        }
        #endregion

        /// <summary>
        /// 예약필드
        /// </summary>
        public string Reserved
        {
            get { return _reserved; }
            // Reserved also feeds SetFieldEnable. The exact, case-sensitive value "LPAY" enables
            // both TransFormData entries regardless of TransType.
            set { _reserved = value; SetFieldEnable(); }
        }

        /// <summary>
        /// Exposes the bytes that go with the TransFormData entry. Whether that entry is enabled
        /// depends on SetFieldEnable, not on this setter.
        /// </summary>
        public byte[] TransFormData
        {
            get
            {
                return _transFormData;
            }
            set { _transFormData = value; }
        }

        public string Notice1
        {
            get { return _notice1; }
            set { _notice1 = value; }
        }

        public string Notice2
        {
            get { return _notice2; }
            set { _notice2 = value; }
        }

        public string WorkingKey
        {
            get { return _workingKey; }
            set { _workingKey = value; }
        }

        /// <summary>
        /// Point values are doubles. The JSON conversion turns each into text left-padded with
        /// zeros to 12 characters.
        /// </summary>
        public double Point1
        {
            get { return _point1; }
            set { _point1 = value; }
        }
        public double Point2
        {
            get { return _point2; }
            set { _point2 = value; }
        }
        public double Point3
        {
            get { return _point3; }
            set { _point3 = value; }
        }
        public double Point4
        {
            get { return _point4; }
            set { _point4 = value; }
        }

        public string Balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        /// <summary>
        /// Stored as an int. The layout entry at index 8 is a 12-byte Number with default 0.
        /// </summary>
        public int TelegramNo
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }

        public string UniqueNo
        {
            get { return _uniqueNo; }
            set { _uniqueNo = value; }
        }

        public string DccData
        {
            get { return _dccData; }
            set { _dccData = value; }
        }

        public string Filler
        {
            get { return _filler; }
            set { _filler = value; }
        }

        /// <summary>
        /// Decides, from _transType, _transType4 and _reserved, whether the entries named
        /// TransFormDataLen and TransFormData take part. It does this through the base ChangeEnable
        /// and ChangeLength. The branches are tried in order and the first match wins.
        /// </summary>
        private void SetFieldEnable()
        {
            string[] attrNames = new string[] {"TransFormDataLen", "TransFormData"};

            // Comparisons are exact string equality. A null field fails them and falls through to
            // the next test. Example: TransType "IC" with TransType4 "T" takes this branch, so the
            // 32-byte length below is not applied.
            if (this._transType == "IC" || this._transType == "IP" || this._reserved == "LPAY")
            {
                ChangeEnable(attrNames, true);
            }
            else if(this._transType4 == "T")        // EMV 최종카드데이터
            {
                // For TransType4 "T" the length entry is turned off and the data entry turned on.
                // The data entry then gets a fixed TelegramFieldLength of 32.
                ChangeEnable(new string[] { "TransFormDataLen" }, false);
                ChangeEnable(new string[] { "TransFormData" }, true);
                ChangeLength("TransFormData", new TelegramFieldLength(32, false));
            }
            else
            {
                // Any other combination, including all three values being null, turns both entries
                // off.
                ChangeEnable(attrNames, false);
            }
        }

        /// <summary>
        /// Reads only from orgTelegram and never from this instance, so any Telegram_AP_Res can
        /// convert any other. A null orgTelegram throws on the first property read.
        /// </summary>
        public Telegram_Json_AP_Res ConvertResTelegramAPToJson(Telegram_AP_Res orgTelegram)
        {
            // Maps properties to the JSON names, for example TransType to TRADEFLAG, TransType2 to
            // CLASSFLAG, PaymentType to DEALTYPE and AcquirerCode to PURCHASECODE. Each Point
            // value is formatted with ToString and then padded, so 1500 becomes "000000001500".
            var jsonRes = new Telegram_Json_AP_Res()
            {
                TRADEFLAG = orgTelegram.TransType,
                CLASSFLAG = orgTelegram.TransType2,
                TELEGRAMFLAG = orgTelegram.TransType3,
                TRADETYPE = orgTelegram.TransType4,
                TERMID = orgTelegram.TerminalNo,
                COMPANYINFO = orgTelegram.Merchant,
                TELEGRAMNO = orgTelegram.TelegramNo,
                STATUS = orgTelegram.Status,
                RESPCODE = orgTelegram.ResCode,
                CORPRESPCODE = orgTelegram.ResCode2,
                TRADETIME = orgTelegram.ApprDateTime,
                DEALTYPE = orgTelegram.PaymentType,
                ORIAPPROVALNO = orgTelegram.OrgApprNo,
                APPROVALNO = orgTelegram.ApprNo,
                TRADEUNIQUENO = orgTelegram.UniqueNo,
                MESSAGE1 = orgTelegram.Message1,
                MESSAGE2 = orgTelegram.Message2,
                INSTITUTIONERRMSG = orgTelegram.INSTITUTIONERRMSG,
                MERCHANTNUMBER = orgTelegram.MemberNo,
                ISSUERCODE = orgTelegram.IssuerCode,
                CARDNAME = orgTelegram.CardName,
                PURCHASECODE = orgTelegram.AcquirerCode,
                PURCHASENAME = orgTelegram.AcquirerName,
                FIRMBANKINGCODE = orgTelegram.BankCode,
                FIRMBANKINGCODENAME = orgTelegram.BankName,
                FIRMBANKINGINFO = orgTelegram.BankInfo,
                MERCHANTFEE = orgTelegram.MemberCharge,
                POINT1 = orgTelegram.Point1.ToString().PadLeft(12, '0'),
                POINT2 = orgTelegram.Point2.ToString().PadLeft(12, '0'),
                POINT3 = orgTelegram.Point3.ToString().PadLeft(12, '0'),
                POINT4 = orgTelegram.Point4.ToString().PadLeft(12, '0'),
                HELPDESK = orgTelegram.HelpDesk,
                NOTICE1 = orgTelegram.Notice1,
                NOTICE2 = orgTelegram.Notice2,
                MERCHANTID = orgTelegram.MemberID,
                MERCHANTFIELD = orgTelegram.MemberField,
                RESERVED = orgTelegram.Reserved,
                KSNETRESERVED = orgTelegram.NorverixReserved,
                FILLER = orgTelegram.Filler
            };

            return jsonRes;
        }

    }
}
