namespace WelleRex
{
    /// <summary>
    /// JSON 응답 전문 요청자 구분
    /// </summary>
    public static class ProtocolDefine
    {
        /// <summary>
        /// 응답 REQ 값 (POS 로 보내는 응답)
        /// </summary>
        public static string PEER_AP { get { return "AP"; } }
    }
}
