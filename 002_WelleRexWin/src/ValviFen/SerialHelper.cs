using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Management;
using System.Reflection;

namespace WelleRex
{
    /// <summary>
    /// 시리얼 도움 클래스
    /// </summary>
    public sealed class SerialHelper : IDisposable
    {
        #region === Private ===

        /// <summary>
        /// Serial Port 그룹
        /// </summary>
        private static volatile SerialHelper _serialHelper;

        /// <summary>
        /// Serial Port 그룹
        /// </summary>
        private Dictionary<string, SerialBase> _serialDic;

        /// <summary>
        /// 수신 핸들러 그룹
        /// </summary>
        private Dictionary<object, string> _recvDic;

        /// <summary>
        /// Hold 포트 그룹
        /// </summary>
        private Dictionary<string, string> _holdDic;

        /// <summary>
        /// 수신 이벤트 정보 큐
        /// </summary>
        private Queue<SerialEventArgs> _queue;

        /// <summary>
        /// 큐 체크 스레드
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 스레드 종료 여부
        /// </summary>
        private bool _shouldStop = false;

        private string _errMsg = "";

        // 누적 헬스체크 실패 카운터 (포트별)
        private Dictionary<string,int> _healthFailCount = new Dictionary<string,int>();
        // 포트별 DETACH 감지 알림 여부(중복 방지)
        private Dictionary<string,bool> _detachNotified = new Dictionary<string,bool>();
        // 의도적으로 닫는 포트 목록(오탐 방지)
        private Dictionary<string,bool> _intentionalClose = new Dictionary<string,bool>();

        /// <summary>
        /// _serialDic 인덱스 길이
        /// </summary>
        private const int IDX_LENGTH = 1;
        
        private bool _isSerialDataSending = false;

        private bool _isSendReceive = false;

        #endregion

        #region ==== Event ====

        /// <summary>
        /// 수신 이벤트
        /// </summary>
        public event SerialEventHandler OnDataReceived;

        public event Action<string, SerialError, string> OnPortError;

        #endregion

        /// <summary>
        /// 기본 생성자
        /// </summary>
        private SerialHelper()
        {
            // Port names are keys compared case-sensitively, so "COM3" and "com3" become two
            // separate entries.
            _serialDic = new Dictionary<string, SerialBase>();
            // Keys are handler delegates. Delegate equality compares target and method, so joining
            // the same method of the same object twice is detected as a duplicate.
            _recvDic = new Dictionary<object, string>();
            _holdDic = new Dictionary<string, string>();
            _queue = new Queue<SerialEventArgs>();
            
            // 내부 핸들러 등록
            this.OnDataReceived += new SerialEventHandler(this.OnSerialDataReceived);
        }
    
        /// <summary>
        /// 소멸자
        /// </summary>
        ~SerialHelper()
        {
            this.Dispose();
        }

        /// <summary>
        /// 자원 해제
        /// </summary>
        public void Dispose()
        {
            // 내부 핸들러 해제
            this.OnDataReceived -= new SerialEventHandler(this.OnSerialDataReceived);
        }

        /// <summary>
        /// 스레드 중지
        /// </summary>
        private void ThreadAbort()
        {
            if (_thread != null && _thread.IsAlive)
            {
                _thread.Abort();

                if (_thread != null)
                {
                    _thread.Join();
                    _thread = null;
                }
            }
        }

        #region === SetPort ===

        /// <summary>
        /// 시리얼 포드 셋팅
        /// </summary>
        public bool SetPort(string portName)
        {
            // 시리얼 통신속도 불러오기
            int val = int.Parse(SelmelorConfig.Instance.SignpadBaudrate);
            // Any configured rate other than the four below falls back to 38400. A non-numeric
            // setting throws FormatException at int.Parse.
            BaudRate br = BaudRate._38400;

            // 9600/19200/38400/115200
            if (val == 9600)
                br = BaudRate._9600;
            else if (val == 19200)
                br = BaudRate._19200;
            else if (val == 38400)
                br = BaudRate._38400;
            else if (val == 115200)
                br = BaudRate._115200;

            // Configured ports use hex data, 8 data bits, one stop bit and no parity, and they are
            // not held.
            return this.SetPort(portName, SerialDataType.Hex, br, DataBit._8, StopBit.One, Paritys.None, false);
        }

        /// <summary>
        /// 시리얼 포트 셋팅
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="dataType">전송 데이터 타입</param>
        /// <returns></returns>
        public bool SetPort(string portName, SerialDataType dataType)
        {
            return this.SetPort(portName, dataType, BaudRate._38400, DataBit._8, StopBit.One, Paritys.None, false);
        }

        /// <summary>
        /// 시리얼 포트 셋팅
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="dataType">전송 데이터 타입</param>
        /// <param name="baudRate">통신속도</param>
        /// <returns></returns>
        public bool SetPort(string portName, SerialDataType dataType, BaudRate baudRate)
        {
            return this.SetPort(portName, dataType, baudRate, DataBit._8, StopBit.One, Paritys.None, false);
        }

        /// <summary>
        /// 시리얼 포트 셋팅
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="dataType">전송 데이터 타입</param>
        /// <param name="baudRate">통신속도</param>
        /// <param name="hold">포트 해제 여부</param>
        /// <returns></returns>
        public bool SetPort(string portName, SerialDataType dataType, BaudRate baudRate, bool hold)
        {
            return this.SetPort(portName, dataType, baudRate, DataBit._8, StopBit.One, Paritys.None, hold);
        }

        /// <summary>
        /// 시리얼 포트 셋팅
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="dataType">전송 데이터 타입</param>
        /// <param name="baudRate">통신속도</param>
        /// <param name="dataBit">데이터 비트</param>
        /// <param name="stopBit">정지 비트</param>
        /// <param name="parity">패리티</param>
        /// <returns></returns>
        public bool SetPort(string portName, SerialDataType dataType, BaudRate baudRate, DataBit dataBit, StopBit stopBit, Paritys parity)
        {
            return this.SetPort(portName, dataType, baudRate, dataBit, stopBit, parity, false);
        }

        /// <summary>
        /// 시리얼 포트 셋팅
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="dataType">전송 데이터 타입</param>
        /// <param name="baudRate">통신속도</param>
        /// <param name="dataBit">데이터 비트</param>
        /// <param name="stopBit">정지 비트</param>
        /// <param name="parity">패리티</param>
        /// <param name="hold">포트 해제 여부</param>
        /// <returns>SET_PORT 성공 여부</returns>
        public bool SetPort(string portName, SerialDataType dataType, BaudRate baudRate, DataBit dataBit, StopBit stopBit, Paritys parity, bool hold)
        {
            // Cleared first so ErrorMessage reflects only this call.
            _errMsg = "";

            // 포트명 체크
            if (portName == null || portName.Trim() == "")
            {
                return false;
            }
            else
            {
                // 포트가 없다면 추가
                if (_serialDic.ContainsKey(portName) == false)
                {
                    // The entry is registered before the open attempt and stays even if opening
                    // fails, so later calls for this name find it.
                    _serialDic.Add(portName, new SerialBase(portName));
                    _serialDic[portName].OnDataReceived += new SerialEventHandler(Port_DataReceived);
                }
            }

            // 포트 오픈
            if (_serialDic[portName].Open(baudRate, dataBit, stopBit, parity, ref _errMsg) == true)
            {
                // 스레드 시작
                if (_thread == null)
                {
                    // The dispatch thread starts once, on the first successful open, and serves
                    // every port. As a background thread it does not keep the process alive.
                    _thread = new Thread(new ThreadStart(QueueCheckProc));
                    _thread.IsBackground = true;
                    _thread.Start();
                }

                if (_serialDic.ContainsKey(portName) == true)
                {
                    _serialDic[portName].DataType = dataType;
                }
                else
                {
                    // 포트 추가(가급적 사용 금지)
                    _serialDic.Add(portName, new SerialBase(portName));

                    // 수신 처리
                    _serialDic[portName].OnDataReceived -= new SerialEventHandler(Port_DataReceived);
                    _serialDic[portName].OnDataReceived += new SerialEventHandler(Port_DataReceived);

                    // 데이터 타입 셋팅
                    _serialDic[portName].DataType = dataType;
                }

                // 포트 홀드
                if (hold && !_holdDic.ContainsKey(portName))
                {
                    // Held ports survive Release(name) and ReleaseAll(). They close only when
                    // holdAll is true.
                    _holdDic.Add(portName, "");
                }

                // 오픈 성공 시 재오픈 보호 및 카운터 초기화
                if (_intentionalClose.ContainsKey(portName)) _intentionalClose.Remove(portName);
                // Removing the intentional-close mark re-enables health checks for this port. The
                // counters restart so an old failure streak cannot trigger an immediate detach
                // report.
                if (_healthFailCount.ContainsKey(portName)) _healthFailCount[portName] = 0;
                if (_detachNotified.ContainsKey(portName)) _detachNotified[portName] = false;

                return true;
            }

            return false;
        }

        #endregion

        #region ==== Send ====

        /// <summary>
        /// 시리얼 데이터 보내기
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="data">전송 데이터</param>
        /// <param name="len">데이터 길이</param>
        /// <returns>전송 성공 여부</returns>
        public bool Send(string portName, byte[] data, int len)
        {
            // Unlike the string overload, there is no null check here; a null portName makes
            // ContainsKey throw ArgumentNullException.
            if (_serialDic.ContainsKey(portName) == false)
            {
                return false;
            }
            
            // The whole array is logged, including any bytes past len.
            UtilApp.selmelorLog(LogTag.SERIAL_SEND, portName + "_" + Util.ByteArrayToHexStringLog(data));

            // Exposed through IsSerialDataSending while the blocking send is in progress.
            _isSerialDataSending = true;

            // 데이터 전송
            bool val = _serialDic[portName].Send(data, len, ref _errMsg);

            _isSerialDataSending = false;

            return val;
        }

        // LRC 계산: data[1]부터 LRC 직전 바이트까지 XOR 연산
        private void SetLRC(byte[] data)
        {
            // Needs at least two bytes. Byte 0 is excluded, and the last byte is overwritten with
            // the XOR of bytes 1 through Length-2. For example, {0x02, 0x10, 0x20, 0x03, x} gives
            // x = 0x10 ^ 0x20 ^ 0x03 = 0x33.
            data[data.Length - 1] = data[1];

            for (int i = 2; i < data.Length - 1; i++)
            {
                data[data.Length - 1] = (byte)(data[data.Length - 1] ^ data[i]);
            }
        }

        /// <summary>
        /// 시리얼 데이터 전송(문자열)
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="data">전송 문자열</param>
        /// <returns></returns>
        public bool Send(string portName, string data)
        {
            _errMsg = "";

            // 포트명 체크
            if (portName == null || portName.Trim() == "")
            {
                return false;
            }
            else if (_serialDic.ContainsKey(portName) == false)
            {
                return false;
            }

            // 데이터 전송
            return _serialDic[portName].Send(data, ref _errMsg);
        }

        /// <summary>
        /// 시리얼 데이터 수신
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="slen">전송 길이</param>
        /// <param name="rdata">수신 데이터</param>
        /// <returns>수신 성공 여부</returns>
        public int SendReceive(string portName, byte[] sdata, int slen, int timeout, ref byte[] rdata)
        {
            _errMsg = "";

            // 포트명 체크
            if (portName == null || portName.Trim() == "")
            {
                // -1 means the port name is empty or unknown. Other values come from
                // SerialBase.SendReceive.
                return -1;
            }
            else if (_serialDic.ContainsKey(portName) == false)
            {
                return -1;
            }
            
            // Both flags stay set for the full send-and-wait, which can last up to timeout.
            _isSerialDataSending = _isSendReceive = true;
            
            // 데이터 수신
            int val = _serialDic[portName].SendReceive(sdata, slen, timeout, ref rdata, ref _errMsg);
            
            _isSerialDataSending = _isSendReceive = false;

            return val;
        }

        #endregion

        #region ==== Util ====

        /// <summary>
        /// 시리얼 포트 오픈 여부 확인
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <returns></returns>
        public bool IsOpen(string portName)
        {
            if (_serialDic.ContainsKey(portName) == false)
            {
                return false;
            }

            return _serialDic[portName].IsOpen;
        }

        /// <summary>
        /// 시리얼 포트 해제
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        public void Release(string portName)
        {
            this.Release(portName, false);
        }

        /// <summary>
        /// 시리얼 포트 해제
        /// </summary>
        /// <param name="portName">COM_PORT</param>
        /// <param name="holdAll">홀드 포함 해제 여부</param>
        public void Release(string portName, bool holdAll)
        {
            // Unknown names are ignored. A held port without holdAll returns before anything is
            // touched, so its handler and open state remain.
            if (!_serialDic.ContainsKey(portName))
            {
                return;
            }

            // 홀드된 포트는 holdAll일 때만 홀드 제거 후 해제
            if (_holdDic.ContainsKey(portName))
            {
                if (holdAll)
                {
                    _holdDic.Remove(portName);
                }
                else
                {
                    return;
                }
            }

            // 의도적 종료 마킹(백그라운드에서 오탐 방지)
            _intentionalClose[portName] = true;
            // Failure history is dropped with the port so a later SetPort of the same name starts
            // fresh.
            if (_healthFailCount.ContainsKey(portName)) _healthFailCount.Remove(portName);
            if (_detachNotified.ContainsKey(portName)) _detachNotified.Remove(portName);

            // 포트 핸들러 해제
            _serialDic[portName].OnDataReceived -= new SerialEventHandler(Port_DataReceived);

            // 포트 해제
            _serialDic[portName].Close();

            // 포트 그룹 제거
            _serialDic.Remove(portName);
            // The mark only matters while Close runs. Once the entry is gone, the watchdog no
            // longer visits this name.
            if (_intentionalClose.ContainsKey(portName)) _intentionalClose.Remove(portName);

            // 스레드 확인
            if (_thread != null && _thread.IsAlive)
            {
                // 열린 포트가 있는지 확인
                foreach (var key in _serialDic.Keys)
                {
                    if (_serialDic[key].IsOpen == true)
                        return;
                }
            }
        }

        /// <summary>
        /// 시리얼 포트 전체 해제(hold=false)
        /// </summary>
        public void ReleaseAll()
        {
            this.ReleaseAll(false);
        }

        /// <summary>
        /// 시리얼 포트 전체 해제
        /// </summary>
        /// <param name="holdAll">홀드 포함 해제 여부</param>
        public void ReleaseAll(bool holdAll)
        {
            // Keys are copied first because Release removes entries, and changing the dictionary
            // while enumerating its Keys throws InvalidOperationException.
            var keys = new List<string>();
            foreach (var key in _serialDic.Keys)
            {
                keys.Add(key);
            }

            foreach (var key in keys)
            {
                this.Release(key, holdAll);
            }

            // Pending received data is discarded for every port, including held ports that stay
            // open.
            _queue.Clear();
        }

        #endregion

        #region ==== Join ====

        /// <summary>
        /// 수신 핸들러 연결
        /// </summary>
        /// <param name="target">core의 SerialHelperOnDataReceived</param>
        public void Join(SerialEventHandler target)
        {
            if (target == null)
            {
                return;
            }

            // A repeat Join is logged and ignored, so a handler is never called twice per event.
            if (_recvDic.ContainsKey(target))
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("SerialHelper.Join: 핸들러가 이미 등록되어 있음 (핸들러: {0}, 등록된 핸들러 수: {1})", 
                    target.GetHashCode(), _recvDic.Count));
                return;
            }

            _recvDic.Add(target, "");

            this.OnDataReceived += target;

            UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("SerialHelper.Join: 핸들러 등록 완료 (핸들러: {0}, 등록된 핸들러 수: {1})", 
                target.GetHashCode(), _recvDic.Count));
        }

        /// <summary>
        /// 수신 핸들러 연결 해제
        /// </summary>
        /// <param name="target">core의 SerialHelperOnDataReceived</param>
        public void Unjoin(SerialEventHandler target)
        {
            if (target == null)
            {
                return;
            }

            if (_recvDic.ContainsKey(target) == false)
            {
                return;
            }

            _recvDic.Remove(target);
            this.OnDataReceived -= target;
        }

        /// <summary>
        /// 수신 핸들러 전체 연결 해제
        /// </summary>
        public void UnjoinAll()
        {
            // Removing a handler from the event does not modify _recvDic, so enumerating its keys
            // here is allowed. The dictionary is cleared afterwards.
            foreach (var key in _recvDic.Keys)
            {
                // 타입 검사 추가
                if (key is SerialEventHandler)
                {
                    this.OnDataReceived -= (SerialEventHandler)key;
                }
            }
            _recvDic.Clear();
        }

        #endregion

        #region ==== Option ====

        public void SetOption(string portName, SerialOptFlag optFlag)
        {
            if (_serialDic.ContainsKey(portName) == false)
            {
                return;
            }

            _serialDic[portName].OptionFlag = optFlag;
        }

        #endregion

        #region === 스레드 ===

        /// <summary>
        /// 스레드 처리
        /// </summary>
        private void QueueCheckProc()
        {
            // Each 50 ms pass dispatches at most one queued item. Every fourth pass runs a health
            // check, so checks come about every 200 ms plus handler time.
            int _watchdogCount = 0;
            while (_shouldStop == false)
            {
                // Count is read outside the lock. The Dequeue inside is guarded by the catch in
                // case the queue was emptied meanwhile.
                if (_queue.Count > 0)
                {
                    SerialEventArgs args;
                    //큐에 담긴 포트 데이터 처리
                    lock (((ICollection)_queue).SyncRoot)
                    {
                        try
                        {
                            args = _queue.Dequeue();
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    // This is never null while the constructor's internal handler is subscribed.
                    // Handlers run one after another on this thread, so a slow handler delays
                    // later data and the health check.
                    if (this.OnDataReceived != null)
                    {
                        // 큐에 담긴 포트 수신 데이터 전송(core -> SerialHelperOnDataReceived)
                        this.OnDataReceived(args);
                    }

                    // 사용완료된 배열 초기화
                    try
                    {
                        if (args != null && args.HexData != null && args.HexData.Length > 0)
                        {
                            // The buffer is zeroed once handlers return, so a handler that keeps
                            // HexData must copy it.
                            Array.Clear(args.HexData, 0, args.HexData.Length);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }

                Thread.Sleep(50);

                _watchdogCount++;
                if (_watchdogCount >= 4) // 약 200ms에 한번 체크
                {
                    _watchdogCount = 0;
                    try
                    {
                        // Names are snapshotted because Release on another thread can remove
                        // entries. Each name is re-checked below.
                        var currentKeys = new List<string>();
                        foreach (var kv in _serialDic) currentKeys.Add(kv.Key);
                        if (currentKeys.Count > 0)
                        {
                            foreach (var k in currentKeys)
                            {
                                if (_serialDic.ContainsKey(k))
                                {
                                    // Ports being released are skipped. The whole check is also
                                    // skipped while IsHealthCheckException is true, which is its
                                    // initial value, so no probing happens until a caller sets it
                                    // to false.
                                    if (!_intentionalClose.ContainsKey(k) || _intentionalClose[k] == false)
                                    {
                                        // 헬스체크 예외 중에는 검사 생략
                                        if (!_isHealthCheckException)
                                        {
                                            // 직접 SerialPort 헬스체크 (COM 포트 실제 연결 상태 확인)
                                            bool healthCheckPassed = false;

                                            string probeError = "";
                                            bool healthCheckBest = false;
                                            try
                                            {
                                                // A throwing probe counts as a failure, with the
                                                // exception message as the reason.
                                                healthCheckBest = _serialDic[k].TryProbe(out probeError);
                                            }catch (Exception ex)
                                            {
                                                probeError = ex.Message;
                                                healthCheckBest = false;
                                            }
                                            healthCheckPassed = healthCheckBest;

                                            if (healthCheckPassed)
                                            {
                                                // Recovery is logged only after at least one
                                                // failure, and it re-arms the detach notice.
                                                if (_healthFailCount.ContainsKey(k) && _healthFailCount[k] > 0)
                                                {
                                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "HealthCheck 복구: " + k);
                                                    _healthFailCount[k] = 0;
                                                    if (_detachNotified.ContainsKey(k)) _detachNotified[k] = false;
                                                }
                                            }
                                            else
                                            {
                                                int cnt = 0;
                                                if (_healthFailCount.ContainsKey(k)) cnt = _healthFailCount[k];
                                                _healthFailCount[k] = cnt + 1;
                                                // Two consecutive failed probes, roughly 400 ms
                                                // apart, count as detached. The notice is logged
                                                // once per streak; nothing is closed or raised to
                                                // subscribers here.
                                                if (_healthFailCount[k] >= 2) 
                                                {
                                                    bool notifiedOnce = false;
                                                    if (_detachNotified.ContainsKey(k)) notifiedOnce = _detachNotified[k];
                                                    if (!notifiedOnce)
                                                    {
                                                        UtilApp.selmelorLog(LogTag.ERROR1, "HealthCheck DETACH 감지: " + k + " - " + probeError);
                                                        _detachNotified[k] = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "HealthCheck 루프 예외: " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// SerialPort에서 데이터 수신 콜백(서브 쓰레드)
        /// </summary>
        /// <param name="args">포트의 수신 파라미터</param>
        private void Port_DataReceived(SerialEventArgs args)
        {
            // Data from a port already removed is dropped. This runs on the port's receive thread,
            // so it only enqueues and leaves dispatch to QueueCheckProc.
            if (args != null && _serialDic.ContainsKey(args.PortName))
            {
                // 데이터 리스트에 추가
                lock (((ICollection)_queue).SyncRoot)
                {
                    try
                    {
                        _queue.Enqueue(args);
                    }
                    catch
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 포트 데이터를 등록된 핸들러로 전송
        /// </summary>
        /// <param name="args">파라메터</param>
        private void OnSerialDataReceived(SerialEventArgs args)
        {
        }

        #endregion

        #region === Property ===

        /// <summary>
        /// (SERIAL_HELPER 인스턴스 반환
        /// </summary>
        public static SerialHelper Instance
        {
            get
            {
                // Double-checked locking. Because _serialHelper is volatile, the outer read sees a
                // fully constructed instance.
                if (_serialHelper == null)
                {
                    lock (_dummy)
                    {
                        if (_serialHelper == null)
                        {
                            _serialHelper = new SerialHelper();
                        }
                    }
                }

                return _serialHelper;
            }
        }

        /// <summary>
        /// 에러 메세지
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errMsg;
            }
        }

        /// <summary>
        /// 헬스체크 예외 플래그(실행 중에는 헬스체크 우회)
        /// </summary>
        public bool IsHealthCheckException
        {
            get { return _isHealthCheckException; }
            set { _isHealthCheckException = value; }
        }

        public bool IsSerialDataSending
        {
            get
            {
                return _isSerialDataSending;
            }
            set
            {
                _isSerialDataSending = value;
            }
        }

        public bool IsSendReceive
        {
            get
            {
                return _isSendReceive;
            }
            set
            {
                _isSendReceive = value;
            }
        }

        /// <summary>
        /// Starts true, so health checks are off by default.
        /// </summary>
        private bool _isHealthCheckException = true;

        #endregion

        #region === Member ===

        private static Object _dummy = new Object();

        #endregion

        #region === Debug (GetSerialPort) ===

        /// <summary>
        /// 지정된 포트명의 SerialPort 객체 반환 (테스트용)
        /// </summary>
        /// <param name="portName">포트명</param>
        /// <returns>SerialPort 객체 또는 null</returns>
        public System.IO.Ports.SerialPort GetSerialPort(string portName)
        {
            if (string.IsNullOrEmpty(portName) || !_serialDic.ContainsKey(portName))
                return null;
            try
            {
                // Reads SerialBase's private field by name. If that field is renamed, GetField
                // returns null and so does this method. The returned port is the live one, so
                // using it bypasses this class's bookkeeping.
                var serialBase = _serialDic[portName];
                // SerialBase 내부의 _serialPort 필드에 리플렉션으로 접근
                var field = typeof(SerialBase).GetField("_serialPort", BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return field.GetValue(serialBase) as System.IO.Ports.SerialPort;
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "SerialHelper GetSerialPort 오류: " + ex.Message);
            }
            return null;
        }

        #endregion
    }

}
