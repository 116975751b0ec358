using System;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// S8 멀티패드 이미지 전송 창
    /// A9(이미지 정보) 에 B9 "00" 을 받은 뒤, 변환된 이미지(320x240 8bit) 를 XModem-1K(CRC16) 로 보낸다.
    /// 수신측 'C' 대기 → [02 blk ~blk 1024 data(0xFF 채움) CRC16(big-endian)] / ACK 06 → EOT 04 / ACK
    /// ShowDialog() : 성공 = OK, 실패/취소 = Cancel
    /// </summary>
    public class S8ImageUploadDlg : Form
    {
        private const byte STX = 0x02;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte EOT = 0x04;
        private const byte CAN = 0x18;
        private const int BLOCK_SIZE = 1024;
        private const int WAIT_MS = 5000;
        private const int RETRY = 5;

        private readonly string _port;
        private readonly int _baudrate;
        private readonly string _model;
        private readonly byte[] _data;

        private readonly Label lblStatus;
        private readonly ProgressBar progress;
        private readonly NORVERIXButton btnClose;
        private volatile bool _cancel;

        public S8ImageUploadDlg(string port, int baudrate, string model, byte[] data)
        {
            _port = port;
            _baudrate = baudrate;
            _model = model;
            // Null data becomes zero blocks, so after the ready byte only EOT is sent.
            _data = data ?? new byte[0];
            Name = "S8ImageUploadDlg";
            Text = "이미지 전송";

            DialogLook.Borderless(this, new Size(380, 190));
            StartPosition = FormStartPosition.CenterScreen;
            DialogLook.TitleBar(this, _model + " 이미지 전송", DialogLook.TitleBlue, 36);

            lblStatus = DialogLook.Text("이미지 전송 준비 중...", FontManager.Bold10Font(), new Rectangle(16, 44, 348, 40), ContentAlignment.MiddleCenter);
            progress = new ProgressBar { Bounds = new Rectangle(30, 90, 320, 22), Minimum = 0, Maximum = 100 };
            btnClose = DialogLook.Button("취소", false, new Rectangle(140, 134, 100, 36), null);
            btnClose.Click += (s, e) =>
            {
                if (btnClose.Text == "취소")
                {
                    // Cancel only sets a flag. Upload checks it between blocks, and WaitFor stops
                    // waiting on it, so a packet already being written is finished first.
                    _cancel = true;
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "S8 이미지 전송 취소 요청");
                }
                else
                {
                    // After a failure the button reads "닫기". Closing then leaves DialogResult
                    // None, which ShowDialog reports as Cancel.
                    Close();
                }
            };
            Controls.Add(lblStatus);
            Controls.Add(progress);
            Controls.Add(btnClose);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("S8 이미지 전송 시작 {0} {1}bps {2} bytes", _port, _baudrate, _data.Length));
            Task.Run(() =>
            {
                string error;
                bool ok = Upload(out error);
                BeginInvoke((MethodInvoker)(() => Done(ok, error)));
            });
        }

        private void Done(bool ok, string error)
        {
            UtilApp.selmelorLog(ok ? LogTag.AGENT_MSG : LogTag.ERROR1, ok ? "S8 이미지 전송 완료" : "S8 이미지 전송 실패 : " + error);
            if (ok)
            {
                progress.Value = 100;
                lblStatus.Text = "이미지 전송이 완료되었습니다";
                // Setting OK closes the modal dialog at once. Failure sets None so the dialog
                // stays open with the error visible.
                DialogResult = DialogResult.OK;
                return;
            }
            lblStatus.ForeColor = ColorManager.DarkRed();
            lblStatus.Text = "이미지 전송에 실패했습니다\n" + error;
            btnClose.Text = "닫기";
            DialogResult = DialogResult.None;
        }

        private void Report(int block, int total)
        {
            // Block 3 of 75 gives 3*100/75 = 4 percent.
            int percent = total == 0 ? 100 : block * 100 / total;
            try
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    progress.Value = Math.Min(100, percent);
                    lblStatus.Text = string.Format("이미지 전송 중... ({0}/{1})", block, total);
                }));
            }
            catch (InvalidOperationException) { }
        }

        private bool Upload(out string error)
        {
            error = "";
            try
            {
                using (SerialPort sp = new SerialPort(_port, _baudrate, Parity.None, 8, StopBits.One))
                {
                    sp.ReadTimeout = 200;
                    sp.Open();
                    // Stale bytes are discarded so an old ACK or 'C' is not taken as a fresh
                    // reply.
                    sp.DiscardInBuffer();

                    // Either 'C' or NAK is accepted as ready, but packets always carry CRC16.
                    if (!WaitFor(sp, b => b == 'C' || b == NAK))
                    {
                        error = "수신 준비 응답 없음";
                        return false;
                    }

                    // Rounds up: 320x240 = 76800 bytes gives 75 blocks, and 76801 bytes would give
                    // 76.
                    int total = (_data.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
                    for (int block = 1; block <= total; block++)
                    {
                        if (_cancel)
                        {
                            sp.Write(new byte[] { CAN, CAN, CAN }, 0, 3);
                            error = "사용자 취소";
                            return false;
                        }
                        byte[] packet = CreatePacket(block, _data, (block - 1) * BLOCK_SIZE);
                        bool acked = false;
                        // The same packet is resent on NAK, CAN or a timeout. That is at most 5
                        // attempts of 5 s, about 25 s per block.
                        for (int attempt = 0; attempt < RETRY && !acked; attempt++)
                        {
                            sp.Write(packet, 0, packet.Length);
                            acked = WaitAck(sp);
                        }
                        if (!acked)
                        {
                            sp.Write(new byte[] { CAN, CAN, CAN }, 0, 3);
                            error = block + "번째 블록 응답 없음";
                            return false;
                        }
                        Report(block, total);
                    }

                    for (int attempt = 0; attempt < RETRY; attempt++)
                    {
                        sp.Write(new byte[] { EOT }, 0, 1);
                        if (WaitAck(sp))
                        {
                            return true;
                        }
                    }
                    error = "전송 종료(EOT) 응답 없음";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        private static byte[] CreatePacket(int block, byte[] data, int offset)
        {
            byte[] payload = new byte[BLOCK_SIZE];
            // A short last block is filled with 0xFF, and the CRC covers all 1024 padded bytes.
            int length = Math.Min(BLOCK_SIZE, data.Length - offset);
            Array.Copy(data, offset, payload, 0, length);
            for (int i = length; i < BLOCK_SIZE; i++)
            {
                payload[i] = 0xFF;
            }
            byte[] packet = new byte[3 + BLOCK_SIZE + 2];
            packet[0] = STX;
            // The block number wraps at 256: block 1 sends 0x01/0xFE, and block 256 sends
            // 0x00/0xFF.
            packet[1] = (byte)(block & 0xFF);
            packet[2] = (byte)(0xFF - (block & 0xFF));
            Array.Copy(payload, 0, packet, 3, BLOCK_SIZE);
            ushort crc = Util.ComputeCRC16(payload);
            // The CRC goes high byte first.
            packet[3 + BLOCK_SIZE] = (byte)(crc >> 8);
            packet[4 + BLOCK_SIZE] = (byte)(crc & 0xFF);
            return packet;
        }

        private bool WaitAck(SerialPort sp)
        {
            int result = -1;
            bool got = WaitFor(sp, b =>
            {
                if (b == ACK || b == NAK || b == CAN)
                {
                    result = b;
                    return true;
                }
                return false;
            });
            // NAK and CAN end the wait early but count as a failed attempt.
            return got && result == ACK;
        }

        private bool WaitFor(SerialPort sp, Func<int, bool> match)
        {
            DateTime limit = DateTime.Now.AddMilliseconds(WAIT_MS);
            while (DateTime.Now < limit && !_cancel)
            {
                if (sp.BytesToRead > 0)
                {
                    // Bytes that match nothing are consumed and discarded while waiting.
                    if (match(sp.ReadByte()))
                    {
                        return true;
                    }
                }
                else
                {
                    Thread.Sleep(20);
                }
            }
            return false;
        }
    }
}
