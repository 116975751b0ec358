/*
 * Describes a socket failure as a type, a numeric code and a message; the parameterless form means
 * no error. With type WinSock, the code is the socket exception's own error code. With type
 * KsSock, it is one of the KsSockErrorDefine values from 1000 to 1004, where the not-connected,
 * timeout and closed cases each come with a fixed message.
 */
namespace WelleRex
{
    /// <summary>
    /// Socket Error 클래스
    /// </summary>
    public class KsSockError
    {
        private KsSockErrorType _type;
        private int _code;
        private string _msg;

        /// <summary>
        /// The empty error is type None, code 0 and an empty message. KsSockClient sets it first
        /// and leaves it unchanged when a call succeeds, and it passes a fresh one with Receive and
        /// Send events.
        /// </summary>
        public KsSockError()
        {
            _type = KsSockErrorType.None;
            _code = 0;
            _msg = "";
        }

        public KsSockError(KsSockErrorType type, int code, string msg)
        {
            _type = type;
            _code = code;
            _msg = msg;
        }

        #region ==== Property ====

        /// <summary>
        /// 에러 종류
        /// </summary>
        public KsSockErrorType ErrorType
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
        /// 에러 코드
        /// </summary>
        public int Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// 에러 메세지
        /// </summary>
        public string Message
        {
            get
            {
                return _msg;
            }
            set
            {
                _msg = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Socket Error 코드 정의
    /// </summary>
    public static class KsSockErrorDefine
    {
        // 기타 에러
        public static readonly int Code_Etc = 1000;
        public static readonly int Code_Listener = 1001;

        // 미연결
        public static readonly int Code_NotConnected = 1002;
        public static readonly string Msg_NotConnected = "소켓이 연결되어 있지 않습니다.";

        // 제한 시간 초과
        public static readonly int Code_Timeover = 1003;
        public static readonly string Msg_Timeover = "제한 시간을 초과하였습니다.";

        // 연결 종료
        public static readonly int Code_Dispose = 1004;
        public static readonly string Msg_Dispose = "소켓 연결이 끊겼습니다.";
    }
}
