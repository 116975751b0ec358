namespace WelleRex
{
    /// <summary>
    /// As a struct, its default has null strings, Port 0 and every bool false.
    /// </summary>
    public struct MobileCouponStruct
    {
        public bool Useable;

        /// <summary>
        /// 모바일쿠폰 전송서버 IP
        /// </summary>
        public string IPAddress;

        /// <summary>
        /// 모바일쿠폰 전송서버 Port
        /// </summary>
        public long Port;

        /// <summary>
        /// 모바일쿠폰 사용여부 사용자ID
        /// </summary>
        public string ID;

        public bool UseAmount;
        public bool ReturnToMilage;
    }
}
