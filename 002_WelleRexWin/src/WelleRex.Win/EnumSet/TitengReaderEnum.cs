namespace WelleRex
{
    /// <summary>
    /// Titeng 리더기 (DeviceCategoryEnum 부분집합, 제조사 TITENG_TTM / TITENG_TDR)
    /// </summary>
    public enum TitengReaderEnum
    {
        KSR_TTM210S     = 50,       // out2
        KSR_TDR210T     = 60,       // in2
    }
}
