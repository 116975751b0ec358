/*
 * Carries the result of a card-read event from a port: event type, card data as strings and byte
 * arrays, signature data, amount, issuer and error details. The constructor fills only the type,
 * port and error fields, and every other value keeps its field default until a caller sets it.
 * Each property stores and returns its field with no checks, so byte arrays are shared by
 * reference and not copied.
 */
using System;

namespace WelleRex
{
    public class EncMSREventArgs
    {
        /// <summary>
        /// Set only by the constructor or the Type property. Together with _portName it records
        /// which event this is and where it came from.
        /// </summary>
        private EncMSREventType _type;
        private string _portName = "";
        /// <summary>
        /// Starts at the enum's zero value, because the constructor does not set it.
        /// </summary>
        private EncMSRCardType _cardType;

        /// <summary>
        /// Defaults to 1 when it is never set.
        /// </summary>
        private int _transNo = 1;
        /// <summary>
        /// Defaults to sixteen '0' characters until a reader value is assigned.
        /// </summary>
        private string _reader = "0000000000000000";
        /// <summary>
        /// Defaults to "S" when no entry mode is set.
        /// </summary>
        private string _entryMode = "S";
        private string _cardNo = "";
        private string _cardNoEnc = "";
        /// <summary>
        /// The only byte array left null by default, while the others start as empty arrays.
        /// </summary>
        private byte[] _encryptedPassword;
        /// <summary>
        /// Starts as an empty array instead of null, so a Length check works before anything is
        /// set. The same holds for the other array fields initialized this way.
        /// </summary>
        private byte[] _trackII = new byte[0];
        private byte[] _aid = new byte[0];
        private bool _sign = false;
        private bool _unionAID = false;
        private byte[] _panTrack = new byte[0];
        private byte[] _encryptInfo = new byte[0];
        private byte[] _emvData = new byte[0];
        private string _errCode = "";
        private string _errMessage = "";
        private string _issuerCode = "";
        private string _issuerCodeName = "";
        private string _signData = "";
        private string _signErrMessage = "";
        /// <summary>
        /// Zero until a caller sets RequestAmount.
        /// </summary>
        private double _reqAmount;

        private byte[] _track3 = new byte[0];
        private byte[] _icSerialNo = new byte[0];

        /// <summary>
        /// Stores the four given values as they are, with no checks, so null strings are kept as
        /// null.
        /// </summary>
        public EncMSREventArgs(EncMSREventType type, string portName, string errCode, string errMessage)
        {
            _type = type;
            _portName = portName;
            _errCode = errCode;
            _errMessage = errMessage;
        }

        /// <summary>
        /// 이벤트 타입
        /// </summary>
        public EncMSREventType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 이벤트 발생 포트 이름
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }


        /// <summary>
        /// 카드정보 타입
        /// </summary>
        public EncMSRCardType CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        /// <summary>
        /// 가맹점의 거래번호 (Default: 1)
        /// </summary>
        public int TransNo
        {
            get { return _transNo; }
            set { _transNo = value; }
        }


        /// <summary>
        /// 리더기기종
        /// </summary>
        public string Reader
        {
            get { return _reader; }
            set { _reader = value; }
        }

        /// <summary>
        /// Entry Mode
        /// </summary>
        public string EntryMode
        {
            get { return _entryMode; }
            set { _entryMode = value; }
        }

        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        public string CardNoEnc
        {
            get { return _cardNoEnc; }
            set { _cardNoEnc = value; }
        }

        /// <summary>
        /// Returns null when no value has been assigned, unlike the other byte-array properties,
        /// which return an empty array.
        /// </summary>
        public byte[] EncryptedPassword
        {
            get { return _encryptedPassword; }
            set { _encryptedPassword = value; }
        }

        public byte[] TrackII
        {
            get { return _trackII; }
            set { _trackII = value; }
        }


        /// <summary>
        /// Returns the stored array itself, so changing its bytes through this property changes the
        /// event's data too.
        /// </summary>
        public byte[] AID
        {
            get { return _aid; }
            set { _aid = value; }
        }

        public bool UnionAID
        {
            get { return _unionAID; }
            set { _unionAID = value; }
        }


        public byte[] PanTrack
        {
            get { return _panTrack; }
            set { _panTrack = value; }
        }

        public byte[] EncryptInfo
        {
            get { return _encryptInfo; }
            set { _encryptInfo = value; }
        }

        public byte[] EMVData
        {
            get { return _emvData; }
            set { _emvData = value; }
        }

        public string ErrCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }

        public string ErrMessage
        {
            get { return _errMessage; }
            set { _errMessage = value; }
        }

        public bool Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        public string SignData
        {
            get { return _signData; }
            set { _signData = value; }
        }

        public string SignErrMessage
        {
            get { return _signErrMessage; }
            set { _signErrMessage = value; }
        }

        public double RequestAmount
        {
            get { return _reqAmount; }
            set { _reqAmount = value; }
        }

        public string IssuerCode
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }

        public string IssuerCodeName
        {
            get { return _issuerCodeName; }
            set { _issuerCodeName = value; }
        }

        public byte[] Track3
        {
            get { return _track3; }
            set { _track3 = value; }
        }
        public byte[] ICSerialNo
        {
            get { return _icSerialNo; }
            set { _icSerialNo = value; }
        }
    }
}
