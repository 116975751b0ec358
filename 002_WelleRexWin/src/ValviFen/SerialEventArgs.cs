using System;

namespace WelleRex
{
    /// <summary>
    /// 시리얼 수신 이벤트 정보
    /// </summary>
    public class SerialEventArgs : EventArgs
    {
        private string _portName = "";
        private SerialDataType _dataType = SerialDataType.Hex;
        private byte[] _hexData = new byte[0];
        private string _textData = "";

        /// <summary>
        /// 시리얼 수신 이벤트 정보
        /// </summary>
        /// <param name="portName">수신 포트명</param>
        /// <param name="dataType">데이터 타입</param>
        /// <param name="hexData">수신 바이트</param>
        /// <param name="textData">수신 문자열(Text 타입)</param>
        public SerialEventArgs(string portName, SerialDataType dataType, byte[] hexData, string textData)
        {
            _portName = portName;
            _dataType = dataType;
            _hexData = hexData;
            _textData = textData;
        }

        /// <summary>
        /// 수신 포트명
        /// </summary>
        public string PortName
        {
            get { return _portName; }
        }

        /// <summary>
        /// 데이터 타입
        /// </summary>
        public SerialDataType DataType
        {
            get { return _dataType; }
        }

        /// <summary>
        /// 수신 바이트
        /// </summary>
        public byte[] HexData
        {
            get { return _hexData; }
        }

        /// <summary>
        /// 수신 문자열
        /// </summary>
        public string TextData
        {
            get { return _textData; }
        }
    }
}
