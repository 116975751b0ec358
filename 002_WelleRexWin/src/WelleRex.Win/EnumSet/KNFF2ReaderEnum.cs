namespace WelleRex
{
    /// <summary>
    /// Value 90 matches DeviceCategoryEnum.KNF_F2 and NFCReaderEnum.KNF_F2.
    /// </summary>
    public enum KNFF2ReaderEnum
    {
        KNF_F2 = 90,        // in2  - 단말사 : 에프솔루션, 토스(NorveRix Device)
    }
}
