/*
 * Turns a scanned QR value into a payment request on the shared TelegramChecker.Instance.PosTg and
 * hands it to the matching sender. Execute strips the length prefix from QB input and asks
 * TelegramChecker for the SimplepayTransType. It then lets SetSimplepayReqTelegram fill or replace
 * the request and set Branch. ZERO is routed to APAdmissionHandler, ALI and WECHAT to
 * CPAdmissionHandler, and any other type except NONE to AdmissionByPassHandler. LPAY is sent once
 * while its request is being built, and that first reply decides whether a second, rewritten
 * request goes out.
 */
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// QB 전문의 경우 승인 처리를 진행한다
    /// </summary>
    internal class QBTelegramAdmissionHandler
    {
        /// <summary>
        /// Shared transaction state; this class writes the simplepay type, the KAKAO flag and,
        /// through the senders, the reply telegram.
        /// </summary>
        private readonly TransactionViewModel _viewModel;

        public QBTelegramAdmissionHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// qrNumber is the raw scan; for QB telegrams it must begin with a four-digit length.
        /// </summary>
        public void Execute(string qrNumber)
        {
            if (TelegramChecker.Instance.IsQBTelegram)
            {
                #region 공백기준 QR 리딩값 추출

                // The first four characters give the payload length and the payload follows them.
                // For "0005ABCDE99", messageLen is 5 and message is "ABCDE", and the trailing
                // characters are dropped. Non-digit or too-short input makes int.Parse or
                // Substring throw.
                int messageLen = int.Parse(qrNumber.Substring(0, 4));
                string message = qrNumber.Substring(4, messageLen);
                #endregion

                qrNumber = message;
            }
            // The type is stored on the view model before the request is built, so the handlers
            // run below can read it.
            _viewModel.simplepayTransType = TelegramChecker.Instance.GetSimplepayTransType(qrNumber);
            SetSimplepayReqTelegram(_viewModel.simplepayTransType, qrNumber);
            // For LPAY, the first exchange already ran inside SetSimplepayReqTelegram. A missing
            // reply or Status "X" ends the flow here. An empty TransFormData converts the reply to
            // the QB layout and shows 1399 without a second send.
            if (_viewModel.simplepayTransType == SimplepayTransType.LPAY)
            {
                Telegram_NI_Res qb_NI_Res = _viewModel._resTelegram as Telegram_NI_Res ?? null;
                if (qb_NI_Res == null || qb_NI_Res.Status == "X")
                {
                    return;
                }
                if (string.IsNullOrEmpty(((Telegram_NI_Res)_viewModel._resTelegram).TransFormData.Trim()))
                {
                    _viewModel._resTelegram = ((Telegram_NI_Res)_viewModel._resTelegram).ConvertQBTelegramFormat();
                    PaymentDlg.GetInstance().Transactioning(1399);
                    return;
                }
            }
            // 제로페이 
            if (_viewModel.simplepayTransType == SimplepayTransType.ZERO)
            {
                // APAdmissionHandler casts PosTg to the Telegram_AP that the ZERO branch of
                // SetSimplepayReqTelegram put there.
                APAdmissionHandler apAdmission = new APAdmissionHandler(_viewModel);
                apAdmission.Execute();
            }
            else if (_viewModel.simplepayTransType == SimplepayTransType.WECHAT || _viewModel.simplepayTransType == SimplepayTransType.ALI) //WeChat Alipay
            {
                CPAdmissionHandler cpAdmission = new CPAdmissionHandler(_viewModel);
                cpAdmission.Execute();
            }
            else if (_viewModel.simplepayTransType != SimplepayTransType.NONE){
                AdmissionByPassHandler alb = new AdmissionByPassHandler(_viewModel);
                alb.Execute();
            }
        }

        /// <summary>
        /// Fills the shared request for each type and sets TelegramChecker.Instance.Branch. ZERO,
        /// ALI and WECHAT replace PosTg with a converted object, while the other types overwrite
        /// fields on the existing Telegram_NI.
        /// </summary>
        private void SetSimplepayReqTelegram(SimplepayTransType simplepayTransType, string qrNumber)
        {
            // 네이버페이 거래 전문을 생성한다.
            if (simplepayTransType == SimplepayTransType.NAVER)
            {
                #region NAVER
                // NAVER carries the QR in TransFormData rather than TrackII. The ASCII bytes of
                // qrNumber go through Util.Base64EncodingToString, and the returned string is
                // stored as UTF-8 bytes. Encoding.ASCII first turns any non-ASCII character into
                // '?'.
                TelegramChecker.Instance.Branch = TelegramBranch.NI;
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MI"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "01"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Encrypt = "9";
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "Q";
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransFormData = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(qrNumber)));
                #endregion
            }
            // 제로페이 확인 
            else if (simplepayTransType == SimplepayTransType.ZERO)
            {
                #region ZERO
                // When PosTg is not a Telegram_NI, nothing is converted, and Branch and PosTg stay
                // as they were.
                Telegram_NI tg = TelegramChecker.Instance.PosTg as Telegram_NI ?? null;

                if (tg != null)
                {
                    // 넘어온 S0를 AP로 변경
                    TelegramChecker.Instance.Branch = TelegramBranch.AP;
                    //  기존전문에서 파생
                    Telegram_AP ap = tg.ConvertAPTelegramFormat();
                    // 기존 전문을 New AP 전문으로 교체
                    TelegramChecker.Instance.PosTg = ap;
                    // ap is the object now held in PosTg, so setting PayToken after the swap still
                    // reaches the request that gets sent.
                    ap.PayToken = qrNumber;
                }
                #endregion
            }
            // 큐페이 확인 
            else if (simplepayTransType == SimplepayTransType.ALI || simplepayTransType == SimplepayTransType.WECHAT)
            {
                #region Alipay & Wechat
                Telegram_NI tg = TelegramChecker.Instance.PosTg as Telegram_NI ?? null;

                if (tg != null)
                {
                    // 넘어온 S0를 CP로 변경
                    TelegramChecker.Instance.Branch = TelegramBranch.CP;

                    //  기존전문에서 파생
                    Telegram_CP cp = tg.ConvertCPTelegramFormat();
                    // 기존 전문을 New CP 전문으로 교체
                    TelegramChecker.Instance.PosTg = cp;
                    // The raw QR text goes into CpsInfo without encoding; CPAdmissionHandler later
                    // masks it into the reply's Filler.
                    cp.CpsInfo = qrNumber;

                    if (simplepayTransType == SimplepayTransType.WECHAT)
                    {
                        cp.PointCategory = "WXUS";
                    }
                    else
                    {
                        cp.PointCategory = "AL  ";
                    }
                }
                #endregion
            }
            else if (simplepayTransType == SimplepayTransType.KAKAO)
            {
                #region KAKAO
                // KAKAO, TOSS and LINE build the same request: TransType "MP", TransType2 "25",
                // Encrypt "9", entry mode "B" and the encoded QR in TrackII. They differ only in
                // Reserved, and KAKAO alone also sets _viewModel.isKAKAOPay.
                _viewModel.isKAKAOPay = true;
                TelegramChecker.Instance.Branch = TelegramBranch.NI;
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MP"; 
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "25"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Encrypt = "9"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "B"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Reserved = "KKOQ";//FIXED VALUE 

                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(qrNumber)));

                #endregion
            }
            else if (simplepayTransType == SimplepayTransType.LPAY)
            {
                #region LPAY
                // LPAY sets IsLpay and first sends a "PC"/"11" request with the encoded QR in
                // TrackII and TransFormData cleared. Its reply then decides how the same request
                // object is rewritten for the second send made from Execute.
                TelegramChecker.Instance.Branch = TelegramBranch.NI;
                TelegramChecker.Instance.IsLpay = true;
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "PC"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "11"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Encrypt = "9"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "B"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Reserved = "LPAY";//FIXED VALUE

                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(qrNumber)));
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransFormData = null;
                #endregion
                AdmissionByPassHandler alb = new AdmissionByPassHandler(_viewModel);
                alb.Execute();


                // A reply that is not a Telegram_NI_Res, or that has Status "X", leaves the first
                // request unchanged, and Execute stops on it.
                Telegram_NI_Res resTg = _viewModel._resTelegram as Telegram_NI_Res;

                if (resTg != null)
                {
                    if (resTg.Status != "X")
                    {
                        string info = "";
                        // An all-blank TransFormData returns without any rewrite, and Execute then
                        // shows 1399.
                        if (((Telegram_NI_Res)_viewModel._resTelegram).TransFormData.Trim() == "")
                        {
                            return;
                        }
                        // The first two characters of TransFormData choose between the card path
                        // ("CC" or "CK") and the debit path below.
                        string cardBin = ((Telegram_NI_Res)_viewModel._resTelegram).TransFormData.Substring(0, 2);

                        string c_trackII_Hex = "";
                        // pClassLength counts characters, while the slices below index the
                        // ks_c_5601-1987 byte array. The two differ when TransFormData holds
                        // non-ASCII text.
                        int pClassLength = ((Telegram_NI_Res)_viewModel._resTelegram).TransFormData.Length;

                        Encoding encoding = Encoding.GetEncoding("ks_c_5601-1987");
                        byte[] pClassByte = encoding.GetBytes(((Telegram_NI_Res)_viewModel._resTelegram).TransFormData);

                        string temp, expDate, temp2, expDate2;

                        // TransType3 "0200" takes 21 bytes from offset 130 and 4 from offset 151,
                        // while "0420" takes 21 from 80 and 4 from 101. Each part is trimmed and
                        // joined with '=', so "ABC" and "DEF" give "ABC=DEF". Any other TransType3
                        // leaves c_trackII_Hex empty. An array shorter than 155 bytes (or 105 for
                        // "0420") makes GetString throw.
                        if (((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType3 == "0200")
                        {
                            temp = encoding.GetString(pClassByte, 130, 21).Trim();
                            expDate = encoding.GetString(pClassByte, 151, 4).Trim();
                            c_trackII_Hex = temp + "=" + expDate;
                        }

                        if (((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType3 == "0420")
                        {
                            temp2 = encoding.GetString(pClassByte, 80, 21).Trim();
                            expDate2 = encoding.GetString(pClassByte, 101, 4).Trim();
                            c_trackII_Hex = temp2 + "=" + expDate2;
                        }

                        ((Telegram_NI)TelegramChecker.Instance?.PosTg).MemberField = ((Telegram_NI_Res)_viewModel._resTelegram).Filler;

                        // On the card path, IsLpayCard is set and the request becomes "MS"/"01"
                        // with entry mode "K". The joined value is encoded into TrackII, and 40
                        // encoded spaces go into TransFormData.
                        if (cardBin == "CC" || cardBin == "CK")
                        {
                            TelegramChecker.Instance.IsLpayCard = true;
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MS"; //FIXED VALUE
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "01"; //FIXED VALUE
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "K"; //FIXED VALUE
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(c_trackII_Hex)));
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransFormData = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes("".PadRight(40, ' '))));
                        }
                        else
                        {
                            TelegramChecker.Instance.IsLpayDebit = true;
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "PC"; //FIXED VALUE
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "02"; //FIXED VALUE
                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "B"; //FIXED VALUE

                            // TransFormData becomes 40 spaces, then the character count padded to
                            // four digits, then the reply text. A 200-character reply gives 40
                            // spaces + "0200" + the reply, 244 characters in all, stored as plain
                            // UTF-8 without the Base64 step.
                            info = "".PadRight(40, ' ') + pClassLength.ToString().PadLeft(4, '0') + ((Telegram_NI_Res)_viewModel._resTelegram).TransFormData;

                            ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransFormData = System.Text.Encoding.UTF8.GetBytes(info);
                            // For "0420", TrackII is replaced by the reply's Filler; otherwise it
                            // keeps the encoded QR set for the first send.
                            if (((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType3 == "0420")
                            {
                                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(((Telegram_NI_Res)_viewModel._resTelegram).Filler);
                            }
                            else
                            {
                                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII;
                            }
                        }
                        return;
                    }
                }
            }
            else if (simplepayTransType == SimplepayTransType.TOSS)
            {
                #region TOSS
                TelegramChecker.Instance.Branch = TelegramBranch.NI;
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MP"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "25"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Encrypt = "9"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "B"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Reserved = "TOSS";

                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(qrNumber)));
                #endregion
            }
            else if (simplepayTransType == SimplepayTransType.LINE)
            {
                #region LINE
                TelegramChecker.Instance.Branch = TelegramBranch.NI;
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MP"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "25"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Encrypt = "9"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "B"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Reserved = "LINE";

                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(qrNumber)));
                #endregion
            }
            else if (simplepayTransType == SimplepayTransType.AppCard)
            {
                #region Mcode
                TelegramChecker.Instance.Branch = TelegramBranch.NI;
                // AppCard appends "=8911" to the QR text and encodes the result into TrackII, with
                // "MS"/"01" and entry mode "S".
                string mcode = qrNumber + "=8911";
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MS"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType2 = "01"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).Encrypt = "9"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).PosEntryMode = "S"; //FIXED VALUE
                ((Telegram_NI)TelegramChecker.Instance?.PosTg).TrackII = System.Text.Encoding.UTF8.GetBytes(Util.Base64EncodingToString(System.Text.Encoding.ASCII.GetBytes(mcode)));
                #endregion
            }
            else
            { // 타입이 네이버,제로페이,큐페이,카카오페이,라인페이,토스페이,카드가 아닌경우
                // Any type not matched above, NONE included, shows 2403 and leaves the request
                // untouched.
                PaymentDlg.GetInstance().Transactioning(2403);
            }
        }
    }
}
