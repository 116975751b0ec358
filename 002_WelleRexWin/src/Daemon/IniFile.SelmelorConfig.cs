namespace WelleRex
{
    /// <summary>
    /// IniFile 의 WelleRex 전용 부분 (업데이터는 IniFile.cs 만 컴파일)
    /// </summary>
    public partial class IniFile
    {
        /// <summary>
        /// SelmelorConfig 의 모든 값을 섹션/키에 암호화해 한 번에 저장
        /// </summary>
        public void SelmelorConfigSave()
        {
            Write(SelmelorConfig.Instance.ToIniItems(), false);
        }
    }
}
