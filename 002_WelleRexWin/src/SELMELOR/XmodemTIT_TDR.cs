/*
 * Uploads firmware over a serial port at 57600 baud through a header frame followed by data
 * blocks. The header's 8-byte device-type field is chosen from readerVersion, and the reply must
 * be 6 bytes with 'S' at index 3. SendFirmware then skips the image's first 8 bytes and sends the
 * rest in blocks of up to 253 bytes. Each block uses a shorter frame with an XOR check and is
 * confirmed by a 6-byte reply that WaitForAck assembles over several reads. firmwareData is set by
 * Send, and the port is closed when Send ends, so each instance carries one transfer.
 */
using WelleRex.Properties;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace WelleRex
{
    public class XmodemTIT_TDR : IXModem, IDisposable
    {
        private SerialPort _serialPort;
        private byte[] firmwareData;
        public event Action<bool> OnComplete;
        public event Action<int, int> OnSent;
        private int baudRate = 57600;

        public XmodemTIT_TDR(string portName)
        {
            _serialPort = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
            _serialPort.Open();
            _serialPort.DiscardInBuffer();
        }

        public void Send(byte[] data, string readerVersion)
        {
            // Stored for TITENGGetCheckSum and SendFirmware, which read it.
            firmwareData = data;
            byte[] checkSum = TITENGGetCheckSum();
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "XmodemTIT TDR Send Start");

            try
            {
                string typeCode = "";
                byte[] dataType;

                // Any category other than the two named ones gets "DIP-TYPE". Each code is 8 ASCII
                // bytes, exactly filling the 8 zero bytes kept for it in the payload.
                if (DeviceCategory.GetDeviceCategory(readerVersion) == DeviceCategoryEnum.KSR_TCP_21)
                    typeCode = "TDR-1024";
                else if (DeviceCategory.GetDeviceCategory(readerVersion) == DeviceCategoryEnum.KSR_TCP_11)
                    typeCode = "MHTCP-10";
                else
                    typeCode = "DIP-TYPE";

                dataType = Encoding.ASCII.GetBytes(typeCode);

                // 14 bytes: two length bytes, a command byte, the 8-byte type field, the checksum
                // and ETX.
                byte[] payload = {
                    0x00, 0x0B, 0x53, // 11 길이
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, // 기기 타입
                    checkSum[0], checkSum[1], // 체크
                    0x03
            };

                // 기기 타입 코드 복사
                Array.Copy(dataType, 0, payload, 3, dataType.Length);

                // 데이터 준비
                byte[] data2 = new byte[payload.Length + 2];
                // The frame is STX, the payload and an LRC, 16 bytes in all; the LRC XORs the
                // payload only, not STX.
                data2[0] = 0x02; // STX
                Array.Copy(payload, 0, data2, 1, payload.Length); // 페이로드 복사

                // LRC 계산 및 추가
                data2[data2.Length - 1] = GetLRC(payload, payload.Length); // LRC

                SendCommand(data2);
                // Reads in a loop until 6 bytes arrive; a 5-second timeout throws
                // TimeoutException, which the catch handles.
                byte[] response = ReadResponse(6);

                // A short reply or a different byte at index 3 reports failure with no log entry.
                if (response.Length != 6 || response[3] != 'S')
                {
                    OnComplete?.Invoke(false);
                    return;
                }

                SendFirmware();
            }
            catch
            {
                // Every exception in the header exchange or the block loop ends here with the same
                // fixed log text.
                UtilApp.selmelorLog(LogTag.ERROR1, "FTP Error");
                OnComplete?.Invoke(false);
            }
            finally
            {
                // The port is closed whatever the outcome.
                _serialPort.Close();
            }
        }

        public void SendFirmware()
        {
            // The first 8 bytes of the image are skipped; an image shorter than that throws inside
            // Send's try.
            int actualStartIndex = 8;
            // 실제 펌웨어 데이터 추출
            byte[] actualFirmwareData = new byte[firmwareData.Length - actualStartIndex];
            Array.Copy(firmwareData, actualStartIndex, actualFirmwareData, 0, actualFirmwareData.Length);

            int blockNumber = 1; // 블록 번호
            // Rounds up by 253: 1000 bytes give 4 blocks, the last carrying 241 unpadded bytes.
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
                byte[] packet = CreatePacket(blockNumber, blockData);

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
                    // The logged number is the block being retried, because blockNumber only
                    // advances on success.
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Retry {attempts}: NAK received for block {blockNumber}");
                }

                if (attempts >= 5)
                {
                    // No cancel bytes are written; the transfer just reports false.
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Transmission failed after {5} attempts.");
                    OnComplete?.Invoke(false);
                    return;
                }
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "XmodemTIT_TDR EOT Acknowledged. Transmission complete.");
            OnComplete?.Invoke(true);
        }

        /// <summary>
        /// Collects bytes into a 6-byte buffer across polls, so a reply split over several reads is
        /// joined. With 6 bytes in, 'D' or 'E' at index 3 returns true, and any other value resets
        /// the count and waits for another 6 bytes until 5 seconds pass. Bytes past the sixth stay
        /// in the port buffer.
        /// </summary>
        private bool WaitForAck()
        {
            int timeoutMs = 5000; // 5초 타임아웃
            DateTime startTime = DateTime.Now;
            byte[] Buffer = new byte[6];
            int nLen = 0;
            while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMs)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    // ACK 또는 NAK 처리
                    nLen += _serialPort.Read(Buffer, nLen, Math.Min(_serialPort.BytesToRead, Buffer.Length - nLen));

                    if (nLen > 0)
                    {
                        if (nLen == 6)
                        {
                            nLen = 0;
                            if (Buffer[3] == 'D')
                            {
                                return true;
                            }
                            else if (Buffer[3] == 'E')
                            {
                                return true;
                            }
                        }
                    }
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// Layout: STX, a two-byte length high byte first, block type 0x44 for a full 253-byte
        /// block or 0x45 for a shorter one, the data, ETX and an XOR over everything after STX.
        /// Example for 253 bytes: ETX leaves nOffset at 258, the length is 254 (0x00 0xFE), the XOR
        /// covers indices 1 to 257, and the packet is 259 bytes.
        /// </summary>
        private byte[] CreatePacket(int blockNum, byte[] data)
        {
            // 패킷 데이터 구성 (STX, 길이, 구분, 데이터, ETX, LRC)
            byte[] packet = new byte[data.Length + 6];

            byte[] _transferData = data;

            int nOffset = 0;

            // STX 추가
            packet[0] = 0x02;
            // 길이 (2바이트) 
            packet[1] = 0x00;
            packet[2] = 0x00;
            nOffset += 3;

            if (_transferData.Length == 253)
                packet[3] = 0x44;
            else
                packet[3] = 0x45;

            nOffset++;

            Array.Copy(_transferData, 0, packet, nOffset, _transferData.Length);
            nOffset += _transferData.Length;

            // ETX 추가
            packet[nOffset++] = 0x03;

            int nDataBodySize = nOffset - 4; // STX + LEN 3
            packet[1] = (byte)((nDataBodySize >> 8) & 0xFF);
            packet[2] = (byte)(nDataBodySize & 0xFF);
            // The array passed is exactly nOffset - 1 bytes long, so the len argument covers all
            // of it.
            byte checksum = GetLRCTDR(packet.Skip(1).Take(nOffset - 1).ToArray(), nOffset - 1);
            packet[nOffset++] = checksum;
            return packet;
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

        /// <summary>
        /// XOR of the first len bytes; used for the data blocks.
        /// </summary>
        public static byte GetLRCTDR(byte[] data, int len)
        {
            byte lrc = 0x00; // LRC 초기화
            for(int i = 0; i < len; i++)
            {
                lrc ^= data[i]; // 데이터 추가
            }
            return lrc;
        }


        private void SendCommand(byte[] command)
        {
            _serialPort.Write(command, 0, command.Length);
        }

        /// <summary>
        /// Loops until expectedLength bytes arrive. A Read that waits past 5 seconds throws
        /// TimeoutException, which Send turns into failure.
        /// </summary>
        private byte[] ReadResponse(int expectedLength)
        {
            byte[] response = new byte[expectedLength];
            int totalRead = 0;
            _serialPort.ReadTimeout = 5000;

            while (totalRead < expectedLength)
            {
                int bytesRead = _serialPort.Read(response, totalRead, expectedLength - totalRead);
                if (bytesRead == 0) break; // 읽을 데이터가 없으면 중단
                // Logs how many bytes this Read returned, in hex, not the bytes themselves.
                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"Received response: {bytesRead:X2}");
                totalRead += bytesRead;
            }

            if (totalRead < expectedLength)
            {
                Array.Resize(ref response, totalRead); // 유효한 데이터만 유지
            }
            return response;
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
