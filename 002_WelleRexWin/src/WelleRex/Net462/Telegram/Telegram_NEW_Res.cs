/*
 * Describes one response message in the NEW_Res format: DefineFields lists each value of the
 * message with its id, sequence number, name, type, length and default, and a string property for
 * each named entry holds its value. The class always reports itself as a response of that format
 * through fixed overrides of the base hooks. Setting TransType, TransType4 or Reserved reruns
 * SetFieldEnable, which calls ChangeEnable on the TransFormDataLen and TransFormData entries and
 * can call ChangeLength on TransFormData. All values start as null, and the setters store strings
 * as given, with no length or content checks.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_NEW_Res : Telegram
    {
        #region Local variables

        /// <summary>
        /// Backing fields for the properties below; each stays null until its setter runs.
        /// </summary>
        string _transType = null;
        string _terminalNo = null;
        string _merchant = null;
        string _status = null;
        string _apprDateTime = null;
        string _cardType = null;
        string _message1 = null;
        string _message2 = null;
        string _apprNo = null;
        string _memberNo = null;
        string _issuerCode = null;
        string _issuerScript = null;
        string _cardName = null;
        string _acquirerCode = null;
        string _acquirerName = null;
        string _workingKeyIndex = null;
        string _workingKey = null;
        string _workingKeyVal = null;
        string _notice1 = null;
        string _notice2 = null;
        string _reserved = null;
        string _norverixReserved = null;
        string _uniqueNo = null;

        /// <summary>
        /// _transType4, together with _transType and _reserved, decides which branch SetFieldEnable
        /// takes.
        /// </summary>
        string _transType2 = null;
        string _transType3 = null;
        string _transType4 = null;
        string _filler = null;
        string _dccData = null;

        string _resCode = null;
        string _resCode2 = null;
        string _totalAmount = null;
        string _vanTr = null;
        string _cardNo = null;
        string _otc = null;
        string _ard = null;
        string _arpc = null;

        /// <summary>
        /// A separate field from _issuerScript: IssuererScript reads and writes this one and
        /// IssuerScript the other, so the two properties never share a value.
        /// </summary>
        string _issurerScript = null;
        string _screenMsg1 = null;
        string _screenMsg2 = null;
        string _screenMsg3 = null;
        string _screenMsg4 = null;

        string _prtMsg1 = null;
        string _prtMsg2 = null;

        string _helpDesk = null;
        string _addMsg1 = null;
        string _addMsg2 = null;
        string _addMsg3 = null;
        string _addMsg4 = null;
        string _addMsg5 = null;
        string _addMsg6 = null;

        string _keyDataDL = null;
        string _emvDataDL = null;

        string _oilInfo = null;
        string _prtNY = null;

        string _simplepayType = null;
        string _membershipNo = null;

        /// <summary>
        /// Backs MerchantField; the backing field's spelling differs from the property and entry
        /// name.
        /// </summary>
        string _merchantFiled = null;
        string _subInfo1 = null;
        string _subInfo2 = null;

        string _installment = null;

        string _telegramNo = null;

        string _point1 = null;
        string _point2 = null;
        string _point3 = null;
        string _balance = null;

        /// <summary>
        /// Holds the TransFormData value; setting it has no effect on whether SetFieldEnable
        /// enables the TransFormData entry.
        /// </summary>
        string _transFormData = null;

        #endregion

        #region Abstract Method
        /// <summary>
        /// 전문의 종류를 정의한 함수로, Response 인지 Request 인지{0x02 or 0x03}을 정의한다. Data.TelegramType.Request
        /// 또는 Data.TelegramType.Response를 반환한다.
        /// </summary>
        protected override TelegramType DefineType()
        {
            // A constant, so every instance is a response whatever its field values are.
            return TelegramType.Response;
        }

        /// <summary>
        /// 전문의 포맷을 정의한 함수로, 전문부와 기본부로 구분되며 정의된 포맷 타입은 enum Data.TelegramSort.NEW_Res를 반환한다.
        /// </summary>
        protected override TelegramSort DefineFormat()
        {
            // Also a constant, so the format cannot change per instance the way field enablement
            // can.
            return TelegramSort.NEW_Res;
        }

        /// <summary>
        /// 전문의 필드를 정의한 함수로, 각 전문에서 개별적으로 정의해야 한다. 리스트에 (데이타의 번호[중복되지 않도록],데이타의 필드명,데이타의
        /// 필드타입,데이타 필드의 길이,디폴트값)로 순차적으로 작성한다.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            // A new list is built on each call, so changes made to one returned list do not carry
            // over to the next call.
            List<TelegramField> listType = new List<TelegramField>();
            // The first two entries use the overload without a sequence number and have empty
            // names, so no property of this class corresponds to them and their content comes only
            // from the defaults given here.
            listType.Add(new TelegramField(0x00, "", TelegramFieldType.Protocol, new TelegramFieldLength(0x01, false), (char)0x02));                                //HEADER(STX)
            listType.Add(new TelegramField(0x01, "", TelegramFieldType.Charactor, new TelegramFieldLength(0x02, false), "02"));
            // From here on the ids run without gaps up to 0x38, and each sequence number is the id
            // minus one (0x02 gives 1, 0x38 gives 55); a new entry has to continue both sequences.
            // TransType is the only named entry whose length flag is false, as for the two header
            // entries.
            listType.Add(new TelegramField(0x02, 1, "TransType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, false), ""));     //트랜젝션 정보
            // Placement follows list order and sequence number, not the digit in the name:
            // TransType3 (0x03, 2) comes before TransType2 (0x04, 3).
            listType.Add(new TelegramField(0x03, 2, "TransType3", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), ""));     //트랜젝션 정보
            listType.Add(new TelegramField(0x04, 3, "TransType2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, true), ""));     //트랜젝션 정보            
            listType.Add(new TelegramField(0x05, 4, "Reserved", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), ""));     //예약필드
            // Most entries default to null; TransType, TransType3, TransType2, Reserved and
            // TerminalNo default to an empty string, and TelegramNo and the three point entries
            // default to "0".
            listType.Add(new TelegramField(0x06, 5, "Merchant", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), null));     //가맹점코드
            listType.Add(new TelegramField(0x07, 6, "UniqueNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(12, true), null));
            listType.Add(new TelegramField(0x08, 7, "TerminalNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(10, true), "")); //단말기번호
            listType.Add(new TelegramField(0x09, 8, "TelegramNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(6, true), "0"));    //전문번호
            listType.Add(new TelegramField(0x0A, 9, "TotalAmount", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(12, true), null));  //총거래금액
            listType.Add(new TelegramField(0x0B, 10, "ApprDateTime", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(13, true), null));   //응답일시
            listType.Add(new TelegramField(0x0C, 11, "Status", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null));         //응답상태

            listType.Add(new TelegramField(0x0D, 12, "ApprNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(14, true), null));        //승인번호{거절일 시에, 응답코드 표시}
            listType.Add(new TelegramField(0x0E, 13, "VanTr", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(20, true), null));         //거래번호

            listType.Add(new TelegramField(0x0F, 14, "CardNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(30, true), null));            //카드번호
            listType.Add(new TelegramField(0x10, 15, "OTC", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(37, true), null));                //OTC
            listType.Add(new TelegramField(0x11, 16, "ARD", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(52, true), null));                //ARD
            listType.Add(new TelegramField(0x12, 17, "ARPC", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(32, true), null));               //ARPC   
            // IssuerScript, at 512, is the longest entry in the list; its value is the one held by
            // the IssuerScript property, not by IssuererScript.
            listType.Add(new TelegramField(0x13, 18, "IssuerScript", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(512, true), null));     //발급사 스크립트
            listType.Add(new TelegramField(0x14, 19, "IssuerCode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, true), null));          //카드발급사 코드
            listType.Add(new TelegramField(0x15, 20, "CardName", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));          //카드발급사명
            listType.Add(new TelegramField(0x16, 21, "AcquirerCode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, true), null));       //카드매입사코드
            listType.Add(new TelegramField(0x17, 22, "AcquirerName", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));      //카드매입사명
            listType.Add(new TelegramField(0x18, 23, "MemberNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(20, true), null));          //가맹점번호
       
            listType.Add(new TelegramField(0x19, 24, "ScreenMsg1", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));        //화면표시메세지
            listType.Add(new TelegramField(0x1A, 25, "ScreenMsg2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));        //화면표시메세지
            listType.Add(new TelegramField(0x1B, 26, "ScreenMsg3", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));        //화면표시메세지
            listType.Add(new TelegramField(0x1C, 27, "ScreenMsg4", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));        //화면표시메세지

            // The entry named WorkingKey has length 2 and is read through the WorkingKey property;
            // the WorkingKeyIndex property has no entry in this list.
            listType.Add(new TelegramField(0x1D, 28, "WorkingKey", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, true), null));    //워킹키 INDEX
            listType.Add(new TelegramField(0x1E, 29, "WorkingKeyVal", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(16, true), null));    //워킹키 값

            // The two download entries are one character each, so each holds a single-character
            // flag.
            listType.Add(new TelegramField(0x1F, 30, "KeyDataDL", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null));         //KEY 자동다운로드 요청
            listType.Add(new TelegramField(0x20, 31, "EmvDataDL", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null));         //[EMV]자동다운로드 요청
         
            listType.Add(new TelegramField(0x21, 32, "PrtMsg1", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(40, true), null));         //프린트 메시지
            listType.Add(new TelegramField(0x22, 33, "PrtMsg2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(40, true), null));         //프린트 메시지
            listType.Add(new TelegramField(0x23, 34, "HelpDesk", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(20, true), null));         //헬프데스크            
            listType.Add(new TelegramField(0x24, 35, "AddMsg1", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(41, true), null));          //부가메시지1
            listType.Add(new TelegramField(0x25, 36, "AddMsg2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(41, true), null));          //부가메시지2
            listType.Add(new TelegramField(0x26, 37, "AddMsg3", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(41, true), null));          //부가메시지3
            listType.Add(new TelegramField(0x27, 38, "AddMsg4", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(41, true), null));          //부가메시지4
            listType.Add(new TelegramField(0x28, 39, "AddMsg5", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(41, true), null));          //부가메시지5
            listType.Add(new TelegramField(0x29, 40, "AddMsg6", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(41, true), null));          //부가메시지6
            listType.Add(new TelegramField(0x2A, 41, "OilInfo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(47, true), null));          //유가보조금거래 주유정보
            listType.Add(new TelegramField(0x2B, 42, "PrtNY", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null));              //보조금카드 사용여부
            // ResCode and ResCode2 are four characters each; CardType is one character, matching
            // the single-letter codes listed on the CardType property.
            listType.Add(new TelegramField(0x2C, 43, "ResCode", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), null));
            listType.Add(new TelegramField(0x2D, 44, "ResCode2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(4, true), null));          
            listType.Add(new TelegramField(0x2E, 45, "CardType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(1, true), null));

            // Balance has the same length 9 as the three point entries but defaults to null where
            // they default to "0".
            listType.Add(new TelegramField(0x2F, 46, "Balance", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(9, true), null));           //보조금거래 잔액        
            listType.Add(new TelegramField(0x30, 47, "Point1", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(9, true), "0"));           
            listType.Add(new TelegramField(0x31, 48, "Point2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(9, true), "0"));
            listType.Add(new TelegramField(0x32, 49, "Point3", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(9, true), "0"));

            // SimplepayType takes three characters; MembershipNo twenty.
            listType.Add(new TelegramField(0x33, 50, "SimplepayType", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(3, true), null));     //간편결제
            listType.Add(new TelegramField(0x34, 51, "MembershipNo", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(20, true), null));

            listType.Add(new TelegramField(0x35, 52, "MerchantField", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(30, true), null));
            listType.Add(new TelegramField(0x36, 53, "SubInfo1", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(50, true), null));
            listType.Add(new TelegramField(0x37, 54, "SubInfo2", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(50, true), null));

            // The last entry in the list; a new entry after it would take id 0x39 and sequence
            // number 56.
            listType.Add(new TelegramField(0x38, 55, "Installment", TelegramFieldType.Charactor_NEW, new TelegramFieldLength(2, true), null));
            return listType;
        }

        #endregion

        #region Property
        /// <summary>
        /// 카드번호
        /// </summary>        
        public string CardNo
        {
            // CardNo and most properties below are plain storage; only TransType, TransType4 and
            // Reserved do anything besides assignment. The CardNo entry has length 30.
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        /// <summary>
        /// OTC
        /// </summary>
        public string OTC
        {
            get { return _otc; }
            set { _otc = value; }
        }

        /// <summary>
        /// ARD
        /// </summary>        
        public string ARD
        {
            get { return _ard; }
            set { _ard = value; }
        }

        /// <summary>
        /// ARPC
        /// </summary>
        public string ARPC
        {
            get { return _arpc; }
            set { _arpc = value; }
        }

        /// <summary>
        /// IssuererScript
        /// </summary>
        public string IssuererScript
        {
            // Reads _issurerScript, which has no entry in DefineFields, while IssuerScript reads
            // _issuerScript.
            get { return _issurerScript; }
            set { _issurerScript = value; }
        }

        /// <summary>
        /// 화면 메시지 1
        /// </summary>
        public string ScreenMsg1
        {
            // ScreenMsg1 to ScreenMsg4 each match an entry of length 16; a longer string is stored
            // whole, since the setter does not cut it.
            get { return _screenMsg1; }
            set { _screenMsg1 = value; }
        }

        /// <summary>
        /// 화면 메시지 2
        /// </summary>
        public string ScreenMsg2
        {
            get { return _screenMsg2; }
            set { _screenMsg2 = value; }
        }

        /// <summary>
        /// 화면 메시지 3
        /// </summary>
        public string ScreenMsg3
        {
            get { return _screenMsg3; }
            set { _screenMsg3 = value; }
        }

        /// <summary>
        /// 화면 메시지 4
        /// </summary>
        public string ScreenMsg4
        {
            get { return _screenMsg4; }
            set { _screenMsg4 = value; }
        }

        /// <summary>
        /// 프린트 메시지 1
        /// </summary>
        public string PrtMsg1
        {
            // PrtMsg1 and PrtMsg2 match entries of length 40.
            get { return _prtMsg1; }
            set { _prtMsg1 = value; }
        }

        /// <summary>
        /// 프린트 메시지 2
        /// </summary> 
        public string PrtMsg2
        {
            get { return _prtMsg2; }
            set { _prtMsg2 = value; }
        }

        /// <summary>
        /// 고객센터
        /// </summary>
        public string HelpDesk
        {
            // Matches the HelpDesk entry of length 20.
            get { return _helpDesk; }
            set { _helpDesk = value; }
        }

        /// <summary>
        /// 부가 메시지 1
        /// </summary>
        public string AddMsg1
        {
            // AddMsg1 to AddMsg6 each match an entry of length 41.
            get { return _addMsg1; }
            set { _addMsg1 = value; }
        }

        /// <summary>
        /// 부가 메시지 2
        /// </summary>
        public string AddMsg2
        {
            get { return _addMsg2; }
            set { _addMsg2 = value; }
        }

        /// <summary>
        /// 부가 메시지 3
        /// </summary>
        public string AddMsg3
        {
            get { return _addMsg3; }
            set { _addMsg3 = value; }
        }

        /// <summary>
        /// 부가 메시지 4
        /// </summary>
        public string AddMsg4
        {
            get { return _addMsg4; }
            set { _addMsg4 = value; }
        }

        /// <summary>
        /// 부가 메시지 5
        /// </summary>
        public string AddMsg5
        {
            get { return _addMsg5; }
            set { _addMsg5 = value; }
        }

        /// <summary>
        /// 부가 메시지 6
        /// </summary>
        public string AddMsg6
        {
            get { return _addMsg6; }
            set { _addMsg6 = value; }
        }

        /// <summary>
        /// 키 다운로드 요청자
        /// </summary>
        public string KeyDataDL
        {
            // Matches a one-character entry, as does EmvDataDL.
            get { return _keyDataDL; }
            set { _keyDataDL = value; }
        }

        /// <summary>
        /// EMV 다운로드 요청자
        /// </summary>
        public string EmvDataDL
        {
            get { return _emvDataDL; }
            set { _emvDataDL = value; }
        }

        /// <summary>
        /// Backs the OilInfo entry of length 47.
        /// </summary>
        public string OilInfo
        {
            get { return _oilInfo; }
            set { _oilInfo = value; }
        }

        /// <summary>
        /// 프린터 출력 여부
        /// </summary>
        public string PrtNY
        {
            // Matches a one-character entry.
            get { return _prtNY; }
            set { _prtNY = value; }
        }

        /// <summary>
        /// Backs the VanTr entry of length 20.
        /// </summary>
        public string VanTr
        {
            get { return _vanTr; }
            set { _vanTr = value; }
        }

        /// <summary>
        /// Backs the three-character SimplepayType entry.
        /// </summary>
        public string SimplepayType
        {
            get { return _simplepayType; }
            set { _simplepayType = value; }
        }

        /// <summary>
        /// Backs the MembershipNo entry of length 20.
        /// </summary>
        public string MembershipNo
        {
            get { return _membershipNo; }
            set { _membershipNo = value; }
        }

        /// <summary>
        /// 총거래금액
        /// </summary>
        public string TotalAmount
        {
            // Kept as text to match the 12-character entry, so a caller that needs the amount as a
            // number has to parse it.
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        public string MerchantField
        {
            get { return _merchantFiled; }
            set { _merchantFiled = value; }
        }

        /// <summary>
        /// SubInfo1 and SubInfo2 each match an entry of length 50.
        /// </summary>
        public string SubInfo1
        {
            get { return _subInfo1; }
            set { _subInfo1 = value; }
        }

        public string SubInfo2
        {
            get { return _subInfo2; }
            set { _subInfo2 = value; }
        }

        /// <summary>
        /// Backs the two-character Installment entry.
        /// </summary>
        public string Installment
        {
            get { return _installment; }
            set { _installment = value; }
        }

        /// <summary>
        /// 응답코드(리턴값)
        /// </summary>
        public string ResCode
        {
            // Matches the four-character ResCode entry; ResCode2 below matches its own
            // four-character entry.
            get { return _resCode; }
            set { _resCode = value; }
        }

        /// <summary>
        /// 응답코드(리턴값2)
        /// </summary>
        public string ResCode2
        {
            get { return _resCode2; }
            set { _resCode2 = value; }
        }

        /// <summary>
        /// 메세지1
        /// </summary>
        public string Message1
        {
            // Message1 and Message2 have no entry in DefineFields, unlike the screen, print and
            // additional messages.
            get { return _message1; }
            set { _message1 = value; }
        }

        /// <summary>
        /// 메세지2
        /// </summary>
        public string Message2
        {
            get { return _message2; }
            set { _message2 = value; }
        }

        /// <summary>
        /// 카드타입 N : 신용카드 C : 체크카드 H : 하이브리드 S : 선불카드
        /// </summary>
        public string CardType
        {
            // Backs the one-character CardType entry.
            get { return _cardType; }
            set { _cardType = value; }
        }

        /// <summary>
        /// 거래일시
        /// </summary>
        public string ApprDateTime
        {
            get { return _apprDateTime; }
            set { _apprDateTime = value; }
        }

        /// <summary>
        /// 결과코드 0 : 정상승인 1: 승인거절 2: VAN사 오류 3: NORVERIX 오류 4: 기타오류
        /// </summary>
        public string Status
        {
            // Backs the one-character Status entry.
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 가맹점코드
        /// </summary>
        public string Merchant
        {
            get { return _merchant; }
            set { _merchant = value; }
        }

        /// <summary>
        /// 단말기번호
        /// </summary>
        public string TerminalNo
        {
            // Backs the TerminalNo entry of length 10, which defaults to an empty string.
            get { return _terminalNo; }
            set { _terminalNo = value; }
        }

        public string TransType
        {
            get { return _transType; }
            // Reruns SetFieldEnable with the new value; "IC" or "IP" enables both transform
            // entries whatever TransType4 holds.
            set { _transType = value; SetFieldEnable(); }
        }

        /// <summary>
        /// 전문구분자2
        /// </summary>
        public string TransType2
        {
            // Unlike TransType and TransType4, changing this value does not rerun SetFieldEnable.
            get { return _transType2; }
            set { _transType2 = value; }
        }

        /// <summary>
        /// 전문구분자3
        /// </summary>
        public string TransType3
        {
            get { return _transType3; }
            set { _transType3 = value; }
        }

        /// <summary>
        /// 전문구분자4
        /// </summary>
        public string TransType4
        {
            get { return _transType4; }
            // Reruns SetFieldEnable; "T" matters only while TransType is neither "IC" nor "IP" and
            // Reserved is not "LPAY". TransType4 itself has no entry in DefineFields.
            set { _transType4 = value; SetFieldEnable(); }
        }

        /// <summary>
        /// WorkingKeyIndex
        /// </summary>
        public string WorkingKeyIndex
        {
            // Has no entry in DefineFields; the two-character entry named WorkingKey is read
            // through the WorkingKey property.
            get { return _workingKeyIndex; }
            set { _workingKeyIndex = value; }
        }

        /// <summary>
        /// WorkingKeyVal
        /// </summary>
        public string WorkingKeyVal
        {
            get { return _workingKeyVal; }
            set { _workingKeyVal = value; }
        }

        /// <summary>
        /// 매입사명
        /// </summary>
        public string AcquirerName
        {
            get { return _acquirerName; }
            set { _acquirerName = value; }
        }

        /// <summary>
        /// 매입사
        /// </summary>
        public string AcquirerCode
        {
            get { return _acquirerCode; }
            set { _acquirerCode = value; }
        }

        /// <summary>
        /// 카드종류
        /// </summary>
        public string CardName
        {
            get { return _cardName; }
            set { _cardName = value; }
        }

        /// <summary>
        /// 발급사 스크립트
        /// </summary>
        public string IssuerScript
        {
            get { return _issuerScript; }
            set { _issuerScript = value; }
        }

        /// <summary>
        /// 발급사 코드
        /// </summary>
        public string IssuerCode
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }

        /// <summary>
        /// 가맹점번호
        /// </summary>
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; }
        }

        /// <summary>
        /// 승인번호(거절 일 때는 거절코드)
        /// </summary>
        public string ApprNo
        {
            // Backs the ApprNo entry of length 14.
            get { return _apprNo; }
            set { _apprNo = value; }
        }

        /// <summary>
        /// NORVERIX 예약필드
        /// </summary>
        public string NorverixReserved
        {
            // Separate from Reserved; this value has no entry in DefineFields and does not trigger
            // SetFieldEnable.
            get { return _norverixReserved; }
            set { _norverixReserved = value; }
        }

        /// <summary>
        /// 예약필드
        /// </summary>
        public string Reserved
        {
            get { return _reserved; }
            // Reruns SetFieldEnable; "LPAY" here enables both transform entries, as TransType "IC"
            // does.
            set { _reserved = value; SetFieldEnable(); }
        }

        /// <summary>
        /// 이니시스 변환데이터
        /// </summary>
        public string TransFormData
        {
            get { return _transFormData; }
            set { _transFormData = value; }
        }

        /// <summary>
        /// 매입사에서 전달한 공지메세지
        /// </summary>
        public string Notice1
        {
            get { return _notice1; }
            set { _notice1 = value; }
        }

        /// <summary>
        /// 매입사에서 전달한 공지메세지2
        /// </summary>
        public string Notice2
        {
            get { return _notice2; }
            set { _notice2 = value; }
        }

        /// <summary>
        /// WorkingKey
        /// </summary>
        public string WorkingKey
        {
            // Backs the two-character entry named WorkingKey, not the 16-character WorkingKeyVal
            // entry.
            get { return _workingKey; }
            set { _workingKey = value; }
        }

        public string Point1
        {
            get { return _point1; }
            set { _point1 = value; }
        }

        public string Point2
        {
            get { return _point2; }
            set { _point2 = value; }
        }

        public string Point3
        {
            get { return _point3; }
            set { _point3 = value; }
        }

        public string Balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        public string TelegramNo
        {
            // Backs the six-character TelegramNo entry, whose default in DefineFields is "0" while
            // this property starts as null.
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }

        public string UniqueNo
        {
            // Backs the UniqueNo entry of length 12.
            get { return _uniqueNo; }
            set { _uniqueNo = value; }
        }

        /// <summary>
        /// 통화코드, 변환통화 변환금액
        /// </summary>
        public string DccData
        {
            // Has no entry in DefineFields.
            get { return _dccData; }
            set { _dccData = value; }
        }

        /// <summary>
        /// 예약필드
        /// </summary>
        public string Filler
        {
            get { return _filler; }
            set { _filler = value; }
        }
        #endregion

        /// <summary>
        /// Recomputes from the current _transType, _reserved and _transType4 on each call, so once
        /// all three are set the enable flags depend only on their values, not on which setter ran
        /// last. Comparisons are exact and case-sensitive, and null matches none of the codes.
        /// </summary>
        private void SetFieldEnable()
        {
            // The first match wins: "IC" or "IP" in TransType, or "LPAY" in Reserved, enables both
            // entries before TransType4 is looked at.
            if (_transType == "IC" || _transType == "IP" || _reserved == "LPAY")
            {
                string[] chgEnableName = { "TransFormDataLen", "TransFormData" };
                ChangeEnable(chgEnableName, true);
                // Returning here keeps the TransType4 branch from running, so TransType4 "T" has
                // no effect in this case.
                return;
            }

            // Example: TransType and Reserved null with TransType4 "T" lands here; the length
            // entry is disabled and the data entry is enabled with length 32 and flag false.
            if (_transType4 == "T")
            {
                ChangeEnable(new string[] { "TransFormDataLen" }, false);
                ChangeEnable(new string[] { "TransFormData" }, true);
                // No branch of this method sets the length back, so after this branch has run
                // once, later calls that take another branch leave TransFormData at this length.
                ChangeLength("TransFormData", new TelegramFieldLength(32, false));
            }
            else
            {
                // Reached when none of the codes match, including when all three values are still
                // null, as they are before any setter runs.
                string[] chgEnableName = { "TransFormDataLen", "TransFormData" };
                ChangeEnable(chgEnableName, false);
            }
        }
    }
}
