/*
 * Sends one request over a new TCP connection and returns one length-prefixed reply. Approval
 * validates its arguments, connects with a 5-second limit and writes the request. It then calls
 * ReadExact twice: first for the 4-byte decimal length header, then for that many body bytes. The
 * result carries 0 with header plus body on success, or -1 for bad arguments, -3 for a failed
 * connect, -4 for a failed send and -5 for a bad or incomplete reply. The connection stays open in
 * _client until Dispose closes it.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace WelleRex
{
    /// <summary>
    /// 비동기 승인 소켓 클라이언트 (ApprovalNew 경로: "NNNN" "KSNT" ... 전문을 보내고 앞 4자리 길이의 응답 1건을 받는다)
    /// </summary>
    class KsSockClientAsync48 : IDisposable
    {
        private const int ConnectTimeout = 5000;
        /// <summary>
        /// Applied to each ReadAsync call separately, so a reply arriving in several chunks can
        /// take longer than 15 seconds in total.
        /// </summary>
        private const int ReceiveTimeout = 15000;

        private TcpClient _client;

        /// <summary>
        /// 승인 요청: 연결, 송신, 응답 수신
        /// </summary>
        /// <param name="ip">서버 IP</param>
        /// <param name="port">서버 Port</param>
        /// <param name="reqData">요청 전문</param>
        public async Task<SocketResult> Approval(string ip, int port, byte[] reqData)
        {
            SocketResult result = new SocketResult();

            if (string.IsNullOrEmpty(ip) || port <= 0 || reqData == null || reqData.Length == 0)
            {
                result.ErrorCode = -1;
                return result;
            }

            _client = new TcpClient();
            try
            {
                Task connect = _client.ConnectAsync(ip, port);
                // Either the delay winning the race or a faulted connect gives -3, and exceptions
                // raised while starting the connect fall to the catch below.
                if (await Task.WhenAny(connect, Task.Delay(ConnectTimeout)) != connect || connect.IsFaulted)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "소켓 연결 실패 : " + ip + ":" + port);
                    result.ErrorCode = -3;
                    return result;
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "소켓 연결 실패 : " + ex.Message);
                result.ErrorCode = -3;
                return result;
            }

            NetworkStream stream = _client.GetStream();
            try
            {
                await stream.WriteAsync(reqData, 0, reqData.Length);
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "소켓 송신 실패 : " + ex.Message);
                result.ErrorCode = -4;
                return result;
            }

            // 응답: 앞 4자리 = 뒤따르는 바이트 수
            byte[] head = await ReadExact(stream, 4);
            int bodyLen;
            // A decoded header such as "0123" gives 123 body bytes, while "0000", a negative value
            // or non-digits give -5 before any body read.
            if (head == null || !int.TryParse(Telegram.KsEnc.GetString(head), out bodyLen) || bodyLen <= 0)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "소켓 수신 실패 : 길이 오류");
                result.ErrorCode = -5;
                return result;
            }
            byte[] body = await ReadExact(stream, bodyLen);
            if (body == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "소켓 수신 실패 : " + bodyLen + " 바이트 미수신");
                result.ErrorCode = -5;
                return result;
            }

            // The header is kept in front of the body, so a 123-byte body yields a 127-byte
            // ResponseData.
            byte[] data = new byte[4 + bodyLen];
            Buffer.BlockCopy(head, 0, data, 0, 4);
            Buffer.BlockCopy(body, 0, data, 4, bodyLen);
            result.ErrorCode = 0;
            result.ResponseData = data;
            return result;
        }

        /// <summary>
        /// 정확히 len 바이트 수신 (시간 초과, 연결 끊김이면 null)
        /// </summary>
        private async Task<byte[]> ReadExact(NetworkStream stream, int len)
        {
            byte[] buf = new byte[len];
            int got = 0;
            while (got < len)
            {
                Task<int> read = stream.ReadAsync(buf, got, len - got);
                if (await Task.WhenAny(read, Task.Delay(ReceiveTimeout)) != read)
                {
                    return null;
                }
                int n;
                try { n = await read; }
                catch (Exception) { return null; }
                // A zero-byte read means the peer closed the stream before len bytes arrived.
                if (n <= 0)
                {
                    return null;
                }
                got += n;
            }
            return buf;
        }

        public void Dispose()
        {
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }
    }
}
