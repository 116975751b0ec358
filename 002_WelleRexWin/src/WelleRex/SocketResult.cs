namespace WelleRex
{
    /// <summary>
    /// 소켓 승인 결과 (KsSockClientAsync48.Approval 의 반환값)
    /// </summary>
    public class SocketResult
    {
        /// <summary>
        /// 오류 코드: 0 = 성공, 음수 = ksnetcomm Request 와 같은 뜻 (-1 인자, -3 연결, -4 송신, -5 수신 실패)
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// 응답 전문 (앞 4자리 길이 포함), 실패 시 빈 배열
        /// </summary>
        public byte[] ResponseData { get; set; } = new byte[0];
    }
}
