using System.Text.Json.Serialization;

namespace WelleRex
{
    /// <summary>
    /// Contract for a telegram that can be filled with default values, read out as bytes or a
    /// string, and loaded from bytes. Each Set method returns a bool for success or failure.
    /// </summary>
    public interface ITelegram
    {
        /// <summary>
        /// 전문 자동 초기화(속성에 값 셋팅)
        /// </summary>
        void Initialize();

        /// <summary>
        /// 전문 길이 조회
        /// </summary>
        /// <returns></returns>
        int GetLength();

        /// <summary>
        /// 전문 데이터 조회
        /// </summary>
        /// <returns></returns>
        byte[] GetData();

        /// <summary>
        /// 전문 데이터 조회
        /// </summary>
        /// <returns></returns>
        byte[] GetDataNew();

        /// <summary>
        /// 전문 데이터 조회
        /// </summary>
        /// <returns></returns>
        string GetStrData();

        /// <summary>
        /// 전문 데이터 설정
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        bool SetData(byte[] data);

        /// <summary>
        /// 전문 데이터 설정
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        bool SetDataBypass(byte[] data);

        /// <summary>
        /// 전문 데이터 설정
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        bool SetDataNew(byte[] data);
    }
}
