using System;

namespace WelleRex
{
    /// <summary>
    /// Socket 파라미터
    /// </summary>
    public class KsSockEventArgs : EventArgs
    {
        private KsSockEventType _type;
        private string _cId;
        private byte[] _data;
        private KsSockError _err;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        /// <param name="type">소켓 이벤트 종류</param>
        /// <param name="cId">클라이언트 소켓 ID</param>
        /// <param name="data">데이터</param>
        /// <param name="err">에러</param>
        public KsSockEventArgs(KsSockEventType type, string cId, byte[] data, KsSockError err)
        {
            // Data is null for Error and Dispose events. For Receive it is a fresh copy of exactly
            // the bytes read, and for Send it is the SendBuffer snapshot. Err is never null in
            // events raised by KsSockClient.
            _type = type;
            _cId = cId;
            _data = data;
            _err = err;
        }

        #region ==== Property ====

        /// <summary>
        /// 소켓 이벤트 종류
        /// </summary>
        public KsSockEventType EventType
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

        /// <summary>
        /// 클라이언트 소켓 ID
        /// </summary>
        public string ClientID
        {
            // KsService keeps the last received value to address its replies.
            get
            {
                return _cId;
            }
            set
            {
                _cId = value;
            }
        }

        /// <summary>
        /// 데이터
        /// </summary>
        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// 에러
        /// </summary>
        public KsSockError Error
        {
            get
            {
                return _err;
            }
            set
            {
                _err = value;
            }
        }

        #endregion
    }
}
