namespace WelleRex
{
    /// <summary>
    /// 선택 팝업(PnlPopupSelectItems) 항목: 코드와 표시정보
    /// Name[0] = 표시 문자열, Name[1] = 선택 여부("Y"/"N")
    /// </summary>
    public class CodeNameStruct
    {
        /// <summary>
        /// 항목 코드 (선택 결과로 돌려줌)
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// [0] 표시 문자열, [1] 초기 선택 여부 "Y"/"N"
        /// </summary>
        public string[] Name { get; set; }
    }
}
