namespace WelleRex.View.KSUserControl
{
    /// <summary>
    /// 글자 꾸밈 방식 (UtilDraw.DrawText 가 그린다)
    /// </summary>
    public enum TextStylesEnum
    {
        /// <summary>꾸밈 없음</summary>
        Default,
        /// <summary>TextStyleDepth 만큼 오른쪽 아래로 그림자</summary>
        Shadow,
        /// <summary>TextStyleDepth 두께의 외곽선</summary>
        Outline
    }
}
