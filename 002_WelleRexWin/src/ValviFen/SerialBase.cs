/*
 * Wraps one serial port for sending, sending and waiting for a reply, and receiving unsolicited
 * data by polling. Open creates and opens the port, then starts a background thread that checks
 * BytesToRead every few milliseconds and raises OnDataReceived. All access to the port goes
 * through _ioLock. SendReceive holds that lock for the whole write-and-wait, and the polling
 * thread only tries the lock, so it skips reads that would steal a reply. ReadAvailable gathers a
 * reply split across several arrivals. Close stops the thread before it closes the port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace WelleRex
{
    /// <summary>
    /// 시리얼 포트 기본 클래스 (SerialHelper 가 포트별로 하나씩 보관)
    /// 수신은 BytesToRead 폴링으로 처리한다. (Mono 는 SerialPort.DataReceived 를 발생시키지 않음, Windows 도 동일 코드)
    /// </summary>
    public class SerialBase
    {
        #region === Private ===

        /// <summary>
        /// 수신 폴링 간격(ms)
        /// </summary>
        private const int POLL_INTERVAL = 10;

        /// <summary>
        /// 연속 수신 대기 시간(ms) - 한 패킷이 나뉘어 도착하는 경우 이어 받기
        /// </summary>
        private const int READ_INTERVAL = 50;

        /// <summary>
        /// 송신 타임아웃(ms)
        /// </summary>
        private const int WRITE_TIMEOUT = 3000;

        /// <summary>
        /// 시리얼 포트 (SerialHelper.GetSerialPort 가 리플렉션으로 읽음 - 이름 유지)
        /// </summary>
        private SerialPort _serialPort;

        /// <summary>
        /// The port name is passed to SerialPort. It also prefixes every log and error message and
        /// is copied into each event's PortName.
        /// </summary>
        private string _portName = "";
        private SerialDataType _dataType = SerialDataType.Hex;
        private SerialOptFlag _optionFlag = SerialOptFlag.None;

        /// <summary>
        /// 수신 폴링 스레드
        /// </summary>
        private Thread _readThread;
        /// <summary>
        /// This flag is volatile because Close writes it on one thread and ReadProc reads it in its
        /// loop on another.
        /// </summary>
        private volatile bool _shouldStop = false;
        /// <summary>
        /// Keeps a failing port from logging the same receive error every 10 ms. It is cleared only
        /// when Open succeeds in opening the port.
        /// </summary>
        private bool _readErrorLogged = false;

        /// <summary>
        /// 포트 입출력 잠금 (SendReceive 중에는 폴링 스레드가 읽지 않음)
        /// </summary>
        private readonly object _ioLock = new object();

        /// <summary>
        /// The KS C 5601 code page encodes strings in Send(string) and decodes received bytes when
        /// DataType is Text.
        /// </summary>
        private Encoding KsEnc = Encoding.GetEncoding("ks_c_5601-1987");

        #endregion

        /// <summary>
        /// 수신 이벤트
        /// </summary>
        public event SerialEventHandler OnDataReceived;

        /// <summary>
        /// 시리얼 포트 생성
        /// </summary>
        /// <param name="portName">포트명 ex) COM3, /dev/ttyUSB0</param>
        public SerialBase(string portName)
        {
            _portName = portName;
        }

        #region === Open / Close ===

        /// <summary>
        /// 포트 오픈 (이미 열려 있으면 통신속도만 맞춤)
        /// </summary>
        public bool Open(BaudRate baudRate, DataBit dataBit, StopBit stopBit, Paritys parity, ref string errMsg)
        {
            // The lock keeps polling and SendReceive off the port while it is being replaced or
            // reconfigured.
            lock (_ioLock)
            {
                try
                {
                    // An already open port is kept and only its baud rate is updated. Data bits,
                    // stop bits and parity passed in this call are ignored in that case.
                    if (_serialPort != null && _serialPort.IsOpen)
                    {
                        if (_serialPort.BaudRate != (int)baudRate)
                        {
                            UtilApp.selmelorLog(LogTag.SERIAL_MSG, _portName + " 통신속도 변경 " + _serialPort.BaudRate + " -> " + (int)baudRate);
                            _serialPort.BaudRate = (int)baudRate;
                        }
                        // Returning here skips the thread start below, so the existing polling
                        // thread keeps running.
                        return true;
                    }

                    // Parity is converted through int, so the values of the Paritys enum are taken
                    // as System.IO.Ports.Parity values.
                    _serialPort = new SerialPort(_portName, (int)baudRate, (Parity)(int)parity, (int)dataBit, ToStopBits(stopBit));
                    _serialPort.Handshake = Handshake.None;
                    _serialPort.DtrEnable = true;
                    _serialPort.RtsEnable = true;
                    _serialPort.WriteTimeout = WRITE_TIMEOUT;
                    _serialPort.ReadTimeout = WRITE_TIMEOUT;
                    _serialPort.Open();
                    // Bytes that were already buffered before opening are dropped, so the first
                    // event or reply only holds data that arrived after this point.
                    _serialPort.DiscardInBuffer();
                    _readErrorLogged = false;

                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, _portName + " 포트 오픈 (" + (int)baudRate + ")");
                }
                catch (Exception ex)
                {
                    errMsg = _portName + " 포트 오픈 실패: " + ex.Message;
                    UtilApp.selmelorLog(LogTag.ERROR1, errMsg);
                    // A port that was created but failed to open is released, so IsOpen reports
                    // false and the next Open starts fresh.
                    ClosePort();
                    return false;
                }
            }

            // 수신 폴링 시작
            if (_readThread == null || !_readThread.IsAlive)
            {
                // The thread is started outside the lock, and only when no live one exists. It is
                // a background thread, so it does not keep the process running at exit.
                _shouldStop = false;
                _readThread = new Thread(new ThreadStart(ReadProc));
                _readThread.IsBackground = true;
                _readThread.Name = "SerialBase " + _portName;
                _readThread.Start();
            }

            return true;
        }

        /// <summary>
        /// 포트 닫기
        /// </summary>
        public void Close()
        {
            // The stop flag is set first so ReadProc leaves its loop. The join is limited to 1
            // second, and after that the port is closed anyway.
            _shouldStop = true;

            // Close may be called from an event handler running on the polling thread itself.
            // Joining that thread would wait on itself, so the join is skipped.
            if (_readThread != null && _readThread != Thread.CurrentThread)
            {
                _readThread.Join(1000);
            }
            _readThread = null;

            lock (_ioLock)
            {
                ClosePort();
            }

            UtilApp.selmelorLog(LogTag.SERIAL_MSG, _portName + " 포트 닫힘");
        }

        /// <summary>
        /// The caller must hold _ioLock. Both Open's failure path and Close call this inside the
        /// lock.
        /// </summary>
        private void ClosePort()
        {
            if (_serialPort == null)
            {
                return;
            }

            try
            {
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                }
                _serialPort.Dispose();
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, _portName + " 포트 닫기 오류: " + ex.Message);
            }
            // The field is cleared even when Close or Dispose threw, so IsOpen turns false and a
            // later Open creates a new SerialPort.
            _serialPort = null;
        }

        private static StopBits ToStopBits(StopBit stopBit)
        {
            // Any StopBit value not listed here, including One, maps to StopBits.One.
            switch (stopBit)
            {
                case StopBit.Two:
                    return StopBits.Two;
                case StopBit.OnePointFive:
                    return StopBits.OnePointFive;
                case StopBit.None:
                    return StopBits.None;
                default:
                    return StopBits.One;
            }
        }

        #endregion

        #region === Send ===

        /// <summary>
        /// 문자열 전송 (KS C 5601)
        /// </summary>
        public bool Send(string data, ref string errMsg)
        {
            // A null string is sent as an empty string, which encodes to zero bytes. The call is
            // still made and returns true if the port is open.
            if (data == null)
            {
                data = "";
            }

            byte[] bytes = KsEnc.GetBytes(data);
            return Send(bytes, bytes.Length, ref errMsg);
        }

        /// <summary>
        /// 바이트 전송
        /// </summary>
        public bool Send(byte[] data, int len, ref string errMsg)
        {
            // Only the first len bytes of data are written. A write that cannot finish within
            // WRITE_TIMEOUT throws, and that is returned as false with errMsg set.
            lock (_ioLock)
            {
                try
                {
                    if (!IsOpen)
                    {
                        errMsg = _portName + " 포트가 열려있지 않습니다";
                        return false;
                    }

                    _serialPort.Write(data, 0, len);
                    return true;
                }
                catch (Exception ex)
                {
                    errMsg = _portName + " 전송 실패: " + ex.Message;
                    UtilApp.selmelorLog(LogTag.ERROR1, errMsg);
                    return false;
                }
            }
        }

        /// <summary>
        /// 전송 후 응답 수신 (동기)
        /// </summary>
        /// <param name="sdata">전송 데이터</param>
        /// <param name="slen">전송 길이</param>
        /// <param name="timeout">응답 대기(ms)</param>
        /// <param name="rdata">수신 데이터</param>
        /// <param name="errMsg">오류 메세지</param>
        /// <returns>수신 바이트 수 (0: 응답 없음, -1: 오류)</returns>
        public int SendReceive(byte[] sdata, int slen, int timeout, ref byte[] rdata, ref string errMsg)
        {
            // rdata is set to an empty array before anything can fail, so callers never see null
            // or a previous reply on a 0 or -1 result.
            rdata = new byte[0];

            lock (_ioLock)
            {
                try
                {
                    if (!IsOpen)
                    {
                        errMsg = _portName + " 포트가 열려있지 않습니다";
                        return -1;
                    }

                    // 전송 전 남아있는 수신 데이터는 수신 이벤트로 넘김
                    if (_serialPort.BytesToRead > 0)
                    {
                        // Leftover bytes are passed to OnDataReceived so they are not taken as the
                        // reply. The handler runs on this caller's thread, while _ioLock is still
                        // held.
                        RaiseDataReceived(ReadAvailable());
                    }

                    _serialPort.Write(sdata, 0, slen);

                    // The timeout counts from the end of the write and only covers waiting for the
                    // first byte. For example, with 1000 ms and a first byte at 300 ms,
                    // ReadAvailable then keeps gathering, so the call can run past the timeout.
                    DateTime limit = DateTime.Now.AddMilliseconds(timeout);
                    while (_serialPort.BytesToRead == 0)
                    {
                        if (DateTime.Now >= limit)
                        {
                            errMsg = _portName + " 응답 시간 초과 (" + timeout + "ms)";
                            return 0;
                        }
                        Thread.Sleep(POLL_INTERVAL);
                    }

                    // Once the first byte arrives, ReadAvailable collects the rest of a reply that
                    // comes in pieces. The return value is the total number of bytes gathered.
                    rdata = ReadAvailable();
                    return rdata.Length;
                }
                catch (Exception ex)
                {
                    errMsg = _portName + " 송수신 실패: " + ex.Message;
                    UtilApp.selmelorLog(LogTag.ERROR1, errMsg);
                    return -1;
                }
            }
        }

        #endregion

        #region === Receive ===

        /// <summary>
        /// 수신 폴링 스레드
        /// </summary>
        private void ReadProc()
        {
            // Each pass sleeps POLL_INTERVAL, even after a read, so an idle port costs about 100
            // checks per second.
            while (!_shouldStop)
            {
                byte[] data = null;

                // TryEnter instead of lock means a pass is skipped while Send, SendReceive or Open
                // holds the port. The reply that SendReceive is waiting for is therefore never
                // taken here.
                if (Monitor.TryEnter(_ioLock))
                {
                    try
                    {
                        if (_serialPort != null && _serialPort.IsOpen && _serialPort.BytesToRead > 0)
                        {
                            data = ReadAvailable();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the first receive error after an Open is logged. The loop keeps
                        // polling, so a port that recovers goes back to raising events.
                        if (!_readErrorLogged)
                        {
                            _readErrorLogged = true;
                            UtilApp.selmelorLog(LogTag.ERROR1, _portName + " 수신 오류: " + ex.Message);
                        }
                    }
                    finally
                    {
                        Monitor.Exit(_ioLock);
                    }
                }

                if (data != null && data.Length > 0)
                {
                    // The event is raised after the lock is released, so a slow handler does not
                    // hold up SendReceive or Close waiting for the lock.
                    RaiseDataReceived(data);
                }

                Thread.Sleep(POLL_INTERVAL);
            }
        }

        /// <summary>
        /// 수신 버퍼 읽기. ReadInterval 옵션이 켜져 있으면 더 이상 들어오지 않을 때까지 이어 받음
        /// </summary>
        private byte[] ReadAvailable()
        {
            // The caller must hold _ioLock and the port must be open. Every caller in this class
            // meets both conditions.
            using (MemoryStream ms = new MemoryStream())
            {
                // Gathering is on unless ReadInterval_Off is set in OptionFlag. With that flag
                // set, only the bytes already buffered are read, once.
                bool interval = (_optionFlag & SerialOptFlag.ReadInterval_Off) == 0;

                while (true)
                {
                    int count = _serialPort.BytesToRead;
                    if (count > 0)
                    {
                        byte[] buf = new byte[count];
                        int read = _serialPort.Read(buf, 0, count);
                        ms.Write(buf, 0, read);
                    }

                    if (!interval)
                    {
                        break;
                    }

                    // 추가 수신 대기
                    DateTime limit = DateTime.Now.AddMilliseconds(READ_INTERVAL);
                    // After each chunk it waits up to READ_INTERVAL for more, checking every
                    // POLL_INTERVAL. For example, chunks at 0 ms and 30 ms are joined into one
                    // array, while a gap longer than 50 ms ends the read. A stream that keeps
                    // arriving with shorter gaps keeps the loop reading.
                    while (_serialPort.BytesToRead == 0 && DateTime.Now < limit)
                    {
                        Thread.Sleep(POLL_INTERVAL);
                    }

                    if (_serialPort.BytesToRead == 0)
                    {
                        break;
                    }
                }

                return ms.ToArray();
            }
        }

        private void RaiseDataReceived(byte[] data)
        {
            if (data == null || data.Length == 0 || OnDataReceived == null)
            {
                return;
            }

            // Text mode fills both the raw bytes and the decoded string. In Hex mode TextData is
            // null.
            string text = _dataType == SerialDataType.Text ? KsEnc.GetString(data) : null;
            OnDataReceived(new SerialEventArgs(_portName, _dataType, data, text));
        }

        #endregion

        #region === Probe ===

        /// <summary>
        /// 포트 연결 상태 확인 (장치 분리 감지용)
        /// </summary>
        public bool TryProbe(out string errMsg)
        {
            // This probe runs without _ioLock, so it can run while another thread is reading or
            // writing.
            errMsg = "";

            try
            {
                if (_serialPort == null || !_serialPort.IsOpen)
                {
                    errMsg = _portName + " 포트가 열려있지 않습니다";
                    return false;
                }

                // 장치 경로(/dev/...)는 파일 존재로, COMn 은 포트 목록으로 확인
                bool exists = _portName.StartsWith("/")
                    ? File.Exists(_portName)
                    : Array.IndexOf(SerialPort.GetPortNames(), _portName) >= 0;
                // A path that starts with / is checked as a device file, and any other name must
                // appear in the system's port list. For example, an unplugged USB adapter whose
                // device file has disappeared returns false here.
                if (!exists)
                {
                    errMsg = _portName + " 포트가 시스템에 없습니다";
                    return false;
                }

                // Reading BytesToRead calls down to the open handle. If the device has gone, the
                // exception is caught below and returned as false with its message.
                int n = _serialPort.BytesToRead;
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        #endregion

        #region === Property ===

        /// <summary>
        /// 포트 오픈 여부
        /// </summary>
        public bool IsOpen
        {
            // True only when a SerialPort exists and reports itself open. Every public send path
            // checks this before writing.
            get { return _serialPort != null && _serialPort.IsOpen; }
        }

        /// <summary>
        /// 수신 데이터 타입
        /// </summary>
        public SerialDataType DataType
        {
            // ReadProc reads this on each event, so a change applies to the next received chunk.
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// 수신 옵션
        /// </summary>
        public SerialOptFlag OptionFlag
        {
            // ReadAvailable reads this on each call, so changing ReadInterval_Off applies to the
            // next read.
            get { return _optionFlag; }
            set { _optionFlag = value; }
        }

        #endregion
    }
}
