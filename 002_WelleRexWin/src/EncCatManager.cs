/*
 * Drives a serial card terminal. Outgoing commands are framed as STX, four length digits, command,
 * data, ETX and an XOR check byte. Incoming bytes build up in _terminalBuffer until a whole frame
 * can be cut out. ParseReceivedData splits those frames and ProcessReceivedPackets handles them
 * according to the configured CatVersion: it stores the response telegram in the transaction view
 * model and turns result codes into OnEncCatEvent notifications through ProcessCommandPacket. With
 * ADSL enabled, unmatched bytes are treated as an ADSL exchange forwarded through the native
 * Request call. CheckPrinterReadyByAck and ProcessCommandPacket share _ackWait and _isPrintAckWait
 * so a caller can block until ENQ is answered with ACK.
 */
using System;

using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Text.Json;
using C1.Win.C1Input;
using System.Net;


using Newtonsoft.Json;

using Newtonsoft.Json.Converters;

namespace WelleRex
{
    /// <summary>
    /// 단말기 연동 매니저
    /// </summary>
    public class EncCatManager : IDisposable
    {
        private const int TIMEOUT_WAIT = 99;
        private const int TIMEOUT_RCV = 3000;
        private const int TIMEOUT_RCV2 = 6000;
        private const int TIMEOUT_RCV3 = 1200;

        private const string CODE_OK = "0";
        private const string CODE_TIMEOUT = "4";
        private const string CODE_TIMEOUT2 = "5";

        /// <summary>
        /// Outgoing and incoming terminal frames share one layout: STX at offset 0, four ASCII
        /// length digits at offsets 1–4, the command byte (or the first of two command characters)
        /// at 5, and data from offset 6.
        /// </summary>
        private const int IDX_STX = 0;
        private const int IDX_LENGTH = 1;
        private const int IDX_COMMAND = 5;
        private const int IDX_DATA = 6;

        /// <summary>
        /// The length field counts command, data and ETX, so a whole frame is that value plus
        /// SIZE_MIN (STX, four digits, LRC). SIZE_MIN_TOTAL is the 8-byte frame that carries only a
        /// command. SIZE_CODE is the one check byte that SetLRC appends.
        /// </summary>
        private const int SIZE_LENGTH = 4;
        private const int SIZE_MIN = 6;
        private const int SIZE_MIN_TOTAL = 8;
        private const int SIZE_CODE = 1;

        // ACK 전송 상태 플래그
        private volatile bool _isPrintAckWait = false;

        /// <summary>
        /// Set by ProcessCommandPacket on every received 0x06 and waited on by
        /// CheckPrinterReadyByAck. As an AutoResetEvent it releases one wait and then returns to
        /// unsignalled. The volatile _isPrintAckWait flag above is set by that waiter and cleared
        /// when the ACK arrives; while it is set, the ordinary ACK event is suppressed.
        /// </summary>
        private readonly AutoResetEvent _ackWait = new AutoResetEvent(false);

        /// <summary>
        /// Set when the terminal reports 0x31. For versions other than V1, a 0x32 result raises
        /// Success only after this is true. Dispose clears it.
        /// </summary>
        private bool _isApprovalStart;
        private string _portName = "";
        private string _errMsg = "";

        private Stopwatch _stopWatch;

        /// <summary>
        /// Signature position read from a remote-signature image frame in ParseReceivedData. It
        /// stays at (-1, -1) until such a frame is seen with TerminalRealTimeSign on.
        /// </summary>
        private System.Drawing.Point _signPos = new System.Drawing.Point(-1, -1);

        private Telegram_CT _requestTg = new Telegram_CT();
        private Telegram_CT_Res _responseTg = new Telegram_CT_Res();

        private System.Windows.Forms.Timer _timeout = new System.Windows.Forms.Timer();
        TimeSpan _queryStart = TimeSpan.FromSeconds(20);

        private KsService _ksService;

        /// <summary>
        /// KS C 5601 encoding, used to decode command characters and logged packets and to turn the
        /// VAN IP text into bytes for the native call.
        /// </summary>
        private Encoding KsEnc = Encoding.GetEncoding("ks_c_5601-1987");

        /// <summary>
        /// Both delegates are kept in fields so that the constructor's re-registration and Dispose
        /// can unsubscribe them.
        /// </summary>
        private SerialEventHandler _onSerialDataReceivedHandler;
        private EncCatEventHandler _onEncCatDataEventHandler;

        // 단말기 데이터 바이트별 적재버퍼
        private List<byte> _terminalBuffer = new List<byte>();

        // ADSL 통신 상수 definition
        private const byte DLE = 0x10;
        private const byte CR = 0x0D;
        /// <summary>
        /// Result codes of VerifyADSLTelegram: complete, more bytes needed, or a first byte that
        /// starts no known ADSL form.
        /// </summary>
        private const int ADSL_ERROR_SUCCESS = 0;
        private const int ADSL_ERROR_DATA_LACK = 2;
        private const int ADSL_ERROR_UNKNOWN_DATA = 999;
        /// <summary>
        /// Size of the receive buffer handed to the native Request call. A response is read from it
        /// only up to the returned length.
        /// </summary>
        private const int ADSL_BUFFER_SIZE = 8192;

        // ADSL VAN 서버 정보
        private string _vanIp = "";
        /// <summary>
        /// VAN endpoint for RequestServerApproval. It is loaded from configuration in the
        /// constructor when ADSL is enabled, and replaced by an S&lt;ip&gt;:&lt;port&gt;E message
        /// received on the line. If the IP is still empty or the port zero when a request is made,
        /// it is reloaded from configuration.
        /// </summary>
        private int _vanPort = 0;
        /// <summary>
        /// Command byte and data of the last frame parsed by ProcessCommandPacket(byte[]). _cmd is
        /// also what the message lookups in the byte overload read. The V1 parse in
        /// ProcessReceivedPackets overwrites _data.
        /// </summary>
        private byte _cmd;
        private byte[] _data;

        /// <summary>
        /// Native VAN call. RequestServerApproval treats a positive return value as the number of
        /// response bytes written into the first buffer, and any other value as failure.
        /// </summary>
        [DllImport("ksnetcomm.dll")]
        private static extern int Request(byte[] responseTelegram, byte[] ip, int port, int telegramType, byte[] requestTelegram, int reqLen, int rTimeout, int cOption);

        /// <summary>
        /// The getter reads the configured CatBaudrate on each access: "9600" yields 9600 and any
        /// other value, "38400" included, yields 38400. PortOpen opens the port with whatever this
        /// getter returns.
        /// </summary>
        private BaudRate _baudRate
        {
            get
            {
                switch (SelmelorConfig.Instance.CatBaudrate)
                {
                    case "9600":
                        return BaudRate._9600;
                    case "38400":
                    default:
                        return BaudRate._38400;
                }
            }
            set { }
        }

    // 승인 이벤트
    public event EncCatEventHandler OnEncCatEvent;

    // 승인 여부 조회
    public bool IsApprovalEnabled
    { 
        get { return _isApprovalEnabled; }
        set { _isApprovalEnabled = value; }
    }
    /// <summary>
    /// Defaults to true, and Dispose sets it back to true. While it is false, OnSerialDataReceived
    /// returns before buffering, so every incoming byte is dropped, ACKs included.
    /// </summary>
    private bool _isApprovalEnabled = true;

        /// <summary>
        /// 단말기 연동 매니저
        /// </summary>
        /// <param name="portName">포트명 ex) COM1</param>
        /// <param name="baudRate">통신속도 ex) 38400</param>
        public EncCatManager(string portName, int baudRate)
        {
            _portName = portName;
            if (baudRate == 9600) _baudRate = BaudRate._9600;
            else if (baudRate == 19200) _baudRate = BaudRate._19200;
            else if (baudRate == 115200) _baudRate = BaudRate._115200;

            // ADSL VAN 서버 정보 초기화
            if (UtilApp.IsAdslEnabled())
            {
                // Starting VAN endpoint for ADSL. The terminal can replace it later with an S...E
                // message.
                _vanIp = SelmelorConfig.Instance.VanIP;
                _vanPort = Util.ToInteger(SelmelorConfig.Instance.VanPort);
            }

            // 이벤트 핸들러 생성
            _onSerialDataReceivedHandler = new SerialEventHandler(OnSerialDataReceived);
            _onEncCatDataEventHandler = new EncCatEventHandler(OnEncCatDataEvent);

            // 버퍼 초기화
            _terminalBuffer.Clear();

            // 포트 열기
            PortOpen();

            // 수신처리 등록
            SerialHelper.Instance.OnDataReceived -= _onSerialDataReceivedHandler;
            // Removing before adding means constructing a manager does not add a second
            // subscription when this same handler is already registered.
            SerialHelper.Instance.OnDataReceived += _onSerialDataReceivedHandler;

            // 수신처리 이벤트 등록
            OnEncCatEvent -= _onEncCatDataEventHandler;
            OnEncCatEvent += _onEncCatDataEventHandler;

            UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: 초기화 완료 (포트: {_portName}, 속도: {baudRate}bps, ADSL: {UtilApp.IsAdslEnabled()})");
        }

        // 단말기 리소스 해제
        public void Dispose()
        {
            // The parameterless Dispose is the non-forced path, so with ADSL enabled it keeps the
            // port and the handlers alive.
            Dispose(false);
        }

        /// <summary>
        /// 단말기 리소스 해제
        /// </summary>
        public void Dispose(bool forceRelease)
        {
            // These flags are reset before either branch below runs. A later transaction therefore
            // starts with no approval in progress and with approval enabled.
            _isApprovalStart = false;
            _isApprovalEnabled = true;

            // ADSL 사용 중일 때는 포트와 이벤트 핸들러를 유지 (POS 종료 시에도 유지)
            if (UtilApp.IsAdslEnabled() && !forceRelease)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager Dispose: ADSL 사용 중 - 포트 및 이벤트 핸들러 유지 (포트: {_portName})");
                // With ADSL on and no forced release, the port is reopened if it has closed, and
                // the handlers stay subscribed.
                if (!string.IsNullOrEmpty(_portName))
                {
                    if(SerialHelper.Instance.IsOpen(_portName))
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager 시리얼 IsOpen : 포트 (포트: {_portName})");
                    }
                    else
                    {
                        PortOpen();
                    }
                }
                // Only the response telegram and the byte buffer are reset here. The early return
                // skips port release and handler removal.
                _responseTg.Initialize();
                _terminalBuffer.Clear();
                return;
            }

            // 포트 해제
            if ((!string.IsNullOrEmpty(_portName) || forceRelease) && SerialHelper.Instance.IsOpen(_portName))
            {
                // The port is released only when SerialHelper reports it open.
                SerialHelper.Instance.Release(_portName);
                UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager Dispose: 포트 해제 (포트: {_portName}, 강제해제: {forceRelease})");
            }

            // 수신처리 해제
            if (_onSerialDataReceivedHandler != null)
                SerialHelper.Instance.OnDataReceived -= _onSerialDataReceivedHandler;

            // 수신처리 이벤트 해제
            if (_onEncCatDataEventHandler != null)
                OnEncCatEvent -= _onEncCatDataEventHandler;

            // 버퍼 정리
            _terminalBuffer.Clear();
        }

        // 포트열기
        private bool PortOpen()
        {
            // An already open port counts as success and is not reconfigured.
            if (SerialHelper.Instance.IsOpen(_portName))
            {
                return true;
            }

            // When IsAdslSamePort reports this port, opening is tried five times, 100 ms apart,
            // which adds at most 4 × 100 = 400 ms of waiting. Any other port gets a single
            // attempt.
            int retryCount = UtilApp.IsAdslSamePort(_portName) ? 5 : 1;
            int retryWaitMs = 100;

            for (int i = 0; i < retryCount; i++)
            {
                // Opens the port in hex mode at the rate returned by _baudRate.
                if (SerialHelper.Instance.SetPort(_portName, SerialDataType.Hex, _baudRate))
                {
                    if (i > 0)
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: 포트 열기 성공 (재시도 {i}회 후)");
                    }
                    return true;
                }

                // Each failure overwrites _errMsg with SerialHelper's message, so after the loop
                // it holds the error from the last attempt.
                _errMsg = SerialHelper.Instance.ErrorMessage;

                if (i < retryCount - 1)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: 포트 열기 실패 (재시도 {i + 1}/{retryCount}): {_errMsg}");
                    Thread.Sleep(retryWaitMs);
                }
            }

            // After the final failure the error is logged and false is returned; nothing retries
            // later on its own.
            UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager: 포트 열기 최종 실패 ({retryCount}회 시도): {_errMsg}");
            return false;
        }

        /// <summary>
        /// 단말기 데이터 송신
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool Send(byte cmd, byte[] data, out string errMsg)
        {
            errMsg = "";

            // Frames cmd and data with CreatePacket and writes the result to the port. On failure,
            // errMsg carries SerialHelper's message.
            byte[] packet = CreatePacket(cmd, data);

            if (!SerialHelper.Instance.Send(_portName, packet, packet.Length))
            {
                errMsg = SerialHelper.Instance.ErrorMessage;
                return false;
            }

            return true;
        }

        // 단말기 데이터 패킷 생성
        private byte[] CreatePacket(byte cmd, byte[] data)
        {
            // V1단말기 ENQ 명령어
            if ((SelmelorConfig.Instance.CatVersion == "V1"  ||  (SelmelorConfig.Instance.CatVersion == "V4/V1"  && TelegramChecker.Instance.IsCatPrint)) && cmd == 0x05)
                return new byte[] { cmd };

            // Past the ENQ shortcut above, which sends a lone 0x05 byte for V1 terminals or for
            // V4/V1 in print mode. Here null data is treated as empty, which gives the 8-byte
            // command-only frame.
            if (data == null) data = new byte[0];

            // The length digits count command, data and ETX. For example, 3 data bytes give "0005"
            // and an 11-byte frame (data length + 8).
            string t_len = string.Format("{0:0000}", (data.Length + 2));

            byte[] t_data = new byte[(data.Length + SIZE_MIN_TOTAL)];

            // STX always sits at offset 0, and ETX just before the final check byte.
            t_data[0] = 0x02;
            t_data[IDX_COMMAND] = cmd;
            t_data[t_data.Length - 2] = 0x03;

            if (data.Length > 0)
            {
                Buffer.BlockCopy(data, 0, t_data, 6, data.Length);
            }

            // Each digit character is stored as its ASCII byte at offsets 1–4.
            for (int ix = 0; ix < SIZE_LENGTH; ix++)
            {
                t_data[IDX_LENGTH + ix] = (byte)t_len[ix];
            }

            // For the 8-byte command-only frame, SetLRC writes the XOR check into the last slot of
            // t_data in place.
            SetLRC(t_data);

            return t_data;
        }

        // 단말기로 수신된 데이터 파싱
        private int ParsePacket(byte[] t_data, out byte cmd, out byte[] data)
        {
            // The outputs are set first, so every failing return leaves cmd at 0 and data empty.
            cmd = 0x00;

            data = new byte[0];

            // Return codes: -1 for null or short input, -2 for no STX, -3 for no ETX before the
            // last byte, -4 for an LRC mismatch, and -5 when the length is not the length field
            // plus 6. Success returns 0.
            if (t_data == null || t_data.Length < SIZE_MIN_TOTAL) return -1;

            if (t_data[0] != 0x02) return -2;

            if (t_data[t_data.Length - 2] != 0x03) return -3;

            if (t_data[t_data.Length - 1] != GetLRC(t_data)) return -4;

            // For example, a length field of "0002" requires an 8-byte frame.
            if (t_data.Length != (GetLength(t_data) + SIZE_MIN)) return -5;

            cmd = t_data[IDX_COMMAND];

            // data is everything between the command byte and ETX, so an 8-byte frame yields empty
            // data.
            int t_size = t_data.Length - SIZE_MIN_TOTAL;
            if (t_size > 0)
            {
                data = new byte[t_size];
                Buffer.BlockCopy(t_data, IDX_DATA, data, 0, t_size);
            }

            return 0;
        }

        
        /// <summary>
        /// 수신 바이트 배열을 파싱한다(V1)
        /// </summary>
        /// <param name="t_data">수신 데이터</param>
        /// <param name="cmd">문자열 커맨드</param>
        /// <param name="data">데이터(전문 원본)</param>
        /// <returns>0 성공, 실패시 오류코드</returns>
        private int ParsePacket(byte[] t_data, out string cmd, out byte[] data)
        {
            // This variant checks STX, ETX and LRC but not the length field. It returns the
            // command as two characters instead of one byte.
            data = new byte[0];
            cmd = "";

            if (t_data == null || t_data.Length < SIZE_MIN_TOTAL) return -1;

            if (t_data[IDX_STX] != (byte)Telegram.STX) return -2;

            if (t_data[t_data.Length - 2] != (byte)Telegram.ETX) return -3;

            if (t_data[t_data.Length - 1] != GetLRC(t_data)) return -4;

            // The command is the two bytes at offsets 5 and 6, decoded with KS C 5601, for example
            // "A1".
            cmd = KsEnc.GetString(t_data, IDX_COMMAND, 2);

            // data keeps the command characters plus the body up to just before ETX: Length − 7
            // bytes from offset 5. For example, a 40-byte frame gives 33 bytes covering offsets 5
            // to 37, with ETX at 38 and LRC at 39.
            int t_size = (t_data.Length - 8) + 1;
            if (t_size > 0)
            {
                data = new byte[t_size];
                Buffer.BlockCopy(t_data, IDX_COMMAND, data, 0, t_size);
            }

            return 0;
        }

        // 중계기 패킷 생성시 데이터 설정
        private void SetLength(byte[] data, short len)
        {
            byte[] t_len = BitConverter.GetBytes(len);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(t_len);
            }

            if (t_len.Length == SIZE_LENGTH)
            {
                Buffer.BlockCopy(t_len, 0, data, 1, SIZE_LENGTH);
            }
        }

        /// <summary>
        /// 연동전문의 길이
        /// </summary>
        private short GetLength(byte[] data)
        {
            // Reads the four ASCII length digits at offsets 1–4 and converts them with
            // Util.ToInteger; for example, "0010" gives 10.
            byte[] t_data = new byte[SIZE_LENGTH];
            Buffer.BlockCopy(data, 1, t_data, 0, SIZE_LENGTH);
            return (short)Util.ToInteger(KsEnc.GetString(t_data));
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        // LRC
        //

        /// <summary>
        /// LRC설정
        /// </summary>
        /// <param name="data"></param>
        private byte[] SetLRC(byte[] data)
        {
            // 단말기 응답 전문이 8byte인 통신 규격(V4/MP 버전)
            if (data.Length == SIZE_MIN_TOTAL)
            {
                // A command-only frame is finished in place: its last byte becomes the XOR of
                // offsets 1 through Length − 2.
                data[data.Length - 1] = data[IDX_LENGTH];

                for (int ix = IDX_LENGTH + 1; ix < (data.Length - 1); ix++)
                {
                    data[data.Length - 1] ^= data[ix];
                }
                return data;
            }

            // 연동전문과 LRC 부분의 Byte를 결합해준다
            byte t_lrc = data[IDX_STX];

            // Seeding with data[0] and then XORing every byte, data[0] included, cancels that byte
            // out. The result is the XOR of offset 1 through the end of the input.
            for (int ix = 0; ix < data.Length; ix++)
            {
                t_lrc ^= data[ix];
            }

            // For any other length the input array is left unchanged. A new array one byte longer,
            // with the check byte appended, is returned, so the check byte exists only in the
            // returned array.
            byte[] t_data = new byte[data.Length + SIZE_CODE];
            Array.Copy(data, t_data, data.Length);
            t_data[t_data.Length - SIZE_CODE] = t_lrc;

            return t_data;
        }

        /// <summary>
        /// LRC 추출
        /// </summary>
        /// <param name="data"></param>
        private byte GetLRC(byte[] data)
        {
            // Computes the expected check byte of a received frame: the XOR of offsets 1 to Length
            // − 2. This covers the length digits, command, data and ETX, but not STX or the LRC
            // itself. For 02 '0' '0' '0' '2' 06 03, the result is 0x30^0x30^0x30^0x32^0x06^0x03 =
            // 0x07.
            byte t_lrc = data[IDX_LENGTH];

            for (int ix = IDX_LENGTH + 1; ix < (data.Length - 1); ix++)
            {
                t_lrc ^= data[ix]; 
            }

            return t_lrc;
        }

        /// <summary>
        /// 터미널 버퍼를 잘못된 인덱스에서 참조하지 않도록 가드
        /// </summary>
        private void SafeRemoveFirstFromBuffer()
        {
            // Does nothing on an empty buffer.
            if (_terminalBuffer != null && _terminalBuffer.Count > 0)
            {
                _terminalBuffer.RemoveAt(0);
            }
        }

        /// <summary>
        /// 버퍼 범위 삭제를 안전하게 처리
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        private void SafeRemoveRangeFromBuffer(int index, int count)
        {
            // A range that falls outside the buffer is ignored instead of throwing.
            if (_terminalBuffer != null &&
                index >= 0 &&
                count > 0 &&
                (index + count) <= _terminalBuffer.Count)
            {
                _terminalBuffer.RemoveRange(index, count);
            }
        }
        #region IEncCat 멤버

        /// <summary>
        /// [0x02] 초기화 요청 (사용안함)
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool Initialize(out string[] result)
        {
            result = new string[8];

            if (!PortOpen()) return false;
            // ENQ goes through Send, so, per CreatePacket, V1 terminals get the bare 0x05 byte and
            // other versions an 8-byte frame.
            byte t_cmd = 0x05;
            byte[] t_data = new byte[0];
            if (!Send(t_cmd, t_data, out _errMsg)) return false;
            return true;
        }

        /// <summary>
        /// Sends ENQ up to retryCount times and returns true as soon as an ACK arrives within
        /// timeoutMs. It returns false when every try fails, and also when retryCount is zero or
        /// negative, because the loop then never runs.
        /// </summary>
        public bool CheckPrinterReadyByAck(int timeoutMs, int retryCount)
        {
            // 건별 출력 시작 전, 최초 1회만 호출하는 용도

            if (!PortOpen()) return false;

            for (int i = 0; i < retryCount; i++)
            {
                // Resetting first discards an ACK signalled before this ENQ, so only a reply to
                // the current send is counted.
                _ackWait.Reset();

                _isPrintAckWait = true;

                var ENQ = 0x05;
                byte[] t_data = new byte[0];

                UtilApp.selmelorLog(LogTag.TRANSACTION, $"CATPRINT 출력 전 ENQ 전송 시도 ({i + 1}/{retryCount})");

                if (!Send((byte)ENQ, t_data, out _errMsg))
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"CATPRINT 출력 전 ENQ 전송 실패: {_errMsg}");
                    _isPrintAckWait = false;
                    // A failed send moves straight to the next try without waiting for the
                    // timeout.
                    continue;
                }

                // ProcessCommandPacket sets _ackWait and clears the flag itself when 0x06 arrives,
                // so success needs no cleanup here.
                if (_ackWait.WaitOne(timeoutMs))
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"CATPRINT 출력 전 ACK 확인 완료");
                    return true;
                }

                UtilApp.selmelorLog(LogTag.ERROR1, $"CATPRINT 출력 전 ACK 미수신 ({timeoutMs}ms)");
            }

            // Clearing the flag after the last timeout lets later ACKs raise the normal ACK event
            // again.
            _isPrintAckWait = false;
            return false;
        }
        /// <summary>
        /// Command codes that OnSerialDataReceived accepts as a complete terminal-format frame. The
        /// comparer ignores case, so "A1" and "a1" are one entry, and "z1" or "ne" also match.
        /// </summary>
        private static readonly HashSet<string> TerminalCommandCodes = 
        new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "A1", "B1", "C1", "D1", "Z1", "Z2", "a1", "b1", "c1", "d1", "NE"
        };
        /// <summary>
        /// [2-1] 전문전송(금액전송)
        /// </summary>
        /// <returns>성공여부</returns>
        public bool RequestAmount(byte[] data)
        {
            string cmdCode = null;

            // A telegram of 7 bytes or fewer has no complete command field and is rejected without
            // sending.
            if (data != null && data.Length > 7)
            {
                // The two-character command sits at offsets 5 and 6 of the telegram, which the
                // caller has already formed.
                cmdCode = Util.ByteArrayToSubByteEucKr(data, 5, 2);
            }
            else
            {
                return false;
            }

            if (cmdCode == "A1" ||
                cmdCode == "a1" ||
                cmdCode == "B1" ||
                cmdCode == "b1" ||
                cmdCode == "C1" ||
                cmdCode == "c1" ||
                cmdCode == "D1" ||
                cmdCode == "d1" ||
                cmdCode == "Z1" ||
                cmdCode == "Z2")
            {
                // For these codes SetLRC adds the check byte: it is appended as one extra byte, or
                // written over the last byte when the telegram is exactly 8 bytes long. Other
                // codes, NE among them, are sent exactly as given.
                data = SetLRC(data);
            }

            // The bytes go straight to the port without CreatePacket framing.
            if (!SerialHelper.Instance.Send(_portName, data, data.Length)) return false;

            return true;
        }
        public bool Reset()
        {
            // 단말기 리셋 처리
            if (!PortOpen()) return false;

            // 0x10 goes out through Send as an 8-byte framed command.
            byte t_cmd = 0x10;
            byte[] t_data = new byte[0];

            // The send result is ignored: once the port is open, the method reports true.
            Send(t_cmd, t_data, out _errMsg);
            return true;
        }

        #endregion

        #region 내부 받는 단말기 데이터 처리

        /// <summary>
        /// 단말기 데이터 수신
        /// </summary>
        /// <param name="args"></param>
        private void OnSerialDataReceived(SerialEventArgs args)
        {
            // Only hex-mode data from this manager's own port is handled. Events for other ports
            // raised by SerialHelper are ignored.
            if (args.PortName != _portName) return;

            if (args.DataType != SerialDataType.Hex) return;

            if (args.HexData == null) return;
            if (args.HexData.Length == 0) return;

            // With approval disabled, the received chunk is dropped before it reaches the buffer.
            if (!IsApprovalEnabled) return;

            UtilApp.selmelorLog(LogTag.TRANSACTION, $"OnSerialDataReceived 수신 ({args.HexData.Length} bytes)");
            UtilApp.selmelorLog(LogTag.SERIAL_RECEIVE, Util.ByteArrayToHexStringLog(args.HexData));

            // serial port read. 
            _terminalBuffer.AddRange(args.HexData);

            // 버퍼의 남은 바이트가 없을때까지 루프
            while (_terminalBuffer.Count > 0)
            {
                // 0x10 0x10 0x10 3바이트 제거
                if (_terminalBuffer.Count >= 3 &&
                    _terminalBuffer[0] == 0x10 &&  // DLE
                    _terminalBuffer[1] == 0x10 &&  // DLE
                    _terminalBuffer[2] == 0x10)    // DLE
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "EncCatManager: 0x10 0x10 0x10 3바이트 제거");
                    // Three DLE bytes at the front are dropped and scanning restarts.
                    SafeRemoveRangeFromBuffer(0, 3);
                    continue;
                }
                else
                {
                    // A lone byte, or an ACK at the front, is resolved before any frame parsing.
                    // An ACK is dispatched and removed, a lone STX waits for more bytes, and any
                    // other lone byte is discarded. For example, a buffer of 06 02 30 first
                    // dispatches the ACK, then continues with 02 30.
                    if (_terminalBuffer.Count == 1 || _terminalBuffer[0] == 0x06)
                    {
                        byte lastByte = _terminalBuffer[0];

                        if (lastByte == 0x06)
                        {
                            if (IsApprovalEnabled)
                            {
                                ProcessCommandPacket(lastByte);
                                SafeRemoveFirstFromBuffer();
                            }
                            else
                            {
                                SafeRemoveFirstFromBuffer();
                            }
                            continue;
                        }
                        else if (lastByte == 0x02) // STX
                        {
                            // STX만 한 바이트 수신된 경우 - 분할 수신으로 인한 부분 패킷
                            // 나머지 바이트가 도착할 때까지 대기
                            UtilApp.selmelorLog(LogTag.TRANSACTION,
                                "EncCatManager: STX 한 바이트 수신 - 추가 데이터 대기 (분할 수신)");
                            // The buffer is left intact so the next received chunk can complete
                            // the frame.
                            break;
                        }
                        else
                        {
                            SafeRemoveFirstFromBuffer();
                            continue;
                        }
                    }
                }
                // 단말기 연동 포맷 처리
                // 시작을 체크
                if (_terminalBuffer.Count >= 1 && _terminalBuffer[0] == (byte)Telegram.STX)
                {
                    // Length 필드가 완전히 수신되었는지 확인 (STX + Length 4바이트 = 5바이트)
                    if (_terminalBuffer.Count >= SIZE_LENGTH + 1)
                    {
                        // Length 파싱
                        string lengthStr = Encoding.ASCII.GetString(_terminalBuffer.ToArray(), 1, SIZE_LENGTH);
                        // The length digits are at offsets 1–4. If they don't parse, or give a
                        // total below 8, the frame checks are skipped and the bytes fall through
                        // to the ADSL or discard path below.
                        int dataLength;

                        // Length 파싱
                        if (int.TryParse(lengthStr, out dataLength))
                        {
                            // 전체 패킷 길이 계산 (STX + Length + 실제전문 + ETX + LRC)
                            int totalPacketLength = dataLength + SIZE_MIN;

                            // A frame longer than 8 bytes is taken only when it is fully buffered,
                            // ETX sits at total − 2, and its two command characters are a known
                            // code. For example, "0010" gives a 16-byte frame with ETX at offset
                            // 14. A failed ETX or command check falls through to the ADSL or
                            // discard path.
                            if (totalPacketLength > SIZE_MIN_TOTAL)
                            {

                                // 전체 패킷이 수신되었는지 확인
                                if (_terminalBuffer.Count >= totalPacketLength)
                                {
                                    // ETX 위치 확인 (ETX는 총길이 끝에서 2바이트 전에 위치), 아니면 아래 처리로 넘어감
                                    if (_terminalBuffer[totalPacketLength - 2] == (byte)Telegram.ETX && dataLength >= 2)
                                    {
                                        // 단말기 연동 포맷 감지: [2바이트 문자열]으로 Command 확인
                                        // STX + Length(4) + Command(2) 확인
                                        string commandStr = Encoding.ASCII.GetString(_terminalBuffer.ToArray(), 5, 2);

                                        // 유효한 Command 코드인지 검증 (유효하지 않으면 아래 처리로 넘어감)
                                        if (TerminalCommandCodes.Contains(commandStr))
                                        {
                                            // 단말기 연동 포맷으로 간주
                                            byte[] packet = _terminalBuffer.GetRange(0, totalPacketLength).ToArray();
                                            var log = Util.ByteArrayToSubByteEucKr(packet, 0, packet.Length);
                                            UtilApp.selmelorLog(LogTag.AGENT_MSG, log);
                                            UtilApp.selmelorLog(LogTag.TRANSACTION,
                                                $"EncCatManager: 단말기 연동 포맷 감지 - 금액전송 응답 처리 " +
                                                $"(Command: {commandStr}, 전문길이: {dataLength}, 전체길이: {totalPacketLength}, 버퍼크기: {_terminalBuffer.Count})");
                                            // 단말기 연동 포맷으로 간주
                                            SafeRemoveRangeFromBuffer(0, totalPacketLength);

                                            
                                            // The cut frame is split by ParseReceivedData and
                                            // handled according to CatVersion. Bytes after it stay
                                            // buffered for the next pass of the loop.
                                            List<byte[]> t_receiveData = ParseReceivedData(packet);

                                            ProcessReceivedPackets(t_receiveData);
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION,
                                        $"EncCatManager: 단말기 포맷 데이터 부족 - 추가 수신 대기 (현재: {_terminalBuffer.Count} bytes, 기대: {totalPacketLength} bytes)");
                                    // An incomplete frame stays buffered until more bytes arrive.
                                    break;
                                }
                            }
                            else if (totalPacketLength == SIZE_MIN_TOTAL)
                            {
                                // Length "0002" is the 8-byte command-only result frame. It needs
                                // only ETX at offset 6, with no command-code check.
                                if (_terminalBuffer.Count >= totalPacketLength)
                                {
                                    // ETX가 아니면 아래 처리로 넘어감
                                    if (_terminalBuffer[totalPacketLength - 2] == (byte)Telegram.ETX)
                                    {
                                        byte[] packet = _terminalBuffer.GetRange(0, totalPacketLength).ToArray();
                                        UtilApp.selmelorLog(LogTag.TRANSACTION,
                                        $"EncCatManager: v4 연동통신스펙 처리 " +
                                        $"(전체길이: {totalPacketLength}, 버퍼크기: {_terminalBuffer.Count})");
                                        SafeRemoveRangeFromBuffer(0, totalPacketLength);

                                        
                                        List<byte[]> t_receiveData = ParseReceivedData(packet);

                                        ProcessReceivedPackets(t_receiveData);
                                        continue;
                                    }
                                }
                                else
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION,
                                        $"EncCatManager: v4 연동통신스펙 데이터 부족 - 추가 수신 대기 (현재: {_terminalBuffer.Count} bytes, 기대: {totalPacketLength} bytes)");
                                    break;
                                }
                            }
                            
                        }
                    }
                    else
                    {
                        // Length 필드가 아직 완전히 수신되지 않음 (최소 5바이트: STX + Length 4바이트 필요)
                        UtilApp.selmelorLog(LogTag.TRANSACTION,
                            $"EncCatManager: 단말기 포맷 STX 감지 - Length 필드 대기 (현재: {_terminalBuffer.Count} bytes, 기대 최소: 5 bytes)");
                        // 다음 데이터를 기다림
                        break;
                    }
                }

                // Reached when the front of the buffer is not a recognised terminal frame. With
                // ADSL enabled the bytes are read as an ADSL exchange; otherwise they are
                // discarded.
                if (UtilApp.IsAdslEnabled())
                {
                    // ADSL 통신 처리 - STX/ETX로 시작/끝하는 데이터 처리
                    int t_length = _terminalBuffer.Count;
                    if (t_length == 0) break;

                    // The text and telegram checks read a snapshot array; the buffer itself
                    // changes only once a decision is made.
                    byte[] t_buffer = _terminalBuffer.ToArray();

                    try
                    {
                        // DLE 명령어 처리
                        if (t_length > 3 && Encoding.ASCII.GetString(t_buffer, 0, 3) == "DLE")
                        {
                            // The three ASCII letters "DLE" are dropped when more bytes follow
                            // them, and the loop rescans. This is the text, not the 0x10 byte.
                            _terminalBuffer.RemoveRange(0, 3);
                            continue;
                        }

                        // VAN 서버 정보 설정: S[IP]:[PORT]E 형식 파싱 (S와 :, 마지막 E를 기준으로 분리)
                        if (t_length >= 1 && t_buffer[0] == (byte)'S')
                        {
                            // Text starting with 'S' sets the VAN endpoint. The IP lies between
                            // 'S' and the first ':', and the port between ':' and the first 'E' in
                            // the text; for example, ":9000E" gives port 9000.
                            string text = Encoding.ASCII.GetString(t_buffer);
                            int startIdx = text.IndexOf('S');
                            int colonIdx = text.IndexOf(':');
                            int endIdx = text.IndexOf('E');

                            if (startIdx >= 0 && colonIdx > startIdx && endIdx > colonIdx)
                            {
                                try
                                {
                                    string ip = text.Substring(startIdx + 1, colonIdx - startIdx - 1);
                                    string portStr = text.Substring(colonIdx + 1, endIdx - colonIdx - 1);

                                    if (System.Net.IPAddress.TryParse(ip, out _) && int.TryParse(portStr, out int port))
                                    {
                                        // A valid IP and port replace the endpoint. The terminal
                                        // is then answered with the ASCII text "ENQ", and the
                                        // whole buffer is cleared.
                                        _vanIp = ip;
                                        _vanPort = port;
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager VAN 서버 설정: {_vanIp}:{_vanPort}");
                                        byte[] ackResponse = Encoding.ASCII.GetBytes("ENQ");
                                        SendADSLResponse(ackResponse);
                                        _terminalBuffer.Clear();
                                        break;
                                    }
                                    else
                                    {
                                        // An IP or port that does not parse leaves the buffer as
                                        // it is and waits for more bytes.
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: S[IP]:[PORT]E 포맷 감지 - 데이터 부족(현재: {t_length} bytes)");
                                        break;
                                    }
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: S[IP]:[PORT]E 포맷 감지되었으나 데이터 부족 - 추가 수신 대기 (현재: {t_length} bytes)");
                                    break;
                                }
                            }
                            else if (colonIdx >= 0 || endIdx >= 0)
                            {
                                // When ':' or 'E' is missing or out of order, the bytes are kept
                                // until more arrive.
                                UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: S[IP]:[PORT]E 포맷 일부 감지 - 데이터 부족 (S:True, ::{colonIdx >= 0}, E:{endIdx >= 0}, 현재: {t_length} bytes)");
                                break;
                            }
                            else
                            {
                                UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: S[IP]:[PORT]E 포맷 일부 감지 - 데이터 부족 (S:True, ::False, E:False, 현재: {t_length} bytes)");
                                break;
                            }
                        }

                        // ADSL 전문 처리 (STX ~ ETX)
                        if (t_length >= 3 && t_buffer[0] == 0x02)  // STX
                        {
                            // ADSL 전문 완결성 검사 (STX ~ ETX ~ LRC)
                            if (t_length >= 3 && t_buffer[t_length - 3] == 0x03)  // ETX 체크
                            {
                                // An STX telegram is checked only when the byte three from the end
                                // is 0x03. Otherwise it falls through to the ACK and generic
                                // checks below.
                                int t_result = VerifyADSLTelegram(t_buffer, t_length);

                                if (t_result == ADSL_ERROR_SUCCESS)
                                {
                                    // STX~ETX 전문 완성됨 - 서버 승인 요청
                                    if (RequestServerApproval(t_buffer, t_length, out byte[] responseData))
                                    {
                                        // The buffer is cleared before the VAN reply is written
                                        // back to the terminal. On a failed server request it is
                                        // cleared and nothing is sent.
                                        _terminalBuffer.Clear();
                                        UtilApp.selmelorLog(LogTag.TRANSACTION,
                                            $"EncCatManager: STX~ETX 처리 완료, 버퍼 클리어 - 서버 승인 응답 전송 (형식: ADSL, 길이: {t_length})");
                                        SendADSLResponse(responseData);
                                        break;
                                    }
                                    else
                                    {
                                        UtilApp.selmelorLog(LogTag.ERROR1, "EncCatManager: 서버 승인 요청 실패 - 버퍼 클리어");
                                        _terminalBuffer.Clear();
                                        break;
                                    }
                                }
                                else if (t_result == ADSL_ERROR_DATA_LACK)
                                {
                                    // 전문 완성되지 않음
                                    UtilApp.selmelorLog(LogTag.TRANSACTION,
                                        $"EncCatManager: 데이터 부족 - 계속 수신 대기 (현재 버퍼 크기: {t_length})");
                                    // Too few bytes for the declared length, so buffering
                                    // continues.
                                    break;
                                }
                                else
                                {
                                    // 구조 위반
                                    UtilApp.selmelorLog(LogTag.ERROR1,
                                        $"EncCatManager: ADSL 프로토콜 검증 실패 (코드: {t_result}) - 버퍼 클리어");
                                    _terminalBuffer.Clear();
                                    break;
                                }
                            }
                        }

                        // ACK 처리
                        if (t_length == 3 && Encoding.ASCII.GetString(t_buffer, 0, 3) == "ACK")
                        {
                            // VAN 서버에서 ACK 응답 수신 - EOT 응답 전송 (DLE 프레이밍 없음)
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "EncCatManager: ACK 수신 - EOT 응답 전송 및 버퍼 클리어");
                            // Exactly the three ASCII letters "ACK" are answered with the ASCII
                            // text "EOT".
                            byte[] eotResponse = Encoding.ASCII.GetBytes("EOT");
                            SendADSLResponse(eotResponse);
                            _terminalBuffer.Clear();
                            break;
                        }

                        // 일반 ADSL 데이터 처리
                        int result = VerifyADSLTelegram(t_buffer, t_length);
                        // This is the last check for anything not matched above. Too few bytes
                        // means waiting for more; any other result, 0 included, clears the buffer.
                        if (result == ADSL_ERROR_DATA_LACK)
                        {
                            break;  // 데이터 부족, 계속 수신
                        }
                        else if (result == ADSL_ERROR_UNKNOWN_DATA)
                        {
                            UtilApp.selmelorLog(LogTag.ERROR1, "EncCatManager: 알 수 없는 데이터 수신 - 버퍼 클리어");
                            _terminalBuffer.Clear();
                            break;
                        }
                        else
                        {
                            UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager: ADSL 검증 오류 (코드: {result}) - 버퍼 클리어");
                            _terminalBuffer.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the ADSL path discards the buffered bytes.
                        UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager ProcessADSLData 오류: {ex.Message}");
                        _terminalBuffer.Clear();
                    }

                    // Apart from the "DLE" case, every ADSL pass ends the loop. Bytes still in the
                    // buffer wait for the next received chunk.
                    break;  // ADSL 처리 후 루프 종료
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION,
                    $"EncCatManager: 단말기 포맷이 아닌 데이터 수신 - 버퍼 클리어 ({_terminalBuffer.Count} bytes)");
                    // Without ADSL, bytes that do not form a terminal frame are discarded and the
                    // handler returns.
                    _terminalBuffer.Clear();
                    return;
                }
            }
        }

        /// <summary>
        /// 승인요청 처리
        /// </summary>
        /// <param name="cmd"></param>
        private void ProcessCommandPacket(byte cmd)
        {
            // Maps one result byte to an OnEncCatEvent notification. Error-type codes instead
            // store a message and mark the frame for confirmation.
            bool t_isConfirm = false;

            // The message text is looked up from the _cmd field, which
            // ProcessCommandPacket(byte[]) sets, not from the cmd argument.
            UtilApp.selmelorLog(LogTag.AGENT_MSG, $"EncCatManager ProcessCommandPacket Cmd: 0x{cmd:x2} / {TelegramWelleRexCode.GetTerminalMessage(_cmd)}");

            switch (cmd)
            {
                case (byte)0x06:    // ACK
                                    // 건별 출력 전 ACK 확인 대기 중인 경우 ACK를 wait 이벤트로 전달
                    _ackWait.Set();

                    // While a print ACK is awaited, or print mode is on, the ACK is consumed here
                    // and no ACK event is raised.
                    if (_isPrintAckWait || TelegramChecker.Instance.IsCatPrint)
                    {
                        _isPrintAckWait = false;
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "CATPRINT 출력 전 ACK 수신 - 일반 ACK 이벤트 생략");
                        break;
                    }

                    // 일반 ACK 이벤트 발생
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.ACK, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x08:    // 전문수신 여부
                    // 0x08 stores the terminal message and raises Error_Telegram.
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.Error_Telegram, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x10:    // QUIT, _cmd[1] == QUIT
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.QUIT, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x15:    // 비정상 커맨드 수신, 예) I번 카드삽입요청을 했으나, 다른 커맨드가 들어 오는 경우
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.NAK, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x31:    // 전문 전송 완료(단말기 처리중...)
                    // 0x31 marks that terminal processing has started and starts timing it. No
                    // event is raised.
                    _isApprovalStart = true;
                    _stopWatch = Stopwatch.StartNew();
                    break;
                case (byte)0x32:    // 작업 성공
                    if (OnEncCatEvent != null)
                    {
                        // For V1 every 0x32 raises Success; other versions need an earlier 0x31.
                        if (SelmelorConfig.Instance.CatVersion == "V1" || _isApprovalStart)
                        {
                            OnEncCatEvent(this,
                                new EncCatEventArgs(
                                    EncCatEventType.Success, _portName, "", ""
                                    ));
                        }
                    }
                    break;
                case (byte)0x33:    // 승인요청금액과 단말기 인식금액 틀림
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.Fail, _portName, "", ""
                                ));
                    }
                    break;
                // 0x34 raises the same QUIT event as 0x10.
                case (byte)0x34:    // 카드 Data 수신
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.QUIT, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x35:    // 카드Data비정상, Timeout 
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.Error_Block, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x36:    // IC칩에러
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.FallBack, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x37:    // 이상카드 
                    if (OnEncCatEvent != null)
                    {
                        OnEncCatEvent(this,
                            new EncCatEventArgs(
                                EncCatEventType.Error_OneProc, _portName, "", ""
                                ));
                    }
                    break;
                case (byte)0x39: // 사인 여부
                {
                    if (AppDefine.CreditVANInfo.TerminalRealTimeSign)
                    {
                        break;
                    }
                    break;
                }
                case (byte)0x3A: // 사인패드 전면 / 후면 체크여부
                {
                    if (AppDefine.CreditVANInfo.TerminalRealTimeSign)
                    {
                        break;
                    }
                    break;
                }
                case (byte)0x58:    // Error
                    // The error-type codes from here on all store the terminal message and request
                    // the 0x30 confirmation after the switch.
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;
                case (byte)0x59:    // User Error
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;
                case (byte)0x79:    // ignore ACK
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;
                case (byte)0x49:    // 신용카드 재시도 무시 응답
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;

                case (byte)0x69:    // ignore USER Error
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;
                case (byte)0x5A:    // IC Error
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;

                case (byte)0x7A:    // ignore IC Error
                    _errMsg = TelegramWelleRexCode.GetTerminalMessage(_cmd);

                    t_isConfirm = true;
                    break;
                // Unknown codes only set _errMsg, with no event and no confirmation. This includes
                // the 0x00 that ProcessReceivedPackets passes when no result was chosen.
                default:
                    _errMsg = "비정상 커맨드";
                    break;
            }

            // The confirmation is an 8-byte framed 0x30 command followed by a 100 ms pause. Its
            // send result is not checked.
            if (t_isConfirm)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"Send Confirm");
                string errMsg;
                Send(0x30, new byte[0], out errMsg);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 응답 전문을 저장하고 바이트 배열을 동기화한다.
        /// </summary>
        /// <param name="rawPacket">응답 전문 원본</param>
        private void SaveResponseTelegram(byte[] rawPacket = null)
        {
            try
            {
                // The view model receives the current _responseTg object itself, then its byte
                // form below.
                var transactionViewModel = TransactionViewModel.GetInstance();
                transactionViewModel.ResTelegram = _responseTg;

                // Raw frame bytes take priority. When they are null or empty, the bytes are
                // rebuilt from _responseTg.GetData(); a null result from that is stored as an
                // empty array.
                byte[] responseBytes = rawPacket;
                if (responseBytes == null || responseBytes.Length == 0)
                {
                    if (_responseTg != null)
                    {
                        responseBytes = _responseTg.GetData();
                    }
                }

                if (responseBytes == null)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "EncCatManager: 응답 전문 바이트 생성 실패 - 빈 배열 저장");
                    responseBytes = Array.Empty<byte>();
                }

                transactionViewModel.ResByteTelegram = responseBytes;
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the caller carries on.
                UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager: 응답 전문 저장 실패 - {ex.Message}");
            }
        }

        /// <summary>
        /// ADSL 사용 시에만 _responseTg를 재초기화합니다.
        /// 전문종유형 미설정으로 인한 NullReferenceException 방지
        /// </summary>
        public void ReinitializeResponseTelegram()
        {
            // A fresh, empty response object is created only in ADSL mode; otherwise the existing
            // one is kept.
            if (UtilApp.IsAdslEnabled())
            {
                _responseTg = null;
                _responseTg = new Telegram_CT_Res();
                UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: _responseTg 재초기화 완료 (CatVersion: {SelmelorConfig.Instance.CatVersion}, 포트: {_portName})");
            }
        }

        /// <summary>
        /// 승인요청 처리
        /// </summary>
        /// <param name="r_data"></param>
        private void ProcessCommandPacket(byte[] r_data)
        {
            // Parses with the byte-command overload into the _cmd and _data fields. A frame that
            // fails any check is ignored, with no event raised.
            if (ParsePacket(r_data, out _cmd, out _data) < 0) return;

            ProcessCommandPacket(_cmd);
            return;
        }

        /// <summary>
        /// 수신 데이터를 STX ~ ETX 단위 전문으로 분리
        /// </summary>
        internal List<byte[]> ParseReceivedData(byte[] hexData)
        {
            // Splits a byte run into frames, each running from STX through ETX plus the LRC byte
            // that follows. Null or empty input returns an empty list.
            List<byte[]> t_receivePacket = new List<byte[]>();

            if (hexData == null || hexData.Length == 0)
                return t_receivePacket;

            int t_stx = -1;
            int t_etx = -1;
            int i = 0;

            // These track a remote-signature image frame: a 0xB1 byte after STX and before ETX.
            int ixImgStart = -1;
            bool IsComplateImg = false;
            do
            {
                switch (hexData[i])
                {
                    // A 0x02 outside an image frame restarts the current frame at this position,
                    // dropping any earlier start that had no ETX.
                    case 0x02:
                        if (!IsComplateImg)
                            t_stx = i;
                        break;
                    case 0xB1: // 원격서명 이미지 전달 프로토콜 확인
                        if (t_stx > -1 && t_etx == -1)
                        {
                            IsComplateImg = true;
                            ixImgStart = i;
                        }    
                        break;
                    case 0x03:
                        if (IsComplateImg)
                        {
                            // Inside an image frame, a 0x03 counts as ETX only at exactly marker
                            // index + 3; any other 0x03 is treated as data.
                            if (ixImgStart + 3 == i)
                                t_etx = i;
                        }
                        else
                        {
                            t_etx = i;
                        }

                        // A frame needs its start before its end, so a 0x03 with no pending STX
                        // produces no frame.
                        if (t_stx > -1 && t_stx < t_etx)
                        {
                            // The size includes the LRC byte after ETX: STX at 0 and ETX at 6 give
                            // 6 − 0 + 2 = 8 bytes.
                            int t_size = t_etx - t_stx + (SIZE_MIN - 4);

                            byte[] t_data = new byte[t_size];

                            // 원격서명 이미지 전문일 경우 서명 위치만 저장
                            if (ixImgStart > 0)
                            {
                                
                                // An image frame is never added to the list. With
                                // TerminalRealTimeSign on, the bytes at STX+2 and STX+3 become the
                                // signature X and Y, and pending window messages are processed.
                                if (AppDefine.CreditVANInfo.TerminalRealTimeSign)
                                {
                                    _signPos.X = (int)hexData[t_stx + 2];
                                    _signPos.Y = (int)hexData[t_stx + 3];

                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            else
                            {
                                // Normal frames are copied whole, LRC included, and added in the
                                // order they arrived.
                                Buffer.BlockCopy(hexData, t_stx, t_data, 0, t_size);
                                t_receivePacket.Add(t_data);
                            }


                            

                            // The state is reset and i is advanced once more, so the LRC byte
                            // after ETX is not scanned as a marker.
                            t_stx = -1;
                            t_etx = -1;
                            IsComplateImg = false;
                            ixImgStart = -1;
                            i++;
                        }
                        break;

                    default:
                        break;
                }
            }
            while (++i < hexData.Length);

            // An STX with no ETX by the end of the input is kept as a trailing fragment when it
            // spans more than 6 bytes.
            if (t_stx > -1 && t_etx == -1)
            {
                t_etx = hexData.Length;
                int t_size = t_etx - t_stx;

                if (t_size > SIZE_MIN)
                {
                    byte[] t_data = new byte[t_size];
                    Buffer.BlockCopy(hexData, t_stx, t_data, 0, t_size);
                    t_receivePacket.Add(t_data);
                }
            }

            return t_receivePacket;
        }

        internal void ProcessReceivedPackets(List<byte[]> receivePacket)
        {
            // For V1, 8-byte frames go to the single-byte command path, and longer frames are full
            // approval responses.
            if (SelmelorConfig.Instance.CatVersion == "V1")
            {
                foreach (byte[] r_data in receivePacket)
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "표준 버전 단말기 결과수신 :" + KsEnc.GetString(r_data));
                    // 표준버전 (v1) 8바이트 응답시 Command 처리
                    if (r_data.Length == 8)
                    {
                        // The 8-byte frame goes through the full STX, ETX, LRC and length checks
                        // before its command byte is dispatched.
                        ProcessCommandPacket(r_data);
                    }
                    else /// 32바이트 이상
                    {
                        byte t_responseCmd = (byte)0x00;
                        string t_parsedCmd;
                        // The V1 parse checks STX, ETX and LRC. A frame that fails is skipped, and
                        // the loop continues with the next one.
                        var t_rtn = ParsePacket(r_data, out t_parsedCmd, out _data);  // V1 거래 승인 전문의 명령어 문자열 파싱
                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: ParsePacket 결과 (rtn: {t_rtn}, responseCmd: {t_parsedCmd})");

                        if (t_rtn < 0)
                        {
                            UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager: ParsePacket 실패 (rtn: {t_rtn}) - 패킷 처리 중단");
                            continue;
                        }

                        // The raw frame is loaded into _responseTg, whose TransType then selects
                        // the outcome.
                        bool t_isSuccess = _responseTg.SetDataBypass(r_data);
                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: SetDataBypass 결과: {t_isSuccess}, 거래유형: {_responseTg.TransType}");

                        // Approval types map to 0x32, and so does NE unless HelpDesk equals the
                        // terminal end-key text. Any other NE maps to 0x33.
                        if (_responseTg.TransType.Equals("A1") || _responseTg.TransType.Equals("B1")
                                                               || _responseTg.TransType.Equals("C1") || _responseTg.TransType.Equals("D1")
                                                               || _responseTg.TransType.Equals("E1") || _responseTg.TransType.Equals("F1")
                                                               || _responseTg.TransType.Equals("a1") || _responseTg.TransType.Equals("b1")
                                                               || _responseTg.TransType.Equals("c1") || _responseTg.TransType.Equals("d1")
                                                               || (_responseTg.TransType.Equals("NE") &&
                                                                   !_responseTg.HelpDesk.Equals("단말기에서종료키누름")))
                        {
                            t_responseCmd = (byte)0x32;

                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: 정상 응답 - cmd = 0x32");
                        }
                        else if (_responseTg.TransType.Equals("NE"))
                        {
                            t_responseCmd = (byte)0x33;

                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: 거절 응답 - cmd = 0x33");
                        }
                        else if (_responseTg.TransType.Equals("Z1") || Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 5, 2) == "Z2" || (Util.ByteArrayToSubByteEucKr(r_data, IDX_COMMAND, 2) != nameof(CatCardType.F1)))
                        {
                            // Reached for every other type. When TransType is Z1, the last
                            // request's command was Z2, or this frame's command is not F1, the
                            // response is saved and Success is raised directly. The return also
                            // stops processing of any later frames in the list.
                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: Z1/Z2/F1 체크 통과 - ResTelegram 저장 및 Success 이벤트 발생 (거래유형: {_responseTg.TransType})");
                            SaveResponseTelegram(r_data);

                            OnEncCatEvent(
                                this,
                                new EncCatEventArgs(
                                    EncCatEventType.Success, _portName, "", ""
                                    ));

                            return;
                        }

                        // Here t_responseCmd is 0x32, 0x33, or 0x00 when no branch matched. For
                        // V1, 0x32 raises Success, 0x33 raises Fail, and 0x00 is handled as an
                        // unknown command.
                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"EncCatManager: ResTelegram 저장 및 ProcessCommandPacket 호출 (cmd: 0x{(int)t_responseCmd:X2})");
                        SaveResponseTelegram(r_data);
                        ProcessCommandPacket(t_responseCmd);
                    }
                }
            }

            // 단말기 v4 향 (v1형태의 Byte로 처리 + 응답을 IC카드인식에 대한 (0x49) 처리와 (0x39, 0x3A) -> 사인패드 체크 응답)  + 수신문자열 + ETX 8바이트 처리
            else if (SelmelorConfig.Instance.CatVersion == "V4" || SelmelorConfig.Instance.CatVersion == "MP")
            {
                // For V4 and MP, 8-byte frames go to the command path, frames of 6 bytes or fewer
                // are ignored, and anything longer is an approval response.
                foreach (byte[] r_data in receivePacket)
                {
                    if (r_data.Length == 8)
                    {
                        ProcessCommandPacket(r_data);
                    }
                    else if (r_data.Length <= 6)
                    {
                        // 비정상 패킷은 무시
                    }
                    else
                    {
                        //ACK 보내기  nAck
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "PC연동 단말기 결과수신 :" + KsEnc.GetString(r_data));

                        byte t_send_cmd = (byte)0x30;

                        string errMsg;

                        // The 0x30 confirmation is sent for every response except Z1 or F1
                        // commands, and except when the last request was Z2. The 100 ms pause
                        // follows either way.
                        if (Util.ByteArrayToSubByteEucKr(r_data, IDX_COMMAND, 2) != nameof(CatCardType.Z1) && Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 5, 2) != nameof(CatCardType.Z2) && Util.ByteArrayToSubByteEucKr(r_data, IDX_COMMAND, 2) != nameof(CatCardType.F1))
                        {
                            Send(t_send_cmd, new byte[0], out errMsg);
                        }
                        Thread.Sleep(100);

                        string t_responseCmd = "";

                        // The parse result only gates the processing below; a failed frame is
                        // skipped with no event.
                        var t_rtn = ParsePacket(r_data, out t_responseCmd, out _data);

                        if (t_rtn >= 0)
                        {
                            // A successful parse stops the _timeout timer.
                            _timeout.Stop();

                            bool t_isSuccess = _responseTg.SetDataBypass(r_data);

                            byte t_cmd = (byte)0x00;

                            _ksService = KsService.Instance;

                            if (_responseTg.TransType.Equals("A1") || _responseTg.TransType.Equals("B1")
                                                                   || _responseTg.TransType.Equals("C1") || _responseTg.TransType.Equals("D1")
                                                                   || _responseTg.TransType.Equals("E1") || _responseTg.TransType.Equals("F1")
                                                                   || _responseTg.TransType.Equals("a1") || _responseTg.TransType.Equals("b1")
                                                                   || _responseTg.TransType.Equals("c1") || _responseTg.TransType.Equals("d1"))
                            {
                                t_cmd = (byte)0x32;
                            }
                            else if (_responseTg.TransType.Equals("NE"))
                            {
                                // Unlike the V1 path, NE maps to 0x33 whatever its help-desk text.
                                t_cmd = (byte)0x33;
                            }


                            // The last condition holds for any command except F1. Only F1 frames
                            // that are not Z1 and do not answer a Z2 request reach the dispatch
                            // below, and there 0x32 raises Success only after a 0x31.
                            if (_responseTg.TransType.Equals("Z1") || Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 5, 2) == "Z2" || (Util.ByteArrayToSubByteEucKr(r_data, IDX_COMMAND, 2) != nameof(CatCardType.F1)))
                            {
                                SaveResponseTelegram(r_data);

                                OnEncCatEvent(
                                    this,
                                    new EncCatEventArgs(
                                        EncCatEventType.Success, _portName, "", ""
                                        ));

                                return;
                            }

                            SaveResponseTelegram(r_data);
                            ProcessCommandPacket(t_cmd);
                        }
                    }
                }
            }

            // Any other CatVersion value, V4/V1 included, leaves the packets unprocessed.
            return;
        }

        /// <summary>
        /// The constructor subscribes this handler to OnEncCatEvent, so the event has at least this
        /// subscriber until Dispose removes it. The handler itself does nothing.
        /// </summary>
        private void OnEncCatDataEvent(EncCatManager sender, EncCatEventArgs args)
        {
            
        }

        #endregion

        #region ADSL VAN 통신 함수

        /// <summary>
        /// ADSL 전문 완결성 검사
        /// </summary>
        /// <param name="telegram">검사할 데이터</param>
        /// <param name="telegramLength">데이터 길이</param>
        private int VerifyADSLTelegram(byte[] telegram, int telegramLength)
        {
            // Returns ADSL_ERROR_SUCCESS, ADSL_ERROR_DATA_LACK or ADSL_ERROR_UNKNOWN_DATA. Null or
            // empty input is treated as needing more data.
            if (telegram == null || telegramLength == 0)
                return ADSL_ERROR_DATA_LACK;

            // A lone ENQ or ACK byte is complete by itself. Any other single byte falls to the
            // length check below and needs more data.
            if (telegramLength == 1)
            {
                if (telegram[0] == 0x05 || telegram[0] == 0x06)  // ENQ 또는 ACK
                    return ADSL_ERROR_SUCCESS;
            }

            // 데이터 길이 검사
            if (telegramLength < 3)
                return ADSL_ERROR_DATA_LACK;

            // ADSL 전문 체크 (STX로 시작하는 전문)
            if (telegram[0] == 0x02)  // STX
            {
                // Length 필드 포함 최소 6바이트 필요
                if (telegramLength < 6)
                    return ADSL_ERROR_DATA_LACK;

                // 전문 크기 파싱 (문자열 4바이트, 예: "0036")
                int dataLen;
                // The ADSL length counts only the body, so a whole telegram is that value plus 7;
                // for example, "0036" needs 43 bytes. Digits that do not parse are accepted as
                // complete.
                if (int.TryParse(Encoding.ASCII.GetString(telegram, 1, 4), out dataLen))
                {
                    // 전체 패킷: STX(1) + 길이필드(4) + 전문(dataLen) + ETX(1) + LRC(1) = dataLen + 7
                    if (telegramLength < dataLen + 7)
                        return ADSL_ERROR_DATA_LACK;

                    return ADSL_ERROR_SUCCESS;
                }
                else
                    return ADSL_ERROR_SUCCESS;
            }

            // Anything three or more bytes long that does not start with STX is unknown.
            return ADSL_ERROR_UNKNOWN_DATA;
        }

        private bool RequestServerApproval(byte[] requestData, int requestLength, out byte[] responseData)
        {
            // responseData stays null on every failure path.
            responseData = null;

            try
            {
                // 설정에서 VAN 서버 정보 가져오기
                if (string.IsNullOrEmpty(_vanIp) || _vanPort == 0)
                {
                    // Configuration is used only when the IP is empty or the port is zero.
                    _vanIp = SelmelorConfig.Instance.VanIP;
                    _vanPort = Util.ToInteger(SelmelorConfig.Instance.VanPort);
                }

                if (string.IsNullOrEmpty(_vanIp) || _vanPort == 0)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1,
                        $"EncCatManager: VAN 서버 정보가 설정되지 않았습니다.");
                    return false;
                }

                UtilApp.selmelorLog(LogTag.TRANSACTION,
                    $"EncCatManager: 서버 승인 요청 시작 ({_vanIp}:{_vanPort})");

                // Request 호출을 위한 버퍼 준비
                byte[] recvBuffer = new byte[ADSL_BUFFER_SIZE];
                // The IP text is passed to the native call as KS C 5601 bytes.
                byte[] ipAddr = KsEnc.GetBytes(_vanIp);

                // 요청 전문 로그
                UtilApp.selmelorLog(LogTag.APPROVAL_SEND,
                    $"EncCatManager 요청 전송: {Util.ByteArrayToHexStringLog(requestData.Take(requestLength).ToArray())}");

                // Request 호출 (타입: 6 = 승인요청, 옵션: 8)
                int responseLen = Request(
                    recvBuffer,           // 응답 버퍼
                    ipAddr,              // VAN 서버 IP
                    _vanPort,            // VAN 서버 포트
                    6,                   // 승인요청 전문 유형
                    requestData,         // 단말기 데이터
                    requestLength,       // 단말기 데이터 길이
                    20000,                // 20초 타임아웃 (ms)
                    8                   // 옵션
                );

                // A positive return is the response length, and only that many bytes are copied
                // out of the 8192-byte buffer.
                if (responseLen > 0)
                {
                    // 응답 데이터 복사
                    responseData = new byte[responseLen];
                    Array.Copy(recvBuffer, 0, responseData, 0, responseLen);

                    UtilApp.selmelorLog(LogTag.APPROVAL_RECEIVE,
                        $"EncCatManager 응답 수신: {Util.ByteArrayToHexStringLog(responseData)}");
                    UtilApp.selmelorLog(LogTag.TRANSACTION,
                        $"EncCatManager: 서버 승인 요청 성공 (응답 길이: {responseLen})");

                    return true;
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.ERROR1,
                        $"EncCatManager: 서버 승인 요청 실패 (코드: {responseLen})");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including any raised while loading or calling the native library,
                // are logged and reported as failure.
                UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager RequestServerApproval 오류: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// ADSL 응답 데이터를 단말기로 전송
        /// </summary>
        /// <param name="data">전송할 데이터</param>
        private void SendADSLResponse(byte[] data)
        {
            // Null or empty data sends nothing.
            if (data == null || data.Length == 0)
                return;

            try
            {
                // Data is written to the port as given, without framing. A failure is only logged
                // and is not reported to the caller.
                if (!SerialHelper.Instance.Send(_portName, data, data.Length))
                {
                    UtilApp.selmelorLog(LogTag.ERROR1,
                        $"EncCatManager SendADSLResponse: 전송 실패 - {SerialHelper.Instance.ErrorMessage}");
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.SERIAL_SEND, $"EncCatManager ADSL 응답 전송: {Util.ByteArrayToHexStringLog(data)}");
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, $"EncCatManager SendADSLResponse 오류: {ex.Message}");
            }
        }

        #endregion
    }

}
