/*
 * Sends a byte array to a device over a serial port in XModem-1K form. It waits for the receiver's
 * start signal, sends 1024-byte blocks that each carry STX, the block number, its complement and a
 * CRC-16, then ends with EOT. Each block and the EOT are tried up to five times; OnSent reports
 * progress after every write and OnComplete reports the outcome. The port opens at 115200 baud 8N1
 * in the constructor and stays open until Dispose. Send blocks its thread, polling every 100 ms
 * with 5-second timeouts.
 */
using WelleRex.Properties;
using System;
using System.IO.Ports;
using System.Threading;

namespace WelleRex
{
    public class XModemNORVERIX : IXModem, IDisposable
    {
        public enum Variants
        {
            XModem1K
        }
        private SerialPort _serialPort;
        public event Action<bool> OnComplete;
        public event Action<int, int> OnSent;

        /// <summary>
        /// Control bytes of the XModem protocol.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte EOT = 0x04;
        private const byte CAN = 0x18;

        public XModemNORVERIX(string portName)
        {
            _serialPort = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
            // Open throws if the port is missing or busy, so a bad port fails at construction
            // rather than in Send.
            _serialPort.Open();

            // Drops bytes that arrived earlier so they are not taken for the receiver's start
            // signal.
            _serialPort.DiscardInBuffer();
        }

        public void Send(byte[] data, string readerVersion)
        {
            int blockNumber = 1;
            // Rounds up: 2500 bytes give (2500 + 1023) / 1024 = 3 blocks.
            int totalBlocks = (data.Length + 1023) / 1024; // 올림 계산
            int offset = 0;
            int attempts = 0;

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "XmodemNORVERIX Send Start");

            // Without a start signal Send logs and returns, and neither event is raised.
            if (!WaitForReceiverReady())
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "XmodemNORVERIX Receiver not ready.");
                return;
            }

            while (offset < data.Length)
            {
                byte[] Packet = new byte[1024];
                int length = Math.Min(1024, data.Length - offset);
                Array.Copy(data, offset, Packet, 0, length);
                // The last block is padded with 0xFF: of 2500 bytes, the third block holds 452
                // data bytes and 572 fill bytes.
                if (length < 1024)
                {
                    // 빈 공간 0xFF로 채우기
                    for (int i = length; i < 1024; i++)
                    {
                        Packet[i] = 0xFF;
                    }
                }

                byte[] packet = CreatePacket(blockNumber, Packet);
                attempts = 0;

                while (attempts < 5)
                {
                    _serialPort.Write(packet, 0, packet.Length);

                    // Fires on every write, retries included, so one block number can be reported
                    // more than once.
                    OnSent?.Invoke(blockNumber, totalBlocks);

                    // A NAK, a CAN or 5 seconds of silence all count as failure, and the same
                    // packet is sent again.
                    if (WaitForAck())
                    {
                        // Moves a full block; after the padded last block the offset passes
                        // data.Length and the loop ends.
                        offset += 1024;
                        blockNumber++;
                        break;
                    }

                    attempts++;
                }

                // After five failed tries, three CAN bytes tell the receiver to stop and the
                // transfer reports false.
                if (attempts >= 5)
                {
                    // CAN (Cancel)
                    _serialPort.Write(new byte[] { CAN, CAN, CAN }, 0, 3);
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Transmission failed after {5} attempts.");
                    OnComplete?.Invoke(false);
                    return;
                }
            }        

            // Send EOT (End of Transmission)
            attempts = 0;
            // EOT is retried the same way, and only an ACK ends the transfer as a success.
            while (attempts < 5)
            {
                _serialPort.Write(new byte[] { EOT }, 0, 1);
                if (WaitForAck())
                {
                    OnComplete?.Invoke(true);
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "EOT Acknowledged. Transmission complete.");
                    return;
                }

                attempts++;
                UtilApp.selmelorLog(LogTag.ERROR1, $"Retry {attempts}: EOT not acknowledged.");
            }
            UtilApp.selmelorLog(LogTag.ERROR1, "EOT failed after multiple attempts.");
            OnComplete?.Invoke(false);
        }

        /// <summary>
        /// Accepts 'C' (a CRC-mode request) or NAK; other bytes are read and dropped while waiting.
        /// </summary>
        private bool WaitForReceiverReady()
        {
            int timeoutMs = 5000; // 5초 타임아웃
            DateTime startTime = DateTime.Now;

            while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMs)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    int byteFromReceiver = _serialPort.ReadByte();
                    if (byteFromReceiver == 'C' || byteFromReceiver == NAK)
                    {
                        return true; // 수신 준비 완료
                    }
                }
                Thread.Sleep(100);
            }
            return false; // 타임아웃
        }

        /// <summary>
        /// Reads one byte at a time; bytes other than ACK, NAK or CAN are skipped and waiting goes
        /// on until the timeout.
        /// </summary>
        private bool WaitForAck()
        {
            int timeoutMs = 5000; // 5초 타임아웃
            DateTime startTime = DateTime.Now;

            while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMs)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    int byteFromReceiver = _serialPort.ReadByte();
                    if (byteFromReceiver == ACK)
                    {
                        return true;
                    }
                    else if (byteFromReceiver == NAK || byteFromReceiver == CAN)
                    {
                        return false;
                    }
                }
                Thread.Sleep(100);
            }

            return false;
        }
        /// <summary>
        /// Builds 1029 bytes: STX, the block number's low byte, 0xFF minus the block number (0xFE
        /// for block 1), 1024 data bytes, then the CRC-16 of the data alone, high byte first.
        /// </summary>
        private byte[] CreatePacket(int blockNum, byte[] data)
        {
            byte[] packet = new byte[3 + 1024 + 2];
            packet[0] = STX; // Start of Header
            packet[1] = (byte)(blockNum & 0xFF); // Block Number
            packet[2] = (byte)(0xFF - blockNum); // Complement of Block Number
            Array.Copy(data, 0, packet, 3, 1024);

            ushort crc = Util.ComputeCRC16(data);
            packet[1027] = (byte)(crc >> 8);
            packet[1028] = (byte)(crc & 0xFF);
            return packet;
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

            // Nulling the port makes a second Dispose call skip this block.
            if (_serialPort != null)
            {
                _serialPort.Close();
                _serialPort.Dispose();
                _serialPort = null;
            }
        }
    }
}
