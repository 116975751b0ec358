/*
 * UserControl hosted in a ShadowForm that runs one of six modes, chosen from the host form's
 * title: signature, share-key result, UnionPay encrypted PIN, cash-IC PIN, payment method choice
 * or DCC currency choice. When the host is shown, Parent_Shown picks the mode, sets the texts and
 * starts pad work on a pool thread. Each path ends in Finish, which posts the DialogResult to the
 * host, and outputs such as SignData, bPin, bEncPin and padTouch stay in properties for the caller
 * to read. A signature comes either from the pad, polled every 200 ms, or from the on-screen
 * SignUser, which is saved as a 1-bit BMP and converted. Closing the host sets _finished and
 * cancels the token, so pending pad loops stop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 서명 / 비밀번호 / 은련 암호화 비밀번호 / 라인터치 선택 / DCC 선택 화면 (ShadowForm 에 올려 사용)
    /// 서명패드가 설정되어 있으면 SignpadCommon(ksnetcomm.dll Pad*) 로 처리하고, 아니면 화면 서명(SignUser)을 받는다.
    /// 서명패드 함수는 결과를 반환값으로만 받는다 : 음수 = 오류/취소, 0 이상 = 정상,
    /// PIN 은 반환값이 비밀번호 숫자, 라인터치/DCC 는 반환값이 선택 번호, PadAsyncSignData 는 0 = 대기, 양수 = 서명완료.
    /// </summary>
    public class SignpadDlg : UserControl
    {
        private enum PadMode
        {
            Sign,
            ShareKey,
            UnionPin,
            CashICPin,
            LineTouch,
            DCC
        }

        /// <summary>
        /// This is the target size of the saved signature bitmap; SaveSignBitmap scales the screen
        /// drawing to it.
        /// </summary>
        private const int SIGN_BMP_WIDTH = 128;
        private const int SIGN_BMP_HEIGHT = 64;

        private readonly double _amount;
        private readonly string _message;
        private readonly bool _isUnionPay;
        private readonly bool _isShareKey;
        /// <summary>
        /// SetSharekey sets this field and the ShareKey mode reports it, so SetSharekey must run on
        /// this instance before its host is shown.
        /// </summary>
        private bool _shareKeyResult;
        /// <summary>
        /// True once the port has opened successfully; isConnected then returns early without
        /// opening it again.
        /// </summary>
        private bool _padOpened;
        private bool _hasScreenSign;
        /// <summary>
        /// Pad tasks on pool threads read this flag while the UI thread sets it in Finish and on
        /// closing, so it is volatile.
        /// </summary>
        private volatile bool _finished;
        private CancellationTokenSource _cts;

        private Label lblTitle;
        private Label lblGuide;
        private SignUser signUser;
        private NORVERIXButton btnClear;
        private NORVERIXButton btnCancel;
        private NORVERIXButton btnOk;

        public bool isSignpadUse { get; set; }
        public byte[] bPin { get; set; }
        public byte[] bEncPin { get; set; }
        public byte[] padTouch { get; set; }
        public string Cardno { get; set; }
        public string SignData { get; set; }

        public SignpadDlg() : this(0, "", false, false)
        {
        }

        public SignpadDlg(double amount, string message, bool isUnionPay, bool isShareKey)
        {
            _amount = amount;
            _message = message ?? "";
            _isUnionPay = isUnionPay;
            _isShareKey = isShareKey;
            SignData = "";
            BuildLayout();
        }

        private void BuildLayout()
        {
            // The layout is fixed at 357x245, and ShadowForm.SetControl sizes its client area to
            // match.
            Size = new Size(357, 245);
            BackColor = DialogLook.BackColor;

            lblTitle = new Label
            {
                AutoSize = false,
                Bounds = new Rectangle(0, 0, 357, 32),
                BackColor = DialogLook.TitleBlue,
                ForeColor = Color.White,
                Font = FontManager.Bold10Font(),
                TextAlign = ContentAlignment.MiddleLeft,
                Text = "  서명"
            };
            lblGuide = DialogLook.Text("", FontManager.Bold9Font(), new Rectangle(10, 34, 337, 30), ContentAlignment.MiddleCenter);

            // The first press on the drawing area marks a screen signature as present and hides
            // the prompt image.
            signUser = new SignUser { Bounds = new Rectangle(50, 66, 256, 128) };
            signUser.MouseDownFromChild += (s, e) =>
            {
                _hasScreenSign = true;
                signUser.pictureBoxText.Visible = false;
            };

            btnClear = DialogLook.Button("다시", false, new Rectangle(50, 203, 76, 32), null);
            btnCancel = DialogLook.Button("취소", false, new Rectangle(140, 203, 76, 32), null);
            btnOk = DialogLook.Button("확인", true, new Rectangle(230, 203, 76, 32), null);
            btnClear.Click += (s, e) => ClearSign();
            btnCancel.Click += (s, e) => CancelByUser();
            btnOk.Click += (s, e) => ConfirmScreenSign();

            Controls.Add(lblGuide);
            Controls.Add(signUser);
            Controls.Add(btnClear);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(lblTitle);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Each handler is removed before it is added, so reparenting more than once does not
            // register it twice.
            Form parent = ParentForm;
            if (parent != null)
            {
                DialogLook.EnableDrag(lblTitle, parent);
                parent.Shown -= Parent_Shown;
                parent.Shown += Parent_Shown;
                parent.FormClosing -= Parent_FormClosing;
                parent.FormClosing += Parent_FormClosing;
            }
        }

        #region 서명패드 연결

        private static int PadPortNumber()
        {
            string port = SelmelorConfig.Instance.SignpadPort ?? "";
            // The port number is taken from the trailing digits of the port name: COM12 gives 12,
            // and a name without trailing digits gives 0.
            string digits = new string(port.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            int num;
            return int.TryParse(digits, out num) ? num : 0;
        }

        private static int PadBaudrate()
        {
            int baud;
            // A missing, unparsable or non-positive value falls back to 38400.
            return int.TryParse(SelmelorConfig.Instance.SignpadBaudrate, out baud) && baud > 0 ? baud : 38400;
        }

        private static string PadTimeout()
        {
            int sec;
            // The timeout is returned as text for the pad calls and falls back to 60 seconds.
            return int.TryParse(SelmelorConfig.Instance.SignpadTimeout, out sec) && sec > 0 ? sec.ToString() : "60";
        }

        /// <summary>
        /// 서명패드 포트 열기
        /// </summary>
        public bool isConnected()
        {
            // With no configured port there is no pad, so this returns false without trying to
            // open anything.
            if (string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
            {
                return false;
            }
            if (_padOpened)
            {
                return true;
            }
            try
            {
                SignpadCommon.PadSerialPort(PadPortNumber(), PadBaudrate());
                // The control's window handle is passed when it exists, else a zero handle. A
                // negative return counts as a failure to open.
                long ret = SignpadCommon.PadAsyncOpen(IsHandleCreated ? Handle : IntPtr.Zero);
                _padOpened = ret >= 0;
                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "서명패드 연결 " + SelmelorConfig.Instance.SignpadPort + " : " + ret);
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 연결 실패 : " + ex.Message);
                _padOpened = false;
            }
            return _padOpened;
        }

        /// <summary>
        /// 서명패드 연결 및 초기화
        /// </summary>
        public bool InitiallizeSignpad()
        {
            if (!isConnected())
            {
                return false;
            }
            try
            {
                long ret = SignpadCommon.PadAsyncInitialization();
                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "서명패드 초기화 : " + ret);
                return ret >= 0;
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 초기화 실패 : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 은련 거래를 위한 리더기 공유키를 서명패드로 전달
        /// </summary>
        public bool SetSharekey(byte[] keyData, int keyLength, out string errMsg)
        {
            errMsg = "";
            _shareKeyResult = false;
            // keyLength must fit in keyData. Null data and zero, negative or too-long lengths are
            // rejected before the port is touched.
            if (keyData == null || keyLength <= 0 || keyLength > keyData.Length)
            {
                errMsg = "공유키 데이터 오류";
                return false;
            }
            if (!isConnected())
            {
                errMsg = "서명패드 연결 실패";
                return false;
            }
            // The key is copied into unmanaged memory for the native call and freed in finally,
            // even when the call throws.
            IntPtr ptr = Marshal.AllocHGlobal(keyLength);
            try
            {
                Marshal.Copy(keyData, 0, ptr, keyLength);
                long ret = SignpadCommon.PadAsyncShareKey(ptr, keyLength);
                _shareKeyResult = ret >= 0;
                if (!_shareKeyResult)
                {
                    errMsg = "서명패드 키 공유 오류 (" + ret + ")";
                }
                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "서명패드 키 공유 : " + ret);
            }
            catch (Exception ex)
            {
                errMsg = "서명패드 키 공유 오류 : " + ex.Message;
                UtilApp.selmelorLog(LogTag.ERROR1, errMsg);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return _shareKeyResult;
        }

        #endregion

        #region 화면 처리

        private PadMode GetMode()
        {
            // Without a host form the mode defaults to signature.
            string title = ParentForm != null ? ParentForm.Text : "signpad";
            switch (title)
            {
                case "union":
                    return _isShareKey ? PadMode.ShareKey : PadMode.UnionPin;
                case "cashIC":
                    // 현금IC 전문(CI)은 비밀번호, 신용 전문의 현금IC 카드는 결제수단 선택
                    return TelegramChecker.Instance.IsCITelegram ? PadMode.CashICPin : PadMode.LineTouch;
                case "dcc1tr":
                    return PadMode.DCC;
                default:
                    return PadMode.Sign;
            }
        }

        private void Parent_Shown(object sender, EventArgs e)
        {
            PadMode mode = GetMode();
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "SignpadDlg 시작 : " + mode + " (서명패드 " + (isSignpadUse ? "사용" : "미사용") + ")");
            _cts = new CancellationTokenSource();

            bool screenSign = mode == PadMode.Sign;
            // Only the signature mode shows the drawing area and the Clear and OK buttons. Other
            // modes are driven from the pad and keep only Cancel, moved to the centre.
            signUser.Visible = btnClear.Visible = btnOk.Visible = screenSign;
            if (!screenSign)
            {
                lblGuide.Bounds = new Rectangle(10, 60, 337, 110);
                lblGuide.Font = FontManager.Bold11Font();
                // (357 - 76) / 2 = 140 places Cancel in the middle.
                btnCancel.Location = new Point((Width - btnCancel.Width) / 2, 195);
            }

            switch (mode)
            {
                case PadMode.Sign:
                    lblTitle.Text = "  서명";
                    // An amount of 15000 puts "15,000원  " before the prompt; zero or less shows
                    // only the prompt.
                    lblGuide.Text = (_amount > 0 ? string.Format("{0:#,##0}원  ", _amount) : "") + (isSignpadUse ? "서명패드 또는 화면에 서명해 주세요" : "아래 영역에 서명해 주세요");
                    if (isSignpadUse)
                    {
                        // Pad signing runs in the background while the screen area stays usable,
                        // so whichever finishes first sets the result.
                        RunPadSign();
                    }
                    break;
                case PadMode.ShareKey:
                    lblTitle.Text = "  은련카드";
                    lblGuide.Text = _shareKeyResult ? "키 공유가 완료되었습니다" : "서명패드 키 공유에 실패했습니다";
                    // No pad input is needed here: the earlier SetSharekey result decides Yes or
                    // No at once.
                    Finish(_shareKeyResult ? DialogResult.Yes : DialogResult.No);
                    break;
                case PadMode.UnionPin:
                    lblTitle.Text = "  은련카드 비밀번호";
                    lblGuide.Text = "서명패드에 은련카드\n비밀번호를 입력해 주세요";
                    RunPad(PadUnionPin);
                    break;
                case PadMode.CashICPin:
                    lblTitle.Text = "  현금IC 비밀번호";
                    lblGuide.Text = "서명패드에 현금IC카드\n비밀번호 4자리를 입력해 주세요";
                    RunPad(PadCashICPin);
                    break;
                case PadMode.LineTouch:
                    lblTitle.Text = "  결제수단 선택";
                    lblGuide.Text = "서명패드에서 결제수단을 선택해 주세요\n(1. 현금IC  2. 신용/체크)";
                    RunPad(PadLineTouch);
                    break;
                case PadMode.DCC:
                    lblTitle.Text = "  DCC 선택";
                    lblGuide.Text = "서명패드에서 결제 통화를 선택해 주세요\n카드를 빼지 마세요";
                    RunPad(PadSelectDCC);
                    break;
            }
        }

        private void Parent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The dialog is marked finished before the token is cancelled, so the pad loop and
            // RunPad tasks do not post a result to a closing form.
            _finished = true;
            if (_cts != null)
            {
                _cts.Cancel();
            }
        }

        private void ClearSign()
        {
            _hasScreenSign = false;
            if (signUser.pictureBox1.Image != null)
            {
                // The old drawing is disposed before it is cleared, and the prompt image is shown
                // again.
                signUser.pictureBox1.Image.Dispose();
                signUser.pictureBox1.Image = null;
            }
            signUser.pictureBoxText.Visible = true;
            signUser.pictureBox1.Invalidate();
        }

        private void CancelByUser()
        {
            UtilApp.selmelorLog(LogTag.DIALOG_MSG, "SignpadDlg 사용자 취소");
            // When the pad is in use or was opened, it is told to abort and reset. Errors here are
            // only logged, so the dialog still closes.
            if (isSignpadUse || _padOpened)
            {
                try
                {
                    SignpadCommon.PadAsyncSignCancel();
                    SignpadCommon.PadAsyncInitialization();
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 취소 실패 : " + ex.Message);
                }
            }
            bool cashIcPin = GetMode() == PadMode.CashICPin;
            Finish(DialogResult.Cancel);
            if (cashIcPin)
            {
                // 현금IC 비밀번호 취소는 호출부가 응답하지 않으므로 여기서 사용자 취소로 종료
                Task.Run(() => PaymentDlg.GetInstance().Transactioning(1000));
            }
        }

        /// <summary>
        /// 화면 서명 확인 : 서명 이미지를 PathSignBmp 로 저장하고 서명 데이터로 변환
        /// </summary>
        private void ConfirmScreenSign()
        {
            // Both a press on the drawing area and an image are required. Otherwise the guide text
            // turns dark red and the dialog stays open.
            if (!_hasScreenSign || signUser.pictureBox1.Image == null)
            {
                lblGuide.Text = "서명을 입력해 주세요";
                lblGuide.ForeColor = ColorManager.DarkRed();
                return;
            }
            // The BMP file must be written first, because ReadSignData converts from that file
            // path.
            if (!SaveSignBitmap(signUser.pictureBox1.Image, AppDefine.PathSignBmp))
            {
                lblGuide.Text = "서명 저장에 실패했습니다";
                return;
            }
            SignData = ReadSignData();
            Finish(DialogResult.Yes);
        }

        private void Finish(DialogResult result)
        {
            // The flag is set even when there is no host, so the pad tasks stop polling.
            _finished = true;
            Form parent = ParentForm;
            if (parent == null || parent.IsDisposed)
            {
                return;
            }
            // Assigning DialogResult on the modal host closes it. The IsDisposed check handles a
            // host that closed before the posted call ran.
            Action close = () =>
            {
                if (!parent.IsDisposed)
                {
                    parent.DialogResult = result;
                }
            };
            // BeginInvoke posts the close, so pad threads do not wait for the UI thread. On the UI
            // thread the close runs after the current handler returns.
            if (parent.InvokeRequired)
            {
                try { parent.BeginInvoke(close); } catch (InvalidOperationException) { }
            }
            else
            {
                parent.BeginInvoke(close);
            }
        }

        #endregion

        #region 서명패드 동작 (작업 스레드)

        private void RunPad(Func<DialogResult> padWork)
        {
            Task.Run(() =>
            {
                DialogResult result;
                try
                {
                    // The port is opened on demand. If it cannot be opened, the result is No and
                    // the pad is not called.
                    if (!_padOpened && !isConnected())
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 미연결");
                        result = DialogResult.No;
                    }
                    else
                    {
                        result = padWork();
                    }
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 처리 오류 : " + ex.Message);
                    result = DialogResult.No;
                }
                // This is skipped when the user cancelled or the host closed while the pad was
                // busy, so only the first result is posted.
                if (!_finished)
                {
                    Finish(result);
                }
            });
        }

        /// <summary>
        /// 선택 번호 → 패드 응답 바이트 (0~9 는 ASCII 숫자)
        /// </summary>
        private static byte TouchByte(long value)
        {
            // Values 0 to 9 become ASCII digits, so 2 gives 0x32. Other values are cast to a byte
            // and keep only their low 8 bits.
            return value >= 0 && value <= 9 ? (byte)('0' + value) : (byte)value;
        }

        private DialogResult PadCashICPin()
        {
            string[] msg = SignpadCommon.GetDongleDisplayMessage(DongleServiceEnum.Password, "");
            // The return value itself carries the PIN: a negative value is an error, and 0 to 9999
            // is a four-digit PIN.
            long ret = SignpadCommon.PadAsyncPin("1", "4", msg[0], msg[1], msg[2], msg[3], PadTimeout());
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "현금IC 비밀번호 입력 결과 : " + (ret >= 0 ? "OK" : ret.ToString()));
            // A value above 9999 cannot be four digits and is refused. A return of 123 becomes the
            // text 040123: the length 04, then the PIN padded with zeros to 4 digits.
            if (ret < 0 || ret > 9999)
            {
                return DialogResult.No;
            }
            // [0..1] 길이, [2..5] 비밀번호
            bPin = Encoding.ASCII.GetBytes("04" + ret.ToString("D4"));
            return DialogResult.OK;
        }

        private DialogResult PadUnionPin()
        {
            // For an empty card number the buffer is allocated with 1 byte so it is not
            // zero-sized, while 0 is passed as the length.
            byte[] card = CardnoBytes(Cardno);
            string[] msg = SignpadCommon.GetDongleDisplayMessage(DongleServiceEnum.Unionpay, Cardno ?? "");
            IntPtr ptr = Marshal.AllocHGlobal(Math.Max(1, card.Length));
            long ret;
            try
            {
                Marshal.Copy(card, 0, ptr, card.Length);
                ret = SignpadCommon.PadAsyncEncryptedUnion(ptr, card.Length, SignpadCommon.WORKINGKEYIDX, SignpadCommon.WORKINGKEY, "4", "6", msg[0], msg[1], msg[2], msg[3], PadTimeout());
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "은련 비밀번호 입력 결과 : " + ret);
            if (ret < 0)
            {
                return DialogResult.No;
            }
            // 암호화 PIN 블록은 반환값이 아니라 패드 결과 버퍼로 받음: 'E' + 워킹키 인덱스2 + 길이1 + PIN 블록 HEX16 (호출부가 [4..20] 사용)
            byte[] res = new byte[20];
            // The result is accepted only when exactly 20 bytes come back; any other count gives
            // No.
            if (PadAsyncResult(res, res.Length) == res.Length)
            {
                bEncPin = res;
                return DialogResult.OK;
            }
            UtilApp.selmelorLog(LogTag.ERROR1, "은련 암호화 비밀번호 데이터 수신 경로 없음");
            return DialogResult.No;
        }

        [DllImport("ksnetcomm.dll")]
        private static extern long PadAsyncResult(byte[] buf, int size);

        private static byte[] CardnoBytes(string cardno)
        {
            if (string.IsNullOrEmpty(cardno))
            {
                return new byte[0];
            }
            // An even-length, all-hex string is read as packed hex, so 1A2B gives the bytes 0x1A
            // 0x2B and a 16-digit number becomes 8 bytes. Anything else is sent as its ASCII
            // bytes.
            if (cardno.Length % 2 == 0 && cardno.All(Uri.IsHexDigit))
            {
                byte[] bytes = new byte[cardno.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(cardno.Substring(i * 2, 2), 16);
                }
                return bytes;
            }
            return Encoding.ASCII.GetBytes(cardno);
        }

        private DialogResult PadLineTouch()
        {
            // The pad shows two choices, and the return value is the chosen line number.
            long ret = SignpadCommon.PadAsyncLineTouch("2", "결제수단 선택", "1. 현금IC", "2. 신용/체크", "", "");
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "라인터치 선택 결과 : " + ret);
            // Zero or a negative value means no choice was made and is treated as a cancel rather
            // than an error.
            if (ret <= 0)
            {
                return DialogResult.Cancel;
            }
            padTouch = new byte[] { TouchByte(ret) };
            return DialogResult.OK;
        }

        private DialogResult PadSelectDCC()
        {
            TransactionViewModel vm = TransactionViewModel.GetInstance();
            // The amounts and the rate are sent to the pad as text, using the default ToString of
            // the current culture.
            long ret = SignpadCommon.PadAsyncSelectDCC(
                PadTimeout(),
                "KRW",
                TelegramChecker.Instance.TotalAmount.ToString(),
                vm.currCode ?? "",
                vm.currAmount.ToString(),
                vm.cnvRate.ToString(),
                "");
            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "DCC 선택 결과 : " + ret);
            if (ret <= 0)
            {
                return DialogResult.Cancel;
            }
            padTouch = new byte[] { TouchByte(ret) };
            return DialogResult.OK;
        }

        /// <summary>
        /// 서명패드 서명 : 요청 후 PadAsyncSignData 로 완료를 확인 (화면 서명도 함께 받는다)
        /// </summary>
        private void RunPadSign()
        {
            // The token is captured before the task starts, so Dispose setting _cts to null does
            // not affect the loop.
            CancellationToken token = _cts.Token;
            Task.Run(() =>
            {
                try
                {
                    string amount = _amount > 0 ? string.Format("{0:#,##0}원", _amount) : "";
                    // These are three display lines for the pad: the amount, a prompt and the
                    // caller's message.
                    SignpadCommon.PadAsyncSignReqest(Util.LeftH(amount, 16), Util.LeftH("서명해 주세요", 16), Util.LeftH(_message, 16), "");
                    int timeout;
                    if (!int.TryParse(PadTimeout(), out timeout))
                    {
                        timeout = 60;
                    }
                    DateTime limit = DateTime.Now.AddSeconds(timeout);
                    // The loop polls every 200 ms until the pad reports a signature, an error or
                    // the timeout, or until the dialog is finished or cancelled.
                    while (!token.IsCancellationRequested && !_finished)
                    {
                        long ret = SignpadCommon.PadAsyncSignData();
                        if (ret > 0)
                        {
                            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "서명패드 서명 완료");
                            // As with the screen signature, the sign data is produced by
                            // ReadSignData from PathSignBmp.
                            SignData = ReadSignData();
                            Finish(DialogResult.Yes);
                            return;
                        }
                        if (ret < 0)
                        {
                            // 패드 오류 : 화면 서명으로 계속
                            UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 서명 오류 : " + ret + " (화면 서명 사용)");
                            // Returning without Finish keeps the dialog open for a screen
                            // signature.
                            return;
                        }
                        // With the default of 60 seconds, the pad is cancelled and the result is
                        // Cancel once that time has passed.
                        if (DateTime.Now > limit)
                        {
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "서명 입력 시간 초과");
                            SignpadCommon.PadAsyncSignCancel();
                            Finish(DialogResult.Cancel);
                            return;
                        }
                        Thread.Sleep(200);
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the dialog stays open for a screen signature.
                    UtilApp.selmelorLog(LogTag.ERROR1, "서명패드 서명 요청 실패 : " + ex.Message + " (화면 서명 사용)");
                }
            });
        }

        /// <summary>
        /// PathSignBmp 의 서명 이미지를 서명 데이터로 변환
        /// </summary>
        private static string ReadSignData()
        {
            try
            {
                // The converted data goes into a 2049-byte buffer. A length of zero or less is
                // logged as a failure and gives an empty string.
                byte[] buffer = new byte[2049];
                int len = SignpadCommon.NorveRixBMPtoSignData(AppDefine.PathSignBmp, buffer);
                if (len > 0)
                {
                    // Zero bytes are dropped before the data is decoded with the system default
                    // encoding.
                    return Encoding.Default.GetString(buffer.Where(b => b != 0).ToArray());
                }
                UtilApp.selmelorLog(LogTag.DIALOG_MSG, "서명 암호화 실패 : " + len);
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "서명 암호화 실패 : " + ex.Message);
            }
            return "";
        }

        /// <summary>
        /// 화면 서명을 128x64 흑백(1bpp, 1 = 서명) BMP 로 저장
        /// </summary>
        internal static bool SaveSignBitmap(Image sign, string path)
        {
            try
            {
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (Bitmap scaled = new Bitmap(SIGN_BMP_WIDTH, SIGN_BMP_HEIGHT))
                {
                    using (Graphics g = Graphics.FromImage(scaled))
                    {
                        g.Clear(Color.White);
                        // The whole drawing is scaled onto a white 128x64 canvas, so transparent
                        // areas become white.
                        g.DrawImage(sign, new Rectangle(0, 0, SIGN_BMP_WIDTH, SIGN_BMP_HEIGHT));
                    }
                    // Each row of a 1-bit BMP is padded to a multiple of 4 bytes: (128 + 31) / 32
                    // * 4 = 16 bytes per row.
                    int stride = ((SIGN_BMP_WIDTH + 31) / 32) * 4;
                    byte[] pixels = new byte[stride * SIGN_BMP_HEIGHT];
                    for (int y = 0; y < SIGN_BMP_HEIGHT; y++)
                    {
                        // BMP rows are stored bottom first, so image row 0 is written to file row
                        // 63.
                        int row = (SIGN_BMP_HEIGHT - 1 - y) * stride; // bottom-up
                        for (int x = 0; x < SIGN_BMP_WIDTH; x++)
                        {
                            Color c = scaled.GetPixel(x, y);
                            // A pixel counts as ink when it is mostly opaque and the average of R,
                            // G and B is below 128. (40,40,40) is ink and (200,200,200) is not.
                            bool ink = c.A >= 128 && (c.R + c.G + c.B) / 3 < 128;
                            if (ink)
                            {
                                // The leftmost pixel goes in the high bit: x = 10 sets bit 0x80 >>
                                // 2 = 0x20 in byte 1 of the row.
                                pixels[row + x / 8] |= (byte)(0x80 >> (x % 8));
                            }
                        }
                    }
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    using (BinaryWriter w = new BinaryWriter(fs))
                    {
                        // The pixel data starts at 62 bytes: the 14-byte file header, the 40-byte
                        // info header and two 4-byte palette entries.
                        int offBits = 14 + 40 + 8;
                        w.Write((byte)'B'); w.Write((byte)'M');
                        // The file size is 62 + 1024 = 1086, where the pixels take 16 bytes times
                        // 64 rows.
                        w.Write(offBits + pixels.Length); w.Write(0); w.Write(offBits);
                        w.Write(40); w.Write(SIGN_BMP_WIDTH); w.Write(SIGN_BMP_HEIGHT);
                        // One plane, 1 bit per pixel, no compression, followed by the image size
                        // in bytes.
                        w.Write((short)1); w.Write((short)1); w.Write(0); w.Write(pixels.Length);
                        // 2835 pixels per metre (about 72 dpi) in both directions, and a
                        // two-colour palette in which both colours are used.
                        w.Write(2835); w.Write(2835); w.Write(2); w.Write(2);
                        w.Write(0x00FFFFFF); // 0 : 흰색
                        w.Write(0x00000000); // 1 : 검정(서명)
                        w.Write(pixels);
                    }
                }
                UtilApp.selmelorLog(LogTag.DIALOG_MSG, "서명 이미지 저장 : " + path);
                return true;
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "서명 이미지 저장 실패 : " + ex.Message);
                return false;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && _cts != null)
            {
                // Any pad loop still running is cancelled before the token source is disposed.
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }
            base.Dispose(disposing);
        }
    }
}
