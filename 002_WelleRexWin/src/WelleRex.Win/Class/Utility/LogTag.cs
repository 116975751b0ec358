using WelleRex.Properties;

namespace WelleRex
{
    /// <summary>
    /// 로그 태그
    /// </summary>
    public enum LogTag
    {
        /// <summary>
        /// 태그가 정의되지 않음
        /// </summary>
        None,
        /// <summary>
        /// 시스템 부팅
        /// </summary>
        BOOT,
        /// <summary>
        /// 단말기 연결
        /// </summary>
        START,
        /// <summary>
        /// POS 로부터 전문 도착
        /// </summary>
        POS_CALL,
        /// <summary>
        /// 다이얼로그 최초 오픈
        /// </summary>
        DIALOG_INIT,
        /// <summary>
        /// WelleRex 의 다이얼로그 화면이 노출됨
        /// </summary>
        DIALOG_SHOWN,
        /// <summary>
        /// WelleRex 의 다이얼로그 화면이 숨겨짐
        /// </summary>
        DIALOG_HIDE,
        /// <summary>
        /// WelleRex 의 다이얼로그 화면이 종료됨
        /// </summary>
        DIALOG_CLOSE,
        /// <summary>
        /// WelleRex 의 이전 결제 정보
        /// </summary>
        PREV_TRANSACTION,
        /// <summary>
        /// WelleRex 의 현재 결제 정보
        /// </summary>
        TRANSACTION,
        /// <summary>
        /// WelleRex 의 다이얼로그 화면 안내 메시지
        /// </summary>
        DIALOG_MSG,
        /// <summary>
        /// 단말기 처리시 안내 메시지
        /// </summary>
        AGENT_MSG,
        /// <summary>
        /// 단말기 측 Serial Monitoring 안내
        /// </summary>
        SERIAL_MSG,
        /// <summary>
        /// 단말기로 송신하는 data
        /// </summary>
        SERIAL_SEND,
        /// <summary>
        /// 단말기로부터 수신한 data
        /// </summary>
        SERIAL_RECEIVE,
        /// <summary>
        /// NorveRix VAN 측 Monitoring 안내
        /// </summary>
        APPROVAL_MSG,
        /// <summary>
        /// NorveRix VAN 측 송신 data
        /// </summary>
        APPROVAL_SEND,
        /// <summary>
        /// NorveRix VAN 측 수신 data
        /// </summary>
        APPROVAL_RECEIVE,
        /// <summary>
        /// 프로그램 처리 안내
        /// </summary>
        PROCESS,
        /// <summary>
        /// 에러 구분 1
        /// </summary>
        ERROR1,
        /// <summary>
        /// 에러 구분 2
        /// </summary>
        ERROR2
    }
}
