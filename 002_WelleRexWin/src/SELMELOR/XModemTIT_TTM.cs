/*
 * Pushes firmware to a reader over a serial port at 57600 baud, using a framed command protocol
 * rather than plain XModem. Send first writes a header frame with a fixed device-type field and a
 * 16-bit sum of the whole image, then reads the reply. If the reply is accepted, SendFirmware
 * skips the image's first 8 bytes and sends the rest in blocks of up to 253 bytes, each framed by
 * CreatePacket and confirmed by WaitForAck. firmwareData is set by Send and read by
 * TITENGGetCheckSum and SendFirmware, so both depend on Send having run. The finally block closes
 * the port, so each instance carries one transfer.
 */
using WelleRex.Properties;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace WelleRex
{
    public class XModemTIT_TTM : IXModem, IDisposable
    {
        private SerialPort _serialPort;
        private byte[] firmwareData;
        public event Action<bool> OnComplete;
        public event Action<int, int> OnSent;
        /// <summary>
        /// Baud rate used when the constructor opens the port.
        /// </summary>
        private int baudRate = 57600;

        public XModemTIT_TTM(string portName)
        {
            _serialPort = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
            _serialPort.Open();
            _serialPort.DiscardInBuffer();
        }

        public void Send(byte[] data, string readerVersion)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "XModemTIT_TTM KNF Send Start");
            firmwareData = data;
            // The sum covers the whole image, including the 8 bytes that SendFirmware later skips.
            byte[] checkSum = TITENGGetCheckSum();

            try
            {
                // This array exists only to compute the LRC. It matches data2 from index 3 up to
                // the LRC, so the XOR covers the device-type field, checksum and ETX but not STX
                // or the length bytes.
                byte[] payload = {
                    0x0A, 0x54, 0x49, 0x54, //기기 타입
                    0x2D, 0x4D, 0x53, 0x52, 0x57,
                    checkSum[0], checkSum[1],
                    0x03
                };

                byte[] data2 = {
                    0x02, 0x00, 0x0B, //길이
                    0x0A, 0x54, 0x49, 0x54, //기기 타입
                    0x2D, 0x4D, 0x53, 0x52, 0x57,
                    checkSum[0], checkSum[1], 
                    0x03, GetLRC(payload, payload.Length) // lrc
                };

                SendCommand(data2);
                // Reads up to 6 bytes with a single Read within 5 seconds, and only a 5-byte reply
                // is accepted. A timeout throws TimeoutException, which the catch handles.
                byte[] response = ReadResponse(6);

                if (response.Length == 5)
                {
                    // Either test is enough to start the firmware phase: byte 1 equal to 0x64 or
                    // byte 2 equal to 0x30.
                    if (response[1] == 0x64 || response[2] == 0x30)
                    {
                        SendFirmware();
                    }
                    else
                    {
                        OnComplete?.Invoke(false);
                    }
                }
                else
                {
                    OnComplete?.Invoke(false);
                }
            }
            catch
            {
                // Any exception, the read timeout included, is reported as failure without a log
                // entry.
                OnComplete?.Invoke(false);
            }
            finally
            {
                // Closes the port whatever the outcome; Dispose later closes it again and disposes
                // it.
                _serialPort.Close();
            }
        }

        public void SendFirmware()
        {
            // The first 8 bytes of the image are not sent. An image shorter than 8 bytes gives a
            // negative array length, which throws inside Send's try.
            int actualStartIndex = 8;
            // 실제 펌웨어 데이터 추출
            byte[] actualFirmwareData = new byte[firmwareData.Length - actualStartIndex];
            Array.Copy(firmwareData, actualStartIndex, actualFirmwareData, 0, actualFirmwareData.Length);

            int blockNumber = 1; // 블록 번호
            // Rounds up by 253: 1000 bytes give (1000 + 252) / 253 = 4 blocks, the last carrying
            // 241 bytes. Blocks are not padded.
            int totalBlocks = (actualFirmwareData.Length + 252) / 253; // 블록 수 계산
            int offset = 0; // 현재 오프셋
            int attempts = 0; // 재시도 횟수

            while (offset < actualFirmwareData.Length)
            {
                // 블록 데이터 추출
                int length = Math.Min(253, actualFirmwareData.Length - offset); // 블록 크기는 최대 253바이트
                byte[] blockData = new byte[length];
                Array.Copy(actualFirmwareData, offset, blockData, 0, length);

                // 패킷 생성
                byte[] packet = CreatePacket(blockData);

                attempts = 0;

                // Up to five writes per block, with OnSent raised on each write.
                while (attempts < 5) // 재시도 횟수 제한
                {
                    // 패킷 전송
                    _serialPort.Write(packet, 0, packet.Length);

                    // 진행 상황 알림
                    OnSent?.Invoke(blockNumber, totalBlocks);

                    // 응답 확인
                    if (WaitForAck())
                    {
                        // Stepping 253 past the short last block ends the loop.
                        offset += 253; // 다음 블록 위치로 이동
                        blockNumber++;
                        break;
                    }

                    attempts++;
                }

                // Unlike the XModem sender, no cancel bytes are written; the transfer just reports
                // false.
                if (attempts >= 5)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Transmission failed after {5} attempts.");
                    OnComplete?.Invoke(false);
                    return;
                }
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Update Complete");
            OnComplete?.Invoke(true);
        }

        /// <summary>
        /// Takes all bytes buffered at the first arrival as one reply, and only exactly 5 bytes
        /// with 0x30 at index 2 count as acceptance. Any other count or value returns false at
        /// once, so a reply split across reads is judged on its first part and the caller retries.
        /// </summary>
        private bool WaitForAck()
        {
            int timeoutMs = 5000; // 5초 타임아웃
            DateTime startTime = DateTime.Now;
            while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMs)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    // ACK 또는 NAK 처리
                    byte[] Buffer = new byte[_serialPort.BytesToRead];
                    _serialPort.Read(Buffer, 0, Buffer.Length);
                    var nLen = Buffer.Length;

                    if (nLen > 0)
                    {
                        if (nLen == 5)
                        {
                            if (Buffer[2] == 0x30)
                            {
                                return true;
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
                    }
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// Layout: STX, two length bytes, body length minus one, a fixed 0x70, block type 0x31 for
        /// a full 253-byte block or 0x32 for a shorter one, the data, ETX and a byte sum. Example
        /// for 253 bytes: ETX leaves nOffset at 260, the body size is 256 so the length bytes are
        /// 0x01 0x00, byte 3 is 0xFF, the sum covers indices 3 to 259, and the packet is 261 bytes.
        /// </summary>
        private byte[] CreatePacket(byte[] data)
        {
            // 패킷 데이터 구성 (STX, 길이, 구분, 데이터, ETX, LRC)
            byte[] packet = new byte[data.Length + 8];

            byte[] _transferData = new byte[data.Length];
            // Refers to the caller's array itself, not a copy.
            _transferData = data;

            int nOffset = 0;

            // STX 추가
            packet[0] = 0x02;
            // 길이 (2바이트) 
            packet[1] = 0x00;
            packet[2] = 0x00;
            packet[3] = 0x00; // LEN
            packet[4] = 0x70;

            nOffset += 5;

            if (_transferData.Length == 253)
                packet[5] = 0x31;
            else
                packet[5] = 0x32;

            nOffset++;

            Array.Copy(_transferData, 0, packet, nOffset, _transferData.Length);
            nOffset += _transferData.Length;

            // ETX 추가
            packet[nOffset++] = 0x03;


            int nDataBodySize = nOffset - 4;// STX + LEN 3
            packet[1] = (byte)((nDataBodySize >> 8) & 0xFF);
            packet[2] = (byte)((nDataBodySize) & 0xFF);

            // With blocks of at most 253 bytes the body is at most 256, so this byte is at most
            // 255 and fits.
            packet[3] = (byte)(nDataBodySize - 1);
            // Additive sum that wraps modulo 256, unlike the XOR in GetLRC.
            byte checksum = ComputeLRC(packet.Skip(3).Take(nOffset - 3).ToArray());
            packet[nOffset++] = checksum;
            return packet;
        }

        /// <summary>
        /// Sums the bytes into an int, truncates the sum to 16 bits and returns it in machine byte
        /// order.
        /// </summary>
        private byte[] CalculateChecksum(byte[] data)
        {
            // 데이터 추가
            int sum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
            }

            return BitConverter.GetBytes((ushort)sum);
        }

        /// <summary>
        /// XOR of the first len bytes.
        /// </summary>
        public static byte GetLRCTDR(byte[] data, int len)
        {
            byte lrc = 0x00; // LRC 초기화
            for (int i = 0; i < len; i++)
            {
                lrc ^= data[i]; // 데이터 추가
            }
            return lrc;
        }

        private byte ComputeLRC(byte[] data)
        {
            byte sum = 0;
            foreach (byte b in data)
            {
                sum += b;
            }
            return sum;
        }
        /// <summary>
        /// Sums every byte into a uint, which wraps past 2^32, and returns the low 16 bits high
        /// byte first. A sum of 0x12345 gives {0x23, 0x45}.
        /// </summary>
        private byte[] TITENGGetCheckSum()
        {
            uint sum = 0;
            // 데이터의 합산
            foreach (var b in firmwareData)
            {
                sum += (uint)b;
            }
            byte[] data = new byte[4];
            data[3] = (byte)((sum & 0xFF000000) >> 24);
            data[2] = (byte)((sum & 0x00FF0000) >> 16);
            data[1] = (byte)((sum & 0x0000FF00) >> 8);
            data[0] = (byte)(sum & 0x000000FF);

            return new[] { data[1], data[0] };
        }
        private void SendCommand(byte[] command)
        {
            _serialPort.Write(command, 0, command.Length);
        }

        /// <summary>
        /// One Read call may return fewer bytes than asked for, and the array is cut to what
        /// arrived. A timeout throws instead of returning an empty array.
        /// </summary>
        private byte[] ReadResponse(int expectedLength)
        {
            byte[] response = new byte[expectedLength];
            _serialPort.ReadTimeout = 5000; // 5초 타임아웃
            int bytesRead = _serialPort.Read(response, 0, expectedLength);

            // 유효한 데이터만 반환
            Array.Resize(ref response, bytesRead);
            return response ;
        }

        /// <summary>
        /// XOR of the first len bytes; used for the header frame.
        /// </summary>
        public static byte GetLRC(byte[] data, int len)
        {
            byte lrc = 0x00; // LRC 초기화
            for (int i = 0; i < len; i++)
            {
                lrc ^= data[i]; // 데이터 추가
            }
            return lrc;
        }

        private bool _disposedValue;

        /// <summary>
        /// Only sets the flag; the port is released in Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

            if (_serialPort != null)
            {
                _serialPort.Close();
                _serialPort.Dispose();
                _serialPort = null;
            }
        }
    }
}
