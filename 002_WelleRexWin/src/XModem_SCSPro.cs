/*
 * Sends a firmware image over a serial port in 256-byte blocks and waits for a one-byte reply
 * after each write. Each block is framed with a two-byte length and a one-byte sum checksum. Send
 * stores the image and runs the whole transfer synchronously on the calling thread, so it blocks
 * until the transfer succeeds or fails. OnSent reports progress after every write, including
 * resends, and OnComplete reports the final outcome once. The constructor opens the port and
 * Dispose releases it.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;

namespace WelleRex
{
    public class XModem_SCSPro : IXModem, IDisposable
    {
        private SerialPort _serialPort;
        private byte[] firmwareData;
        private int baudRate = 115200;

        public event Action<bool> OnComplete;
        public event Action<int,int> OnSent;

        public XModem_SCSPro(string portName)
        {
            // Opens the port at 115200 baud with 8 data bits, no parity and one stop bit. Open
            // throws if the port cannot be opened, so construction fails instead of returning an
            // unusable instance.
            _serialPort = new SerialPort(portName,baudRate, Parity.None, 8, StopBits.One);
            _serialPort.Open();
            // Drops any bytes already buffered, so a stale reply is not mistaken for the first
            // block's acknowledgement.
            _serialPort.DiscardInBuffer();
        }

        public void Send(byte[] data, string readerVersion)
        {
            firmwareData = data;
            SendFirmware(); // 실제 펌웨어 전송 처리
        }

        public void SendFirmware()
        { 
            int blockNumber = 1;
            // Rounds up to whole blocks: a 1000-byte image gives (1000 + 255) / 256 = 4 blocks.
            int totalBlocks = (firmwareData.Length + 255) / 256;
            int offset = 0;
            int retryCount = 0;

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "XModem_SCSPro Send Start");
            while (offset < firmwareData.Length)
            {
                byte[] block = new byte[256];
                int bytesToCopy = Math.Min(256, firmwareData.Length - offset);
                Array.Copy(firmwareData, offset, block, 0, bytesToCopy);
                // The short final block is padded with 0xFF up to 256 bytes. For the 1000-byte
                // image, the last block holds 232 bytes, so 24 padding bytes are added.
                if (bytesToCopy < 256)
                {
                    for (int i = bytesToCopy; i < 256; i++)
                        block[i] = 0xFF;
                }

                byte[] packet = CreatePacket(blockNumber, block);

                retryCount = 0;
                // Each block is written up to five times. On success, offset advances by a full
                // 256 and the loop breaks with retryCount below five, which the check after this
                // loop relies on.
                while (retryCount < 5)
                {
                    _serialPort.Write(packet, 0, packet.Length);
                    // This fires before the reply arrives, so a resend reports the same block
                    // number again.
                    OnSent?.Invoke(blockNumber, totalBlocks);

                    if (WaitForAck())
                    {
                        offset += 256;
                        blockNumber++;
                        break;
                    }
                    retryCount++;
                }

                if (retryCount >= 5)
                {
                    // These are the same two bytes sent as the end-of-transfer marker below.
                    byte[] cancelPacket = new byte[] { 0xFF, 0xFF }; // Cancel 신호
                    _serialPort.Write(cancelPacket, 0, cancelPacket.Length);
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Transmission failed after {5} attempts.");
                    OnComplete?.Invoke(false);
                    return;
                }
            }

            // 전체 패킷 전송 완료 후 EOT 전송
            retryCount = 0;
            // An empty image skips the block loop entirely and goes straight to this end marker.
            while (retryCount < 5)
            {
                byte[] eot = new byte[] { 0xFF, 0xFF };
                _serialPort.Write(eot, 0, eot.Length);

                if (WaitForAck()) // KNF
                { 
                    OnComplete?.Invoke(true);
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "XModem_SCSPro KNF EOT Acknowledged. Transmission complete.");
                    return;
                }

                retryCount++;
                UtilApp.selmelorLog(LogTag.ERROR1, $"Retry {retryCount}: EOT not acknowledged.");
            }

            UtilApp.selmelorLog(LogTag.ERROR1, "EOT failed after multiple attempts.");
            OnComplete?.Invoke(false);
        }

        private bool WaitForAck()
        {
            // ACK(0x21) or NAK(0x15) waiting...
            int timeout = 5000;
            DateTime start = DateTime.Now;

            // Polls every 100 ms for up to 5000 ms. Bytes other than 0x21, 0x15 or 0x40 are read
            // and ignored, and waiting continues past them.
            while ((DateTime.Now - start).TotalMilliseconds < timeout)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    int response = _serialPort.ReadByte();
                    if (response == 0x21)
                    { 
                        return true; //ACK
                    }
                    else if (response == 0x15 || response == 0x40) // NAK, 재시도
                    {
                        return false; //NAK
                    }
                }
                System.Threading.Thread.Sleep(100);
            }

            // A timeout counts as a failed attempt, the same as a 0x15 or 0x40 reply.
            return false; //timeout
        }



        private byte[] CreatePacket(int blockNum, byte[] data)
        {
            byte[] packet = new byte[259];
            int index = 0;

            //LEN
            packet[0] = (byte)0x00;
            packet[1] = (byte)0x00;
            index += 2;

            //DATA
            Array.Copy(data, 0, packet, index, 256);
            index += 256;

            int len = index - 2;
            // The length covers only the data: 258 - 2 = 256, stored big-endian as 0x01, 0x00.
            packet[0] = (byte)(len >> 8);
            packet[1] = (byte)(len & 0xFF);

            //CHK
            byte chk = ComputeLRC(packet.Skip(2).Take(index - 2).ToArray());
            packet[index++] = chk;

            return packet;
        }

        private byte ComputeLRC(byte[] data)
        {
            // Byte addition wraps modulo 256, so 0xFF plus 0x02 leaves 0x01.
            byte sum = 0;
            foreach (byte b in data)
                sum += b;
            return sum;
        }

        private int ReadSerialPort(byte[] buffer, int count)
        {
            return _serialPort.Read(buffer, 0, count);
        }

        private void WriteSerialPort(byte[] buffer, int count)
        {
            _serialPort.Write(buffer, 0, count);
        }

        public void Dispose()
        {
            _serialPort?.Dispose();
        }
    }
}
