/*
 * Sends card-approval request telegrams through an IApprovalBase backend and wraps each outcome in
 * an ApprovalResult. The synchronous Approval checks the request and creates the response telegram
 * before sending anything. It then picks the target from SelmelorConfig.VanFlag and VanCount: the
 * given server normally, a DNS-resolved emergency host after a connect failure, and the configured
 * VanIP again once VanCount reaches 10. The config is saved through IniFile at the end of every
 * call. GetNorverixCodeFromDll turns backend codes into messages and renumbers them. SetPosSerial
 * downloads a POS serial once, keeps it encrypted in application settings and writes it into NI
 * telegrams, while ApprovalNew is an async path over GetDataNew and SocketResult with no failover.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace WelleRex
{
    public class ApprovalHelper
    {
        /// <summary>
        /// Backend that does the actual transmission and builds response telegrams; the constructor
        /// assigns it only for VAN types other than GIFT and TMONEY, so for those two it stays
        /// null.
        /// </summary>
        private IApprovalBase _approvalBase;

        /// <summary>
        /// Defaults used by the shorter Approval and ApprovalNew overloads, set through the
        /// properties at the end of the class; the timeout values are passed to the backend
        /// unchanged.
        /// </summary>
        private string _servIP = "";
        private int    _servPort;
        private int    _tgOption;
        private int    _cTimeout = 1;
        private int    _rTimeout = 15000;

        /// <summary>
        /// Used only to persist SelmelorConfig at the end of each synchronous Approval call.
        /// </summary>
        IniFile Ini = new IniFile(AppDefine.IniFilePath);

        public ApprovalHelper( VANType vanType )
        {
            if (vanType != VANType.GIFT && vanType != VANType.TMONEY)
            {
                _approvalBase = new NorveRixApprovalBase();
            }
        }

        /// <summary>
        /// Runs three checks in order and stops at the first failure, writing its message into
        /// errMsg: a null telegram, a Type that is neither the expected one nor Both, then the
        /// backend's own format check.
        /// </summary>
        private bool CheckTelegram( ITelegram tgr, TelegramType tgrType, IApprovalBase approvalBase, ref string errMsg )
        {
            if( tgr == null )
            { errMsg = "[Credit] Telegram is null"; return false; }

            if( tgr.Type != TelegramType.Both && tgr.Type != tgrType )
            { errMsg = "[Credit] Incorrect Type"; return false; }

            if( !approvalBase.CheckTelegramFormat( tgr ) )
            { errMsg = "[Credit] Incorrect Format"; return false; }

            return true;
        }

        //POS일련번호 적용
        public Telegram_NI SetPosSerial( string servIP, int servPort, Telegram_NI tgr )
        {
            // Returns tgr unchanged when there is no terminal number or no serial can be obtained;
            // otherwise rewrites UniqueNo and VanFiller on the same object and returns it.
            string sPosSerial = "";
            string sMac = "";

            //밴사 지정값에 대한 확인 
            if (tgr.TerminalNo == null || tgr.TerminalNo == "")
            {
                // Without a terminal number, no download request can be built, so the telegram
                // passes through untouched.
                return tgr;
            }

            // The serial is stored encrypted with AppDefine.PosSerialEncKey; an empty setting
            // leaves sPosSerial empty and triggers the download below.
            string strEncPosSerial = Properties.Settings.Default.POS_ID;
            if (strEncPosSerial != "")
            {
                Util.DecryptString(strEncPosSerial, AppDefine.PosSerialEncKey, out sPosSerial);
            }


            if (sPosSerial == "")
            {
                #region POS Serial 다운로드 요청
                // The download uses a separate helper on the NORVERIX backend aimed at
                // servIP/servPort, so this instance's own server settings are not touched.
                Telegram_OW owT = new Telegram_OW();

                owT.TerminalNo = tgr.TerminalNo;
                // Dashes are stripped from the business number, so "123-45-67890" is sent as
                // "1234567890".
                owT.BizNo = SelmelorConfig.Instance.CreditBiznum.Trim().Replace("-", "");
                owT.Software = tgr.Software;
                owT.Reader = tgr.Reader;
                ApprovalHelper myHelper = new ApprovalHelper(VANType.NORVERIX);
                myHelper.ServerIP = servIP;
                myHelper.ServerPort = servPort;

                UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, string.Format("POS 일련번호 다운로드 요청"));
        
                ApprovalResult appResult = myHelper.Approval(owT);

                if (appResult.Type == ApprovalResultType.Success)
                {
                    Telegram_OW_Res covR = (Telegram_OW_Res)appResult.Response;

                    // Only Status "O" is treated as success; the serial is saved encrypted so
                    // later calls find it in settings and skip the download.
                    if (covR.Status == "O")
                    {
                        //성공
                        string enc_posserialno = Util.EncryptString(covR.PosSerialNo, AppDefine.PosSerialEncKey);

                        UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "다운로드 성공: EndPosSerial: " + enc_posserialno);


                        Properties.Settings.Default.POS_ID = enc_posserialno;
                        Properties.Settings.Default.Save();

                        sPosSerial = covR.PosSerialNo;
                    }
                }
                #endregion
            }

            // A failed or rejected download leaves the serial empty, and the telegram goes out
            // without the serial fields.
            if (sPosSerial == "")
            {
                return tgr;
            }
            else
            {
                #region POS Serial 적용
                if (tgr.UniqueNo == null)
                    tgr.UniqueNo = "";

                // UniqueNo becomes exactly 12 characters, so "AB12" turns into "AB12" plus eight
                // spaces and a longer value keeps only its first 12; "DSCAN" is appended after
                // that, giving 17 characters.
                string uniqNo = tgr.UniqueNo.PadRight(12, ' ');
                if (uniqNo.Length > 11)
                {
                    uniqNo = uniqNo.Substring(0, 12);
                }
                else
                {
                    uniqNo = "            ";
                }

                tgr.UniqueNo = uniqNo + "DSCAN";

                sMac = Util.GetMacAddress();
                // A blank MAC is replaced by an all-zero MAC text so the filler keeps a fixed
                // layout.
                if (sMac.Trim() == "")
                    sMac = "00:00:00:00:00:00";

                // Serial padded to 15 characters, then the MAC text, e.g. "P123" becomes "P123",
                // eleven spaces and "00:00:00:00:00:00".
                tgr.VanFiller =
                    sPosSerial.PadRight(15, ' ') +
                    sMac;
                #endregion
                return tgr;
            }
        }
    
        //비상IP 불러오기
        private string GetEmergencyIP()
        {
            // Resolves SelmelorConfig.VanEmergencyHost through DNS and returns the first address
            // as text; any exception, including an empty address list, is logged and yields "",
            // which both callers replace with a fixed fallback address.
            string sIp = "";

            UtilApp.selmelorLog(LogTag.ERROR1, "|||||||| 비상서버 전환 ||||||||");

            
            #region 비상서버 IP 확인

            string domain = SelmelorConfig.Instance.VanEmergencyHost;


            try
            {
                IPHostEntry entry = Dns.GetHostEntry(domain);

                foreach (IPAddress ip in entry.AddressList)
                {
                }

                sIp = entry.AddressList[0].ToString();

                UtilApp.selmelorLog(LogTag.ERROR1, "비상서버 IP:   " + sIp);
                
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "비상서버 IP 확인중 오류 발생 / " + ex.Message);
            }

            #endregion

            return sIp;
        }


        private string GetNorverixCodeFromDll(ref int code)
        {
            // Maps a backend result to a Korean message and renumbers it in place: -1..-8 become
            // 3101..3108 (-3, the connect failure, becomes 3103), -100 becomes 3200, the other
            // -101..-109 become 3002, 0 keeps an empty message, and any other code keeps its value
            // with the "undefined error" message.
            string msg = "";
            switch (code)
            {
                case 0: msg = ""; break;
                case -1: msg = "인자값 오류"; code = 3101; break;
                case -2: msg = "암호화 오류"; code = 3102; break;
                case -3: msg = "연결 실패"; code = 3103; break;
                case -4: msg = "전송 실패"; code = 3104; break;
                case -5: msg = "수신 실패"; code = 3105; break;
                case -6: msg = "복호화 오류"; code = 3106; break;
                case -7: msg = "ACK 전송 실패"; code = 3107; break;
                case -8: msg = "EOT 수신실패"; code = 3108; break;

                case -100: msg = "망 취소 성공"; code = 3200; break;

                case -101:
                case -102:
                case -103:
                case -104:
                case -107:
                case -108:
                case -109:
                    msg = "망취소 실패"; code = 3002; break;
                case -105:
                case -106:
                    msg = "망취소 결과 알 수 없음"; code = 3002; break;
                default: msg = "정의되지 않은 오류"; break;
            }
            return msg;
        }

        public ApprovalResult Approval( ITelegram tgr )
        {
            // Uses the server, timeouts and telegram option stored in this instance.
            return Approval(
                _servIP,
                _servPort,
                tgr,
                _cTimeout,
                _rTimeout,
                _tgOption);
        }

        public ApprovalResult Approval( string servIP, int servPort, ITelegram tgr )
        {
            // Only the server is supplied; timeouts and telegram option come from this instance.
            return Approval(
                servIP,
                servPort,
                tgr,
                _cTimeout,
                _rTimeout,
                _tgOption);
        }

        public ApprovalResult Approval( string servIP, int servPort, ITelegram tgr, int cTimeout, int rTimeout, int tgOption )
        {
            string errMsg = "";
            // Validation failures return Error_Telegram with code -1 and no response telegram,
            // before any network activity or config change.
            if( !CheckTelegram( tgr, TelegramType.Request, _approvalBase, ref errMsg ) )
            { return new ApprovalResult( ApprovalResultType.Error_Telegram, -1, tgr, null, errMsg ); }

            byte[] req_data = tgr.GetData();
            if (req_data == null || req_data.Length == 0)
            { return new ApprovalResult(ApprovalResultType.Error_Telegram, -1, tgr, null, "[Credit] Telegram Error"); }
            // The response telegram is created up front and filled only on success; on failure it
            // is returned with whatever data it was created with.
            ITelegram resTgs = _approvalBase.CreateResponseTelegram( tgr );                   
            if( resTgs == null || ( resTgs.Type != TelegramType.Response && resTgs.Type != TelegramType.Both ) )
            { return new ApprovalResult(ApprovalResultType.Error_Telegram, -1, tgr, null, "[Credit] Response Telegram Error"); }

            // The backend takes the server address as bytes in the Telegram.KsEnc encoding.
            byte[] servIPData = Telegram.KsEnc.GetBytes( servIP );
            ApprovalResultType rstType = ApprovalResultType.Error;
            int rstCode = -1;
            // Buffer sized by the backend and filled by it through ref.
            byte[] res_data = new byte[_approvalBase.MaxBufferSize];            
            errMsg = "";   

            // VanFlag "0" means normal mode; any other value means emergency mode, set after a
            // connect failure below.
            if (SelmelorConfig.Instance.VanFlag == "0")
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "정상 승인 로직 진행 중.. ");

                //서버(신용)승인
                AppDefine.TempIpInfo = Telegram.KsEnc.GetString(servIPData);
                AppDefine.TempPortInfo = servPort.ToString();

                //서버 전송시작
                UtilApp.selmelorLog(LogTag.APPROVAL_SEND, Util.ByteArrayToHexStringLog(req_data));

                // TempIpInfo and TempPortInfo record the address actually used for each attempt.
                _approvalBase.Approval(servIPData, servPort, req_data, cTimeout, rTimeout, tgOption, ref rstType, ref rstCode, ref res_data, ref errMsg);

                if (rstType == ApprovalResultType.Success)
                {
                    resTgs.SetData(res_data);
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("승인오류 발생 rstCode ::: {0} ", rstCode));

                    // Failover tests the raw backend code, before GetNorverixCodeFromDll renumbers
                    // it; only -3 leads to one retry on the emergency host with the same port and
                    // request bytes.
                    if (rstCode == -3)
                    {
                        string sAddr = GetEmergencyIP();

                        if (sAddr == "")
                            sAddr = "203.0.113.20";


                        servIPData = Telegram.KsEnc.GetBytes(sAddr);

                        //서버(신용)승인
                        AppDefine.TempIpInfo = Telegram.KsEnc.GetString(servIPData);
                        AppDefine.TempPortInfo = servPort.ToString();

                        //서버 전송시작
                        UtilApp.selmelorLog(LogTag.APPROVAL_SEND, Util.ByteArrayToHexStringLog(req_data));

                        _approvalBase.Approval(servIPData, servPort, req_data, cTimeout, rTimeout, tgOption, ref rstType, ref rstCode, ref res_data, ref errMsg);

                        if (rstType == ApprovalResultType.Success)
                        {
                            resTgs.SetData(res_data);
                        }

                        // Emergency mode is switched on and the count raised even when the retry
                        // also fails, so the next calls go straight to the emergency branch.
                        SelmelorConfig.Instance.VanFlag = "1";       //비상서버 접속 플래그

                        // VanCount must hold integer text, or int.Parse throws.
                        int n = int.Parse(SelmelorConfig.Instance.VanCount);
                        n++;                       
                        SelmelorConfig.Instance.VanCount = n.ToString();  //비상서버 거래 건수
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("정상 승인 실패 rstCode ::: {0} ", rstCode));
                    }
                }
            }
            else
            {
                int n = int.Parse(SelmelorConfig.Instance.VanCount);

                UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("비상서버 거래 카운트:: {0} ", n));

                // Starting from a failover that leaves VanCount at 1, calls with counts 1 through
                // 9 use the emergency host and raise it to 10; the next call takes the else
                // branch.
                if (n < 10)
                {
                    string sAddr = GetEmergencyIP();

                    if (sAddr == "")
                        sAddr = "203.0.113.20";
                    

                    servIPData = Telegram.KsEnc.GetBytes(sAddr);

                    //서버(신용)승인
                    AppDefine.TempIpInfo = Telegram.KsEnc.GetString(servIPData);
                    AppDefine.TempPortInfo = servPort.ToString();

                    //서버 전송시작
                    UtilApp.selmelorLog(LogTag.APPROVAL_SEND, Util.ByteArrayToHexStringLog(req_data));

                    _approvalBase.Approval(servIPData, servPort, req_data, cTimeout, rTimeout, tgOption, ref rstType, ref rstCode, ref res_data, ref errMsg);

                    if (rstType == ApprovalResultType.Success)
                    {
                        resTgs.SetData(res_data);
                    }

                    n++;

                    SelmelorConfig.Instance.VanCount = n.ToString();
                }
                else
                {
                    //거래종료
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "비상서버 거래종료 :: 일반서버 전환 ");

                    // The return trip goes to the configured VanIP rather than the servIP
                    // argument, keeping servPort, and resets flag and count whatever the outcome.
                    servIPData = Telegram.KsEnc.GetBytes(SelmelorConfig.Instance.VanIP);

                    //서버(신용)승인
                    AppDefine.TempIpInfo = Telegram.KsEnc.GetString(servIPData);
                    AppDefine.TempPortInfo = servPort.ToString();

                    //서버 전송시작
                    UtilApp.selmelorLog(LogTag.APPROVAL_SEND, Util.ByteArrayToHexStringLog(req_data));

                    _approvalBase.Approval(servIPData, servPort, req_data, cTimeout, rTimeout, tgOption, ref rstType, ref rstCode, ref res_data, ref errMsg);

                    if (rstType == ApprovalResultType.Success)
                    {
                        resTgs.SetData(res_data);
                    }

                    SelmelorConfig.Instance.VanCount = "0";
                    SelmelorConfig.Instance.VanFlag = "0";  
                }
            }
            // The flag and count changed above are written back through the INI helper after every
            // call.
            Ini.SelmelorConfigSave();

            UtilApp.selmelorLog(LogTag.APPROVAL_RECEIVE, Util.ByteArrayToHexStringLog(resTgs.GetData()));

            // From here rstCode holds the renumbered value, so callers see 3103 rather than -3.
            errMsg = GetNorverixCodeFromDll(ref rstCode);

            #region 요청 데이터 덮어쓰기

            // Overwrites the request buffer in place three times, alternating fill characters '0',
            // '1', '0', after it has been sent and logged; Buffer.BlockCopy copies req_data.Length
            // bytes from the char array's memory.
            for (int i = 0; i < 3; i++ )
            {
                string s = new string((i % 2 == 0) ? '0' : '1', req_data.Length);

                Buffer.BlockCopy(s.ToCharArray(), 0, req_data, 0, req_data.Length);
            }
            #endregion



            // The result carries the original request telegram together with the response
            // telegram.
            return new ApprovalResult(rstType, rstCode, tgr, resTgs, errMsg);
        }

        public Task<ApprovalResult> ApprovalNew( ITelegram tgr )
        {
            // Uses this instance's server and timeouts; no telegram option is passed on this path.
            return ApprovalNew( _servIP, _servPort, tgr );
        }

        public async Task<ApprovalResult> ApprovalNew( string servIP, int servPort, ITelegram tgr )
        {
            ApprovalResult taskRst = await ApprovalNew(
                servIP,
                servPort,
                tgr,
                _cTimeout,
                _rTimeout );

            return taskRst;
        }

        public async Task<ApprovalResult> ApprovalNew( string servIP, int servPort, ITelegram tgr, int cTimeout, int rTimeout )
        {
            string errMsg = "";
            // Sends the GetDataNew bytes but logs the GetData bytes; there is no CheckTelegram
            // step here.
            byte[] req_data = tgr.GetDataNew();

            UtilApp.selmelorLog(LogTag.APPROVAL_SEND, Util.ByteArrayToHexStringLog(tgr.GetData()));

            if (req_data == null || req_data.Length == 0)
            { return new ApprovalResult(ApprovalResultType.Error_Telegram, -1, tgr, null, "[Credit] Telegram Error"); }
            ITelegram resTgs;
            // CRYPTO telegrams get their response telegram from the backend; every other format
            // gets a Telegram_NEW_Res.
            if(tgr.Format == TelegramSort.CRYPTO){
                resTgs = _approvalBase.CreateResponseTelegram( tgr );
            }else{
                resTgs = new Telegram_NEW_Res ();
            }                   
            if( resTgs == null || ( resTgs.Type != TelegramType.Response && resTgs.Type != TelegramType.Both ) )
            { return new ApprovalResult(ApprovalResultType.Error_Telegram, -1, tgr, null, "[Credit] Response Telegram Error"); }
            
            Telegram.KsEnc.GetBytes( servIP );
            ApprovalResultType rstType = ApprovalResultType.Error;
            int rstCode = -1;
            byte[] res_data = new byte[_approvalBase.MaxBufferSize] ;
            
            errMsg = "";

            SocketResult ret_result;

            // The port given to the backend depends only on the format, 0 for CRYPTO and 9552
            // otherwise.
            if (tgr.Format == TelegramSort.CRYPTO)
            {
                ret_result = await _approvalBase.ApprovalNew(servIP, 0, req_data, cTimeout, rTimeout);
            }
            else
            {
                ret_result = await _approvalBase.ApprovalNew(servIP, 9552, req_data, cTimeout, rTimeout);
            }

            UtilApp.selmelorLog(LogTag.APPROVAL_RECEIVE, Util.ByteArrayToHexStringLog(ret_result.ResponseData));
            // ErrorCode 0 marks success and fills the response through SetDataNew; any other code
            // leaves the result type at Error.
            if( ret_result.ErrorCode == 0 )
            { 
                rstType     = ApprovalResultType.Success;
                
                resTgs.SetDataNew( ret_result.ResponseData );
            }


            rstCode     = ret_result.ErrorCode;
            errMsg      = GetNorverixCodeFromDll( ref rstCode );

            // The request bytes are cleared after the call whatever its outcome.
            if (req_data != null)
            {
                Array.Clear(req_data, 0, req_data.Length);
            }

            if (res_data != null)
            {
                Array.Clear(res_data, 0, res_data.Length);
            }

            return new ApprovalResult( rstType, rstCode, tgr, resTgs, errMsg );
        }   

        public async Task<ApprovalResult> ApprovalHttp( string reqUrl, string requestBody )
        {
            string errMsg = "";

            ApprovalResultType rstType = ApprovalResultType.Error;
            int rstCode = -1;
            
            await _approvalBase.ApprovalHTTP( reqUrl, requestBody );
            
            return new ApprovalResult( rstType, rstCode, null, null, errMsg ); 
        }

        #region Properties
        /// <summary>
        /// Plain setters with no validation; new values apply to the next call of the shorter
        /// overloads.
        /// </summary>
        public string ServerIP
        {
            set { _servIP = value; }
            get { return _servIP; }
        }
        public int ServerPort
        {
            set { _servPort = value; }
            get { return _servPort; }
        }
        public int TelegramOption
        {
            set { _tgOption = value; }
            get { return _tgOption; }
        }
        public int ConnectTimeout
        {
            set { _cTimeout = value; }
            get { return _cTimeout; }
        }
        public int ReadTimeout
        {
            set { _rTimeout = value; }
            get { return _rTimeout; }
        }
        #endregion
    }
}
