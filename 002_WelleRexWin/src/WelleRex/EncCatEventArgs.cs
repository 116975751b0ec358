/*
 * Carries the details of one send event: its outcome type, port name, error code and message, plus
 * sign-server data, a sign-server error message and a requested amount. All of these are plain
 * read-write properties with no validation.
 */
using System;

namespace WelleRex
{
    public class EncCatEventArgs
    {
        double _reqAmount;

        /// <summary>
        /// The Success default never shows, because the only constructor always overwrites this
        /// field.
        /// </summary>
        EncCatEventType _type = EncCatEventType.Success;
        string _portName = "";
        string _signData = "";
        string _signErrMessage = "";
        private string _errCode = "";
        private string _errMessage = "";

        /// <summary>
        /// Sets only the type, port and error fields. SignData and SignErrMessage stay empty
        /// strings and RequestAmount stays 0 until their setters are used, so a handler cannot tell
        /// an unset amount from a real zero.
        /// </summary>
        public EncCatEventArgs(EncCatEventType type, string portName, string errCode, string errMessage)
        {
            this._type = type;
            this._portName = portName;
            this._errCode = errCode;
            this._errMessage = errMessage;

        }

        /** 송신 이벤트 타입 */
        public EncCatEventType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /** COM Port Number*/
        public string PortName
        {
            get
            {
                return _portName;
            }
            set
            {
                _portName = value;
            }
        }

        /** 송신 이벤트 에러 코드*/
        public string ErrCode
        {
            get
            {
                return _errCode;
            }
            set
            {
                _errCode = value;
            }
        }

        /** 송신 이벤트 에러 메시지*/
        public string ErrMessage
        {
            get
            {
                return this._errMessage;
            }
            set
            {
                this._errMessage = value;
            }
        }

        /** 송신 이벤트 서명 서버에서 넘어온 데이터 */
        public string SignData
        {
            get
            {
                return _signData;
            }
            set
            {
                _signData = value;
            }
        }

        /** 송신 이벤트 서명 서버 에러 메시지*/
        public string SignErrMessage
        {
            get
            {
                return _signErrMessage;
            }
            set
            {
                _signErrMessage = value;
            }
        }

        /// <summary>
        /// The amount is stored as a double exactly as given; nothing here rounds it or rejects
        /// negative values.
        /// </summary>
        public double RequestAmount
        {
            get
            {
                return _reqAmount;
            }
            set
            {
                _reqAmount = value;
            }
        }
    }
}
