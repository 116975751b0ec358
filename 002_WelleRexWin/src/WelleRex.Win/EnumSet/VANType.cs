namespace WelleRex
{
    /// <summary>
    /// 승인 VAN 구분
    /// </summary>
    public enum VANType
    {
        NORVERIX,
        Agent,
        Direct,
        SybeLio,
        GIFT,
        TMONEY
    }
}
