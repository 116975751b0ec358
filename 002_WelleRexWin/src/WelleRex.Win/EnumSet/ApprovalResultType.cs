namespace WelleRex
{
    /// <summary>
    /// 승인 결과 구분
    /// </summary>
    public enum ApprovalResultType
    {
        /// <summary>
        /// Success is 0, so an unset result reads as success.
        /// </summary>
        Success,
        Error_Telegram,
        Error,
        Error_Cancel,
        Error_CancelFail
    }
}
