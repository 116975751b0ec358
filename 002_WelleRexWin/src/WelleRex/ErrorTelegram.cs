/*
 * Builds the failure response sent back for a failed request, from the original request telegram
 * and a numeric error code. GetTelegram chooses between two families of response classes:
 * fixed-layout ones when the channel is a socket carrying byte arrays, and JSON ones for HTTP or
 * JsonP. Within each family, the choice depends on the branch and then on process-wide state read
 * at call time: the QB/TC and distribution flags on TelegramChecker.Instance, SelmelorConfig's
 * CatVersion and, for CT, the response already held by TransactionViewModel. The error code fills
 * the result-code and message fields, with message text from TelegramWelleRexCode. Identifying
 * fields are copied from the request when its type is recognised.
 */
using System;

namespace WelleRex
{
    /// <summary>
    /// Holds one request/error pair. GetTelegram never changes these fields, so repeated calls
    /// differ only if the shared singletons have changed in between.
    /// </summary>
    class ErrorTelegram
    {
        /// <summary>
        /// Numeric error code. It is written as text into result-code fields and passed to
        /// TelegramWelleRexCode.GetStrMessage to get the message text.
        /// </summary>
        int _errCode;
        /// <summary>
        /// The request being answered. It may be null; the NI and JSON default paths then return a
        /// response with no copied identifiers.
        /// </summary>
        Telegram _posTg;
        TelegramBranch _branch;
        TelegramCommType _commType;
        /// <summary>
        /// Only the five-argument constructor assigns this field. GetTelegram compares it against
        /// ByteArray and JsonP to choose the channel family.
        /// </summary>
        TelegramDataType _dataType;

        /// <summary>
        /// Shorthand for a socket error on the NI branch. _dataType keeps the enum's default value;
        /// if that default is neither ByteArray nor JsonP, GetTelegram matches neither channel case
        /// and returns null.
        /// </summary>
        public ErrorTelegram(Telegram posTelegram, int errCode)
        {
            this._posTg = posTelegram;
            this._errCode = errCode;
            this._commType = TelegramCommType.Socket;
            this._branch = TelegramBranch.NI;
        }


        public ErrorTelegram(Telegram posTelegram, int errCode, TelegramCommType commType, TelegramBranch telegramBranch, TelegramDataType telegramDataType)
        {
            this._posTg = posTelegram;
            this._errCode = errCode;
            this._commType = commType;
            this._branch = telegramBranch;
            this._dataType = telegramDataType;

        }

        /// <summary>
        /// The socket family is taken only for Socket together with ByteArray; every HTTP request
        /// and every JsonP request goes to the JSON family. Any other combination returns null.
        /// curDate is the system time read once per call and feeds the approval or trade time
        /// fields.
        /// </summary>
        public Telegram GetTelegram()
        {
            string curDate = UtilApp.GetSystemDateTime();
            Telegram errTg = null;

            // 소켓
            if (_commType == TelegramCommType.Socket && _dataType == TelegramDataType.ByteArray)
            {
                // 전송
                if (_branch == TelegramBranch.CT)
                {
                    // The CT path starts from the response already stored on TransactionViewModel.
                    // If one exists and ADSL is not enabled, that response is returned unchanged,
                    // with no error fields written.
                    errTg = TransactionViewModel.GetInstance().ResTelegram;

                    if (errTg == null || UtilApp.IsAdslEnabled())
                    {
                        if (errTg == null)
                        {
                            errTg = new Telegram_CT_Res();
                        }
                        else if(SelmelorConfig.Instance.CatVersion != "V1" && ((Telegram_CT_Res)errTg).TransType != "NE")
                        {
                            // A stored response is kept only when CatVersion is V1 or its
                            // TransType is NE. Any other case replaces it with a fresh, empty CT
                            // response. For example, under V4 with any TransType other than NE, a
                            // new object is built.
                            errTg = null;
                            errTg = new Telegram_CT_Res();
                        }

                        // Logs the response's Length field, or an empty string when it is null.
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, ((Telegram_CT_Res)errTg).Length ?? "");

                        // NE is left as it is; every other transaction type is marked KC.
                        if(((Telegram_CT_Res)errTg).TransType != "NE")
                            ((Telegram_CT_Res)errTg).TransType = "KC";

                        // Messages already present in a kept response are preserved. Only blank
                        // ones receive the code and its text.
                        if (((Telegram_CT_Res)errTg).Message1.Trim() == "")
                            ((Telegram_CT_Res)errTg).Message1 = Util.ToString(_errCode);

                        if (((Telegram_CT_Res)errTg).Message2.Trim() == "")
                            ((Telegram_CT_Res)errTg).Message2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                        // V4 fills Reserved with 100 spaces only when it is empty, so a kept
                        // response keeps its reserved data. MP always resets BizNum to 10 spaces.
                        if (SelmelorConfig.Instance.CatVersion == "V4" 
                            && string.IsNullOrEmpty(((Telegram_CT_Res)errTg).Reserved))
                        {
                            ((Telegram_CT_Res)errTg).Reserved = "".PadLeft(100, ' ');
                        }
                        else if(SelmelorConfig.Instance.CatVersion == "MP")
                        {
                            ((Telegram_CT_Res)errTg).BizNum = "".PadLeft(10, ' ');
                        }
                    }
                }
                // 지불
                else
                {
                    // Plain NI responses are built only when neither the QB flag nor the TC flag
                    // is set. If either is set, NI and NONE branches fall through to the QB/TC
                    // block below.
                    if (_branch == TelegramBranch.NI || _branch == TelegramBranch.NONE || _dataType == TelegramDataType.JsonP)
                    {
                        if (TelegramChecker.Instance.IsQBTelegram == false && TelegramChecker.Instance.IsTcTelegram == false)
                        {
                            errTg = new Telegram_NI_Res();

                            // With no request to copy from, the response is returned before any
                            // code, status or message is written, so it carries only its defaults.
                            if (_posTg == null)
                            {
                                return errTg;
                            }

                            // The request must be a Telegram_NI here; any other type makes this
                            // cast throw.
                            Telegram_NI nmtgtemp = (Telegram_NI)_posTg;

                            ((Telegram_NI_Res)errTg).TransType = nmtgtemp.TransType;
                            ((Telegram_NI_Res)errTg).TransType2 = nmtgtemp.TransType2;


                            // The request's message type becomes its response counterpart: 0200
                            // becomes 0210 and 0420 becomes 0430. Any other value leaves
                            // TransType3 at its default.
                            if (nmtgtemp.TransType3 == "0200")
                            {
                                ((Telegram_NI_Res)errTg).TransType3 = "0210";
                            }
                            else if (nmtgtemp.TransType3 == "0420")
                            {
                                ((Telegram_NI_Res)errTg).TransType3 = "0430";
                            }

                            ((Telegram_NI_Res)errTg).TransType4 = nmtgtemp.TransType4;
                            ((Telegram_NI_Res)errTg).TerminalNo = nmtgtemp.TerminalNo;
                            ((Telegram_NI_Res)errTg).Merchant = nmtgtemp.Merchant;
                            ((Telegram_NI_Res)errTg).TelegramNo = nmtgtemp.TelegramNo;


                            ((Telegram_NI_Res)errTg).ResCode = _errCode.ToString();
                            ((Telegram_NI_Res)errTg).Status = "F";
                            ((Telegram_NI_Res)errTg).ApprDateTime = curDate;
                            ((Telegram_NI_Res)errTg).Message1 = Util.ToString(_errCode);
                            ((Telegram_NI_Res)errTg).Message2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                            // Error 1005 replaces the looked-up text with a fixed message.
                            if (_errCode == 1005)
                            {
                                ((Telegram_NI_Res)errTg).Message2 = "현금IC 결제 필요";
                            }


                            ((Telegram_NI_Res)errTg).WorkingKey = "AA";

                            return errTg;
                        }
                    }

                    // QB wins when both flags are set. Identifiers come from whichever of
                    // Telegram_NI, Telegram_AP or Telegram_CP the request is. For any other type,
                    // or null, the response is returned with status, code and messages but no
                    // identifiers.
                    if (TelegramChecker.Instance.IsQBTelegram == true || TelegramChecker.Instance.IsTcTelegram == true)
                    {

                        errTg = new Telegram_QB_Res();

                        if (TelegramChecker.Instance.IsQBTelegram == true)
                            ((Telegram_QB_Res)errTg).TransType = "QB";
                        else if (TelegramChecker.Instance.IsTcTelegram == true)
                            ((Telegram_QB_Res)errTg).TransType = "TC";
                        ((Telegram_QB_Res)errTg).TransType2 = "01";
                        ((Telegram_QB_Res)errTg).TransType4 = "N";


                        ((Telegram_QB_Res)errTg).Status = "F";
                        ((Telegram_QB_Res)errTg).ResCode = _errCode.ToString();
                        ((Telegram_QB_Res)errTg).Message1 = Util.ToString(_errCode);
                        ((Telegram_QB_Res)errTg).Message2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                        string tempTransType="";
                        string tempTerminalNo = "";
                        string tempMerchant = "";
                        string tempTelegramNo = "";


                        Telegram tempTg = _posTg;

                        if(tempTg is Telegram_NI)
                        {
                            tempTransType = ((Telegram_NI)tempTg).TransType3;
                            tempTerminalNo = ((Telegram_NI)tempTg).TerminalNo;
                            tempMerchant = ((Telegram_NI)tempTg).Merchant;
                            tempTelegramNo = ((Telegram_NI)tempTg).TelegramNo.ToString();
                        }
                        else if (tempTg is Telegram_AP)
                        {
                            tempTransType = ((Telegram_AP)tempTg).TransType3;
                            tempTerminalNo = ((Telegram_AP)tempTg).TerminalNo;
                            tempMerchant = ((Telegram_AP)tempTg).Merchant;
                            tempTelegramNo = ((Telegram_AP)tempTg).TelegramNo.ToString();
                        }
                        else  if (tempTg is Telegram_CP)
                        {
                            // Telegram_CP has no message-type field, so one is derived: TransType
                            // BE counts as 0200 and anything else as 0420. These are then mapped
                            // to 0210 or 0430 below.
                            tempTransType = ((Telegram_CP)tempTg).TransType == "BE" ? "0200" : "0420";
                            tempTerminalNo = ((Telegram_CP)tempTg).TerminalNo;
                            tempMerchant = ((Telegram_CP)tempTg).Merchant;
                            tempTelegramNo = ((Telegram_CP)tempTg).TelegramNo.ToString();
                        }
                        else
                        {
                            return errTg;
                        }

                        if (tempTransType == "0200")
                        {
                            ((Telegram_QB_Res)errTg).TransType3 = "0210";
                        }
                        else if (tempTransType == "0420")
                        {
                            ((Telegram_QB_Res)errTg).TransType3 = "0430";
                        }

                        ((Telegram_QB_Res)errTg).TerminalNo = tempTerminalNo;
                        ((Telegram_QB_Res)errTg).Merchant = tempMerchant;
                        ((Telegram_QB_Res)errTg).TelegramNo = tempTelegramNo;
                    }
                    else if(_branch == TelegramBranch.AP)
                    {
                        // AP errors carry only status F and the code, with no message text.
                        errTg = new Telegram_AP_Res();
                        ((Telegram_AP_Res)errTg).Status = "F";
                        ((Telegram_AP_Res)errTg).ResCode = _errCode.ToString();
                    }
                    else if (_branch == TelegramBranch.CI)
                    {
                        errTg = new Telegram_CI_Res();
                        ((Telegram_CI_Res)errTg).Status = "F";
                        ((Telegram_CI_Res)errTg).Message1 = Util.ToString(_errCode);
                        ((Telegram_CI_Res)errTg).Message2 = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (_branch == TelegramBranch.CP)
                    {
                        // CP errors get an empty response with no status, code or message set.
                        errTg = new Telegram_CP_Res();
                    }
                    else if (_branch == TelegramBranch.CQ)
                    {
                        errTg = new Telegram_CQ_Res();
                        ((Telegram_CQ_Res)errTg).Status = "F";
                        ((Telegram_CQ_Res)errTg).ResCode = Util.ToString(_errCode);
                        ((Telegram_CQ_Res)errTg).Message1 = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (_branch == TelegramBranch.Sub)
                    {
                        // The Sub branch picks its response class from TelegramChecker's
                        // distribution. BQ puts the code in Data1, BN and LT in ResCode, and S2,
                        // S3, S4 and S7 in ErrorCode.
                        if(TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BQ)
                        {
                            errTg = new Telegram_BQ_Res();
                            ((Telegram_BQ_Res)errTg).Data1 = _errCode.ToString();
                        }
                        else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S4)
                        {
                            errTg = new Telegram_S4_Res();
                            ((Telegram_S4_Res)errTg).ErrorCode = _errCode.ToString();
                        }
                        else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S2)
                        {
                            errTg = new Telegram_S2_Res();
                            ((Telegram_S2_Res)errTg).ErrorCode = _errCode.ToString();
                        }
                        else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S3)
                        {
                            errTg = new Telegram_S3_Res();
                            ((Telegram_S3_Res)errTg).ErrorCode = _errCode.ToString();
                        }
                        else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S7)
                        {
                            errTg = new Telegram_S7_Res();
                            ((Telegram_S7_Res)errTg).ErrorCode = _errCode.ToString();
                        }
                        else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BN)
                        {
                            errTg = new Telegram_BN_Res();
                            ((Telegram_BN_Res)errTg).ResCode = _errCode.ToString();
                        }
                        else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_LT)
                        {
                            errTg = new Telegram_LT_Res();
                            ((Telegram_LT_Res)errTg).ResCode = _errCode.ToString();
                        }
                        else
                        {
                            // An unmatched distribution yields an ST response whose ErrorCode is
                            // always 9999, not the code that was passed in.
                            errTg = new Telegram_ST_Res();
                            ((Telegram_ST_Res)errTg).ErrorCode = "9999";
                        }
                    }
                    else
                    {
                        // Reached only when the QB/TC flags are clear and the branch is none of
                        // those handled above. The result is a bare NI response with code, status
                        // F, time and messages, and nothing copied from the request.
                        errTg = new Telegram_NI_Res();
                        ((Telegram_NI_Res)errTg).ResCode = _errCode.ToString();
                        ((Telegram_NI_Res)errTg).Status = "F";
                        ((Telegram_NI_Res)errTg).ApprDateTime = curDate;
                        ((Telegram_NI_Res)errTg).ResCode = _errCode.ToString();
                        ((Telegram_NI_Res)errTg).Message1 = Util.ToString(_errCode);
                        ((Telegram_NI_Res)errTg).Message2 = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                }
            }
            // 웹 혹은 json
            else if (_commType == TelegramCommType.Http || _dataType == TelegramDataType.JsonP)
            {
                // CT 전송
                if (_branch == TelegramBranch.CT)
                {
                    // A stored CT response is converted to its JSON form. RES and MSG are always
                    // overwritten with the error; TELEGRAMFLAG and the two messages are filled
                    // only when blank.
                    if(TransactionViewModel.GetInstance().ResTelegram != null)
                    {
                        errTg = TransactionViewModel.GetInstance().ResTelegram;
                        errTg = ((Telegram_CT_Res)errTg).ConvertResTelegramCTToJson((Telegram_CT_Res)errTg);

                        ((Telegram_Json_CT_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_CT_Res)errTg).MSG = TelegramWelleRexCode.GetStrMessage(_errCode);

                        if (((Telegram_Json_CT_Res)errTg).TELEGRAMFLAG.Trim() == "")
                            ((Telegram_Json_CT_Res)errTg).TELEGRAMFLAG = "KC";

                        if (((Telegram_Json_CT_Res)errTg).MESSAGE1.Trim() == "")
                            ((Telegram_Json_CT_Res)errTg).MESSAGE1 = Util.ToString(_errCode);

                        if (((Telegram_Json_CT_Res)errTg).MESSAGE2.Trim() == "")
                            ((Telegram_Json_CT_Res)errTg).MESSAGE2 = TelegramWelleRexCode.GetStrMessage(_errCode);


                        // Unlike the socket path, V4 overwrites RESERVEDFIELD with 100 spaces even
                        // when it already held data.
                        if (SelmelorConfig.Instance.CatVersion == "V4")
                        {
                            ((Telegram_Json_CT_Res)errTg).RESERVEDFIELD = "".PadLeft(100, ' ');
                        }
                        else if (SelmelorConfig.Instance.CatVersion == "MP")
                        {
                            ((Telegram_Json_CT_Res)errTg).BIZNUM = "".PadLeft(10, ' ');
                        }
                    }
                   


                    // Runs when TransactionViewModel held no response: a fresh JSON CT response is
                    // built, marked KC and filled with the error.
                    if(errTg == null)
                    {
                        errTg = new Telegram_Json_CT_Res();

                        ((Telegram_Json_CT_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_CT_Res)errTg).MSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                        ((Telegram_Json_CT_Res)errTg).TELEGRAMFLAG = "KC";

                        if (((Telegram_Json_CT_Res)errTg).MESSAGE1.Trim() == "")
                            ((Telegram_Json_CT_Res)errTg).MESSAGE1 = Util.ToString(_errCode);

                        if (((Telegram_Json_CT_Res)errTg).MESSAGE2.Trim() == "")
                            ((Telegram_Json_CT_Res)errTg).MESSAGE2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                        if (SelmelorConfig.Instance.CatVersion == "V4")
                        {
                            ((Telegram_Json_CT_Res)errTg).RESERVEDFIELD = "".PadLeft(100, ' ');
                        }
                        else if (SelmelorConfig.Instance.CatVersion == "MP")
                        {
                            ((Telegram_Json_CT_Res)errTg).BIZNUM = "".PadLeft(10, ' ');
                        }
                    }
                }
                // CI 전송
                else if (_branch == TelegramBranch.CI)
                {
                    errTg = new Telegram_Json_CI_Res();

                    ((Telegram_Json_CI_Res)errTg).RES = _errCode.ToString();
                    ((Telegram_Json_CI_Res)errTg).MSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    ((Telegram_Json_CI_Res)errTg).STATUS = "F";
                    ((Telegram_Json_CI_Res)errTg).MESSAGE1 = Util.ToString(_errCode);
                    ((Telegram_Json_CI_Res)errTg).MESSAGE2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                }
                // QB 응답전문 세팅 (qb, tc)
                else if (TelegramChecker.Instance.IsQBTelegram == true || TelegramChecker.Instance.IsTcTelegram == true)
                {
                    // QB/TC is checked after CT and CI but before the other branches, so a set
                    // flag overrides CP, AP, CQ and Sub here. Status is X rather than F. For codes
                    // that IsKSCATCode rejects, only ERRCODE is set, and it holds the message
                    // text, not the number.
                    errTg = new Telegram_Json_QB_Res();

                    if (TelegramChecker.Instance.IsQBTelegram == true)
                        ((Telegram_Json_QB_Res)errTg).TRADEFLAG = "QB";
                    else if (TelegramChecker.Instance.IsTcTelegram == true)
                        ((Telegram_Json_QB_Res)errTg).TRADEFLAG = "TC";

                    // selmelor 코드 일때
                    if (TelegramWelleRexCode.IsKSCATCode(_errCode))
                    {
                        ((Telegram_Json_QB_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_QB_Res)errTg).MSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else // 단말기 응답 후 에러
                    {
                        ((Telegram_Json_QB_Res)errTg).ERRCODE = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }

                    ((Telegram_Json_QB_Res)errTg).CLASSFLAG = "01";
                    ((Telegram_Json_QB_Res)errTg).TRADETYPE = "N";
                    ((Telegram_Json_QB_Res)errTg).STATUS = "X";
                    ((Telegram_Json_QB_Res)errTg).TRADETIME = curDate;
                    ((Telegram_Json_QB_Res)errTg).MESSAGE1 = Util.ToString(_errCode);
                    ((Telegram_Json_QB_Res)errTg).MESSAGE2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                    // TELEGRAMNO is later left-padded with zeros to 12 digits, so 345 becomes
                    // 000000000345. RESPCODE is four spaces.
                    string tempTransType = "";
                    string tempTerminalNo = "";
                    string tempMerchant = "";
                    string tempTelegramNo = "";

                    Telegram tempTg = _posTg;

                    if (tempTg is Telegram_NI)
                    {
                        string transType = ((Telegram_NI)tempTg).TransType2;
                        string transType4 = ((Telegram_NI)tempTg).TransType4;

                        tempTerminalNo = ((Telegram_NI)tempTg).TerminalNo;
                        tempMerchant = ((Telegram_NI)tempTg).Merchant;
                        tempTelegramNo = ((Telegram_NI)tempTg).TelegramNo.ToString();

                        // If the request's TransType3 is neither 0200 nor 0420, tempTransType
                        // stays empty and TELEGRAMFLAG is sent empty.
                        if (((Telegram_NI)tempTg).TransType3 == "0200")
                        {
                            tempTransType = "0210";
                        }
                        else if (((Telegram_NI)tempTg).TransType3 == "0420")
                        {
                            tempTransType = "0430";
                        }
                    }
                    else if (tempTg is Telegram_AP)
                    {
                        string transType = ((Telegram_AP)tempTg).TransType2;
                        string transType4 = ((Telegram_AP)tempTg).TransType4;

                        tempTerminalNo = ((Telegram_AP)tempTg).TerminalNo;
                        tempMerchant = ((Telegram_AP)tempTg).Merchant;
                        tempTelegramNo = ((Telegram_AP)tempTg).TelegramNo.ToString();

                        if (((Telegram_AP)tempTg).TransType3 == "0200")
                        {
                            tempTransType = "0210";
                        }
                        else if (((Telegram_AP)tempTg).TransType3 == "0420")
                        {
                            tempTransType = "0430";
                        }
                    }
                    else if (tempTg is Telegram_CP)
                    {
                        tempTerminalNo = ((Telegram_CP)tempTg).TerminalNo;
                        tempMerchant = ((Telegram_CP)tempTg).Merchant;
                        tempTelegramNo = ((Telegram_CP)tempTg).TelegramNo.ToString();

                        // CP maps straight to a response type: BE gives 0210 and anything else
                        // gives 0430.
                        if (((Telegram_CP)tempTg).TransType == "BE")
                        {
                            tempTransType = "0210";
                        }
                        else
                        {
                            tempTransType = "0430";
                        }

                    }
                    else
                    {
                        // For an unrecognised or null request, the response is returned without
                        // TELEGRAMFLAG, identifiers or RESPCODE.
                        return errTg;
                    }

                    ((Telegram_Json_QB_Res)errTg).TELEGRAMFLAG = tempTransType;
                    ((Telegram_Json_QB_Res)errTg).TERMID = tempTerminalNo;
                    ((Telegram_Json_QB_Res)errTg).COMPANYINFO = tempMerchant;
                    ((Telegram_Json_QB_Res)errTg).TELEGRAMNO = tempTelegramNo.PadLeft(12, '0');
                    ((Telegram_Json_QB_Res)errTg).RESPCODE = "    ";
                }
                // CP 전송
                else if (_branch == TelegramBranch.CP)
                {
                    // CP errors get an empty JSON response with no code or status.
                    errTg = new Telegram_Json_CP_Res();
                }
                // APP 전송
                else if (_branch == TelegramBranch.AP)
                {
                    errTg = new Telegram_Json_AP_Res();
                    ((Telegram_Json_AP_Res)errTg).STATUS = "F";
                    ((Telegram_Json_AP_Res)errTg).RESPCODE = _errCode.ToString();
                }
                else if (_branch == TelegramBranch.CQ)
                {
                    errTg = new Telegram_Json_CQ_Res();

                    ((Telegram_Json_CQ_Res)errTg).RES = _errCode.ToString();
                    ((Telegram_Json_CQ_Res)errTg).MSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    ((Telegram_Json_CQ_Res)errTg).STATUS = "F";
                    ((Telegram_Json_CQ_Res)errTg).RESPCODE = _errCode.ToString();
                    ((Telegram_Json_CQ_Res)errTg).MESSAGE1 = TelegramWelleRexCode.GetStrMessage(_errCode);

                    // TELEGRAMFLAG copies the request's TransType unchanged, or 0200 when it is
                    // null. Unlike other branches, it is not mapped to a response type.
                    if (_posTg is Telegram_CQ)
                    {
                        Telegram_CQ posTg = (Telegram_CQ)_posTg;

                        ((Telegram_Json_CQ_Res)errTg).TRADEFLAG = "CQ";
                        ((Telegram_Json_CQ_Res)errTg).TELEGRAMFLAG = posTg.TransType == null ? "0200" : posTg.TransType;
                    }
                }
                else if (_branch == TelegramBranch.Sub)
                {
                    // BQ writes the code to both RES and RESPCODE and returns at once.
                    if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BQ)
                    {
                        errTg = new Telegram_Json_BQ_Res();

                        ((Telegram_Json_BQ_Res)errTg).RES = ((Telegram_Json_BQ_Res)errTg).RESPCODE = _errCode.ToString();
                        ((Telegram_Json_BQ_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);

                        return errTg;
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S2)
                    {
                        errTg = new Telegram_Json_S2_Res();

                        ((Telegram_Json_S2_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_S2_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S3)
                    {
                        errTg = new Telegram_Json_S3_Res();

                        ((Telegram_Json_S3_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_S3_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S4)
                    {
                        errTg = new Telegram_Json_S4_Res();

                        ((Telegram_Json_S4_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_S4_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S7)
                    {
                        errTg = new Telegram_Json_S7_Res();

                        ((Telegram_Json_S7_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_S7_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S8)
                    {
                        // S8 is handled only in this JSON family; the socket Sub branch has no S8
                        // case.
                        errTg = new Telegram_Json_S8_Res();

                        ((Telegram_Json_S8_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_S8_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_LT)
                    {
                        errTg = new Telegram_Json_LT_Res();

                        ((Telegram_Json_LT_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_LT_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BN)
                    {
                        errTg = new Telegram_Json_BN_Res();

                        ((Telegram_Json_BN_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_BN_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else if (TelegramChecker.Instance.IsTransactionStop)
                    {
                        // A transaction stop is checked only after every distribution case has
                        // failed to match.
                        errTg = new Telegram_Json_ST_Res();

                        ((Telegram_Json_ST_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_ST_Res)errTg).RESPMSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else
                    {
                        // The fallback is a fixed-layout ST response, not a JSON one, and it
                        // carries the actual code, whereas the socket family writes 9999.
                        errTg = new Telegram_ST_Res();
                        ((Telegram_ST_Res)errTg).ErrorCode = _errCode.ToString();
                    }
                }
                else
                {
                    // Default JSON response. Like the socket NI path, it copies the request's
                    // identifiers and maps the message type.
                    errTg = new Telegram_Json_Res();

                    // The cast comes before the null check. A null _posTg casts to null and
                    // returns at the check below, but a non-null request of any other type throws
                    // here.
                    Telegram_NI nmtgtemp = (Telegram_NI)_posTg;

                    if (TelegramWelleRexCode.IsKSCATCode(_errCode))
                    {
                        ((Telegram_Json_Res)errTg).RES = _errCode.ToString();
                        ((Telegram_Json_Res)errTg).MSG = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }
                    else
                    {
                        ((Telegram_Json_Res)errTg).ERRCODE = TelegramWelleRexCode.GetStrMessage(_errCode);
                    }

                    // Without a request, only RES and MSG, or ERRCODE, are set.
                    if (_posTg == null)
                    {
                        return errTg;
                    }

                    ((Telegram_Json_Res)errTg).TRADEFLAG = nmtgtemp.TransType;
                    ((Telegram_Json_Res)errTg).CLASSFLAG = nmtgtemp.TransType2;


                    if (nmtgtemp.TransType3 == "0200")
                    {
                        ((Telegram_Json_Res)errTg).TELEGRAMFLAG = "0210";
                    }
                    else if (nmtgtemp.TransType3 == "0420")
                    {
                        ((Telegram_Json_Res)errTg).TELEGRAMFLAG = "0430";
                    }

                    ((Telegram_Json_Res)errTg).TRADETYPE = nmtgtemp.TransType4;
                    ((Telegram_Json_Res)errTg).TERMID = nmtgtemp.TerminalNo;
                    ((Telegram_Json_Res)errTg).COMPANYINFO = nmtgtemp.Merchant;
                    ((Telegram_Json_Res)errTg).TELEGRAMNO = nmtgtemp.TelegramNo.ToString().PadLeft(12, '0');
                    ((Telegram_Json_Res)errTg).RESPCODE = "    ".ToString();
                    ((Telegram_Json_Res)errTg).STATUS = "X";
                    ((Telegram_Json_Res)errTg).TRADETIME = curDate;
                    ((Telegram_Json_Res)errTg).MESSAGE1 = Util.ToString(_errCode);
                    ((Telegram_Json_Res)errTg).MESSAGE2 = TelegramWelleRexCode.GetStrMessage(_errCode);

                    // For error 1005, MESSAGE2 and MSG both get the fixed text, even when
                    // IsKSCATCode had left MSG unset.
                    if (_errCode == 1005)
                    {
                        ((Telegram_Json_Res)errTg).MESSAGE2 = ((Telegram_Json_Res)errTg).MSG = "현금IC 결제 필요";
                    }
                }
            }

            // Returns null when neither channel case matched.
            return errTg;
        }
    }
}
