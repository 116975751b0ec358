namespace WelleRex
{
    /// <summary>
    /// NI 요청 전문(Telegram_NI) 필드 순번. 필드는 이 값으로 정렬되어 전문이 만들어진다.
    /// 44(SignVersion), 47(ETX) 는 Telegram_NI 에서 숫자로 지정한다.
    /// </summary>
    public enum NITelegram
    {
        길이전문 = 0,
        전문시작구분,           // STX
        거래구분,               // TransType
        거래구분2,              // TransType2
        전문구분,               // TransType3
        거래구분3,              // TransType4
        단말기번호,
        가맹점정보,
        업체전송번호,
        입력방법,
        거래고유번호 = 10,
        카드번호전문세팅,
        암호화구분,
        S_W모델번호,
        H_W모델번호,
        암호화정보부,
        MSTRACK2,
        데이터구분,             // FS
        할부개월,
        거래금액,
        봉사료 = 20,
        부가세,
        공급가액,
        면세금액,
        WORKINGKEY인덱스,
        PWD,
        원거래승인번호,
        원거래승인일자,
        사용자정보,
        가맹점구분번호,
        가맹점전용필드 = 30,
        예비필드,
        KSNET사용필드,
        동글타입,
        매체종류,
        이통사,
        카드종류,
        FILLER,
        DCCDATA,
        VAN전용필드,
        추가거래데이터길이 = 40,
        추가거래옵션,
        SIGNFLAG,
        PC결제용,
        PC결제용_SignDataLen = 45,
        PC결제용_SignData = 46,
        전문블럭지시자 = 48     // CR
    }
}
