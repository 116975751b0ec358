/*
 * Drives a card reader on one serial port through the shared SerialHelper, framing commands as
 * STX, big-endian length, command, data, ETX and XOR check byte. Blocking commands (initialize,
 * config, integrity check, key, boot mode) go through SendReceive, which waits for the reply,
 * parses it and rejects two-byte result codes other than "00". Card requests go out through Send
 * and set _isWait. The reader's later answers reach OnSerialDataReceived, which handles insert and
 * removal notices, fallback re-requests and errors, decodes card data and raises OnEncMSREvent.
 * Both paths write the shared _cmd, _data, _code and _errMsg fields, and concatenated replies are
 * split and replayed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// Holds one port name and baud rate. The constructor opens the port and subscribes to
    /// SerialHelper's receive event, and Dispose or DisposeOnlyCurrentPort unsubscribe and release
    /// it again.
    /// </summary>
    public class EncMSRManager : IDisposable
    {
        /// <summary>
        /// Marks a card request in flight. The Request_* senders set it, and the receive handler
        /// clears it after card data, an error code or a removal notice. While it is set, the
        /// public card requests return true without sending, and SetConfig, SecondGenerate,
        /// CheckReader, GetShareKey and the boot-mode commands refuse with false.
        /// </summary>
        private bool _isWait;
        
        public bool IsWait
        {
            get
            {
                return _isWait;
            }
            set
            {
                _isWait = value;
            }
        }
        /// <summary>
        /// False after the ordinary card requests and true after the two methods that send F3. In
        /// the receive handler, a card read of a type other than IC, FB, RF, BARCODE or QR that
        /// arrives while _isWait is set is dropped unless this flag is true.
        /// </summary>
        private bool _isWait_ms;
        /// <summary>
        /// Set by Request_Card and Request_MSCard from their fb argument, and by the handler when a
        /// fallback code comes from a reader for which DeviceCategory.IsTitengReader holds. While
        /// it is set, a DEL notice neither clears _isWait nor raises Delete.
        /// </summary>
        private bool _isFallback;
        /// <summary>
        /// Copied into RequestAmount of card events. Together with _dateTime and _fbCode it is
        /// reused when the handler resends a request in fallback mode.
        /// </summary>
        private double _amount;
        private string _portName = "";
        /// <summary>
        /// Stays at 38400 when the constructor receives any rate other than 9600, 19200 or 115200.
        /// </summary>
        private BaudRate _baudRate = BaudRate._38400;
        /// <summary>
        /// Two-character result codes that switch the receive handler into fallback instead of
        /// raising Error; ErrorCheck names each of them.
        /// </summary>
        private string[] _fbCodes = new string[] { "01", "02", "03", "04", "05", "06", "07" };
        private bool _isPasswordTrade;
        private bool _isUnionAID;
        /// <summary>
        /// Compared against the first bytes of the AID read from EMV data. A match, together with
        /// the other conditions checked in the handler, sets _isUnionAID and
        /// TelegramChecker.Instance.IsUnionPay.
        /// </summary>
        private byte[] _unionAID = new byte[] { 0xA0, 0x00, 0x00, 0x03, 0x33, 0x01, 0x01 };	// 유니온페이 APPLICATION가 맞는지 확인
        /// <summary>
        /// Passed as out arguments to SendReceive and ParsePacket, so every write lands in the
        /// field at once. The receive handler writes the same fields, so their values can change
        /// between blocking commands.
        /// </summary>
        private byte _cmd;
        private string _dateTime = "";
        private string _fbCode = "";
        /// <summary>
        /// Code page used for every text field. GetDataFiled pads by byte count in this encoding,
        /// so values with double-byte characters still fill their fields to the exact fixed width.
        /// </summary>
        private Encoding KsEnc = Encoding.GetEncoding("ks_c_5601-1987");
        private byte[] _data = new byte[0];
        private string _code = "";
        private string _errMsg = "";
        private bool _encMSREventThread = false;                        // OnEncMSR Event 쓰레드로 실행
        /// <summary>
        /// Read once per instance, and int.Parse throws during construction if the configured value
        /// is not an integer. It is sent as the two-byte timeout field, so a value wider than two
        /// digits is cut to its first two bytes.
        /// </summary>
        private int TIMEOUT_WAIT = int.Parse(SelmelorConfig.Instance.ReaderTimeout);
        
        const int TIMEOUT_RCV = 3000;   // MSR CMD 응답 대기 시간
        const int TIMEOUT_RCV2 = 8000;  // 재부팅 모드 응답 대기 시간
        const int TIMEOUT_RCV3 = 1200;  // ImageCopy 재부팅 모드 응답 대기 시간
        public event EncMSREventHandler OnEncMSREvent;
        /// <summary>
        /// Result codes arrive as two ASCII characters; "00" is the only one ErrorCheck accepts.
        /// </summary>
        const string CODE_OK = "00";
        const string CODE_TIMEOUT = "40";
        const string CODE_TIMEOUT2 = "50";

        /// <summary>
        /// Data of D6 notices: in the receive handler, INS raises an Insert event and DEL a Delete
        /// or fallback path.
        /// </summary>
        const string CODE_IC_INS = "INS";
        const string CODE_IC_DEL = "DEL";

        /// <summary>
        /// Frame offsets: STX at 0, length in 1-2, command at 3 and data from 4; ETX and the check
        /// byte are always the last two bytes.
        /// </summary>
        const int IDX_STX = 0;
        const int IDX_LENGTH = 1;
        const int IDX_COMMAND = 3;
        const int IDX_DATA = 4;

        const int SIZE_LENGTH = 2;
        /// <summary>
        /// SIZE_MIN is the difference between frame size and the length field's value (STX, two
        /// length bytes, check byte). SIZE_MIN_TOTAL is everything in a frame except data, so data
        /// length is frame length minus 6.
        /// </summary>
        const int SIZE_MIN = 4;     // 패킷 길이기준
        const int SIZE_MIN_TOTAL = 6;   // 패킷 길이기준
        const int SIZE_CODE = 2;

        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte NULL = 0x00;

        /// <summary>
        /// Command pairs as the code matches them: C0 answered by D0, C1 by D1, C3 by D3, C4 by D4,
        /// C6 by D6, C7 by D7, CC by DC or DD, A9 by B9 and OC by OD. Card requests such as C2, C5,
        /// C8, C9, E0 and E1 are answered later through the receive handler.
        /// </summary>
        const byte A9 = 0xA9;
        const byte B9 = 0xB9;

        const byte C0 = 0xC0;
        const byte D0 = 0xD0;

        const byte C1 = 0xC1;
        const byte D1 = 0xD1;

        const byte C2 = 0xC2;
        const byte D2 = 0xD2;

        const byte C3 = 0xC3;
        const byte D3 = 0xD3;

        const byte C4 = 0xC4;
        const byte D4 = 0xD4;

        const byte C5 = 0xC5;
        const byte D5 = 0xD5;

        const byte C6 = 0xC6;
        const byte D6 = 0xD6;

        const byte C7 = 0xC7;
        const byte D7 = 0xD7;

        const byte C8 = 0xC8;
        const byte D8 = 0xD8;

        const byte E0 = 0xE0;
        const byte F0 = 0xF0;

        const byte C9 = 0xC9;
        const byte D9 = 0xD9;

        const byte E1 = 0xE1;
        const byte F1 = 0xF1;

        const byte CC = 0xCC;
        const byte DC = 0xDC;

        const byte DD = 0xDD;
        const byte OE = 0x5E;

        const byte F3 = 0xF3;            // 삼성페이 CMD
        /// <summary>
        /// TC is the default command of Request_TC. T3 replaces it, and also C2 in Request_Card,
        /// when this port's reader version is a TC device and TelegramChecker.Instance.IsCancel is
        /// set.
        /// </summary>
        const byte TC = 0x62;
        const byte T3 = 0x63;
        /// <summary>
        /// Sent by DCCTransaction; its reply uses the same byte, which is also among the result
        /// commands the receive handler accepts.
        /// </summary>
        const byte DCC = 0x10;
        /// <summary>
        /// OC carries the unlock and firmware-version queries as well as the MS card request; OD is
        /// the reply the code checks for.
        /// </summary>
        const byte OC = 0x0C;
        const byte OD = 0x0D;

        /// <summary>
        /// Guards EncMSREventThreadProc: while one threaded dispatch is calling subscribers,
        /// another that starts is logged and dropped, not queued.
        /// </summary>
        bool _OnEncMSREventIsRunning = false;

        /// <summary>
        /// A failed port open does not throw. It leaves the helper's message in _errMsg, and the
        /// object is still built.
        /// </summary>
        public EncMSRManager(string portName, int baudRate)
        {
            
            _portName = portName;
            if (baudRate == 9600)
            {
                _baudRate = BaudRate._9600;
            }
            else if (baudRate == 19200)
            {
                _baudRate = BaudRate._19200;
            }
            else if (baudRate == 115200)
            {
                _baudRate = BaudRate._115200;
            }

            PortOpen();

            // Removing before adding keeps this instance from being subscribed twice to the shared
            // helper's event.
            SerialHelper.Instance.OnDataReceived -= new SerialEventHandler(OnSerialDataReceived);
            SerialHelper.Instance.OnDataReceived += new SerialEventHandler(OnSerialDataReceived);
            
            // EncMSR 수신 이벤트 처리
            OnEncMSREvent -= new EncMSREventHandler(OnEncMSRDataEvent);
            // OnEncMSRDataEvent does nothing. Its subscription means the invocation list always
            // has one entry, and the dispatch in OnSerialDataReceived raises the event only when
            // the list holds more than one, that is, when an outside subscriber exists.
            OnEncMSREvent += new EncMSREventHandler(OnEncMSRDataEvent);

            IniFile cfg = new IniFile(Path.Combine(Application.StartupPath, "kspos3.ini"));
            // The skip interval is read from the "general" section of kspos3.ini only when
            // _data_skip is set, with "5" when the key is absent.
            if (_data_skip)
            {
                _data_skip_timer = Util.ToInteger(cfg.GetString("general", "data_skip_timer", "5"));
            }
            
        }
        ~EncMSRManager()
		{
        }

        /// <summary>
        /// Besides releasing this port, it calls ReleaseAll and Dispose on the shared SerialHelper
        /// instance, which every EncMSRManager uses, so ports opened by other instances are
        /// affected as well.
        /// </summary>
        public void Dispose()
        {
            SerialHelper.Instance.OnDataReceived -= new SerialEventHandler(OnSerialDataReceived);
            OnEncMSREvent -= new EncMSREventHandler(OnEncMSRDataEvent);
            SerialHelper.Instance?.Release(_portName);
            SerialHelper.Instance?.ReleaseAll();
            SerialHelper.Instance?.Dispose();
            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "EncMsrManager Dispose Port: " + _portName);
        }

        /// <summary>
        /// Differs from Dispose only in not calling ReleaseAll; the shared helper is still
        /// disposed.
        /// </summary>
        public void DisposeOnlyCurrentPort()
        {
            SerialHelper.Instance.OnDataReceived -= new SerialEventHandler(OnSerialDataReceived);
            OnEncMSREvent -= new EncMSREventHandler(OnEncMSRDataEvent);
            SerialHelper.Instance?.Release(_portName);
            SerialHelper.Instance?.Dispose();
            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "Only EncMsrManager Dispose Port: " + _portName);
        }
        #region SerialPort
        /// <summary>
        /// Called at the start of most public commands, so each command re-applies port name, hex
        /// mode and baud rate through SetPort. On failure the helper's message becomes
        /// ErrorMessage.
        /// </summary>
        private bool PortOpen()
        {
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, _portName + " 포트 오픈 호출");
            if (SerialHelper.Instance.SetPort(_portName, SerialDataType.Hex, _baudRate))
            {
                return true;
            }
            else
            {
                _errMsg = SerialHelper.Instance.ErrorMessage;
                return false;
            }
        }
        /// <summary>
        /// Same SetPort call as PortOpen without the log line. The Initialize variants,
        /// TitengInitialize, DCCTransaction and SubS4 use this one.
        /// </summary>
        private bool IsPortOpen()
        {
            if (SerialHelper.Instance.SetPort(_portName, SerialDataType.Hex, _baudRate))
            {
                return true;
            }
            else
            {
                _errMsg = SerialHelper.Instance.ErrorMessage;
                return false;
            }
        }

        /// <summary>
        /// Blocking exchange: frames cmd and data, sends them and waits up to TIMEOUT_RCV ms. A
        /// reply that does not parse gets a second chance through ReceiveDataSplit, which can pick
        /// one packet out of several that arrived together. On success r_cmd and r_data hold the
        /// reply's command and a copy of its data. code stays "00" unless a two-byte reply carries
        /// a failing result code.
        /// </summary>
        private bool SendReceive(byte cmd, byte[] data, out byte r_cmd, out byte[] r_data, out string code, out string errMsg)
        {
            r_cmd = 0x00;
            r_data = new byte[0];
            code = CODE_OK;
            errMsg = "";

            byte[] txData = CreatePacket(cmd, data);
            byte[] rxData = new byte[0];
            UtilApp.selmelorLog(LogTag.SERIAL_SEND, _portName + "_" + Util.ByteArrayToHexStringLog(txData));
            // A return below 1 means nothing usable arrived. The helper's message is passed back
            // and r_cmd stays 0, which callers that ignore the return value see as "no matching
            // reply".
            if (SerialHelper.Instance.SendReceive(_portName, txData, txData.Length, TIMEOUT_RCV, ref rxData) < 1)
            {
                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "[Serial ReceivData Error1]\n" + Util.ByteArrayToHexString(rxData));
                errMsg = SerialHelper.Instance.ErrorMessage;
                return false;
            }
            UtilApp.selmelorLog(LogTag.SERIAL_RECEIVE, _portName + "_" + Util.ByteArrayToHexStringLog(rxData));
            int parseRes = ParsePacket(rxData, out r_cmd, out r_data);
            if (parseRes < 0)
            {   
                errMsg = "Packet Error (" + parseRes + ")";
                // Split Data
                byte[] splitrxData;
                // ReceiveDataSplit also overwrites _cmd and _data. It may pass D6 packets to
                // OnSerialDataReceived on this thread before the second parse here runs.
                ReceiveDataSplit(rxData, out splitrxData);
                parseRes = ParsePacket(splitrxData, out r_cmd, out r_data);
                if (parseRes < 0)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "EncMsrManager [Serial ReceivData Error2]\n" + errMsg);
                    return false;
                }
            }

            // 응답 코드 검증
            if (r_data.Length == 2)
            {
                // Data of exactly two bytes is read as a result code: "00" passes, anything else
                // fails with code set to it. For example, reply data "40" returns false with code
                // "40" and errMsg "Error (40 - " followed by ErrorCheck's timeout text.
                string s = KsEnc.GetString(r_data, 0, r_data.Length);
                if (!ErrorCheck(s, out errMsg))
                {
                    code = s;
                    return false;
                }
            }
            // Zeroes the raw received frame. r_data is not affected because ParsePacket always
            // copies data into a new array.
            InitBuffer(rxData);
            return true;
        }
        /// <summary>
        /// Sends a caller-built frame as it is, without CreatePacket, and returns the raw reply
        /// bytes in r_data with no parsing. r_cmd stays 0 and code stays "00", and an empty reply
        /// returns false. The boot-mode paths use it for their fixed frames.
        /// </summary>
        private bool SendReceiveWithPacket(byte[] packet, out byte r_cmd, out byte[] r_data, out string code, out string errMsg, int recvTimeOut)
        {
            r_cmd = 0x00;
            r_data = new byte[0];
            code = CODE_OK;
            errMsg = "";


            byte[] rxData = new byte[0];
            if (SerialHelper.Instance.SendReceive(_portName, packet, packet.Length, recvTimeOut, ref rxData) < 1)
            {
                errMsg = SerialHelper.Instance.ErrorMessage;
                return false;
            }

            if (rxData.Length == 0)
            {
                return false;
            }
            else
            {
                r_data = rxData;
            }
            return true;
        }

        /// <summary>
        /// Fire-and-forget: the reply is not read here but arrives later through
        /// OnSerialDataReceived, where the stored request context is used.
        /// </summary>
        private bool Send(byte cmd, byte[] data, out string errMsg)
        {
            errMsg = "";

            byte[] txData = CreatePacket(cmd, data);
            if (!SerialHelper.Instance.Send(_portName, txData, txData.Length))
            {
                errMsg = SerialHelper.Instance.ErrorMessage;
                return false;
            }

            return true;
        }
        #endregion

        #region Packet
        /// <summary>
        /// For n data bytes, builds a frame of n + 6 bytes: STX, length n + 2 (covering command,
        /// data and ETX), command, data, ETX and check byte. Three data bytes give a 9-byte frame
        /// with length bytes 00 05 and ETX at offset 7. Null data gives a 6-byte frame with length
        /// 00 02.
        /// </summary>
        private byte[] CreatePacket(byte cmd, byte[] data)
        {
            if (data == null)
            {
                data = new byte[0];
            }

            byte[] packet = new byte[data.Length + SIZE_MIN + 1 + 1];

            packet[IDX_STX] = STX;                                      // HD
            packet[IDX_COMMAND] = cmd;
            // ETX sits just before the check byte, so it lands at packet.Length - 2.
            packet[packet.Length - 1 - 1] = ETX;

            if (data.Length > 0)
            {
                Buffer.BlockCopy(data, 0, packet, IDX_DATA, data.Length);
            }

            // The length must be written before SetLRC runs, because the check byte covers the
            // length bytes.
            SetLength(packet, (short)(packet.Length - SIZE_MIN));       // Length
            SetLRC(packet);                                             // LRC

            return packet;
        }
        /// <summary>
        /// Returns 0 with cmd and data set, or a negative code: -1 too short, -2 no STX, -3 no ETX
        /// before the last byte, -4 check byte mismatch, -5 length field disagrees with frame size.
        /// data is a fresh array each time, empty when the frame carries none. Two reply shapes are
        /// accepted before the general checks.
        /// </summary>
        private int ParsePacket(byte[] t_data, out byte cmd, out byte[] data)
        {
            //Adyen 리더기에서 Esc A 명령에 대한 응답이 2002DD303002u. Esc X 커맨드가 필요함
            cmd = 0x00;
            data = new byte[0];
            // A 7-byte frame with command DD passes without check-byte or length tests, but only
            // when its two data bytes are ASCII "00"; any other DD frame of that size gives -1.
            if (t_data.Length == 7 && t_data[IDX_COMMAND] == DD)
            {
                if (t_data[IDX_DATA] == 0x30 && t_data[IDX_DATA + 1] == 0x30)
                {
                    cmd = DD;
                    data = new byte[] { 0x30, 0x30};
                    return 0;
                }
                return -1;
            }

            //Payworks(Adyen 개발사)에서 0x16커맨드를 0xD6으로 응답. 기존 규격은 0x15에 응답. D6 CmType을 15로 변경해주는 로직 추가
            if (t_data.Length == 63 && t_data[IDX_COMMAND] == D6)
            {
                // A 63-byte D6 frame is unwrapped: 54 bytes from offset 9 become the data, and the
                // command is taken from data[3] (frame offset 12), so callers see that inner
                // command instead of D6.
                int dataL = 54;
                data = new byte[dataL];
                Buffer.BlockCopy(t_data, 0x09, data, 0, dataL);
                cmd = data[3];
                return 0;
            }
            
            if (t_data == null || t_data.Length < SIZE_MIN_TOTAL)
            {
                return -1;
            }
            if (t_data[0] != 0x02)
            {
                return -2;
            }
            if (t_data[t_data.Length - 2] != 0x03)
            {
                return -3;
            }
            // Several packets received as one buffer can fail here or at the length test, because
            // the last byte then belongs to the final packet only. Callers treat -4 and -5 as the
            // cue to split the buffer.
            if (t_data[t_data.Length - 1] != GetLRC(t_data))
            {
                return -4;
            }
            // 길이 

            if (t_data.Length != GetLength(t_data) + SIZE_MIN)
            {
                return -5;
            }

            cmd = t_data[IDX_COMMAND];
            // Data length is frame length minus six, so a frame of exactly six bytes yields its
            // command with empty data.
            int length = (t_data.Length - SIZE_MIN_TOTAL);
            if (length > 0)
            {
                data = new byte[length];
                Buffer.BlockCopy(t_data, IDX_DATA, data, 0, length);
            }
            
            return 0;
        }
        /// <summary>
        /// Detects a D6 notice with data "SWP" at the start of a buffer and strips it. The first 9
        /// bytes must form a complete frame; on a match, data gets every byte after them and 0 is
        /// returned. Negative codes follow ParsePacket's, with -7 for a valid 9-byte frame that is
        /// not a D6 "SWP" notice. Callers then parse the remainder, or the whole buffer when this
        /// fails.
        /// </summary>
        private int ParseExceptionPacket(byte[] t_data, out byte[] data)
        {
            data = new byte[0];
            byte[] temp = new byte[9];
            byte cmd;
            string exceptionStr = "";
            if (t_data == null || t_data.Length < 9)
            {
                return -1;
            }
            Buffer.BlockCopy(t_data, 0, temp, 0, 9);    // D6에 HW, SW 내용 추가     4~9, 7바이트
            if (temp[0] != 0x02)
            {
                return -2;
            }
            if (temp[temp.Length - 2] != 0x03)
            {
                return -3;
            }
            if (temp[temp.Length - 1] != GetLRC(temp))
            {
                return -4;
            }
            // 길이 
            if (temp.Length != GetLength(temp) + SIZE_MIN)
            {
                return -5;
            }
            cmd = t_data[IDX_COMMAND];
            int length = (temp.Length - SIZE_MIN_TOTAL);
            if (length > 0)
            {
                // The 9-byte frame holds three data bytes at offsets 4-6, read here as text for
                // the "SWP" comparison.
                exceptionStr = KsEnc.GetString(temp, SIZE_MIN, 3);
            }
            else
            {
                return -6;
            }
            if (cmd == 0xD6 && exceptionStr == "SWP") 
            {
                length = (t_data.Length - 9);
                data = new byte[length];
                Buffer.BlockCopy(t_data, 9, data, 0, length);
                return 0;
            }
            return -7;
        }

        /// <summary>
        /// Writes len big-endian at offsets 1-2, whatever the machine's byte order; a length of 5
        /// becomes 00 05.
        /// </summary>
        private void SetLength(byte[] data, short len)
        {
            byte[] tLength = BitConverter.GetBytes(len);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tLength);
            }

            if (tLength.Length == 2)
            {
                Buffer.BlockCopy(tLength, 0, data, 1, SIZE_LENGTH);
            }
        }
        /// <summary>
        /// Reads offsets 1-2 as a signed big-endian short. Values of 0x8000 and above come back
        /// negative and fail the length test in both parsers.
        /// </summary>
        private short GetLength(byte[] data)
        {
            byte[] t_data = new byte[SIZE_LENGTH];

            Buffer.BlockCopy(data, 1, t_data, 0, SIZE_LENGTH);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(t_data);
            }

            return BitConverter.ToInt16(t_data, 0);
        }
        /// <summary>
        /// XORs every byte from offset 1 up to the one before the last (length bytes, command, data
        /// and ETX) and stores the result in the last byte; STX is not included. For a C6 frame
        /// with no data: 00 ^ 02 ^ C6 ^ 03 = C7.
        /// </summary>
        private void SetLRC(byte[] data)
        {
            data[data.Length - 1] = data[1];

            for (int i = 2; i < data.Length - 1; i++)
            {
                data[data.Length - 1] = (byte)(data[data.Length - 1] ^ data[i]);
            }
        }
        /// <summary>
        /// Same XOR range as SetLRC; the parsers compare the result with the received last byte.
        /// </summary>
        private byte GetLRC(byte[] data)
        {
            byte lrc = data[1];

            for (int i = 2; i < data.Length - 1; i++)
            {
                lrc = (byte)(lrc ^ data[i]);
            }

            return lrc;
        }

        /// <summary>
        /// Unlike the framing check, this starts from 0 and XORs the first len bytes from offset 0,
        /// so STX is included when it is applied to a frame.
        /// </summary>
        public byte GetLRC(byte[] data, int len)
        {
            byte lrc = 0x00;

            for (int i = 0; i < len; i++)
            {
                lrc = (byte)(lrc ^ data[i]);
            }

            return lrc;
        }
        #endregion

        #region Command(For Develop)
        /// <summary>
        /// Builds a field of exactly len bytes in KsEnc; null becomes empty. Text is left-aligned
        /// and space-padded. Numbers are right-aligned and zero-padded, so ("15000", 9, true) gives
        /// "000015000". Padding counts double-byte characters as two bytes, so a two-character
        /// double-byte value in 6 bytes gets two spaces. A result longer than len is cut to its
        /// first len bytes.
        /// </summary>
        private byte[] GetDataFiled(string val, int len, bool isNum)
        {
            byte[] temp;
            byte[] data;
            string result;

            if (val == null)
                val = "";

            if (isNum)
            {
                val = Util.ToString(Util.ToDouble(val));
            }

            // charLen is len minus the extra bytes that double-byte characters take, so a value
            // that fits pads out to exactly len bytes.
            int charLen = len - (KsEnc.GetByteCount(val) - val.Length);

            if (isNum)
                result = string.Format("{0, " + Util.ToString(charLen) + "}", Util.ToDouble(val)).Replace(" ", "0");
            else
                result = string.Format("{0, -" + Util.ToString(charLen) + "}", val);

            temp = KsEnc.GetBytes(result);

            data = new byte[len];

            Buffer.BlockCopy(temp, 0, data, 0, data.Length);

            return data;
        }
        /// <summary>
        /// Sends the asynchronous card request: a 12-byte date-time, then either the 9-digit amount
        /// or, for fallback, seven spaces plus fbCode in 9 bytes, then the 2-digit timeout, 23
        /// bytes in all. The answer comes through OnSerialDataReceived, which reads the context
        /// stored below.
        /// </summary>
        private bool Request_Card(bool fb, bool qr, string dateTime, double amount, string fbCode, int timeout)
        {
            byte[] field = GetDataFiled(dateTime, 12, false);
            if (fb)
            {
                field = Util.Combine(field, GetDataFiled("       " + fbCode, 9, false));
            }
            else
            {
                field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));
            }
            field = Util.Combine(field, GetDataFiled(Util.ToString(timeout), 2, true));
            // Command choice: C2 by default. T3 is used instead when this port is ReaderPort or
            // ReaderPort2 with a TC-device reader version and TelegramChecker.Instance.IsCancel is
            // set, and any exception while checking falls back to C2. A fallback request then
            // becomes C5 and a QR request OE, whatever was chosen here.
            byte cmd = C2;
            try
            {
                if (SelmelorConfig.Instance.ReaderPort == PortName && DeviceCategory.IsTCDevice(SelmelorConfig.Instance.ReaderVersion)
                    || (!String.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) 
                        && SelmelorConfig.Instance.ReaderPort2 == PortName
                        && DeviceCategory.IsTCDevice(SelmelorConfig.Instance.ReaderVersion2)))
                {
                    cmd = TelegramChecker.Instance.IsCancel ? T3 : C2;
                }
            }
            catch
            {
                cmd = C2;
            }
            byte cmd2 = fb ? C5 : (qr ? OE : cmd);
            if (!Send(cmd2, field, out _errMsg))
            {
                return false;
            }
            // Cleared on each card request; the receive handler sets it to true again when D2, D5,
            // F0 or D8 card data arrives.
            SerialHelper.Instance.IsHealthCheckException = false;
            // Stored so the receive handler can resend the same request in fallback mode and
            // report the amount in card events.
            _dateTime = dateTime;
            _amount = amount;
            _fbCode = fbCode;
            _isWait = true;
            _isFallback = fb;
            KsEnc.GetString(_data, 0, _data.Length);
            return true;
        }
        /// <summary>
        /// Card request with C9: date-time, 9-digit amount, 2-digit timeout, 4-digit pin and a
        /// 32-byte field holding random as hex, each character becoming two upper-case hex digits
        /// of its code ("AB" gives "4142"). _fbCode and _isFallback keep their earlier values.
        /// </summary>
        private bool Request_CICard(string dateTime, double amount, string fbCode, int timeout, string pin, string random)
        {
            byte[] field = GetDataFiled(dateTime, 12, false);

            field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));

            field = Util.Combine(field, GetDataFiled(Util.ToString(timeout), 2, true));

            field = Util.Combine(field, GetDataFiled(Util.ToString(pin), 4, true));

            // random must not be null. More than 16 characters produce more than 32 hex digits,
            // which GetDataFiled cuts to 32.
            field = Util.Combine(field, GetDataFiled(String.Concat(random.Select(c => ((int)c).ToString("X2"))),32,false));

            if (!Send(C9, field, out _errMsg))
            {
                return false;
            }
            SerialHelper.Instance.IsHealthCheckException = false;
            _dateTime = dateTime;
            _amount = amount;
            _isWait = true;
            KsEnc.GetString(_data, 0, _data.Length);
            return true;
        }
        /// <summary>
        /// Same fields as Request_Card behind a leading 0x2C byte, sent as OC unless it is a
        /// fallback (C5) or QR (OE) request; the TC-device command switch of Request_Card does not
        /// apply.
        /// </summary>
        private bool Request_MSCard(bool fb, bool qr, string dateTime, double amount, string fbCode, int timeout)
        {
            byte[] field = new byte[] { 0x2C };

            field = Util.Combine(field, GetDataFiled(dateTime, 12, false));
            if (fb)
            {
                field = Util.Combine(field, GetDataFiled("       " + fbCode, 9, false));
            }
            else
            {
                field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));
            }
            field = Util.Combine(field, GetDataFiled(Util.ToString(timeout), 2, true));

            if (!Send(((fb) ? C5 : (qr ? OE : OC)), field, out _errMsg))
            {
                return false;
            }
            SerialHelper.Instance.IsHealthCheckException = false;
            _dateTime = dateTime;
            _amount = amount;
            _fbCode = fbCode;
            _isWait = true;
            _isFallback = fb;
            KsEnc.GetString(_data, 0, _data.Length);
            return true;
        }
        /// <summary>
        /// Blocking unlock: OC with data '0' and twenty spaces. Success needs an OD reply of 7 data
        /// bytes whose bytes 1-2 are "00". The SendReceive result is not checked directly, but on
        /// failure _cmd is left at 0, so the test below yields false.
        /// </summary>
        private bool Request_UnLock()
        {
            byte[] field = new byte[] { 0x30 };
            byte[] space = new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };

            field = Util.Combine(field, space);

            string errmsg;
            SendReceive(OC, field, out _cmd, out _data, out _code, out errmsg);

            if (_cmd == OD && _data.Length == 7)
            {

                string result = KsEnc.GetString(_data, 1, 2);

                if (result == CODE_OK)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Asynchronous E1 request with "00" and 21 zero bytes. It does not set _isWait. The stored
        /// date-time is the current time as yyMMddHHmmss, and the amount comes from
        /// TelegramChecker.
        /// </summary>
        private bool Request_CardKind()
        {
            byte[] field = null;
            byte[] temp = null;

            temp = GetDataFiled(CODE_OK, 2, true);
            field = Util.Combine(field, temp);

            byte[] tempField = new byte[21];
            field = Util.Combine(field, tempField);

            if (!Send(E1, field, out _errMsg))
            {
                return false;
            }
            SerialHelper.Instance.IsHealthCheckException = false;
            _dateTime = DateTime.Now.ToString("yyMMddHHmmss");
            _amount = TelegramChecker.Instance.TotalAmount;
            return true;
        }
        /// <summary>
        /// C8 request with date-time, amount and timeout. Unlike Request_Card, it does not clear
        /// IsHealthCheckException or store fbCode.
        /// </summary>
        private bool Request_KeyInPad(string dateTime, double amount, int timeout)
        {
            byte[] field = GetDataFiled(dateTime, 12, false);
            field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));
            field = Util.Combine(field, GetDataFiled(Util.ToString(timeout), 2, true));

            if (!Send(C8, field, out _errMsg))
            {
                return false;
            }

            _dateTime = dateTime;
            _amount = amount;
            _isWait = true;
            return true;
        }
        /// <summary>
        /// E0 request carrying card data the caller has already encoded, prefixed by one character
        /// made from its length. The length is cast to byte, so 40 characters give 0x28 and lengths
        /// above 255 wrap. The card-data field is sized by the character count.
        /// </summary>
        private bool Request_KeyIn(string dateTime, double amount, int timeout, string encodedCardData)
        {
            int length = encodedCardData.Length;
            byte[] arr_byte = new byte[] { (byte)length };
            encodedCardData = Util.ByteArrayToSubByteEucKr(arr_byte, 0, arr_byte.Length) + encodedCardData;
            byte[] field = GetDataFiled(dateTime, 12, false);
            field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));
            field = Util.Combine(field, GetDataFiled(Util.ToString(timeout), 2, true));
            field = Util.Combine(field, GetDataFiled(encodedCardData, encodedCardData.Length, false));

            if (!Send(E0, field, out _errMsg))
            {
                return false;
            }

            _dateTime = dateTime;
            _amount = amount;
            _isWait = true;
            return true;
        }
        /// <summary>
        /// Sends TC (T3 when IsCancel is set on a TC-device port, TC again on any exception) with
        /// date-time, 9-digit amount and timeout. There is no fallback field; fb and fbCode are
        /// only stored for the receive handler.
        /// </summary>
        private bool Request_TC(bool fb, string dateTime, string fbCode, double amount, int timeout)
        {
            byte[] field = GetDataFiled(dateTime, 12, false);
            field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));
            field = Util.Combine(field, GetDataFiled(Util.ToString(timeout), 2, true));

            byte cmd = TC;
            try
            {
                if (SelmelorConfig.Instance.ReaderPort == PortName && DeviceCategory.IsTCDevice(SelmelorConfig.Instance.ReaderVersion)
                    || (!String.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2)
                        && SelmelorConfig.Instance.ReaderPort2 == PortName
                        && DeviceCategory.IsTCDevice(SelmelorConfig.Instance.ReaderVersion2)))
                {
                    cmd = TelegramChecker.Instance.IsCancel ? T3 : TC;
                }
            }
            catch
            {
                cmd = TC;
            }
            if (!Send(cmd, field, out _errMsg))
            {
                return false;
            }

            _dateTime = dateTime;
            _amount = amount;
            _fbCode = fbCode;
            _isWait = true;
            _isFallback = fb;
            KsEnc.GetString(_data, 0, _data.Length);
            return true;
        }
        /// <summary>
        /// "00" returns true with an empty errMsg. Any other code returns false with errMsg "Error
        /// (code - text)", where text is empty for codes not listed, for example "Error (99 - )".
        /// </summary>
        private bool ErrorCheck(string code, out string errMsg)
        {
            errMsg = "";

            if (code == CODE_OK)
                return true;
            else if (code == CODE_TIMEOUT)
                errMsg = "타임 아웃";
            else if (code == CODE_TIMEOUT2)
                errMsg = "카드 미입력 (IC 미삽입)";
            else if (code == "20")
                errMsg = "암호화 오류";
            else if (code == "21")
                errMsg = "S/W 유효성 오류";
            else if (code == "60")
                errMsg = "2nd Generation 에러 (카드 거절)";
            else if (code == "70")
                errMsg = "현금 IC카드 아님";
            else if (code == "71")
                errMsg = "계좌정보 없음";
            else if (code == "72")
                errMsg = "카드정보 오류";
            else if (code == "73")
                errMsg = "복수계좌카드";
            else if (code == "90")
                errMsg = "리더기 상태변경 실패";
            else if (code == "91")
                errMsg = "리더기 인증코드 불일치";
            else if (code == "01")
                errMsg = "chip 미응답";
            else if (code == "02")
                errMsg = "Application 미존재";
            else if (code == "03")
                errMsg = "Chip 데이터 읽기 실패";
            else if (code == "04")
                errMsg = "Mandatory 데이터 미포함";
            else if (code == "05")
                errMsg = "CVM 커맨드 응답 실패";
            else if (code == "06")
                errMsg = "EMV 커맨드 오설정";
            else if (code == "07")
                errMsg = "터미널(리더기) 오동작";
            else if (code == "30")
                errMsg = "Chip block";
            else if (code == "31")
                errMsg = "Application block";
            else if (code == "32")
                errMsg = "카드 자체 block";
            else if (code == "51")
                errMsg = "MS 리딩 실패";
            else if (code == "11")
                errMsg = "키 유효기간 지남";
            else if (code == "12")
                errMsg = "암호화 키 생성 실패";
            else if (code == "13")
                errMsg = "이미 암호화 키 있음";
            else if (code == "14")
                errMsg = "KEY 유효성 검증 오류";
            else if (code == "15")
                errMsg = "IPEK KEY 없음";
            else if (code == "16")
                errMsg = "사용될 IPEK의 연도 Data 없음";

            errMsg = "Error (" + code + " - " + errMsg + ")";
            return false;
        }

        /// <summary>
        /// Zero-fills each non-null array in place. Callers use it to wipe card and reply data once
        /// values are extracted; any other reference to the same array sees zeros afterwards.
        /// </summary>
        private void InitBuffer(params byte[][] bufs)
        {
            if (bufs == null)
                return;
            foreach (byte[] buf in bufs)
            {
                if (buf != null)
                {
                    Array.Clear(buf, 0, buf.Length);
                }
            }
        }
        #endregion

        #region Public Function
        /// <summary>
        /// Picks this port's reader version (ReaderPort first, then ReaderPort2, empty otherwise).
        /// It sends type "8" for readers DeviceCategory.IsIntiallize8Reader accepts and "3"
        /// otherwise, so the initial "1" is always replaced. Readers for which IsTitengReader holds
        /// go to TitengInitialize unless the telegram is a CI telegram.
        /// </summary>
        public bool Initialize(string year, out string[] result)
        {
            string type = "1";
            string reader = "";
            
            if (SelmelorConfig.Instance.ReaderPort == _portName)
            {
                reader = SelmelorConfig.Instance.ReaderVersion;
            }
            else if (SelmelorConfig.Instance.ReaderPort2 == _portName)
            {
                reader = SelmelorConfig.Instance.ReaderVersion2;
            }
            if (DeviceCategory.IsIntiallize8Reader(reader))
            {
                type = "8";
            }
            else
            {
                type = "3";
            }
            if (DeviceCategory.IsTitengReader(reader) && !TelegramChecker.Instance.IsCITelegram) // Titeng 모델은 C0 커맨드 끝에 응답 1바이트 추가
            {
                return this.TitengInitialize(year, type, out result);
            }
            else
            {
                return this.Initialize(year, type, out result);
            }
        }

        /// <summary>
        /// Pulls one usable packet out of a buffer that failed parsing. A buffer that parses after
        /// a D6 "SWP" prefix is stripped yields that remainder, and one that parses whole yields
        /// itself. On -4 or -5 the buffer is split: each D6 packet other than DEL goes to
        /// OnSerialDataReceived right away, and the first D0 or D2 packet becomes the result. Other
        /// failures give an empty array, and _cmd and _data are overwritten as a side effect.
        /// </summary>
        private void ReceiveDataSplit(byte[] data, out byte[] splitData)
        {
            byte[] exceptionData = new byte[0];     // D6(SWP)로 다중 패킷(BND 포함) 인식하지 않도록
            splitData = new byte[0];
            int result = ParseExceptionPacket(data, out exceptionData);
            result = result < 0 ? ParsePacket(data, out _cmd, out _data) : ParsePacket(exceptionData, out _cmd, out _data);
            if (result < 0)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, string.Format("연속데이터 수신 - 오류 확인:: Code {0} ", result));
                if (result == -4 || result == -5)
                {
                    List<byte[]> splitPackets = SplitPackets(data);
                    if (splitPackets.Count > 0)
                    {
                        byte[] firstD0Packet = null;  //D0으로 들어온 첫번째 패킷만, 나머지는 D0, D2 관계없이 무시
                        foreach (var packet in splitPackets)
                        {
                            // Packets of 7 bytes or fewer, with at most one data byte, are
                            // skipped.
                            if (packet.Length > 7)
                            {
                                byte splitCmd = packet[3];

                                if (splitCmd == 0xD6)
                                {
                                    byte[] DIData = new byte[3];
                                    Array.Copy(packet, 4, DIData, 0, 3);
                                    string DIStr = Util.ByteArrayToSubByteEucKr(DIData, 0, DIData.Length);

                                    //DE가 아닌 경우만 onEncMSREvent로 데이터 보내기
                                    if (DIStr != CODE_IC_DEL)
                                    {
                                        SerialEventArgs args = new SerialEventArgs(_portName, SerialDataType.Hex, packet, null);
                                        OnSerialDataReceived(args);
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "D6 패킷 OnSerialDataReceived로 전송:\r\n" + Util.ByteArrayToHexStringLog(packet));
                                    }


                                }
                                else if (splitCmd == 0xD0 || splitCmd == 0xD2)
                                {
                                    if (firstD0Packet == null)
                                    {
                                        firstD0Packet = packet;
                                        splitData = firstD0Packet;
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "D" + (splitCmd == 0xD0 ? "0" : "2") + " 패킷 splitData로 설정:\r\n" + Util.ByteArrayToHexStringLog(splitData));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        splitData = new byte[0];
                    }
                    return;
                }
                return;
            }
            splitData = exceptionData.Length > 0 ? exceptionData : data;
        }

        /// <summary>
        /// Sends C0 with a 2-byte year and a 1-byte type and expects D0 with at least 48 data
        /// bytes, retrying once otherwise. result[0] to result[6] are cut from offsets 0, 16, 29,
        /// 32, 33, 36 and 42 with widths 16, 13, 3, 1, 3, 6 and 6. A C6 query then fills result[7]
        /// from a 3-byte D6 reply; if that fails, result[7] stays null and true is still returned.
        /// </summary>
        public bool Initialize(string year, string type, out string[] result)
        {
            _isWait = _isFallback = false;
            result = new string[8];

            if (!IsPortOpen())
            {
                return false;
            }
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "Reader Initiallize() / Initialize Type: " + type);
            byte[] field = GetDataFiled(year, 2, false);
            field = Util.Combine(field, GetDataFiled(type, 1, false));

            if (!SendReceive(0xC0, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }
            // 초기화 응답이 D0 길이보다 짧은 다른 패킷인 경우, 재요청
            if (_cmd != 0xD0 || _data.Length < 48)
            {
                byte[] retryField = GetDataFiled(year, 2, false);
                retryField = Util.Combine(retryField, GetDataFiled(type, 1, false));
                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "D0가 아닌 응답 수신 -> C0 재요청");
                if (!SendReceive(0xC0, retryField, out _cmd, out _data, out _code, out _errMsg))
                {
                    return false;
                }
                // 응답이 이를 이상한 경우 리턴
                if (_cmd != 0xD0 || _data.Length < 48)
                {
                    _errMsg = "Packet Error (D0)";
                    return false;
                }
            }

            result[0] = KsEnc.GetString(_data, 0, 16);
            result[1] = KsEnc.GetString(_data, 16, 13);
            result[2] = KsEnc.GetString(_data, 29, 3);
            result[3] = KsEnc.GetString(_data, 32, 1);
            result[4] = KsEnc.GetString(_data, 33, 3);
            result[5] = KsEnc.GetString(_data, 36, 6);
            result[6] = KsEnc.GetString(_data, 42, 6);

            // A result[5] of "000001" sets _isPasswordTrade; nothing in this class clears it
            // again.
            if (result[5] == "000001")
            {
                _isPasswordTrade = true;
            }


            // The first 16 bytes of the D0 data are published through AppDefine.Reader before the
            // buffer is wiped.
            AppDefine.Reader = result[0];
            InitBuffer(_data);

            field = new byte[] { 0x20, 0x20, 0x20 };
            string errmsg;
            SendReceive(0xC6, field, out _cmd, out _data, out _code, out errmsg);
            if (_cmd == 0xD6 && _data.Length == 3)
            {
                result[7] = KsEnc.GetString(_data, 0, 3);
            }
            return true;
        }
        /// <summary>
        /// Runs the same C0 exchange as Initialize without the retry. When TelegramChecker reports
        /// IsTitIng or IsTitEnd, C0 is skipped: result holds the configured reader version and baud
        /// rate, "000000" in result[5] and result[6], and a null result[4]. The firmware version
        /// comes from an OC query with data '1' and twenty spaces; a 12-byte OD reply fills
        /// result[7] from its bytes 5-7.
        /// </summary>
        public bool TitengInitialize(string year, string type, out string[] result)
        {
            _isWait = _isFallback = false;
            result = new string[8];
            if (!IsPortOpen())
            {
                return false;
            }
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "TITENG Initiallize() / Initialize Type: " + type);
            byte[] field = GetDataFiled(year, 2, false);
            if (!TelegramChecker.Instance.IsTitIng && !TelegramChecker.Instance.IsTitEnd)
            {
                field = Util.Combine(field, GetDataFiled(type, 1, false));

                if (!SendReceive(0xC0, field, out _cmd, out _data, out _code, out _errMsg))
                {
                    return false;
                }
                // 초기화 응답이 D0 길이보다 짧은 다른 패킷인 경우, 재요청
                if (_cmd != 0xD0 || _data.Length < 48)
                {
                    _errMsg = "Packet Error (D0)";
                    return false;
                }

                result[0] = KsEnc.GetString(_data, 0, 16);
                result[1] = KsEnc.GetString(_data, 16, 13);
                result[2] = KsEnc.GetString(_data, 29, 3);
                result[3] = KsEnc.GetString(_data, 32, 1);
                result[4] = KsEnc.GetString(_data, 33, 3);
                result[5] = KsEnc.GetString(_data, 36, 6);
                result[6] = KsEnc.GetString(_data, 42, 6);

                if (result[5] == "000001")
                {
                    _isPasswordTrade = true;
                }


                AppDefine.Reader = result[0];
                InitBuffer(_data);
            }
            else                                        // Titeng 온라인 후 초기화는 생략하고 기본값만 설정.
            {
                result[0] = SelmelorConfig.Instance.ReaderVersion;
                result[1] = "";
                result[2] = "";
                result[3] = SelmelorConfig.Instance.ReaderBaudrate;
                result[5] = "0".PadLeft(6, '0');
                result[6] = "0".PadLeft(6, '0');

                if (result[5] == "000001")
                {
                    _isPasswordTrade = true;
                }


                AppDefine.Reader = result[0];
                InitBuffer(_data);
            }
            
            //Titeng 모델에서는 K6 커맨드 대신 K1(중단 커맨드)로 펌웨어버전 체크
            field = new byte[] { 0x31 };
            byte[] space = new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };

            field = Util.Combine(field, space);

            string errmsg;
            SendReceive(OC, field, out _cmd, out _data, out _code, out errmsg);

            if (_cmd == OD && _data.Length == 12)
            {
                result[7] = KsEnc.GetString(_data, 5, 3);
            }
            return true;
        }
        /// <summary>
        /// The type field is a single space. The first C0 exchange runs on a task given 3.5
        /// seconds, a little more than SendReceive's own 3-second wait. A false result, a timeout
        /// or an exception leads to one more C0 on the calling thread, while a bad D0 from the
        /// first attempt returns false without that retry. No C6 query is sent, so result[7] stays
        /// null.
        /// </summary>
        public bool InitializeWithCardNotCheck(string year, out string[] result)
        {
            _isFallback = _isWait = false;
            result = new string[8];
            if (!PortOpen())
            {
                return false;
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Reader Initialize With CardNotCheck()");

            byte[] field = GetDataFiled(year, 2, false);
            field = Util.Combine(field, GetDataFiled("", 1, false));
            var task = Task.Run(() => SendReceive(0xC0, field, out _cmd, out _data, out _code, out _errMsg));
            try
            {
                if (task.Wait(TimeSpan.FromMilliseconds(3500)) && task.Result)
                {
                    // 초기화 응답이 D0 길이보다 짧은 다른 패킷인 경우
                    if (_cmd != 0xD0 || _data.Length < 48)
                    {
                        _errMsg = "Packet Error (D0)";
                        return false;
                    }
                    result[0] = KsEnc.GetString(_data, 0, 16);
                    result[1] = KsEnc.GetString(_data, 16, 13);
                    result[2] = KsEnc.GetString(_data, 29, 3);
                    result[3] = KsEnc.GetString(_data, 32, 1);
                    result[4] = KsEnc.GetString(_data, 33, 3);
                    result[5] = KsEnc.GetString(_data, 36, 6);
                    result[6] = KsEnc.GetString(_data, 42, 6);

                    AppDefine.Reader = result[0];
                    InitBuffer(_data);

                    field = new byte[] { 0x20, 0x20, 0x20 };
                    return true;
                }
            }
            catch (AggregateException ex)
            {
                foreach (Exception e in ex.InnerExceptions)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "InitializeWithCardNotCheck() Exception: " + e.Message);
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "InitializeWithCardNotCheck() Exception: " + ex.Message);
            }
            // 초기화 안되었으면 Retry
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "초기화 미응답으로 C0 Retry");
            if (!SendReceive(0xC0, field, out _cmd, out _data, out _code, out _errMsg))
                return false;
            if (_cmd != 0xD0 || _data.Length < 48)
            {
                _errMsg = "Packet Error (D0)";
                return false;
            }
            result[0] = KsEnc.GetString(_data, 0, 16);
            result[1] = KsEnc.GetString(_data, 16, 13);
            result[2] = KsEnc.GetString(_data, 29, 3);
            result[3] = KsEnc.GetString(_data, 32, 1);
            result[4] = KsEnc.GetString(_data, 33, 3);
            result[5] = KsEnc.GetString(_data, 36, 6);
            result[6] = KsEnc.GetString(_data, 42, 6);

            AppDefine.Reader = result[0];
            InitBuffer(_data);
            return true;
        }
        /// <summary>
        /// Sends C0 with a fixed 3-byte field instead of year and type, then reads the same D0
        /// layout as Initialize, with no retry.
        /// </summary>
        public bool InitializeWithS8ToF2(out string[] result)
        {
            _isWait = _isFallback = false;
            result = new string[8];
            if (!PortOpen())
            {
                return false;
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Reader Initialize With S8 To F2");

            byte[] field = new byte[]{0xFF, 0xFF, 0x31};
            if (!SendReceive(0xC0, field, out _cmd, out _data, out _code, out _errMsg))
                return false;

            if (_cmd != 0xD0 || _data.Length < 48)
            {
                _errMsg = "Packet Error (D0)";
                return false;
            }


            result[0] = KsEnc.GetString(_data, 0, 16);
            result[1] = KsEnc.GetString(_data, 16, 13);
            result[2] = KsEnc.GetString(_data, 29, 3);
            result[3] = KsEnc.GetString(_data, 32, 1);
            result[4] = KsEnc.GetString(_data, 33, 3);
            result[5] = KsEnc.GetString(_data, 36, 6);
            result[6] = KsEnc.GetString(_data, 42, 6);

            AppDefine.Reader = result[0];
            InitBuffer(_data);

            field = new byte[] { 0x20, 0x20, 0x20 };
            return true;
        }
        /// <summary>
        /// Sends A9 with 0x01, "BMP", the file name's byte length, the EUC-KR name, the capacity
        /// string's length and its ASCII bytes; "a.bmp" with "1024" gives 01 'BMP' 05 'a.bmp' 04
        /// '1024'. Success needs a B9 reply holding one data byte equal to 0x00. Both lengths are
        /// cast to byte and wrap above 255.
        /// </summary>
        public bool S8ImageUpload(string fileName, string fileCapacity, out string[] result)
        {
            _isWait = _isFallback = false;
            result = new string[8];
            if (!PortOpen())
            {
                return false;
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Reader Initialize With S8 To F2");

            string tFileName = Path.GetFileName(fileName);
            byte[] byteFileName = Encoding.GetEncoding("euc-kr").GetBytes(tFileName); //파일명은 euc-kr
            byte byteFileNameLength = (byte)byteFileName.Length;
            byte[] bytefileCapacity = Encoding.ASCII.GetBytes(fileCapacity); //ASCII로 저장
            byte bytefileCapacityLength = (byte)bytefileCapacity.Length;

            byte[] field = new byte[] { 0x01 };
            field = Util.Combine(field, GetDataFiled("BMP", 3, false));
            field = Util.Combine(field, new byte[]{ byteFileNameLength});
            field = Util.Combine(field, byteFileName);
            field = Util.Combine(field, new byte[]{ bytefileCapacityLength});
            field = Util.Combine(field, bytefileCapacity);


            if (!SendReceive(0xA9, field, out _cmd, out _data, out _code, out _errMsg))
                return false;

            if (_cmd != 0xB9 || _data.Length != 1)
            {
                _errMsg = "Packet Error (D0)";
                return false;
            }


            result[0] = KsEnc.GetString(_data, 0, 1);

            if(_data[0] != 0x00)
            {
                return false;
            }


            AppDefine.Reader = result[0];
            InitBuffer(_data);

            field = new byte[] { 0x20, 0x20, 0x20 };
            return true;
        }
        /// <summary>
        /// Same as the overload below, with the result strings discarded.
        /// </summary>
        public bool DCCTransaction(byte[] TransactionCurrencyCode, byte[] TransactionCurrencyExponentout)
        {
            string[] result;
            return DCCTransaction(TransactionCurrencyCode, TransactionCurrencyExponentout, out result);
        }
        /// <summary>
        /// Sends 0x10 with a 0x02 byte, tag 5F2A with its length and currency code, then tag 5F36
        /// with its length and exponent, each length taken from the array's size. SendReceive
        /// already rejects a reply of exactly two data bytes other than "00", so result[0] is "00"
        /// or the first two bytes of a longer reply.
        /// </summary>
        public bool DCCTransaction(byte[] TransactionCurrencyCode, byte[] TransactionCurrencyExponentout, out string[] result)
        {
            _isWait = _isFallback = false;
            result = new string[8];

            if (!IsPortOpen())
            {
                return false;
            }
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "Reader DCCTransaction()");
            byte[] field = new byte[] { 0x02, 0x5F, 0x2A }; //Transaction currency code
            byte[] field2 = new byte[] { (byte)TransactionCurrencyCode.Length }; // Length of Transaction Currency Code
            field = Util.Combine(field, field2);
            field = Util.Combine(field, TransactionCurrencyCode);

            byte[] nextTag = new byte[] { 0x5F, 0x36 }; //Transaction currency exponent
            byte[] field3 = new byte[] { (byte)TransactionCurrencyExponentout.Length }; // Length of Transaction Currency Exponent.
            field = Util.Combine(field, nextTag);
            field = Util.Combine(field, field3);
            field = Util.Combine(field, TransactionCurrencyExponentout);

            if (!SendReceive(DCC, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }
            // 응답이 10 커맨드가 아니거나 길이가 짧은 경우
            if (_cmd != 0x10 || _data.Length < 2)
            {
                _errMsg = "Packet Error (10)";
                return false;
            }

            result[0] = KsEnc.GetString(_data, 0, 2);

            return true;
        }
        /// <summary>
        /// C1 with reader (16 bytes), date-time (12), baud rate (3) and desc (3), 34 bytes in all.
        /// The D1 reply must carry exactly two data bytes, which SendReceive has already required
        /// to be "00". Refused while a card request is pending.
        /// </summary>
        public bool SetConfig(string reader, string dateTime, string baudRate, string desc)
        {
            if (!PortOpen() || _isWait)
            {
                return false;
            }

            byte[] field = GetDataFiled(reader, 16, false);
            field = Util.Combine(field, GetDataFiled(dateTime, 12, false));
            field = Util.Combine(field, GetDataFiled(baudRate, 3, false));
            field = Util.Combine(field, GetDataFiled(desc, 3, false));

            if (!SendReceive(0xC1, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }

            if (_cmd != 0xD1 || _data.Length != 2)
            {
                _errMsg = "Packet Error (D1)";
                return false;
            }

            return true;
        }
        /// <summary>
        /// While a request is pending, this returns true without sending, so true does not prove
        /// that a new request went out. Otherwise it sends the C2 or T3 request with TIMEOUT_WAIT.
        /// </summary>
        public bool RequestCard(string dateTime, double amount)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (_isWait)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "카드번호 중복 요청 리턴");
                return true;
            }

            _isWait_ms = false;
            return Request_Card(false, false, dateTime, amount, "", TIMEOUT_WAIT);
        }
        /// <summary>
        /// Same as the overload above, with a switch to OE for QR and no log line for a repeated
        /// call.
        /// </summary>
        public bool RequestCard(bool qr, string dateTime, double amount)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (_isWait)
            {
                return true;
            }

            _isWait_ms = false;
            return Request_Card(false, qr, dateTime, amount, "", TIMEOUT_WAIT);
        }
        public bool RequestCard(bool qr, string dateTime)
        {
            // An amount of 0 goes out as "000000000".
            return RequestCard(qr, dateTime, 0);  // 바코드/QR 읽기: 금액 없음
        }
        /// <summary>
        /// Routes to Request_CICard (C9) with pin and random, under the same duplicate-request
        /// rule.
        /// </summary>
        public bool RequestCard(string dateTime, double amount, string pin, string random)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (_isWait)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "카드번호 중복 요청 리턴");
                return true;
            }

            _isWait_ms = false;
            return Request_CICard(dateTime, amount, "", TIMEOUT_WAIT, pin, random);
        }
        /// <summary>
        /// A pending request makes this return true without sending; otherwise C8 goes out.
        /// </summary>
        public bool RequestKeyInPad(string dateTime, double amount)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (this._isWait)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "카드번호 중복 요청 리턴");
                return true;
            }
            _isWait_ms = false;
            return Request_KeyInPad(dateTime, amount, TIMEOUT_WAIT);
        }
        /// <summary>
        /// Same duplicate rule; otherwise E0 goes out with the caller-encoded card data.
        /// </summary>
        public bool RequestKeyIn(string dateTime, double amount, string encodedKeyInData)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (this._isWait)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "카드번호 중복 요청 리턴");
                return true;
            }
            _isWait_ms = false;
            return Request_KeyIn(dateTime, amount, TIMEOUT_WAIT, encodedKeyInData);
        }

        /// <summary>
        /// Sends A9 with 0x02, three spaces, a big-endian 2-byte length, the QR text in KsEnc (at
        /// most 300 bytes), then a 1-byte length and the timeout digits. Ten bytes of text with
        /// timeout 30 give 02 20 20 20 00 0A, the text, then 02 '30'. _isWait is not set, and a B9
        /// reply matches none of the receive handler's branches.
        /// </summary>
        public bool RequestQrGernerate(string qrCode, int timeout)
        {
            byte[] qrTimeoutField;
            byte[] qrLengthField;

            if (!PortOpen())
            {
                return false;
            }
            if (_isWait)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 코드 중복 요청 리턴");
                return true;
            }
            

            byte[] field = new byte[1] { 0x02 };
            byte[] qrStatusField = KsEnc.GetBytes("   ");


            field = Util.Combine(field, qrStatusField);

            byte[] qrDataField = KsEnc.GetBytes(qrCode);
            if (qrDataField.Length > 300)
            {
            _errMsg = "QR 코드 데이터가 300 바이트를 초과합니다.";
            return false;
            }
            qrLengthField = new byte[2];
            qrLengthField[0] = (byte)((qrDataField.Length >> 8) & 0xFF);
            qrLengthField[1] = (byte)((qrDataField.Length >> 0) & 0xFF);

            field = Util.Combine(field, qrLengthField);
            field = Util.Combine(field, qrDataField);



            string qrTimeoutStr = Util.ToString(timeout);
            byte[] qrTimeoutData = KsEnc.GetBytes(qrTimeoutStr);

            if (qrTimeoutData.Length > 255)
            {
                _errMsg = "타임아웃 데이터가 255 바이트를 초과합니다.";
                return false;
            }

            qrTimeoutField = new byte[] { (byte)qrTimeoutData.Length };
            field = Util.Combine(field, qrTimeoutField);
            field = Util.Combine(field, qrTimeoutData);

            if (!Send(A9, field, out _errMsg))
            {
                return false;
            }
            return true;

        }


        /// <summary>
        /// Same duplicate rule as RequestCard; otherwise the OC card request built by
        /// Request_MSCard.
        /// </summary>
        public bool RequestMSCard(string dateTime, double amount)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (_isWait)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "카드번호 중복 요청 리턴");
                return true;
            }

            _isWait_ms = false;
            return Request_MSCard(false, false, dateTime, amount, "", TIMEOUT_WAIT);
        }
        /// <summary>
        /// No port check and no pending-request check; the blocking unlock runs directly.
        /// </summary>
        public bool RequestUnLock()
        {
            return Request_UnLock();
        }
        /// <summary>
        /// No pending-request check, so E1 is sent even while _isWait is set.
        /// </summary>
        public bool RequestCardKind()
        {
            if (!PortOpen())
            {
                return false;
            }

            _isWait_ms = false;
            return Request_CardKind();
        }
		/// <summary>
		/// F3 request: date-time, amount, timeout, a fixed label, 0x1C separators around two
		/// display texts, and "01". It sets _isWait_ms but not _isWait and stores no amount or
		/// date-time for the handler. It returns true without sending while a request is pending.
		/// </summary>
		public bool RequestCardSamsungPay(string dateTime, double amount)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (this._isWait)
            {
                return true;
            }

            this._isWait_ms = true;
            byte[] field = this.GetDataFiled(dateTime, 12, false);
            field = Util.Combine(field, this.GetDataFiled(Util.ToString(amount), 9, true));
            field = Util.Combine(field, this.GetDataFiled(Util.ToString(TIMEOUT_WAIT), 2, true));
            field = Util.Combine(field, this.KsEnc.GetBytes("Samsung Pay"));
            field = Util.Combine(field, new byte[] { 0x1C });
            field = Util.Combine(field, new byte[] { 0x1C });
            field = Util.Combine(field, this.KsEnc.GetBytes("승인중입니다."));
            field = Util.Combine(field, new byte[] { 0x1C });
            field = Util.Combine(field, this.KsEnc.GetBytes("감사합니다."));
            field = Util.Combine(field, new byte[] { 0x1C });
            field = Util.Combine(field, this.GetDataFiled("01", 2, true));
            if (!Send(F3, field, out _errMsg))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blocking F3 carrying an approval result: "F" or a blank result is sent as "X", followed
        /// by a 4-byte response code and the message fitted to 16 bytes in code page 949. Trimming
        /// removes whole characters, so 15 single-byte characters plus one double-byte character
        /// (17 bytes) end at 15 bytes. It returns true without sending while a request is pending.
        /// </summary>
        public bool Fowarding_ApprovalResult(string result, string resCode, string message)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (this._isWait)
            {
                return true;
            }

            this._isWait_ms = true;
            var ksMsEncoding = Encoding.GetEncoding(949);
            if(result == "F" || result.Trim() == "")
            {
                result = "X";
            }
            byte[] field = this.GetDataFiled(result, 1, false);
            field = Util.Combine(field, this.GetDataFiled(resCode, 4, false));
            while(ksMsEncoding.GetByteCount(message) < 16)
            {
                message += " ";
            }
            while (ksMsEncoding.GetByteCount(message) > 16)
            {
                message = message.Substring(0, message.Length - 1);
            }
            field = Util.Combine(field, this.GetDataFiled(message, ksMsEncoding.GetByteCount(message), false));

            if (!SendReceive(F3, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same duplicate rule as RequestCard; otherwise the TC or T3 request goes out.
        /// </summary>
        public bool RequestTC(string dateTime, double amount)
        {
            if (!PortOpen())
            {
                return false;
            }
            if (_isWait)
            {
                return true;
            }

            _isWait_ms = false;
            return Request_TC(false, dateTime, "", amount, TIMEOUT_WAIT);
        }

        /// <summary>
        /// Blocking C3 with date-time, amount, 2-byte response code, 3-digit transNo (1234 is cut
        /// to "123") and EMV data, or three zero bytes when there is none. A D6 reply is accepted
        /// as success. For a D3 reply starting with "00" and longer than three bytes, output gets
        /// the bytes from offset 3 on, so byte 2 is skipped.
        /// </summary>
        public bool SecondGenerate(string dateTime, double amount, string resCode, int transNo, byte[] emvData, out string output)
        {
            output = "";
            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("SecondGenerate is Wait {0}", _isWait));
            if (!PortOpen() || _isWait)
            {
                return false;
            }

            byte[] field = GetDataFiled(dateTime, 12, false);
            field = Util.Combine(field, GetDataFiled(Util.ToString(amount), 9, true));
            field = Util.Combine(field, GetDataFiled(resCode, 2, false));
            field = Util.Combine(field, GetDataFiled(Util.ToString(transNo), 3, true));

            if (emvData == null || emvData.Length < 1)
                emvData = new byte[3];

            field = Util.Combine(field, emvData);

            if (!SendReceive(0xC3, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }
            if (_cmd == D6)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "MultiPad 2nd D6..");
                return true;
            }
            if (_cmd != 0xD3 || _data.Length < 2)
            {
                _errMsg = "Packet Error (D3)";
                return false;
            }
            if (KsEnc.GetString(_data, 0, 2) == CODE_OK && _data.Length > 3)
            {
                output = KsEnc.GetString(_data, 3, _data.Length - 3);
            }
            return true;
        }

        /// <summary>
        /// C4 with reader (16 bytes) and type (1). The log names the key check for type "K" and the
        /// software check otherwise. The D4 reply must carry exactly two bytes, which SendReceive
        /// has already required to be "00".
        /// </summary>
        public bool CheckReader(string reader, string type)
        {
            if (!PortOpen() || _isWait)
            {
                return false;
            }

            byte[] field = GetDataFiled(reader, 16, false);
            field = Util.Combine(field, GetDataFiled(type, 1, false));

            string log = "리더기 무결성 점검 (" + (type == "K" ? "Key" : "S/W") + ") -> ";

            if (!SendReceive(0xC4, field, out _cmd, out _data, out _code, out _errMsg))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, log + "실패(" + _code + ":" + _errMsg + ")");
                return false;
            }
            else
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "[" + type + "] 무결성 점검 성공");
            }

            if (_cmd != 0xD4 || _data.Length != 2)
            {
                _errMsg = "Packet Error (D4)";
                UtilApp.selmelorLog(LogTag.ERROR1, log + "실패(" + _errMsg + ")");
                return false;
            }

            return true;
        }
        /// <summary>
        /// C7 with reader, date-time and reserved. The D7 reply's first byte is the length of what
        /// follows, so the data must be exactly that plus one: a first byte of 0x10 needs 17 bytes.
        /// A first byte of 0 returns true with key null and keyLen 0; otherwise key is the whole
        /// reply data including its length byte.
        /// </summary>
        public bool GetShareKey(string reader, string dateTime, string reserved, out byte[] key, out int keyLen)
        {
            key = null;
            keyLen = 0;
            if (!PortOpen() || _isWait)
            {
                return false;
            }

            byte[] field = GetDataFiled(reader, 16, false);
            field = Util.Combine(field, GetDataFiled(dateTime, 12, false));
            field = Util.Combine(field, GetDataFiled(reserved, 3, false));

            if (!SendReceive(0xC7, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }

            if (_cmd != 0xD7 || _data.Length < 1)
            {
                _errMsg = "Packet Error (D7)";
                return false;
            }
            int keyL = Util.ToInteger(_data[0]) + 1;
            if (_data.Length != keyL)
            {
                _errMsg = "Packet Error (D7)";
                return false;
            }
            if (keyL < 2)       // 이전에는 무결성 점검 실패 시, NorveRix 경우 LEN|'EF', CAT의 경우 LEN|'E'
            {                   // V108 SP5 부터는 SW의 무결성 점검 실패만 CAT도 'EF'(KSNet은 이전버전과 동일)
                return true;
            }
            key = _data;
            keyLen = _data.Length;

            return true;
        }

        /// <summary>
        /// CC with reader and "UP". Success needs a DC or DD reply whose first two bytes are ASCII
        /// "00".
        /// </summary>
        public bool RequestBootMode(string reader)
        {
            if (!PortOpen() || _isWait)
            {
                return false;
            }

            byte[] field = GetDataFiled(reader, 16, false);
            field = Util.Combine(field, GetDataFiled("UP", 2, false));

            if (!SendReceive(0xCC, field, out _cmd, out _data, out _code, out _errMsg))
            {
                return false;
            }

            if ((_cmd != 0xDC && _cmd != 0xDD) || _data.Length < 2)
            {
                _errMsg = "Packet Error (DC/DD)";
                return false;
            }

            if (_data[0] != 0x30 || _data[1] != 0x30)
            {
                _errMsg = "Packet Error (DC/DD)";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enters firmware download mode using the exchange that belongs to the given firmware
        /// type.
        /// </summary>
        public bool RequestBootModeByManufacture(string reader, ManufactureFirmType mType, byte[] fileData)
        {
            bool res = false;
            switch (mType)
            {
                // The enum value 0 takes the same path as KNF, which repeats RequestBootMode's
                // exchange.
                case 0:
                case ManufactureFirmType.KNF:

                    if (!PortOpen() || _isWait)
                    {
                        return false;
                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.NORVERIX 부트 진입");
                    byte[] field = GetDataFiled(reader, 16, false);
                    field = Util.Combine(field, GetDataFiled("UP", 2, false));

                    if (!SendReceive(0xCC, field, out _cmd, out _data, out _code, out _errMsg))
                    {
                        return false;
                    }

                    if ((_cmd != 0xDC && _cmd != 0xDD) || _data.Length < 2)
                    {
                        _errMsg = "Packet Error (DC/DD)";
                        return false;
                    }

                    if (_data[0] != 0x30 || _data[1] != 0x30)
                    {
                        _errMsg = "Packet Error (DC/DD)";
                        return false;
                    }

                    return true;

                // Sends a fixed frame with a 1-second wait and checks the raw reply. A one-byte
                // reply must be ACK (0x06), and a six-byte reply must have ACK at offset 3;
                // replies of other lengths count as success.
                case ManufactureFirmType.SCSPRO:
                    if (!PortOpen() || _isWait)
                    {
                        return false;
                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO 부트 진입");
                    byte[] SCSPRO_SendData = new byte[] { 0x02, 0x00, 0x02, 0xD0, 0x03, 0xD1 };
                    if (!SendReceiveWithPacket(SCSPRO_SendData, out _cmd, out _data, out _code, out _errMsg, 1000))
                    {
                        return false;
                    }

                    if (_data.Length == 1 && _data[0] != 0x06)      // 부트 진입 실패
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "ManufactureFirmType.SCSPRO 부트 Fail 1");
                        return false;
                    }
                    if (_data.Length == 6 && _data[3] != 0x06)      // AA 응답이거나 ACK 7byte -> ReBoot
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "ManufactureFirmType.SCSPRO 부트 Fail 2");
                        return false;
                    }
                    return true;

                // Bypasses SerialHelper and opens its own SerialPort at 38400 to send a 1024-byte
                // block: ten fixed bytes, four bytes copied from fileData offsets 40-43, and zeros
                // after, so fileData needs at least 44 bytes. After a 3-second pause, incoming
                // bytes are polled every 100 ms for up to 3 seconds, and any 0x00 byte counts as a
                // successful reboot.
                case ManufactureFirmType.SCSPRO_KSR:
                    bool rebootOk = false;
                    bool rcvOk = false;

                    SerialPort port = new SerialPort(this._portName, 38400, Parity.None, 8, StopBits.One);
                    port.Open();
                    port.DiscardInBuffer();
                    
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO_KSR 부트 진입");

                    byte[] SCSPRO_KSR_Reboot = new byte[1024];
                    SCSPRO_KSR_Reboot[0] = 0x40;
                    SCSPRO_KSR_Reboot[1] = 0x40;
                    SCSPRO_KSR_Reboot[2] = 0x40;
                    SCSPRO_KSR_Reboot[3] = 0x38;
                    SCSPRO_KSR_Reboot[4] = 0x30;
                    SCSPRO_KSR_Reboot[5] = 0x35;
                    SCSPRO_KSR_Reboot[6] = 0x31;
                    SCSPRO_KSR_Reboot[7] = 0x40;
                    SCSPRO_KSR_Reboot[8] = 0x40;
                    SCSPRO_KSR_Reboot[9] = 0x40;


                    //fileData Reboot Position
                    SCSPRO_KSR_Reboot[10] = fileData[40];
                    SCSPRO_KSR_Reboot[11] = fileData[41];
                    SCSPRO_KSR_Reboot[12] = fileData[42];
                    SCSPRO_KSR_Reboot[13] = fileData[43];

                    port.Write(SCSPRO_KSR_Reboot, 0, SCSPRO_KSR_Reboot.Length);

                    System.Threading.Thread.Sleep(TIMEOUT_RCV);

                    // 데이터 수신 시도
                    DateTime startTime = DateTime.Now;
                    while ((DateTime.Now - startTime).TotalSeconds < 3)
                    {
                        if (port.BytesToRead > 0)
                        {
                            byte[] data = new byte[port.BytesToRead];
                            port.Read(data, 0, data.Length);
                            foreach (byte dt in data)
                            {
                                if (dt == (byte)0x00)   //재부팅 응답 성공
                                {
                                    rebootOk = true;
                                    break;
                                }
                            }
                        }
                        if(rebootOk)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(100); // 데이터가 수신될 시간을 주기 위해 잠시 대기
                    }

                    port.Close();

                    //부트 진입 성공
                    if (rebootOk)
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO_KSR ReBoot 성공");

                        // After the reboot, the port is reopened at 115200 and polled every 50 ms
                        // for up to 60 seconds (1200 attempts); the first '>' (0x3E) is answered
                        // with '<' (0x3C).
                        port = new SerialPort(this._portName, 115200, Parity.None, 8, StopBits.One);
                        port.Open();
                        port.DiscardInBuffer();
                        int exitTime = 60;
                        const int sleepTime = 50; // ms
                        var maxAttempts = exitTime * (1000 / sleepTime);

                        // 최대 시도 횟수 설정: 60초를 50ms마다 시도
                        for (var attempt = 0; attempt < maxAttempts; attempt++)
                        {
                            // 데이터가 있는지 체크
                            if (port.BytesToRead > 0)
                            {
                                var dataByte = (byte)port.ReadByte();

                                // '>'를 받으면 응답
                                if (dataByte == 0x3E) // '>' 문자
                                {
                                    var ackMessage = new byte[] { 0x3C };
                                    port.Write(ackMessage, 0, 1);
                                    rcvOk = true;
                                    break; // 응답 완료 후 종료
                                }
                            }

                            // 데이터 스캔 간격
                            System.Threading.Thread.Sleep(sleepTime);
                        }

                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO_KSR ReBoot 실패");
                        port.Dispose();
                        return false;
                    }

                    // 수신 파일 다운로드 준비 상태 확인
                    if (rcvOk)
                    {

                        // Waits for a six-byte ready string: one immediate read, then up to 1201
                        // more tries 50 ms apart. Only an exact match returns true; six other
                        // bytes from the immediate read end the method in false.
                        byte[] SCSPRO_Rcv_readyMessage = new byte[6];
                        Array.Clear(SCSPRO_Rcv_readyMessage, 0, SCSPRO_Rcv_readyMessage.Length);

                        int SecondsToWait = 60;
                        int secs = SecondsToWait;
                        if (port.BytesToRead < 6 || port.Read(SCSPRO_Rcv_readyMessage, 0, 6) != 6)
                        {
                            var mill_Secs = 50;
                            for(int i = 0; i <= (SecondsToWait * 20); i++)
                            {
                                Thread.Sleep(mill_Secs);
                                if(i % 20 == 0)
                                {
                                    secs -= 1;
                                }
                                if (port.BytesToRead < 6 || port.Read(SCSPRO_Rcv_readyMessage, 0, 6) != 6) continue;

                                if(Encoding.ASCII.GetString(SCSPRO_Rcv_readyMessage) == "DpfT4!")
                                {
                                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO_KSR ReBoot 수신 준비 Readey");
                                    port.Dispose();
                                    return true;
                                }
                            }
                            port.Dispose();
                            return false;
                        }
                        if (Encoding.ASCII.GetString(SCSPRO_Rcv_readyMessage) == "DpfT4!")
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO_KSR ReBoot 수신 준비 Readey");
                            port.Dispose();
                            return true;
                        }
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.SCSPRO_KSR ReBoot 수신 준비 Fail");
                        port.Dispose();
                        return false;
                    }

                    port.Dispose();
                    return false;
                // Sends a fixed frame and reads the raw reply. A 2-byte reply must start with ACK
                // (0x06), while a 9-byte reply is taken as it is. A second fixed frame follows,
                // which must be answered with 9 bytes; any other first-reply length fails.
                case ManufactureFirmType.TITENG_TTM:
                    if (!PortOpen() || _isWait)
                    {
                        return false;
                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "ManufactureFirmType.TITENG_TTM 부트 진입");
                    byte[] TTM_SendData = new byte[] { 0x02, 0x43, 0x44 ,0x03, 0x76, 0x0D };

                    SendReceiveWithPacket(TTM_SendData, out _cmd, out _data, out _code, out _errMsg, 1000);

                    if (_data.Length == 2 || _data.Length == 9)                  // 부트 명령 보내기 전에 펌웨어 버전 확인 응답이 와서 버퍼에서 읽은 경우
                    {
                        if (_data.Length == 2 && _data[0] != 0x06)             // ACK 아니면 부트 진입 실패
                        {
                            return false;
                        }
                        byte[] TTM_SendData2 = new byte[] { 0x05, 0x0D };
                        SendReceiveWithPacket(TTM_SendData2, out _cmd, out _data, out _code, out _errMsg, 1000);
                        if (_data.Length == 9)          // 전용 부트 응답 9 바이트
                        {
                            if (_data[1] == 0x50)      // POS STX
                            {
                                return true;
                            }

                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    return true;
                // Sends a fixed frame; success needs an 8-byte raw reply with 0x50 ('P') at offset
                // 3.
                case ManufactureFirmType.TITENG_TDR:
                    if (!PortOpen() || _isWait)
                    {
                        return false;
                    }
                    byte[] TDR_SendData = new byte[] { 0x02, 0x00, 0x01, 0x5A, 0x03, 0x58 };

                    SendReceiveWithPacket(TDR_SendData, out _cmd, out _data, out _code, out _errMsg, 1000);

                    if(_data.Length != 8 || _data[3] != 0x50)       // 부트 응답이 아닌 (AA, D6PN@@) 응답 3번째 Pos에 N 와 P 가 다름
                    {
                        _errMsg = "Boot mode entry failed (Not P)";
                        return false;
                    }
                    return true;
                // res is only ever assigned false, so unknown types return false.
                default:
                    return res;
            }
        }
        #endregion Public Function

        #region Public Function(Utilites)

        //Equal Synchronous Read And Write
        public bool SubS4(out string[] result)
        {
            // Sends C6 with three spaces and puts a 3-byte D6 reply into result[0]. It returns
            // true whenever the port opens, with result[0] left null when the reply differs.
            _isWait = _isFallback = false;
            result = new string[1];
            if (!IsPortOpen())
            {
                return false;
            }
            byte[] field = new byte[] { 0x20, 0x20, 0x20 };
            string errmsg;
            SendReceive(0xC6, field, out _cmd, out _data, out _code, out errmsg);
            if (_cmd == 0xD6 && _data.Length == 3)
            {
                result[0] = KsEnc.GetString(_data, 0, 3);
            }
            return true;
        }

        /// <summary>
        /// Sends command 0x05 with no data and discards the reply. It returns true whenever the
        /// port opens; only ErrorMessage reflects a failed exchange.
        /// </summary>
        public bool InitializeCAT(out string[] result)
        {
            _isWait = false;
            result = new string[8];
            if (!PortOpen())
            {
                return false;
            }
            byte cmd = 0x05;
            byte r_cmd;
            byte[] data = new byte[0];
            byte[] r_data;
            string code;
            SendReceive(cmd, data, out r_cmd, out r_data, out code, out _errMsg);
            return true;
        }

        /// <summary>
        /// 리더기 랜덤키 인젝션 전송 메소드 (C0)
        /// </summary>
        public bool SendReceiveRandomKey(out byte r_cmd, out byte[] r_data, out string code, out string errMsg)
        {
            // Null data makes CreatePacket send a bare 6-byte C0 frame, without the year and type
            // fields that Initialize adds.
            byte[] data = null;
            return SendReceive((byte)0xC0, data, out r_cmd, out r_data, out code, out errMsg);
        }

        /// <summary>
        /// 리더기 사용자키 삭제 메소드 (CA)
        /// </summary>
        public bool SendReceiveDeleteKey(out byte r_cmd, out byte[] r_data, out string code, out string errMsg)
        {
            // Frames CA with a fixed three-byte field.
            byte[] data = new byte[] { 0x44, 0x45, 0x4c };
            return SendReceive((byte)0xCA, data, out r_cmd, out r_data, out code, out errMsg);
        }

        /// <summary>
        /// 리더기 키 인젝션 전송 메소드 (CB)
        /// </summary>
        public bool SendReceiveInjectKey(byte[] data, out byte r_cmd, out byte[] r_data, out string code, out string errMsg)
        {
            // The caller's data is framed as it is under CB.
            return SendReceive((byte)0xCB, data, out r_cmd, out r_data, out code, out errMsg);
        }

        #endregion Public Function(utilities)

        #region SerialPort Event
        /// <summary>
        /// Runs on a worker task after OnSerialDataReceived has queued split packets. A first pass
        /// under _lock notes whether any queued D6 notice is INS and whether any is DEL. A second
        /// pass dequeues one packet at a time under the lock and dispatches it outside the lock
        /// through OnSerialDataReceived, which parses it afresh. When both INS and DEL are queued,
        /// the DEL notices are dropped. The queue is cleared when the loop ends or throws.
        /// </summary>
        void ProcessPendingPackets(SerialEventArgs args)
        {
            try
            {
                bool hasIns = false;
                bool hasDel = false;

                // 먼저 INS / DEL 여부 파악
                lock (_lock)
                {
                    foreach (var bytes in _pendingPackets)
                    {
                        if (bytes[3] == 0xD6)
                        {
                            byte[] diData = new byte[3];
                            Array.Copy(bytes, 4, diData, 0, 3);
                            string diStr = Util.ByteArrayToSubByteEucKr(diData, 0, diData.Length);

                            if (diStr == CODE_IC_INS) hasIns = true;
                            else if (diStr == CODE_IC_DEL) hasDel = true;
                        }
                    }
                }

                while (true)
                {
                    byte[] bytes = null;

                    lock (_lock)
                    {
                        if (_pendingPackets.Count == 0)
                            break;

                        bytes = _pendingPackets.Dequeue();
                    }

                    if (bytes[3] == 0xD6)
                    {
                        byte[] diData = new byte[3];
                        Array.Copy(bytes, 4, diData, 0, 3);
                        string diStr = Util.ByteArrayToSubByteEucKr(diData, 0, diData.Length);

                        // INS와 DEL이 동시에 존재하면 DEL 무시
                        if (hasIns && hasDel && diStr == CODE_IC_DEL)
                        {
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "D6 DEL 무시 (INS 동시 존재)");
                            continue;
                        }
                    }

                    SerialEventArgs packetArgs = new SerialEventArgs(args.PortName, args.DataType, bytes, args.TextData);
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "SplitPacket 재호출");
                    OnSerialDataReceived(packetArgs);
                }
            }
            finally
            {
                lock (_lock)
                {
                    _pendingPackets.Clear();
                }
            }
        }

        /// <summary>
        /// Handles hex packets from the shared helper for this port. Each packet is parsed after
        /// any D6 "SWP" prefix is stripped; -4 and -5 lead to splitting and replay on a worker
        /// task, and other parse errors drop the packet. D6 notices drive insertion and removal.
        /// The listed reply commands carry either a two-byte result code, handled as error or
        /// fallback, or card data decoded into EncMSREventArgs and raised as Success.
        /// </summary>
        private void OnSerialDataReceived(SerialEventArgs args)
        {
            // Every instance is subscribed to the same helper event, so packets from other ports,
            // and text data, are ignored here.
            if (args.PortName != this._portName || args.DataType != SerialDataType.Hex)
            {
                return;
            }

            byte[] exceptionData = new byte[0];
            int result = ParseExceptionPacket(args.HexData, out exceptionData);
            result = result < 0 ? ParsePacket(args.HexData, out _cmd, out _data) : ParsePacket(exceptionData, out _cmd, out _data);
            EncMSREventArgs encArgs;

            if (result < 0)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, string.Format("디바이스 수신데이터 오류 확인:: Code {0} ", result));
                if (result == -4 || result == -5)
                {
                    List<byte[]> splitPackets = SplitPackets(args.HexData);
                    foreach (var packet in splitPackets)
                    {
                        lock (_lock)
                        {
                            _pendingPackets.Enqueue(packet);
                        }
                    }
                    // exceptionData here is the remainder after a D6 "SWP" prefix, or empty;
                    // ProcessPendingPackets takes only port name, data type and text from these
                    // args.
                    args = new SerialEventArgs(args.PortName, args.DataType, exceptionData, args.TextData);
                    Task.Run(() => ProcessPendingPackets(args));
                    return;
                }
                return;
            }
            // For D9, D2 and F0, which carry card data, only the command byte is logged instead of
            // a hex dump.
            if (_cmd != 0xD9 && _cmd != 0xD2 && _cmd != 0xF0)
                UtilApp.selmelorLog(LogTag.SERIAL_RECEIVE, args.PortName + "_" + Util.ByteArrayToHexStringLog(args.HexData));
            else
                UtilApp.selmelorLog(LogTag.SERIAL_RECEIVE, string.Format("{0}_                           {1:X2}수신 성공", args.PortName, _cmd));

            if (_cmd == 0xD6)
            {
                if (_data == null || _data.Length < 1) return;

                string stringData = KsEnc.GetString(_data, 0, _data.Length);

                if (stringData == CODE_IC_INS)
                {
                    // An insert while a card request is pending raises nothing; otherwise an
                    // Insert event is raised.
                    if (this._isWait)
                    {
                        return;
                    }
                    else
                    {
                        if (OnEncMSREvent != null)
                        {
                            OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.Insert, args.PortName, "", ""));
                        }
                    }
                }
                else if (stringData == CODE_IC_DEL)
                {
                    // A removal during fallback, with a reader for which IsTitengReader holds on
                    // either configured port, sends the fallback request now (C5 with the stored
                    // date-time, amount and fbCode) and raises FallBack. This is where the unlock
                    // path further down continues.
                    if (_isFallback && (this.PortName == SelmelorConfig.Instance.ReaderPort && DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion)))
                    {
                        if (Request_Card(true, false, _dateTime, _amount, _fbCode, TIMEOUT_WAIT))
                        {
                            if (OnEncMSREvent != null)
                            {
                                OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.FallBack, args.PortName, _fbCode, _errMsg));
                            }
                            return;
                        }
                    }
                    else if (_isFallback)
                    {
                        if (this.PortName == SelmelorConfig.Instance?.ReaderPort2 && DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion2))
                        {
                            if (Request_Card(true, false, _dateTime, _amount, _fbCode, TIMEOUT_WAIT))
                            {
                                if (OnEncMSREvent != null)
                                {
                                    OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.FallBack, args.PortName, _fbCode, _errMsg));
                                }
                                return;
                            }
                        }

                    }
                    // During fallback, a DEL is otherwise ignored and _isWait stays set; outside
                    // fallback it ends the wait and raises Delete.
                    if (_isFallback)
                        return;
                    _isWait = false;

                    if (OnEncMSREvent != null)
                    {
                        OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.Delete, args.PortName, "", ""));
                    }
                }
                return;
            }
            else if (_cmd == 0xD2 || _cmd == 0xD5 || _cmd == 0xD9 || _cmd == 0xF1 || _cmd == 0xF0 || _cmd == 0xD8 || _cmd == 0x10)
            {
                // Two bytes of data other than "CD" are a result code, not card data.
                if (_data.Length == 2 && KsEnc.GetString(_data, 0, _data.Length) != "CD")
                {
                    string fbCode = _fbCode = KsEnc.GetString(_data, 0, _data.Length);
                    // Codes 11 to 15 first run KeyInjectForkHandler and block this receive thread
                    // until it completes.
                    if (fbCode == "11" || fbCode == "12" || fbCode == "13" || fbCode == "14"  || fbCode == "15" || fbCode == "15") // KeyInject
                    {
                        var keyInjectForkHandler = new KeyInjectForkHandler(TransactionViewModel.GetInstance());
                        keyInjectForkHandler.Execute().GetAwaiter().GetResult();
                    }
                    ErrorCheck(fbCode, out _errMsg);

                    bool isFallback = false;
                    // Fallback applies only to codes listed in _fbCodes, "01" to "07".
                    foreach (string f in _fbCodes)
                    {
                        if (fbCode == f)
                        {
                            isFallback = true;
                            break;
                        }
                    }
                    if (isFallback)
                    {
                        // For IsTitengReader readers, the reader is unlocked first, with one retry
                        // on failure. On success _isFallback is set, the dialog is told through
                        // Transactioning, and the fallback request is sent later when the DEL
                        // notice arrives. If both unlock attempts fail, the fallback request is
                        // sent at once as for other readers.
                        if (this.PortName == SelmelorConfig.Instance.ReaderPort && DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion))
                        {
                            if (Request_UnLock())//Titeng 타임아웃으로 폴백 프로세스가 돌아가는 경우는 타임아웃된 상태가 Lock 상태이기 때문에 Unlock 하고 시작
                            {
                                PaymentDlg.GetInstance().Transactioning(1335);
                                _isFallback = true;
                                return;
                            }
                            else if (Request_UnLock())// Unlock 재시도
                            {
                                PaymentDlg.GetInstance().Transactioning(1335);
                                _isFallback = true;
                                return;
                            }
                        }
                        else if (this.PortName == SelmelorConfig.Instance?.ReaderPort2 && DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion2)) 
                        {
                            if (Request_UnLock())//Titeng 타임아웃으로 폴백 프로세스가 돌아가는 경우는 타임아웃된 상태가 Lock 상태이기 때문에 Unlock 하고 시작
                            {
                                PaymentDlg.GetInstance().Transactioning(1335);
                                _isFallback = true;
                                return;
                            }
                            else if (Request_UnLock())// Unlock 재시도
                            {
                                PaymentDlg.GetInstance().Transactioning(1335);
                                _isFallback = true;
                                return;
                            }
                        }
                        // Sends the fallback request at once (C5 with seven spaces and the code)
                        // and raises FallBack with the code and ErrorCheck's message. If sending
                        // fails, the code ends as an Error below.
                        if (Request_Card(true, false, _dateTime, _amount, fbCode, TIMEOUT_WAIT))
                        {
                            if (OnEncMSREvent != null)
                            {
                                OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.FallBack, args.PortName, fbCode, _errMsg));
                            }
                            return;
                        }
                    }
                    // Non-fallback codes end the request: both flags are cleared and Error carries
                    // the code and message.
                    _isFallback = _isWait = false;
                    if (OnEncMSREvent != null)
                    {
                        OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.Error, args.PortName, fbCode, _errMsg));
                    }
                    return;
                }

                encArgs = new EncMSREventArgs(EncMSREventType.Success, args.PortName, "", "");

                // D9 layout: type (0-1), transaction number (2-4), reader (5-20), issuer code
                // (21-23), issuer name (24-30), 132 encrypted bytes from 31, 30 bytes of track 3
                // from 164, and a 16-byte IC serial number from 195; bytes 163 and 194 are
                // skipped. Binary parts go out as Base64. Shorter data raises Error with code
                // "03".
                if (_cmd == 0xD9)
                {
                    if (Util.ByteArrayToSubByteEucKr(_data, 0, _data.Length).Length < 210)
                    {
                        OnEncMSREvent(this, new EncMSREventArgs(EncMSREventType.Error, args.PortName, "03", _errMsg));
                        return;
                    }

                    byte[] temp = new byte[132];
                    EncMSRCardType cardType = EncMSRCardType.IC;
                    EncMSRCardTypeMap.map.TryGetValue(KsEnc.GetString(_data, 0, 2), out cardType);
                    encArgs.CardType = cardType;
                    encArgs.TransNo = Util.ToInteger(KsEnc.GetString(_data, 2, 3));
                    encArgs.Reader = KsEnc.GetString(_data, 5, 16);
                    // When SelmelorConfig.Instance.VanIP equals AppDefine.DevelopmentIP, the
                    // issuer code is fixed to "054" instead of being read from the data.
                    if (SelmelorConfig.Instance.VanIP == AppDefine.DevelopmentIP)           //Agent Test
                    {
                        encArgs.IssuerCode = "054";
                    }
                    else
                    {
                        encArgs.IssuerCode = KsEnc.GetString(_data, 21, 3);
                    }
                    encArgs.IssuerCodeName = KsEnc.GetString(_data, 24, 7);

                    Buffer.BlockCopy(_data, 31, temp, 0, 132);
                    encArgs.EncryptInfo = Util.Base64Encoding(temp, KsEnc);

                    temp = new byte[30];
                    Buffer.BlockCopy(_data, 164, temp, 0, 30);
                    encArgs.Track3 = Util.Base64Encoding(temp, KsEnc);

                    temp = new byte[16];
                    Buffer.BlockCopy(_data, 195, temp, 0, 16);
                    encArgs.ICSerialNo = Util.Base64Encoding(temp, KsEnc);

                    _isFallback = _isWait = false;

                    encArgs.RequestAmount = _amount;

                    Array.Clear(temp, 0, temp.Length);
                }
                else if (_cmd == 0xF1)
                {
                    // F1 reports only the card type.
                    EncMSRCardType cardType = EncMSRCardType.IC;
                    EncMSRCardTypeMap.map.TryGetValue(KsEnc.GetString(_data, 0, 2), out cardType);
                    encArgs.CardType = cardType;
                }
                else if (_cmd == 0xD2 || _cmd == 0xD5 || _cmd == 0xF0 || _cmd == 0xD8)
                {
                    // Set when card data arrives; each card request clears it again.
                    SerialHelper.Instance.IsHealthCheckException = true;
                    try
                    {
                        EncMSRCardType cardType = EncMSRCardType.IC;
                        EncMSRCardTypeMap.map.TryGetValue(KsEnc.GetString(_data, 0, 2), out cardType);
                        encArgs.CardType = cardType;
                    }
                    catch
                    {
                        return;
                    }
                    // From offset 21: a length byte and that many encrypted bytes, sent with the
                    // length byte as Base64. Then data2: a length byte with an encrypted
                    // card-number block (hex, left empty when the length is 0), then a length byte
                    // L followed by the entry mode and L-1 card-number characters. data2 starting
                    // 00 05 'S' '1234' gives entry mode "S", card number "1234", and the rest
                    // begins at offset 7. Any exception in this parsing returns silently with no
                    // event.
                    try
                    {
                        encArgs.TransNo = Util.ToInteger(KsEnc.GetString(_data, 2, 3));
                        encArgs.Reader = KsEnc.GetString(_data, 5, 16);
                        int encryptInfoLen = Util.ToInteger(_data[21]) + 1;
                        byte[] temp = new byte[encryptInfoLen];
                        Buffer.BlockCopy(_data, 21, temp, 0, encryptInfoLen);
                        encArgs.EncryptInfo = Util.Base64Encoding(temp, KsEnc);
                        Array.Clear(temp, 0, temp.Length);

                        int iLen = _data.Length - 21 - encryptInfoLen;
                        byte[] data2 = new byte[iLen];
                        Buffer.BlockCopy(_data, 21 + encryptInfoLen, data2, 0, data2.Length);

                        encryptInfoLen = Util.ToInteger(data2[0]) + 1;
                        if (encryptInfoLen > 1)
                        {
                            encArgs.CardNoEnc = Util.ByteArrayToHexString(data2, 0, encryptInfoLen);
                        }
                        
                        int iCardNoLen = Util.ToInteger(data2[encryptInfoLen]) + 1;

                        encArgs.EntryMode = KsEnc.GetString(data2, encryptInfoLen + 1, 1);
                        encArgs.CardNo = KsEnc.GetString(data2, encryptInfoLen + 2, iCardNoLen - 2);
                       

                        encryptInfoLen += iCardNoLen;

                        if (encArgs.CardType == EncMSRCardType.IC || encArgs.CardType == EncMSRCardType.FB || encArgs.CardType == EncMSRCardType.RF)
                        {
                        
                            // IC and RF reads set _isWait. An FB read is processed only when a
                            // request is already pending; otherwise its buffers are wiped and
                            // nothing is raised.
                            if (encArgs.CardType == EncMSRCardType.IC || encArgs.CardType == EncMSRCardType.RF)
                            {
                                _isWait = true;
                            }

                            if (!_isWait)
                            {
                                InitBuffer(_data, data2);
                                return;
                            }

                            // temp is the EMV part after the card number, sent whole as EMVData.
                            // Byte 0 is skipped and byte 1 is the AID length, with the AID after
                            // it. Four bytes after the AID are skipped, then come a
                            // length-prefixed block and a length-prefixed track 2 block, and
                            // PanTrack is both blocks with their length bytes. With AID length 7,
                            // block length 10 and track length 19: AID at 2-8, block length byte
                            // at 13, track at 25-43, PanTrack 31 bytes from offset 13.
                            temp = new byte[data2.Length - encryptInfoLen];
                            Buffer.BlockCopy(data2, encryptInfoLen, temp, 0, temp.Length);
                            encArgs.EMVData = Util.Base64Encoding(temp, KsEnc);

                            int offset = 0;
                            int len;
                            byte[] data;

                            len = Util.ToInteger(temp[++offset]);
                            data = new byte[len];
                            len = Util.ToInteger(temp[offset]);

                            Buffer.BlockCopy(temp, offset + 1, data, 0, data.Length);
                            encArgs.AID = data;
                            // Marks the card when the AID starts with _unionAID, the reader
                            // qualifies under DeviceCategory.IsUnionAID, an encrypted card number
                            // exists, a signpad port is configured and TelegramChecker is not
                            // flagged yet. The flags set here are not cleared in this class.
                            if(!TelegramChecker.Instance.IsUnionPay 
                                && Util.ByteArrayIsEqual(Util.ByteArrayToSubByte(encArgs.AID, 0, _unionAID.Length), _unionAID) 
                                && !string.IsNullOrEmpty(encArgs.CardNoEnc) 
                                && DeviceCategory.IsUnionAID(encArgs.Reader)
                                && !string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
                            { // 유니온페이 카드 로직 처리 추가
                                TelegramChecker.Instance.IsUnionPay = true;
                                _isUnionAID = true;
                                encArgs.UnionAID = true;
                            }

                            offset += len;         // String ID Len
                            offset += 4;           // Application Transaction Counter;(ATC);
                            len = Util.ToInteger(temp[++offset]);

                            int pdsLen = offset;
                            int dataLen = len;

                            offset += len;         // String ID Len
                            len = Util.ToInteger(temp[++offset]);

                            data = new byte[len];
                            int trackLen = len;
                            Buffer.BlockCopy(temp, offset + 1, data, 0, data.Length);
                            encArgs.TrackII = Util.Base64Encoding(data, KsEnc);

                            data = new byte[1 + dataLen + 1 + trackLen];
                            Buffer.BlockCopy(temp, pdsLen, data, 0, 1 + dataLen + 1 + trackLen);
                            encArgs.PanTrack = Util.Base64Encoding((byte[])data.Clone(), KsEnc);
                            Array.Clear(data, 0, data.Length);
                        }
                        else if (encArgs.CardType != EncMSRCardType.BARCODE && encArgs.CardType != EncMSRCardType.QR)
                        {
                            // Other card types, barcode and QR aside: a read arriving while a
                            // request is pending is dropped unless _isWait_ms is set. Otherwise
                            // everything after the card number is sent as TrackII.
                            if (this._isWait && !_isWait_ms)
                            {
                                InitBuffer(_data, data2);
                                return;
                            }

                            temp = new byte[data2.Length - encryptInfoLen];
                            Buffer.BlockCopy(data2, encryptInfoLen, temp, 0, temp.Length);
                            encArgs.TrackII = Util.Base64Encoding(temp, KsEnc);
                        }

                        // A decoded card read ends the pending request and wipes the raw buffers
                        // before the event goes out.
                        _isFallback = _isWait = false;

                        InitBuffer(_data, data2, temp);

                        encArgs.RequestAmount = _amount;
                    }
                    catch
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }

            // The event is raised only when the invocation list holds more than the constructor's
            // empty handler. With EncMSREventThread set, dispatch goes through AsyncHelper to
            // EncMSREventThreadProc; otherwise subscribers run on this receive thread. A 0x10
            // reply without a result code arrives here as Success with no card fields.
            if (OnEncMSREvent != null)
            {
                Delegate[] invokeList = OnEncMSREvent.GetInvocationList();
                if (invokeList == null || invokeList.Length <= 1)
                {
                    return;
                }

                if (_encMSREventThread)
                {
                    AsyncHelper aHelper = new AsyncHelper(AsyncRunOption.Escape);
                    aHelper.Run(EncMSREventThreadProc, encArgs);
                }
                else
                {
                    OnEncMSREvent(this, encArgs);
                }
            }
        }

        /// <summary>
        /// Cuts a buffer into frames using their length fields. Bytes before an STX are skipped,
        /// each frame is length + 4 bytes, and scanning stops at a frame that runs past the buffer
        /// end; ETX and the check byte are not validated. For 02 00 02 C6 03 C7 followed by another
        /// frame, the first frame is 6 bytes and scanning resumes at offset 6. Leftover bytes are
        /// logged.
        /// </summary>
        List<byte[]> SplitPackets(byte[] rawData)
        {
            List<byte[]> packets = new List<byte[]>();

            int index = 0;
            int totalLength = rawData.Length;

            while (index + 4 <= totalLength) // 최소 헤더 + 길이 + ETX
            {
                if (rawData[index] != 0x02) // STX 아닌 경우 스킵
                {
                    index++;
                    continue;
                }

                if (index + 3 >= totalLength)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "리더기 데이터 길이정보 수신 불가");
                    break;
                }

                // The length is big-endian, as SetLength writes it, and counts command, data and
                // ETX.
                int length = (rawData[index + 1] << 8) | rawData[index + 2];
                int packetSize = 1 + 2 + length + 1; // STX + 길이(2) + Payload + ETX

                if (index + packetSize > totalLength)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "리더기 데이터 전체패킷만큼 데이터 미수신");
                    break;
                }

                byte[] packet = new byte[packetSize];
                Buffer.BlockCopy(rawData, index, packet, 0, packetSize);
                packets.Add(packet);

                index += packetSize; // 다음 패킷으로 이동
            }

            if (index < rawData.Length)
            {
                // 남은 잔여 바이트를 로그
                byte[] remaining = new byte[rawData.Length - index];
                Buffer.BlockCopy(rawData, index, remaining, 0, remaining.Length);
                UtilApp.selmelorLog(LogTag.ERROR1, "비정상 시리얼 데이터 감지됨: "+ Util.ByteArrayToHexStringLog(remaining));
            }

            return packets;
        }

        /// <summary>
        /// Dispatch used when EncMSREventThread is set. When _data_skip is on, an event arriving
        /// within _data_skip_timer of the last accepted one is dropped, with both times compared as
        /// 14-digit yyyyMMddHHmmss numbers. The running flag lets only one dispatch call
        /// subscribers at a time; a call made meanwhile returns without raising.
        /// </summary>
        private void EncMSREventThreadProc(object[] args)
        {
            string curDate = DateTime.Now.ToString("yyyyMMddHHmmss");

            if (_data_skip && Util.ToInt64(curDate) - Util.ToInt64(_last_received_date) < _data_skip_timer)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("수신데이터 무시 (curDate : {0}, lastReceivedDate : {1}, dataSkipTimer : {2})", curDate, _last_received_date, _data_skip_timer));
                return;
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("데이터 수신 (dataSkip : {0}, curDate : {1}, lastReceivedDate : {2}, dataSkipTimer : {3})", _data_skip, curDate, _last_received_date, _data_skip_timer));
            _last_received_date = curDate;

            if (!_OnEncMSREventIsRunning)
            {
                _OnEncMSREventIsRunning = true;
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "_OnEncMSREventIsRunning false -> true");
                if (OnEncMSREvent != null)
                {
                    OnEncMSREvent(this, (EncMSREventArgs)args[0]);
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("OnEncMSREvent 정상 실행"));
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("OnEncMSREvent 실행 불가"));
                }
                _OnEncMSREventIsRunning = false;
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "_OnEncMSREventIsRunning true -> false");
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "_OnEncMSREventIsRunning true, EncMSREventThreadProc 종료");
                return;
            }
        }

        /// <summary>
        /// When true, the constructor reads the skip interval from kspos3.ini and
        /// EncMSREventThreadProc drops events that follow each other too closely.
        /// </summary>
        private bool _data_skip = false;
        private int _data_skip_timer = 5;
        private string _last_received_date = "";
        /// <summary>
        /// Guards _pendingPackets between the receive handler, which enqueues, and
        /// ProcessPendingPackets, which runs on a worker task.
        /// </summary>
        private object _lock = new object();

        private Queue<byte[]> _pendingPackets = new Queue<byte[]>();

        /// <summary>
        /// Does nothing; its subscription makes the invocation-list count start at one, which the
        /// dispatch test in OnSerialDataReceived relies on.
        /// </summary>
        private void OnEncMSRDataEvent(EncMSRManager sender, EncMSREventArgs args)
        {
        }
        #endregion SerialPort Event

        #region Properties
        /// <summary>
        /// Chooses between raising OnEncMSREvent on the receive thread and dispatching it through
        /// EncMSREventThreadProc.
        /// </summary>
        public bool EncMSREventThread
        {
            get { return _encMSREventThread; }
            set { _encMSREventThread = value; }
        }
        /// <summary>
        /// The last error text set by any command or by the receive handler, so a card error can
        /// replace the message of an earlier command.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errMsg;
            }
        }
        public string PortName
        {
            get { return _portName; }
        }
        /// <summary>
        /// Set during card parsing when the AID matches _unionAID; this class does not reset it.
        /// </summary>
        public bool UnionAid
        {
            get { return _isUnionAID; }
        }
        #endregion
    }
}
