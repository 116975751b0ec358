namespace WelleRex
{
    /// <summary>
    /// 비동기 쓰레드 작업의 실행 옵션
    /// </summary>
    public enum AsyncRunOption
    {
        /// <summary>
        /// 이전 작업이 종료될 때까지 기다린 후 실행
        /// </summary>
        Standby,

        /// <summary>
        /// 이전 작업을 중단하고 요청된 작업을 실행
        /// </summary>
        Stop,

        /// <summary>
        /// 중단하지도 않고 대기할 필요도 없는 작업
        /// </summary>
        Escape
    }
}
