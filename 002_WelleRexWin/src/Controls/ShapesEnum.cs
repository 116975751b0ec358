namespace WelleRex
{
    /// <summary>
    /// UtilDraw.DrawBorder 가 그리는 테두리 모양
    /// </summary>
    public enum ShapesEnum
    {
        Rectangle,
        RoundRectangle,
        Ellipse
    }
}
