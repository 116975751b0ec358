/*
 * Sends payment approval requests and decides which telegram formats this approval path accepts.
 * Approval reads fixed positions of the request bytes to choose a service type. It then hands the
 * request and the caller's response buffer to the native Request function and turns the return
 * code into a result type. ApprovalNew does the exchange through an async socket client instead.
 * CheckTelegramFormat and CreateResponseTelegram work from the telegram's Format: the first says
 * whether it is accepted, the second builds the object that receives the reply.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Windows;

namespace WelleRex
{
    /// <summary>
    /// 승인 기본 객체
    /// </summary>
    class NorveRixApprovalBase : IApprovalBase
    {
        /// <summary>
        /// Native call that performs the whole exchange. Approval passes its resData array here
        /// unchanged as responseTelegram, so the caller of Approval supplies that buffer.
        /// </summary>
        [DllImport("ksnetcomm.dll", EntryPoint = "Request")]
        extern static int Request(byte[] responseTelegram, byte[] ip, int port, int telegramType, byte[] requestTelegram, int reqLen, int rTimeout, int cOption);

        /// <summary>
        /// 승인 처리
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">Port</param>
        /// <param name="reqData">전문</param>
        /// <param name="resData">응답 전문</param>
        public void Approval(byte[] ip, int port, byte[] reqData, int cTimeout, int rTimeout, int tgOption, ref ApprovalResultType rstType, ref int rstCode, ref byte[] resData, ref string errMsg)
        {
            // Precondition: reqData must be non-null and hold at least 7 bytes, because the two
            // characters at offset 5 are decoded before any length check.
            var formatSort = Telegram.KsEnc.GetString(reqData, 5, 2).Trim();
            int serviceType = 0;
            // Any of these five codes selects service type 5, e.g. a request whose bytes 5–6 read
            // "IC". Otherwise the default 0 stays unless the STX check below matches.
            if (formatSort == "MS" || formatSort == "IC" || formatSort == "HK" || formatSort == "PC" || formatSort == "OW")
            {
                serviceType = 5;
            }
            else if (reqData != null && reqData.Length >= 10
                && reqData[0] == Telegram.STX)
            {
                // The four characters at offset 6 are compared only when the request starts with
                // Telegram.STX and has at least 10 bytes. "MSAU" or "MSIK" gives service type 6,
                // and anything else leaves 0.
                string teleStx = Telegram.KsEnc.GetString(reqData, 6, 4);
                if (teleStx == "MSAU" || teleStx == "MSIK")
                    serviceType = 6;
            }

            UtilApp.selmelorLog(LogTag.PROCESS, "Requst 호출 && 서버 대기 시간 : " +
                rTimeout.ToString());
            // The read timeout and tgOption go to the native call together with the chosen service
            // type. Its return value lands in rstCode whatever its sign.
            rstCode = Request(resData, ip, port, serviceType, reqData, reqData.Length, rTimeout, tgOption);

            UtilApp.selmelorLog(LogTag.PROCESS, "Requst 응답 && 서버 대기 시간 : " +
                rTimeout.ToString());

            // Success is decided by sign alone: any positive rstCode counts as success, and zero
            // or negative counts as an error.
            if (rstCode > 0)
            {
                rstType = ApprovalResultType.Success;
                UtilApp.selmelorLog(LogTag.PROCESS, "Requst 응답 성공 && rstCode : " + rstCode.ToString());
            }
            else
            {
                rstType = ApprovalResultType.Error;
                // On failure the entire response buffer, trailing bytes included, is decoded as
                // the error text.
                errMsg = Telegram.KsEnc.GetString(resData);
                UtilApp.selmelorLog(LogTag.PROCESS, "Requst 응답 실패 && rstType : " + rstType.ToString() +
                    "\r\nerrMsg : " + errMsg);
            }
        }
        
        /// <summary>
        /// The client in the using block is disposed once the awaited Approval call completes or
        /// throws, and its SocketResult is returned.
        /// </summary>
        public async Task<SocketResult> ApprovalNew(string ip, int port, byte[] reqData, int cTimeout, int rTimeout)
        {
            KsSockClientAsync48 asyncClient = new KsSockClientAsync48();
            SocketResult result = null;

            using (KsSockClientAsync48 client = new KsSockClientAsync48())
            {
                result = await client.Approval(ip, port, reqData);
            }

            return result;
        }
        /// <summary>
        /// Returns true only for the sorts listed and false for any other Format. TERM, ZP and BQ
        /// pass here, although CreateResponseTelegram has no case for them.
        /// </summary>
        public bool CheckTelegramFormat(ITelegram tgr)
        {
            bool isSafePass = false;
            switch (tgr.Format)
            {
                case TelegramSort.NI://인증
                case TelegramSort.NI_Res:
                case TelegramSort.NEW_Res:
                case TelegramSort.TERM://인증 및 승인
                case TelegramSort.TERM_Res:
                case TelegramSort.ZP://승인
                case TelegramSort.ZP_Res:
                case TelegramSort.Wechat://승인
                case TelegramSort.Wechat_Res:
                case TelegramSort.BQ://승인(해쉬태그)
                case TelegramSort.BQ_Res:
                case TelegramSort.OW://인증은행
                case TelegramSort.OW_Res:
                case TelegramSort.CI://현금IC조회
                case TelegramSort.CI_Res:
                case TelegramSort.AP://현금IC승인
                case TelegramSort.AP_Res:
                case TelegramSort.CRYPTO://은련전문
                case TelegramSort.CRYPTO_Res:
                case TelegramSort.KeyDown://온라인 키 전문
                case TelegramSort.KeyDown_Res:
                case TelegramSort.KeyIPEK://온라인 키 전문
                case TelegramSort.KeyIPEK_Res:
                    isSafePass = true;
                    break;
                default:
                    break;
            }
            return isSafePass;
        }
        /// <summary>
        /// Maps a request Format to a new response object, e.g. Wechat gives Telegram_CP_Res and
        /// CRYPTO gives Telegram_CQ_Res. Any Format without a case, response sorts included,
        /// returns null.
        /// </summary>
        public ITelegram CreateResponseTelegram(ITelegram tgr)
        {
            switch (tgr.Format)
            {
                case TelegramSort.NI://인증
                    return new Telegram_NI_Res();
                case TelegramSort.OW://인증은행
                    return new Telegram_OW_Res();
                case TelegramSort.Wechat://승인
                    return new Telegram_CP_Res();
                case TelegramSort.CI://현금IC조회
                    return new Telegram_CI_Res();
                case TelegramSort.AP://현금IC승인
                    return new Telegram_AP_Res();
                case TelegramSort.CRYPTO://은련전문
                    return new Telegram_CQ_Res();
                case TelegramSort.KeyDown://온라인 키 전문
                    return new Telegram_Online_Key_Res();
                case TelegramSort.KeyIPEK://온라인 키 전문
                    return new Telegram_Online_IPEK_Res();
            }
            return null;
        }

        /// <summary>
        /// Always throws NotSupportedException, so this class offers only the native and socket
        /// exchanges.
        /// </summary>
        public Task<SocketResult> ApprovalHTTP(string reqUrl, string requestBody)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fixed at 2048 for every telegram this class handles.
        /// </summary>
        public int MaxBufferSize { get { return 2048; } }
    }
}
