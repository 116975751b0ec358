/*
 * Internal approval contract: a synchronous socket call, Task-based socket and HTTP calls
 * returning SocketResult, telegram format checks, response telegram creation and a buffer size
 * limit.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WelleRex
{
    internal interface IApprovalBase
    {
        /// <summary>
        /// Results return only through the ref parameters; here the IP is passed as bytes, unlike
        /// ApprovalNew.
        /// </summary>
        void Approval(byte[] ip, int port, byte[] reqData, int cTimeout, int rTimeout, int option
            , ref ApprovalResultType rstType, ref int rstCode, ref byte[] resData, ref string errMsg);

        Task<SocketResult> ApprovalNew(string ip, int port, byte[] reqData, int cTimeout, int rTimeout);

        Task<SocketResult> ApprovalHTTP(string reqUrl, string requestBody);

        bool CheckTelegramFormat(ITelegram tgr);

        ITelegram CreateResponseTelegram(ITelegram tgr);

        int MaxBufferSize { get; }
    }
}
