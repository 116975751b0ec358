namespace WelleRex
{
    /// <summary>
    /// Members are not in numeric order, since 11 to 16 and 30 to 32 sit among other codes. Check
    /// by value before adding one, because duplicate values compile silently.
    /// </summary>
    public enum ReaderErrCode
    {
        ENC_ERROR = 20,
        SW_ERROR = 21,
        TIMEOUT = 40,   //timeout
        NO_INSERT = 50, //카드미삽입
        NO_MS = 51, //MS카드
        CARD_REJECT = 60, //카드거절
        NO_CASHIC = 70, //캐시IC 서버없음
        NO_ACCOUNT = 71, //계좌번호오류
        CARDINFO_ERR = 72, //단말기에 저장된 카드번호 정보 오류
        MULTI_ACCOUNT = 73, //캐시IC 서버 편중
        STATE_CHANGE_ERR = 90, //카드상태 변경오류
        CODE_DISCORD = 91, // 카드 바코드 값 이상.

        // 그린 EMV 카드 오류코드
        CHIP_BLOCK = 30, // 칩블럭
        APLICATION_BLOCK = 31, // 어플리케이션블럭
        CARD_BLOCK = 32, // 카드블럭

        //TCP CAT
        KEY_EXPIRATION = 11, //만료된 키
        KEY_GEN_FAIL = 12, //키 생성 오류
        EXIST_KEY = 13, //기존에 키가 존재함

        //TCP VAN
        KEY_VERIFCATION_ERROR = 14, //키 검증 오류
        NO_IPEK_KEY = 15, //미등록 IPEK 키
        NO_IPEK_DATA = 16, //IPEK 값이 NULL
    }
}
