/*
 * Builds one framed notice for the serial sign pad from a text message and sends it on the
 * configured sign pad port at 38400 baud. The frame is STX, a two-byte big-endian length, a
 * command body holding the ks_c_5601-1987 encoded text, and then an XOR check byte. A fixed
 * eight-byte frame is exchanged first, and the notice goes out only when that exchange returns
 * zero or more. Exceptions from the two exchanges are caught and reported through errmsg.
 */
using System;

namespace WelleRex
{
    public static class ControllEtcDevice
    {
        public static void NoticeToSignpad(string msg, out string errmsg)
        {
            errmsg = "";

            System.Text.Encoding ec = System.Text.Encoding.GetEncoding("ks_c_5601-1987");

            string portName = WelleRex.SelmelorConfig.Instance.SignpadPort;
            BaudRate baudRate = BaudRate._38400;

            byte[] boxMsg2 = ec.GetBytes(msg);
            // The body holds two command bytes, the encoded text, five trailer bytes and an end
            // byte. For a 4-byte text the body is 12 bytes, and the whole frame adds STX, two
            // length bytes and a check byte, so it is 16.
            int cmdLen = 2 + boxMsg2.Length + 6;


            byte[] rcvBytes = new byte[0];
            byte[] rcvMsg = new byte[4 + cmdLen];
            byte[] tempMsg = new byte[cmdLen];


            const byte PADIF_STX = 0x02;
            const byte PADIF_CTRL = 0xA5;

            rcvMsg[0] = (byte)PADIF_STX;

            Buffer.BlockCopy(boxMsg2, 0, tempMsg, 2, boxMsg2.Length);

            tempMsg[0] = (byte)PADIF_CTRL;  //명령
            tempMsg[1] = (byte)0x1C;    // 명령 서브 코드

            // 테이블번호,인쇄하지않음,계산서명령
            tempMsg[2 + boxMsg2.Length] = (byte)0x1C;
            tempMsg[2 + boxMsg2.Length + 1] = (byte)0x1C;
            tempMsg[2 + boxMsg2.Length + 2] = (byte)0x1C;
            tempMsg[2 + boxMsg2.Length + 3] = (byte)0x30;
            tempMsg[2 + boxMsg2.Length + 4] = (byte)0x33;

            tempMsg[2 + boxMsg2.Length + 5] = (byte)0x03;

            if (tempMsg.Length != 0)
                Buffer.BlockCopy(tempMsg, 0, rcvMsg, 3, tempMsg.Length);

            // 길이
            byte[] byteLen = BitConverter.GetBytes(rcvMsg.Length - 4);
            // The length field carries the body size only, which is the frame length minus 4.
            // Reversing on little-endian hosts makes the int big-endian, so bytes 2 and 3 are its
            // low 16 bits; for example, 12 gives 0x00 0x0C.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(byteLen);

            Buffer.BlockCopy(byteLen, 2, rcvMsg, 1, 2);

            // LRC 생성
            rcvMsg[rcvMsg.Length - 1] = rcvMsg[1];
            // The check byte is the XOR of every byte from the length field through the end byte.
            // It is seeded with byte 1 and leaves out STX and itself.
            for (int i = 2; i < rcvMsg.Length - 1; i++)
                rcvMsg[rcvMsg.Length - 1] ^= rcvMsg[i];

            // Any existing hold on the port is released before it is reopened in hex mode, and it
            // is released again after the exchanges.
            SerialHelper.Instance.Release(portName);
            SerialHelper.Instance.SetPort(portName, SerialDataType.Hex, baudRate);
            byte[] ackMsg2 = new byte[8] { 0x02, 0x00, 0x04, 0xA0, 0x31, 0x30, 0x03, 0x00 };
            // Fills the fixed frame's last byte with the XOR of bytes 2 to 6. Byte 1 is zero, so
            // leaving it out changes nothing.
            for (int i = 2; i < ackMsg2.Length - 1; i++)
                ackMsg2[ackMsg2.Length - 1] ^= ackMsg2[i];

            UtilApp.selmelorLog(LogTag.SERIAL_SEND, portName + "_" + Util.ByteArrayToHexStringLog(rcvMsg));

            try
            {
                // If this first exchange returns a negative result, the notice is never sent and
                // errmsg stays empty. Both exchanges pass the same timeout argument of 3000.
                int result = SerialHelper.Instance.SendReceive(portName, ackMsg2, ackMsg2.Length, (int)3000, ref rcvBytes);
                if (result >= 0)
                {
                    System.Threading.Thread.Sleep(10);
                    result = SerialHelper.Instance.SendReceive(portName, rcvMsg, rcvMsg.Length, (int)3000, ref rcvBytes);
                    if (result < 1)
                    {
                        errmsg = SerialHelper.Instance.ErrorMessage;
                    }
                }
                SerialHelper.Instance.Release(portName);


            }
            catch (Exception ep) { errmsg = ep.ToString(); }
        }
    }
}
