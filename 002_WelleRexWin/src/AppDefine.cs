using System;
using System.IO;

namespace WelleRex
{
    /// <summary>
    /// 프로그램 전역 정의 (경로, 사용 플래그, 실행 중 정보)
    /// </summary>
    public static class AppDefine
    {
        #region 사용 여부 플래그 (ini 값)
        /// <summary>
        /// 사용 ("1")
        /// </summary>
        public const string USE = "1";
        /// <summary>
        /// 미사용 ("0")
        /// </summary>
        public const string NONE_USE = "0";

        /// <summary>
        /// ini 값이 미사용("0")인지 확인
        /// </summary>
        public static bool IsNoneUse(string value)
        {
            return value != null && value.Trim() == NONE_USE;
        }
        #endregion

        #region 경로
        /// <summary>
        /// 프로그램 폴더
        /// </summary>
        public static readonly string ApplicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        /// <summary>
        /// 환경설정 파일 (프로그램 폴더의 WelleRex.ini)
        /// </summary>
        public static readonly string IniFilePath = Path.Combine(ApplicationPath, "WelleRex.ini");
        /// <summary>
        /// 이전 에이전트(SELMELOR)의 환경설정 파일, 설정 가져오기에서만 읽음
        /// </summary>
        public static readonly string PathSelmelorIni = Path.Combine(ApplicationPath, "SELMELOR.ini");
        /// <summary>
        /// 로그 폴더
        /// </summary>
        public static readonly string LogFilePath = Path.Combine(ApplicationPath, "log");
        /// <summary>
        /// 로그 파일 이름 (log_yyyyMMdd.txt)
        /// </summary>
        public const string LogFileName = "log.txt";
        /// <summary>
        /// 로그 보관 일수
        /// </summary>
        public const double LogDeleteDate = 30;
        /// <summary>
        /// 거래 집계 파일 이름 (agent_msg_yyyyMMdd.txt)
        /// </summary>
        public const string AggregatorFileName = "agent_msg.txt";
        /// <summary>
        /// 거래 집계 파일 보관 일수
        /// </summary>
        public const double AggregatorDeleteDate = 1;
        /// <summary>
        /// 서명 이미지
        /// </summary>
        public static readonly string PathSignBmp = Path.Combine(ApplicationPath, "sign.bmp");
        /// <summary>
        /// 자동 실행 레지스트리
        /// </summary>
        public const RegistryType RegistryType = WelleRex.RegistryType.CurrentUser;
        public const string RegistryPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        #endregion

        #region 승인 서버
        /// <summary>
        /// 운영 승인서버 IP (ini [van] operateip)
        /// </summary>
        public static string OperateIP => SelmelorConfig.Instance.VanOperateIP;
        /// <summary>
        /// 개발 승인서버 IP (ini [van] developip)
        /// </summary>
        public static string DevelopmentIP => SelmelorConfig.Instance.VanDevelopIP;
        /// <summary>
        /// 키 다운로드 서버 포트 (승인서버 포트와 같음)
        /// </summary>
        public static string TerminalPort => SelmelorConfig.Instance.VanPort;
        /// <summary>
        /// 마지막 승인 요청 서버 IP / Port (로그용)
        /// </summary>
        public static string TempIpInfo { get; set; } = "";
        public static string TempPortInfo { get; set; } = "";
        #endregion

        #region 전문 정보
        /// <summary>
        /// 단말기 S/W 이름 (전문 Software 16)
        /// </summary>
        public const string Software = "WelleRex";
        /// <summary>
        /// 마지막으로 초기화한 리더기 모델명
        /// </summary>
        public static string Reader { get; set; } = "";
        /// <summary>
        /// POS 고유키 (BK/BT 단말기 고유번호용, 미설정)
        /// </summary>
        public const string PosKey = "";
        /// <summary>
        /// POS 시리얼 암호화 키
        /// </summary>
        public const string PosSerialEncKey = "WelleRexPosSerialKey";
        /// <summary>
        /// 서명 기준금액 기본값 (ini 서명 기준금액이 없을 때)
        /// </summary>
        public const double AppStartAmout = 50000;
        /// <summary>
        /// 라인터치 패드 선택값: 현금IC / 신용
        /// </summary>
        public const byte LineTouch_CashIC = (byte)'1';
        public const byte LineTouch_Credit = (byte)'2';
        #endregion

        #region 화면 / 버전
        /// <summary>
        /// 메시지창 위치 보정
        /// </summary>
        public const int PosLeft = 0;
        public const int PosTop = 0;
        /// <summary>
        /// 서버의 최신 버전 날짜 (업데이트 확인에서 설정)
        /// </summary>
        public static string LatestVersion { get; set; } = "";
        #endregion

        /// <summary>
        /// WelleRex.ini 를 읽어 SelmelorConfig 에 담는다 (프로그램 시작 시)
        /// </summary>
        public static void LoadAgentBaseConfig()
        {
            SelmelorConfig.Instance.Load(new IniFile(IniFilePath));
        }

        /// <summary>
        /// 신용 승인(VAN) 관련 정보
        /// </summary>
        public static class CreditVANInfo
        {
            /// <summary>
            /// 대행(Agent) 승인 여부, false 면 직승인
            /// </summary>
            public static bool IsAgent { get; set; } = false;
            /// <summary>
            /// 단말기(CAT) 승인 여부
            /// </summary>
            public static bool IsTerminal { get; set; } = false;
            /// <summary>
            /// 은련 공유키 설정 여부
            /// </summary>
            public static bool IsShareKey { get; set; } = false;
            /// <summary>
            /// 단말기 실시간 서명 여부
            /// </summary>
            public static bool TerminalRealTimeSign { get; set; } = false;
            /// <summary>
            /// 서명패드 사용 여부 / 포트 번호 (자동 연결에서 설정)
            /// </summary>
            public static bool UseSignPad { get; set; } = false;
            public static int Signpad_Port { get; set; } = 0;
            /// <summary>
            /// 승인 방식 (자동 연결에서 0 으로 초기화)
            /// </summary>
            public static int ApprovalModeIndex { get; set; } = 0;
            /// <summary>
            /// 서명패드 통신 설정 (BaudRate,Parity,Data,Stop)
            /// </summary>
            public static string Signpad_Setting { get; set; } = "38400,n,8,1";
            /// <summary>
            /// 핀패드 표시 문구 4줄 ({amount} 는 금액)
            /// </summary>
            public static string[] Pinpad_Row { get; set; } = { "결제금액", "{amount}원", "비밀번호를", "입력하세요" };
        }

        /// <summary>
        /// 판매(부가세/수수료) 계산 정보
        /// </summary>
        public static class SaleInfo
        {
            /// <summary>
            /// 부가세 처리 (0 반올림, 1 절사) / 자리수
            /// </summary>
            public const int VatType = 0;
            public const int VATPlaceCount = 0;
            /// <summary>
            /// 부가세 설정
            /// </summary>
            public const VatConfigEnum VatConfig = VatConfigEnum.Include;
            /// <summary>
            /// 수수료율 / 처리 (0 반올림, 1 절사) / 자리수
            /// </summary>
            public const double Fee = 0;
            public const int FeeType = 0;
            public const int FeePlaceCount = 0;
        }
    }
}
