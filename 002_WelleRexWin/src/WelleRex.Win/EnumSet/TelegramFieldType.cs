namespace WelleRex
{
    /// <summary>
    /// 전문 필드 형식
    /// </summary>
    public enum TelegramFieldType
    {
        Charactor,      // 문자(공백 채움)
        Number,         // 정수(0 채움)
        Number2,        // 실수(0 채움)
        Int,            // 4byte 정수
        Byte,           // byte 배열
        Byte64,         // base64 문자열 -> byte 배열
        CRC,            // CRC16
        Protocol,       // 고정 구분자(STX/FS/ETX/CR)
        Length,         // RefName 필드 길이
        Length_All,     // 전문 전체 길이
        Charactor_NEW,  // 신규전문(QXXX=NNNN#값^) 문자
        Number_NEW,
        Hex_NEW,
        CRC_NEW,
        Protocol_NEW,
        Length_All_NEW, // 비사용
        Length_TG_NEW   // 비사용
    }
}
