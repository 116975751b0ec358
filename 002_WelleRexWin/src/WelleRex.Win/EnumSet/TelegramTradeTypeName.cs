namespace WelleRex
{
    /// <summary>
    /// POS 전문 거래구분(전문 5번째 byte부터 2자리)
    /// TelegramChecker 가 Enum.TryParse 후 숫자 범위로 전문 종류를 나눈다.
    ///   0 ~ 19 : NI 계열,  40 ~ 49 : CP,  50 ~ 69 : CT(CAT 단말기),  100 초과 : 부가 명령(Sub)
    /// NONE 은 어느 범위에도 들지 않도록 -1.
    /// </summary>
    public enum TelegramTradeTypeName
    {
        NONE = -1,

        // NI 계열 (0 ~ 19)
        MS = 0,     // MS 신용
        IC = 1,     // IC 신용
        HK = 2,     // 현금영수증 조회
        PC = 3,     // 현금영수증 / 택스리펀드
        CH = 4,     // 현금(기타) 현금영수증
        MP = 5,     // 멀티패드 간편결제
        IP = 6,
        TO = 7,
        SP = 8,     // 간편결제
        MI = 9,     // QR(네이버페이 등)
        NA = 10,    // 이하 EMV 아닌 NI 전문 (배분서버 미전송)
        NB = 11,
        NC = 12,
        ND = 13,
        NT = 14,
        NI = 15,
        RF = 16,

        // 간편결제/바코드/현금IC/크립토 (문자열 비교)
        AP = 20,
        CI = 21,
        CQ = 22,
        QB = 23,
        TC = 24,

        // CP 계열 (40 ~ 49)
        BE = 40,    // 승인
        BG = 41,
        BI = 42,

        // CT 계열 (50 ~ 69) : CAT 단말기 명령
        A1 = 50,
        B1 = 51,
        C1 = 52,
        D1 = 53,
        Z1 = 54,
        Z2 = 55,
        a1 = 56,
        b1 = 57,
        c1 = 58,
        d1 = 59,

        // 부가 명령 (100 초과)
        S1 = 101,
        S2 = 102,
        S3 = 103,
        S4 = 104,
        S5 = 105,
        S6 = 106,
        S7 = 107,
        S8 = 108,
        LT = 109,
        IT = 110,
        CB = 111,
        BQ = 112,
        EX = 113,
        NP = 114,
        UP = 115,
        VR = 116,
        BN = 117,
        ST = 118
    }
}
