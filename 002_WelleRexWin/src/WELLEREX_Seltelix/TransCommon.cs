/*
 * Static helpers for the payment flow that drive the card reader (EncMSRManager), the sign pad and
 * the payment dialog for a TransactionViewModel. Each method first checks its viewModel for null
 * and logs through UtilApp.selmelorLog. Exceptions become a false or Cancel result rather than
 * being rethrown. Reader managers are built per call from a port and baud rate.
 * InitBarcodeApproval stores its managers on the view model, while IntegrityEmsr and ImageUpload
 * return theirs through a ref parameter. Screens are chosen by passing numeric codes to
 * PaymentDlg.Transactioning, and state is shared through TelegramChecker's current telegram and
 * AppDefine.CreditVANInfo.IsShareKey.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace WelleRex
{
    internal static class TransCommon
    {
        //바코드 승인
        public static bool InitBarcodeApproval(TransactionViewModel viewModel)
        {
            // Arms up to two QR-capable readers for a barcode payment and returns true once their
            // requests are issued. The scanned data arrives later through
            // viewModel.Emsr_OnEncMSREvent, which both readers share.
            if (viewModel == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.InitBarcodeApproval: viewModel이 null입니다.");
                return false;
            }

            try
            {
                TelegramDistribution Distribution = TelegramChecker.Instance.GetDistribution;
                string tempPort = "";
                string tempPort2 = "";
                tempPort = SelmelorConfig.Instance.ReaderPort;
                tempPort2 = SelmelorConfig.Instance.ReaderPort2;

                // The primary manager is disposed before the QR check, so its port is released
                // even when the method then fails.
                if (viewModel._emsr != null)
                {
                    viewModel._emsr.Dispose();
                }


                //QR 리더로 출력하기
                if (!DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion) && !DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion2))
                {
                    PaymentDlg.GetInstance().Transactioning(2013);
                    return false;
                }
                else
                {
                    if (DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion))
                    {
                        // int.Parse throws on a non-numeric baud rate setting, and the catch below
                        // turns that into a false result.
                        viewModel._emsr = new EncMSRManager(tempPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        // Removing the handler before adding it keeps exactly one subscription per
                        // manager.
                        viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(viewModel.Emsr_OnEncMSREvent);
                        viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(viewModel.Emsr_OnEncMSREvent);

                        // A TC-capable reader takes a separate path when the current telegram is a
                        // TC telegram. The reader is initialized with the two-digit year, then
                        // asked for a TC over TelegramChecker's total amount, stamped with a
                        // 12-digit yyMMddHHmmss time. Otherwise, and for any non-TC reader, a
                        // plain card read is requested under screen 1372.
                        if (DeviceCategory.IsTCDevice(SelmelorConfig.Instance.ReaderVersion))
                        {
                            if (TelegramChecker.Instance.IsTcTelegram)
                            {
                                string[] ss;
                                if (viewModel._emsr != null && viewModel._emsr.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out ss))
                                {
                                    PaymentDlg.GetInstance().Transactioning(1325);

                                    viewModel._emsr.RequestTC(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }
                                else
                                {
                                    PaymentDlg.GetInstance().Transactioning(2002); //리더기 초기화에 실패 하였습니다.카드리더 상태를 점검해 주시기 바랍니다
                                }
                            }
                            else
                            {
                                PaymentDlg.GetInstance().Transactioning(1372);
                                viewModel._emsr.RequestCard(true, DateTime.Now.ToString("yyMMddHHmmss"));
                            }
                        }
                        else
                        {
                            PaymentDlg.GetInstance().Transactioning(1372);
                            viewModel._emsr.RequestCard(true, DateTime.Now.ToString("yyMMddHHmmss"));
                        }
                        // IsWait is cleared on every path that reaches here, including a failed TC
                        // initialization, and the method still returns true in that case.
                        if (viewModel._emsr != null)
                        {
                            viewModel._emsr.IsWait = false;
                        }
                    }

                    // The second reader repeats the same sequence with ReaderPort2 and its own
                    // baud rate. Its old manager is disposed only inside this branch, so an
                    // existing _emsr2 is left untouched when ReaderVersion2 is not a QR reader.
                    if (DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion2))
                    {

                        if (viewModel._emsr2 != null)
                        {
                            viewModel._emsr2.Dispose();
                        }

                        viewModel._emsr2 = new EncMSRManager(tempPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate2));
                        viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(viewModel.Emsr_OnEncMSREvent);
                        viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(viewModel.Emsr_OnEncMSREvent);

                        if (DeviceCategory.IsTCDevice(SelmelorConfig.Instance.ReaderVersion2))
                        {
                            if (TelegramChecker.Instance.IsTcTelegram)
                            {
                                string[] ss;
                                if (viewModel._emsr2 != null && viewModel._emsr2.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out ss))
                                {
                                    PaymentDlg.GetInstance().Transactioning(1325);

                                    viewModel._emsr2.RequestTC(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }
                                else
                                {
                                    PaymentDlg.GetInstance().Transactioning(2002); //리더기 초기화에 실패 하였습니다.카드리더 상태를 점검해 주시기 바랍니다
                                }
                            }
                            else
                            {
                                PaymentDlg.GetInstance().Transactioning(1372);
                                viewModel._emsr2.RequestCard(true, DateTime.Now.ToString("yyMMddHHmmss"));
                            }
                        }
                        else
                        {
                            PaymentDlg.GetInstance().Transactioning(1372);
                            viewModel._emsr2.RequestCard(true, DateTime.Now.ToString("yyMMddHHmmss"));
                        }
                        if (viewModel._emsr2 != null)
                        {
                            viewModel._emsr2.IsWait = false;
                        }
                    }

                    if (!DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion) && !DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 리더기 없음");
                        PaymentDlg.GetInstance().Transactioning(2401);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.InitBarcodeApproval 오류: " + ex.Message);
                return false;
            }
        }

        //DC가능통화 반영
        //cndRateDedUntil 는 1바이트이므로 리턴 값으로 1바이트를 리턴해 줍니다.
        public static bool DCCurrencyProcess(TransactionViewModel viewModel, out byte[] currCodeBytes, out byte[] cnvRateDecUnitBytes)
        {
            // Both outputs are nulled first, so every false return leaves them null.
            currCodeBytes = null;
            cnvRateDecUnitBytes = null;

            if (viewModel == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DCCurrencyProcess: viewModel이 null입니다.");
                return false;
            }

            try
            {
                // The DCC data must come from a current telegram of type Telegram_NI; any other
                // type is reported the same way as empty DccData.
                if (TelegramChecker.Instance?.PosTg == null)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DCCurrencyProcess: PosTg가 null입니다.");
                    return false;
                }

                Telegram_NI telegram = (object)TelegramChecker.Instance.PosTg as Telegram_NI;

                if (telegram == null || string.IsNullOrEmpty(telegram.DccData))
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DCCurrencyProcess: DccData가 유효하지 않습니다.");
                    return false;
                }

                // DccData is read at fixed offsets: three characters at 32 hold the currency code
                // and the single character at 47 the conversion-rate decimal unit. If DccData is
                // shorter than 48 characters, Substring throws and the catch returns false.
                string currCode = telegram.DccData.Substring(32, 3);
                double cnvRateDecUnit = Convert.ToDouble(telegram.DccData.Substring(47, 1));

                // The code is always three characters here, so a leading 0 is always added to make
                // whole pairs; for example "410" becomes "0410".
                if (currCode.Length % 2 != 0)
                {
                    currCode = "0" + currCode;
                }

                List<byte> bytes = new List<byte>();
                // Each pair is parsed as hex, so "0410" gives the bytes 0x04 and 0x10, two digits
                // packed per byte. A non-hex character throws FormatException and leads to a false
                // result.
                for (int i = 0; i < currCode.Length; i += 2)
                {
                    byte b = Convert.ToByte(currCode.Substring(i, 2), 16);
                    bytes.Add(b);
                }

                currCodeBytes = bytes.ToArray();
                // The unit digit is stored as its numeric value, so "2" becomes 0x02 rather than a
                // character code.
                cnvRateDecUnitBytes = new byte[] { (byte)cnvRateDecUnit };

                return true;
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DCCurrencyProcess 오류: " + ex.Message);
                return false;
            }
        }

        //엠에스알 무결성 체크
        public static bool IntegrityEmsr(TransactionViewModel viewModel, string comport, int baudrate, bool keepmsr, ref EncMSRManager emsr, out string errmsg, out bool exitApp, out string[] result)
        {
            errmsg = "";
            exitApp = false;
            // This two-slot array is replaced by the reader's own output once initialization runs.
            result = new string[2];

            if (viewModel == null)
            {
                errmsg = "viewModel이 null입니다.";
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.IntegrityEmsr: " + errmsg);
                return false;
            }

            if (string.IsNullOrEmpty(comport))
            {
                errmsg = "COM 포트명이 유효하지 않습니다.";
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.IntegrityEmsr: " + errmsg);
                return false;
            }

            try
            {
                errmsg = "";
                exitApp = false;

                // A new manager is always created and written to the caller's emsr. With keepmsr
                // true it stays open for the caller; otherwise it is disposed before returning.
                emsr = new EncMSRManager(comport, baudrate);

                // If initialization does not succeed, the integrity check is skipped and the
                // method still returns true with an empty errmsg.
                if (emsr.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out result))
                {
                    // The reader's first result entry is checked for both K and S, then
                    // overwritten by the K verdict, so result ends as two O/X flags.
                    string bffCode = result[0];

                    if (emsr.CheckReader(bffCode, "K"))
                    {
                        result[0] = "O";
                    }
                    else
                    {
                        result[0] = "X";
                    }
                    if (emsr.CheckReader(bffCode, "S"))
                    {
                        result[1] = "O";
                    }
                    else
                    {
                        result[1] = "X";
                    }

                    // Both checks must pass. A single X raises exitApp, sets a message saying the
                    // program will close, and returns false.
                    if (result[0] != "O" || result[1] != "O")
                    {
                        errmsg = "카드리더기 무결성 오류가 발생하였습니다.\r\nKSnCAT을 종료합니다.";
                        exitApp = true;
                        if (!keepmsr)
                        {
                            emsr.Dispose();
                        }
                        return false;
                    }
                }
                else
                {
                    if (!keepmsr)
                    {
                        emsr.Dispose();
                    }
                    return true;
                }
                errmsg = "리더기 무결성 점검에 성공하였습니다";
                if (!keepmsr)
                {
                    emsr.Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
                // exitApp stays false on an exception, so only a completed check with an X verdict
                // asks the caller to shut down.
                errmsg = "무결성 점검 중 오류 발생: " + ex.Message;
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.IntegrityEmsr 오류: " + errmsg);
                return false;
            }
        }

        //직불카드 체크
        ///<summary>
        ///국내 직불카드가 맞으면 true, 아니면 false 반환
        ///</summary>
        ///<param name="binData"></param>
        ///<returns></returns>
        public static bool DebitCardCheck(TransactionViewModel viewModel, string binData)
        {
            // Looks up the first six digits of binData in CardBinList.txt in the application
            // folder. A missing file, no matching row or any error counts as not a domestic debit
            // card.
            if (viewModel == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DebitCardCheck: viewModel이 null입니다.");
                return false;
            }

            if (string.IsNullOrEmpty(binData) || binData.Length < 6)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DebitCardCheck: binData가 유효하지 않습니다.");
                return false;
            }

            try
            {
                string filePath = Path.Combine(AppDefine.ApplicationPath, "CardBinList.txt");

                if (File.Exists(filePath))
                {
                    string[] lines = File.ReadAllLines(filePath);
                    foreach (var line in lines)
                    {
                        // Rows are pipe-separated with the BIN in column 0, and rows with fewer
                        // than six columns are skipped.
                        var columns = line.Split('|');
                        if (columns.Length >= 6)
                        {
                            bool isMatch = false;
                            try
                            {
                                isMatch = binData.Substring(0, 6) == columns[0];
                            }
                            catch
                            {
                                return false;
                            }
                            // The first row whose BIN matches decides the result; later rows with
                            // the same BIN are never read.
                            if (isMatch)
                            {
                                if (columns[2] == "Y")
                                {
                                    // && binds tighter than ||, so this holds for column 7 equal
                                    // to A0, or for column 7 equal to AA together with column 6
                                    // equal to 03. Column 2 must be Y in both cases.
                                    if (columns[7] == "A0" || columns[7] == "AA" && columns[6] == "03")
                                    {
                                        return true;
                                    }
                                }
                                return false;
                            }
                        }
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.DebitCardCheck 오류: " + ex.Message);
                return false;
            }
        }


        //키공유 처리
        public static bool SetSharekey(TransactionViewModel viewModel, EncMSRManager emsr, out string[] result, out string errmsg)
        {
            // Exchanges a share key between the reader and the sign pad and returns true when
            // AppDefine.CreditVANInfo.IsShareKey ends up set. If the flag is already true on
            // entry, the exchange is skipped and the call succeeds.
            result = null;
            errmsg = "";

            if (viewModel == null)
            {
                errmsg = "viewModel이 null입니다.";
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.SetSharekey: " + errmsg);
                return false;
            }

            if (emsr == null)
            {
                errmsg = "EncMSRManager가 null입니다.";
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.SetSharekey: " + errmsg);
                return false;
            }

            try
            {
                bool callSideResult = false;
                errmsg = "";

                // If the reader does not initialize, callSideResult stays false and the method
                // returns false with an empty errmsg.
                if (emsr.Initialize(DateTime.Now.ToString("yy"), "3", out result))
                {
                    if (!AppDefine.CreditVANInfo.IsShareKey)
                    {

                        PaymentDlg.GetInstance().Transactioning(1371);
                        {
                            byte[] packetData = new byte[] { };
                            int dataLength = 0;

                            // The first Initialize result is passed to GetShareKey, which fills
                            // packetData and its length for the sign pad. If GetShareKey fails,
                            // nothing else runs and the flag stays false.
                            if (emsr.GetShareKey(result[0], DateTime.Now.ToString("yyMMddHHmmss"), "", out packetData, out dataLength))
                            {
                                using (SignpadDlg dlg = new SignpadDlg(0, "", false, true))
                                {
                                    // The empty-port check runs only after the reader has produced
                                    // the key packet, so that packet is dropped when no sign pad
                                    // is configured.
                                    if (SelmelorConfig.Instance.SignpadPort == "")
                                    {
                                        PaymentDlg.GetInstance().Transactioning(2102);
                                        return false;
                                    }
                                    // errmsg comes from the sign pad's SetSharekey, and its
                                    // boolean becomes the global flag tested below.
                                    AppDefine.CreditVANInfo.IsShareKey = dlg.SetSharekey(packetData, dataLength, out errmsg);

                                    dlg.isSignpadUse = true;
                                    // The pad control is hosted in a ShadowForm kept on
                                    // viewModel.f1; a No dialog result returns false with screen
                                    // 2108.
                                    viewModel.f1 = new ShadowForm("union", dlg.Size, FormStartPosition.Manual);
                                    viewModel.f1.SetControl((UserControl)(Control)dlg);

                                    if (viewModel.f1.ShowDialog() == DialogResult.No)
                                    {
                                        PaymentDlg.GetInstance().Transactioning(2108);
                                        return false;
                                    }
                                    Application.DoEvents(); // 모든 패널이 클리어될 때까지 대기
                                    System.Threading.Thread.Sleep(10); // 추가적인 시간 지연
                                }
                            }
                        }
                    }
                    if (AppDefine.CreditVANInfo.IsShareKey)
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "은련키거래 성공");
                        Application.DoEvents(); // 모든 패널이 클리어될 때까지 대기                                                               
                        // The flag is consumed here, so it is true only between a successful
                        // exchange and this point.
                        AppDefine.CreditVANInfo.IsShareKey = false;
                        callSideResult = true;
                    }
                }
                return callSideResult;
            }
            catch (Exception ex)
            {
                errmsg = "키공유 처리 중 오류 발생: " + ex.Message;
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.SetSharekey 오류: " + errmsg);
                return false;
            }
        }


        internal static void CashICSelectPageShow(TransactionViewModel viewModel, out DialogResult result, out CashICSelectDlg.PaymentType payment)
        {
            // These defaults are what the caller gets on a null viewModel or an exception.
            result = DialogResult.Cancel; // 기본값 설정
            payment = CashICSelectDlg.PaymentType.None; // 기본값 설정

            if (viewModel == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.CashICSelectPageShow: viewModel이 null입니다.");
                return; // 실패 시 기본값 반환
            }

            try
            {
                using (SignpadDlg dlg = new SignpadDlg())
                {
                    // Without a sign pad port, the on-screen CashICSelectDlg singleton asks the
                    // user, and its SelectPayment is copied out only on OK.
                    if (SelmelorConfig.Instance.SignpadPort == "")
                    {
                        dlg.isSignpadUse = false; // 쉐도우폼에서 닫힘으로 처리하지 않음
                                                  // 서명패드 사용하지 않을 때는 원래대로 처리
                        if (CashICSelectDlg.GetInstance().ShowDialog() == DialogResult.OK)
                        {
                            payment = CashICSelectDlg.GetInstance().SelectPayment;
                            result = DialogResult.OK;
                        }
                        else
                        {
                            result = DialogResult.Cancel;
                            payment = CashICSelectDlg.PaymentType.None;
                        }
                    }
                    else
                    {
                        // With a sign pad, the choice comes from the pad and the dialog result is
                        // ignored. The first padTouch entry is compared with AppDefine's cash-IC
                        // and credit touch codes, and no touch or any other code gives Cancel.
                        viewModel.f1 = new ShadowForm("cashIC", dlg.Size, FormStartPosition.Manual);
                        viewModel.f1.SetControl((UserControl)(Control)dlg);
                        viewModel.f1.ShowDialog();

                        if (dlg.padTouch != null)
                        {
                            if (dlg.padTouch[0] == AppDefine.LineTouch_CashIC)
                            {
                                payment = CashICSelectDlg.PaymentType.CashIC;
                                result = DialogResult.OK;
                            }
                            else if (dlg.padTouch[0] == AppDefine.LineTouch_Credit)
                            {
                                payment = CashICSelectDlg.PaymentType.NonCashIC;
                                result = DialogResult.OK;
                            }
                            else
                            {
                                payment = CashICSelectDlg.PaymentType.None;
                                result = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            payment = CashICSelectDlg.PaymentType.None;
                            result = DialogResult.Cancel;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.CashICSelectPageShow 오류: " + ex.Message);
                result = DialogResult.Cancel;
                payment = CashICSelectDlg.PaymentType.None;
            }
        }


        public static bool ImageUpload(TransactionViewModel viewModel, string comport, int baudrate, string bmpFileName, string bmpFileCapacity, byte[] bmpData, ref EncMSRManager emsr, out string errmsg, out string[] result)
        {
            // Opens a new reader manager on comport, asks it to upload the named bitmap with the
            // given capacity string, and reports whether the upload succeeded, with the reader's
            // output in result.
            errmsg = "";
            result = new string[2];

            if (viewModel == null)
            {
                errmsg = "viewModel이 null입니다.";
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.IntegrityEmsr: " + errmsg);
                return false;
            }

            if (string.IsNullOrEmpty(comport))
            {
                errmsg = "COM 포트명이 유효하지 않습니다.";
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.IntegrityEmsr: " + errmsg);
                return false;
            }

            try
            {
                errmsg = "";

                // Unlike IntegrityEmsr there is no keep option: the manager is disposed on success
                // and on failure, and the caller's emsr is left referring to that disposed
                // instance.
                emsr = new EncMSRManager(comport, baudrate);

                if (!emsr.S8ImageUpload(bmpFileName, bmpFileCapacity, out result))
                {
                    emsr.Dispose();
                    return false;
                }

                emsr.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                errmsg = "이미지 전송 중 오류 발생: " + ex.Message;
                UtilApp.selmelorLog(LogTag.ERROR1, "TransCommon.ImageUpload 오류: " + errmsg);
                return false;
            }
        }
    }
}
