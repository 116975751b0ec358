using System;
using WelleRex.Model.Com;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;


namespace WelleRex.Model.Com.PrintHeper
{
    /// <summary>
    /// 프린터 헬퍼 클래스
    /// 바코드 콤보 시리얼 포트를 통해 프린터로 텍스트 및 명령어 전송
    /// </summary>
    public class PrintHelper : IDisposable
    {
        private String _portName = "";
        private BaudRate _baudRate = BaudRate._38400;
        
        private string _errMsg = "";  
        private byte[] cmdCut = new byte[] { 0x1D, 0x56, 0x00 };

        /// <summary>
        /// PrintHelper 생성자
        /// </summary>
        /// <param name="portName">포트명 (예: "COM3")</param>
        /// <param name="baudRate">보드레이트 (9600, 19200, 38400, 115200)</param>
        public PrintHelper(String portName, int baudRate)
        {
            this._portName = portName;

            // Any other rate keeps the 38400 default.
            if (baudRate == 9600)
                this._baudRate = BaudRate._9600;
            else if (baudRate == 19200)
                this._baudRate = BaudRate._19200;
            else if (baudRate == 38400)
                this._baudRate = BaudRate._38400;
            else if (baudRate == 115200)
                this._baudRate = BaudRate._115200;

            // An open failure does not throw; it only sets _errMsg.
            this.PortOpen();
        }

  
        /// <summary>
        /// 텍스트를 프린터로 전송합니다. (바이트 배열로 전환하여 전송)
        /// </summary>
        /// <param name="text">전송할 텍스트</param>
        public void PrintText(String text)
        {
            string strBmpFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sign.bmp");
            if(text.StartsWith("CATPRINT") && text.Length > 12)   // POS 출력 요청의 머리("CATPRINT"+길이4)만 뗌, 단독 결제 전표는 그대로
            {
                text = text.Substring(12);
            }
            // ---- 여기서부터 Sign 처리 ----
            string marker = "%Sign%";
            int idx = text.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (idx < 0)
            {
                byte[] pattern = Encoding.GetEncoding("euc-kr").GetBytes(text);
                // Every print, with or without a signature, ends with a paper cut inside SendRaw.
                SendRaw(pattern);
                return;
            }

            // 앞뒤 문자열 분리
            string before = text.Substring(0, idx);
            string after = text.Substring(idx + marker.Length);

            // 바이트 리스트 준비
            List<byte> tempBytes = new List<byte>();

            // 앞부분 텍스트
            byte[] beforeBytes = Encoding.GetEncoding("euc-kr").GetBytes(before);
            tempBytes.AddRange(beforeBytes);

            // sign.bmp 이미지 변환 후 삽입 (있으면)
            if (File.Exists(strBmpFilePath))
            {
                byte[] imgCmd = CreateRasterImageCommand(strBmpFilePath);  // 프린터 명령
                tempBytes.AddRange(imgCmd);
            }

            // 뒤쪽 텍스트
            byte[] afterBytes = Encoding.GetEncoding("euc-kr").GetBytes(after);
            tempBytes.AddRange(afterBytes);

            SendRaw(tempBytes.ToArray());
        }

        /// <summary>
        /// 1bit BMP 를 ESC/POS Raster Bit Image 로 변환 (2배 확대)
        /// </summary>
        private byte[] CreateRasterImageCommand(string bmpPath)
        {
            using (var bmp = new System.Drawing.Bitmap(bmpPath))
            {
                // Any other pixel format throws out of PrintText, so nothing is sent for that
                // print.
                if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
                    throw new Exception("sign.bmp는 1bit bitmap이어야 합니다.");

                int w = bmp.Width;
                int h = bmp.Height;

                // 확대된 크기
                int newW = w * 2;
                int newH = h * 2;

                // Rows are padded up to whole bytes. For example, a 101 px source becomes 202
                // dots, which takes 26 bytes per row, and the last 6 bits of each row stay blank.
                int wBytes = (newW + 7) / 8;

                // 확대된 비트맵 임시 배열
                byte[] imgData = new byte[wBytes * newH];

                // 확대된 비트맵 생성
                for (int y = 0; y < newH; y++)
                {
                    // Each source pixel becomes a 2x2 block of dots: rows and columns both map
                    // back by halving.
                    int oy = y / 2;  // 원래 y 좌표
                    for (int x = 0; x < wBytes; x++)
                    {
                        byte value = 0;
                        for (int bit = 0; bit < 8; bit++)
                        {
                            int nx = x * 8 + bit;
                            if (nx < newW)
                            {
                                int ox = nx / 2; // 원래 x 좌표
                                Color c = bmp.GetPixel(ox, oy);

                                // Only the red channel is tested, so a palette entry with R below
                                // 128 prints as a dot.
                                bool black = c.R < 128; // 1bit BW
                                value <<= 1;
                                if (black)
                                    value |= 0x01;
                            }
                            else
                            {
                                // Bits past newW are shifted in as 0 (white), so every byte is
                                // packed MSB-first with all 8 bits placed.
                                value <<= 1;
                            }
                        }
                        imgData[y * wBytes + x] = value;
                    }
                }

                // GS v 0 takes the width in bytes and the height in dots, each as low byte then
                // high byte. For example, newH 300 gives 0x2C, 0x01.
                var cmd = new List<byte>
                {
                    0x1D, 0x76, 0x30, 0x00,  // GS v 0
                    (byte)(wBytes % 256),
                    (byte)(wBytes / 256),
                    (byte)(newH % 256),
                    (byte)(newH / 256)
                };

                cmd.AddRange(imgData);
                return cmd.ToArray();
            }
        }


 
      

        /// <summary>	
        /// 시리얼포트 오픈
        /// </summary>
        private bool PortOpen()
        {
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, _portName+" 포트 오픈 호출");

            if (WelleRex.SerialHelper.Instance.SetPort(_portName, WelleRex.SerialDataType.Hex, _baudRate))
            {
                return true;
            }
            else
            {
                _errMsg = WelleRex.SerialHelper.Instance.ErrorMessage;
                return false;
            }

        }
      

        /// <summary>
        /// 바이너리 데이터(비트맵) 전송
        /// </summary>
        private bool SendRaw(byte[] data)
        {
            // The cut is sent only after the data is sent, but a failed cut still returns true.
            if (WelleRex.SerialHelper.Instance.Send(_portName, data, data.Length) == false)
            {
                return false;
            }
          
            //절단
            WelleRex.SerialHelper.Instance.Send(_portName, cmdCut, cmdCut.Length);

            return true;
        }
          
       

   


        /// <summary>
        /// 프린트 완료 메시지 생성 (종이 여백 추가)
        /// </summary>
        private string MakeCompleteMesage(string printText)
        {

            printText += "\n\n\n\n";
            return printText;
        }

      

        /// <summary>
        /// Dispose 구현
        /// </summary>
        public void Dispose()
        {
            // The port is released only when IsAdslEnabled is false.
            if (!UtilApp.IsAdslEnabled())
            {
                SerialHelper.Instance.Release(_portName);
                SerialHelper.Instance.ReleaseAll();
                SerialHelper.Instance.Dispose();
            }
        }
    }
}
