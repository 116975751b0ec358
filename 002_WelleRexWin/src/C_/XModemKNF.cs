/*
 * Sends a firmware image to a reader over a serial port, using XModem with 1024-byte blocks and a
 * CRC-16 trailer. The constructor opens the port at 115200 8N1 right away, so the object must be
 * disposed to release it. Send waits for the receiver's 'C', writes each block built by
 * CreatePacket and retries it on NAK or timeout, and reports progress through OnSent. It finishes
 * with EOT, and each of its return paths reports the outcome through OnComplete. All waiting polls
 * with Thread.Sleep, so Send blocks its calling thread for the whole transfer.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace WelleRex
{
    /// <summary>
    /// KNF 리더기 펌웨어 전송 (XModem-1K, CRC-16)
    /// 부트 모드(CC "UP" -> DC/DD "00") 진입 후 같은 포트를 115200 으로 열어 전송한다.
    /// </summary>
    public class XModemKNF : IXModem, IDisposable
    {
        private SerialPort _serialPort;
        public event Action<bool> OnComplete;
        public event Action<int, int> OnSent;

        private const byte STX = 0x02;     // 1024 바이트 블록 시작
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte CAN = 0x18;
        private const byte CRC_REQ = 0x43; // 'C' : CRC 모드 수신 준비

        private const int BLOCK_SIZE = 1024;
        private const int MAX_RETRY = 10;
        private const int READY_TIMEOUT = 10000;   // 수신 준비 대기(ms)
        private const int ACK_TIMEOUT = 5000;      // 블록 응답 대기(ms)

        public XModemKNF(string portName)
        {
            _serialPort = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
            _serialPort.Open();
            // Stray bytes already buffered are dropped so they are not taken as the receiver's
            // 'C'.
            _serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// 펌웨어 전송
        /// </summary>
        /// <param name="data">펌웨어 파일</param>
        /// <param name="readerVersion">리더기 모델</param>
        public void Send(byte[] data, string readerVersion)
        {
            // Ceiling division: 2500 bytes give (2500+1023)/1024 = 3 blocks. Empty data gives 0
            // blocks, so the ready wait is followed directly by EOT.
            int totalBlocks = (data.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "XModemKNF Send Start (" + readerVersion + ", " + data.Length + " bytes, " + totalBlocks + " blocks)");

            if (!WaitForReceiverReady())
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "XModemKNF 수신 준비('C') 미수신");
                OnComplete?.Invoke(false);
                return;
            }

            for (int block = 1; block <= totalBlocks; block++)
            {
                // Block numbers start at 1, so the data offset is (block-1)*1024.
                byte[] packet = CreatePacket(block, data, (block - 1) * BLOCK_SIZE);
                int attempts = 0;
                int reply = -1;

                // Each block is written at most 10 times. NAK and timeout (-1) both count as
                // failed attempts, while CAN stops retrying at once.
                while (attempts < MAX_RETRY)
                {
                    _serialPort.Write(packet, 0, packet.Length);
                    reply = WaitForReply(ACK_TIMEOUT);

                    if (reply == ACK || reply == CAN)
                    {
                        break;
                    }

                    attempts++;
                    UtilApp.selmelorLog(LogTag.ERROR1, string.Format("XModemKNF 블록 {0} 재전송 {1}/{2} (응답 {3})", block, attempts, MAX_RETRY, reply));
                }

                // Both a CAN reply and ten failed attempts end here, and OnSent is not raised for
                // the failed block.
                if (reply != ACK)
                {
                    // 수신측 취소 또는 재전송 초과 -> 전송 취소
                    _serialPort.Write(new byte[] { CAN, CAN, CAN }, 0, 3);
                    UtilApp.selmelorLog(LogTag.ERROR1, "XModemKNF 전송 실패 (블록 " + block + ")");
                    OnComplete?.Invoke(false);
                    return;
                }

                // OnSent gets the number of blocks acknowledged so far and the total, such as (3,
                // 3) after the last one.
                OnSent?.Invoke(block, totalBlocks);
            }

            // 전송 종료
            for (int i = 0; i < MAX_RETRY; i++)
            {
                // EOT is resent up to 10 times; any reply other than ACK, including NAK or
                // timeout, leads to another EOT.
                _serialPort.Write(new byte[] { EOT }, 0, 1);
                if (WaitForReply(ACK_TIMEOUT) == ACK)
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "XModemKNF EOT 확인. 전송 완료");
                    OnComplete?.Invoke(true);
                    return;
                }
            }

            UtilApp.selmelorLog(LogTag.ERROR1, "XModemKNF EOT 응답 없음");
            OnComplete?.Invoke(false);
        }

        /// <summary>
        /// 수신측 'C' 대기 (CRC 모드)
        /// </summary>
        private bool WaitForReceiverReady()
        {
            DateTime limit = DateTime.Now.AddMilliseconds(READY_TIMEOUT);

            while (DateTime.Now < limit)
            {
                // Bytes other than 'C' are read and discarded while waiting, and the wait gives up
                // after 10 seconds by the wall clock.
                if (_serialPort.BytesToRead > 0 && _serialPort.ReadByte() == CRC_REQ)
                {
                    // 'C' 가 여러 개 쌓였으면 비움
                    Thread.Sleep(50);
                    _serialPort.DiscardInBuffer();
                    return true;
                }
                Thread.Sleep(20);
            }

            return false;
        }

        /// <summary>
        /// 한 바이트 응답 대기 (ACK/NAK/CAN, 그 외 바이트는 건너뜀)
        /// </summary>
        /// <returns>응답 바이트, 시간 초과 시 -1</returns>
        private int WaitForReply(int timeoutMs)
        {
            DateTime limit = DateTime.Now.AddMilliseconds(timeoutMs);

            while (DateTime.Now < limit)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    int b = _serialPort.ReadByte();
                    // Other bytes are skipped without extending the deadline.
                    if (b == ACK || b == NAK || b == CAN)
                    {
                        return b;
                    }
                    continue;
                }
                Thread.Sleep(10);
            }

            return -1;
        }

        /// <summary>
        /// STX | 블록번호 | ~블록번호 | 데이터 1024 (0x1A 채움) | CRC16 (상위, 하위)
        /// </summary>
        private byte[] CreatePacket(int block, byte[] data, int offset)
        {
            byte[] body = new byte[BLOCK_SIZE];
            // The last block is padded with 0x1A after the copied bytes. A 2500-byte image leaves
            // 452 data bytes in block 3, followed by 572 padding bytes.
            int length = Math.Min(BLOCK_SIZE, data.Length - offset);
            Array.Copy(data, offset, body, 0, length);
            for (int i = length; i < BLOCK_SIZE; i++)
            {
                body[i] = 0x1A;
            }

            byte[] packet = new byte[3 + BLOCK_SIZE + 2];
            packet[0] = STX;
            // The block number wraps at 256, and byte 2 is its complement; for example, block 1
            // gives 0x01 and 0xFE, and block 257 gives 0x01 again.
            packet[1] = (byte)(block & 0xFF);
            packet[2] = (byte)(0xFF - (block & 0xFF));
            Array.Copy(body, 0, packet, 3, BLOCK_SIZE);

            // The CRC covers the 1024 body bytes only, not the three header bytes.
            ushort crc = Util.ComputeCRC16(body);
            packet[3 + BLOCK_SIZE] = (byte)(crc >> 8);
            packet[4 + BLOCK_SIZE] = (byte)(crc & 0xFF);
            return packet;
        }

        public void Dispose()
        {
            if (_serialPort != null)
            {
                try
                {
                    // Close errors are logged and not rethrown, and the field is nulled so a
                    // second Dispose does nothing.
                    _serialPort.Close();
                    _serialPort.Dispose();
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "XModemKNF 포트 닫기 오류: " + ex.Message);
                }
                _serialPort = null;
            }
        }
    }
}
