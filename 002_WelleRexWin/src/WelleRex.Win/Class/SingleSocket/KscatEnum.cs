namespace WelleRex
{
    /// <summary>
    /// Codes are grouped by range: 10xx common, 20xx reader, 21xx sign pad, 22xx CAT, 23xx NFC,
    /// 24xx QR, 30xx VAN, 31xx DLL, and 32xx to 34xx network cancel. In each group, xx99 is the
    /// catch-all.
    /// </summary>
    public enum KscatErrCode
    {
        ERR_COM_CANCEL      = 1000,    // 취소
        ERR_COM_TELEGRAM    = 1001,    // Telegram 포멧 오류
        ERR_COM_LOG         = 1002,    // Log File 생성 오류
        ERR_COM_ALREADY     = 1003,    // 지불수단 선택 중/결제 처리중
        ERR_COM_TIMEOUT     = 1004,    // 시간 초과 오류
        ERR_COM_CASHIC      = 1005,    // 캐쉬IC 결제 서버 선택 오류
        ERR_COM_CARDBIN     = 1006,    // 스마트페이 카드 BIN 조회 오류
        ERR_COM_INQUIRY     = 1007,    // 고객 PAYCO 확인 오류
        ERR_COM_OTHER       = 1099,    // 기타

        ERR_READER_PORT     = 2001,     // 판독기 포트 오픈 실패
        ERR_READER_INIT     = 2002,     // 판독기 초기화 오류
        ERR_READER_INTEGRITY= 2003,     // 판독기 카드 데이터의 정합성 오류
        ERR_READER_REQ_CARD = 2004,     // 카드리더기에 카드삽입 요청 오류
        ERR_READER_FALLBACK = 2005,     // IC 카드 Fallback 발생
        ERR_READER_RCV_DATA = 2006,     // 카드리터 내부 데이터 수신 오류
        ERR_READER_2NDGEN   = 2007,     // 2세대 카드 판독 오류
        ERR_READER_2NDGEN_FAIL = 2008,  // 2세대 카드 승인 오류
        ERR_READER_CASHIC_NOT = 2009,   // 등록된 CASHIC 결제 서비스 없음
        ERR_READER_CASHIC_ACC = 2010,   // CASHIC 결제 서비스 중복
        ERR_READER_CASHIC_INFO= 2011,   // CASHIC 결제 정보 오류
        ERR_READER_CASHIC_ACC2= 2012,	// CASHIC 결제 서비스(계좌번호) 오류
        ERR_READER_VERSION    = 2013,   // 지불기기 번전이 맟지 않음
        ERR_READER_SHAREKEY   = 2014,   // 지불기기 키 복호키 오류
        ERR_READER_IC_READ_FAIL = 2015, // IC 카드 읽기 실패
        ERR_READER_MS_READ_FAIL = 2016, // MS 카드 읽기 실패
        ERR_READER_OTHER    = 2099,     // 기타
    
        ERR_SPAD_PORT       = 2101,     // 서명패드 포트 오픈 실패
        ERR_SPAD_INIT       = 2102,     // 서명패드 초기화 오류
        ERR_SPAD_REQ_SIGN   = 2103,     // 서명패드에 서명 요청 오류
        ERR_SPAD_REQ_SIGN_DATA = 2104,  // 서명패드에 서명 데이터 전송 오류
        ERR_SPAD_RCV_SIGN_DATA = 2105,  // 서명패드에 서명 데이터 수신 오류
        ERR_SPAD_REQ_PIN    = 2106,     // 서명패드 Pin 번호 요청 오류
        ERR_SPAD_RCV_PIN_DATA = 2107,	// 서명패드 Pin 번호 수신 오류
        ERR_SPAD_SHARE_KEY  = 2108,     // 서명패드 키 공유 오류
        ERR_SPAD_OTHER      = 2199,     // 기타

        /// <summary>
        /// SUC_CAT_PRINT is 0 and is the only success value. It is also default(KscatErrCode), so
        /// an unset field reads as success.
        /// </summary>
        SUC_CAT_PRINT       = 0,        // 프린터 출력 정상
        ERR_CAT_PORT        = 2201,     // CAT S/W 초기화 오류
        ERR_CAT_INIT        = 2202,     // CAT 연결 오류
        ERR_CAT_ENQ         = 2203,     // Printer Enquiry 요청 오류
        ERR_CAT_WRITE_DATA  = 2204,     // Printer Enquiry 수신 데이터 전송 실패
        ERR_CAT_PRINT_LENGTH= 2205,     // Printer Enquiry 수신 데이터 길이 오류
        ERR_CAT_PRINT       = 2206,     // 프린터 인쇄 실패
        ERR_CAT_CARD        = 2207,     // CAT 카드 전송 실패
        ERR_CAT_OTHER       = 2299,     // 기타

        ERR_RF_PORT         = 2301,     // NFC 포트 오픈 실패
        ERR_RF_INIT         = 2302,     // NFC 초기화 오류
        ERR_RF_REQUEST      = 2303,     // NFC 요청 오류
        ERR_RF_RCV_FAIL     = 2304,     // NFC 수신 오류
        ERR_RF_RCV_DATA     = 2305,     // NFC 수신 데이터 오류
        /// <summary>
        /// 2333, 2334 and 2398 fall inside the 23xx block but well after the 2301 to 2305 run.
        /// </summary>
        ERR_RF_NOT_SUPPORT  = 2333,     // 지원되지 않는 NFC 기기
        ERR_RC_APDU_ERROR   = 2334,     // NFC 데이터 에러
        ERR_RF_COM_ERROR    = 2398,     // NFC 단말기 오류
        ERR_RF_OTHER        = 2399,     // 기타
    
        ERR_QR_PORT         = 2401,     // QR 포트 오픈 실패
        ERR_QR_RCV_FAIL     = 2402,     // QR 수신 오류
        ERR_QR_RCV_DATA     = 2403,     // QR 수신 데이터 오류
        ERR_QR_TIME_OUT     = 2404,     // QR 시간 초과
        ERR_QR_OTHER        = 2499,     // 기타
    
        ERR_VAN_COMM        = 3001,     // VAN 연결 오류
        ERR_VAN_NT_CANCEL   = 3002,     // Network 취소 실패 
        ERR_VAN_NT_CANCEL_FAIL = 3003,  // Network 취소 최종 실패
        ERR_VAN_POS_NUM_DL_FAIL = 3004, // POS 번호 다운로드 실패        
        ERR_VAN_POS_NUM_SET_FAIL = 3005, // POS 번호 설정 실패        
        ERR_VAN_OTHER       = 3099,     // 기타
    
        ERR_DLL_PARAMETER   = 3101,     // 파라미터 값 오류
        ERR_DLL_ENCRYPT     = 3102,     // Network 메시지 생성 오류
        ERR_DLL_CONNECTTION = 3103,     // Secure 서버 연결 오류
        ERR_DLL_SENDING     = 3104,     // Network 메시지 송신 오류
        ERR_DLL_RECEPTION   = 3105,     // Network 메시지 Timeout
        ERR_DLL_DECRYPT     = 3106,     // Network 메시지 해독 오류
        ERR_DLL_ACK_SENDING = 3107,     // Network ACK 송신 오류
        ERR_DLL_EOT_RECEPTION=3108,     // Network EOT 수신 오류
        /// <summary>
        /// 3109 is skipped. Values are explicit, so adding a member never shifts existing codes,
        /// but reusing a number makes two names equal.
        /// </summary>
        ERR_DLL_SERIAL_NUM  = 3110,     // 시리얼 번호 오류
        ERR_DLL_MAC_ADDRESS = 3111,     // MAC 주소 오류
        ERR_DLL_TELEGRAM_LACK = 3112,   // SCS 전문 중 데이터 부족
        /// <summary>
        /// 3200, 3205, 3300 and 3400 sit outside the 31xx DLL run, so a range test on 3101 to 3199
        /// misses them.
        /// </summary>
        ERR_DLL_NET_CANCEL_OK = 3200,   // Network 망취소 정상 처리
        ERR_DLL_NET_CANCEL_UNKNOWN = 3205, // Network 망취소 (메시지 생성 후 불확실한 실패)
        ERR_DLL_NET_CANCEL_FAIL = 3300, // Network 망취소 시도 시 미사용/실패한 paySqno에 대해 오류 반환
        ERR_SUB_CANCEL      = 3400,     // Network 망취소시 SubCancel (SWITCHINGSEQNO가 00000 또는 비정상)        
    }
}
