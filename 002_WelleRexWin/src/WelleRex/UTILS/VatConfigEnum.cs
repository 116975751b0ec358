namespace WelleRex
{
    /// <summary>
    /// 부가세 설정 (UtilApp.GetVatType: Exclude "1", Free "2", Menu 메뉴별)
    /// </summary>
    public enum VatConfigEnum
    {
        Include = 0,    // 포함
        Exclude = 1,    // 별도
        Free = 2,       // 면세
        Menu = 3        // 메뉴별
    }
}
