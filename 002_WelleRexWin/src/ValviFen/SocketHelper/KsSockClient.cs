/*
 * Wraps one TCP socket, either dialed by Connect or handed over from a listening server. Results
 * come back as a return value with a KsSockError out parameter or, on the asynchronous paths,
 * through OnSocketEvt. Synchronous Receicve and Send set socket timeouts and map Winsock timeouts
 * to Code_Timeover. ReceicveAsync and SendAsync each start one Begin operation, and its callback
 * raises a Receive, Send, Dispose or Error event carrying ID. All reads share one receive buffer
 * sized at construction. Disconnect is the teardown used by failed Connect calls, Dispose and the
 * finalizer.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading.Tasks;

namespace WelleRex
{
    public class KsSockClient : IDisposable
    {
        /// <summary>
        /// Socket 이벤트
        /// </summary>
        public event KsSockEventHandler OnSocketEvt;

        /// <summary>
        /// 수신 데이터 저장 버퍼
        /// </summary>
        private byte[] _buffer;

        /// <summary>
        /// 전송 데이터 저장 버퍼
        /// </summary>
        private byte[] _sbuffer;

        /// <summary>
        /// 클라이언트 소켓
        /// </summary>
        private Socket _socket;

        /// <summary>
        /// 연결 해제 처리 중 여부
        /// </summary>
        private bool _disc;

        /// <summary>
        /// 소켓 고유 식별자
        /// </summary>
        private string _id = "";

        // WSAETIMEDOUT
        private readonly int WSAETIMEDOUT = 10060;

        /// <summary>
        /// Client-side constructor: no socket exists until Connect. bufSize caps how many bytes one
        /// read returns; with 1024, a 3000-byte message needs at least three reads.
        /// </summary>
        public KsSockClient(int bufSize)
        {
            _buffer = new byte[bufSize];
        }

        /// <summary>
        /// 서버 소켓이 받아들인 클라이언트 소켓 처리용 생성자
        /// </summary>
        /// <param name="sock">소켓 객체</param>
        /// <param name="bufSize">패킷 버퍼 크기</param>
        public KsSockClient(Socket sock, int bufSize)
        {
            // Takes over a socket that is already accepted; Disconnect will shut it down and close
            // it.
            _socket = sock;
            _buffer = new byte[bufSize];
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~KsSockClient()
        {
            // The finalizer also runs Disconnect, so a client that is never disposed still closes
            // its socket when it is collected.
            this.Dispose();
        }

        /// <summary>
        /// 자원 해제
        /// </summary>
        public void Dispose()
        {
            this.Disconnect();
        }

        #region === Util ===

        /// <summary>
        /// 클라이언트 연결 Start
        /// </summary>
        /// <param name="ip">상대 IP 주소</param>
        /// <param name="port">상대 Port 번호</param>
        /// <param name="timeout">Timeout 설정치</param>
        /// <param name="err">Error</param>
        /// <returns>연결 성공여부</returns>
        public bool Connect(string ip, int port, int timeout, out KsSockError err)
        {
            err = new KsSockError();

            // Connecting again first tears down the existing socket, so one instance never holds
            // two connections.
            if (_socket != null)
            {
                this.Disconnect();
            }

            try
            {
                IPEndPoint hep;

                // IP/HOST 분석
                if (Util.isIPAddress(ip) == true)
                {
                    // When Util.isIPAddress accepts the text it is parsed directly; otherwise the
                    // text is resolved through DNS.
                    hep = new IPEndPoint(IPAddress.Parse(ip), port);
                }
                else
                {
                    // Only the first IPv4 address from DNS is used. If there is none, Array.Find
                    // returns null, IPEndPoint throws ArgumentNullException, and the general catch
                    // reports Code_Etc.
                    hep = new IPEndPoint(Array.Find(Dns.GetHostAddresses(ip), a => a.AddressFamily == AddressFamily.InterNetwork), port);
                }

                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // 비동기 연결 타임아웃 처리
                IAsyncResult result = _socket.BeginConnect(hep, null, null);

                // WaitOne bounds the connect time. With timeout 3000, a host that has not answered
                // within 3 seconds gives Code_Timeover, and the Disconnect below closes the
                // socket, abandoning the pending attempt.
                if (result.AsyncWaitHandle.WaitOne(timeout, true))
                {
                    // 새로운 연결이 정상적으로 이루어졌다면 EndConnect 메서드를 호출해서
                    // 원격 장치의 연결을 최종적으로 처리한다.
                    _socket.EndConnect(result);

                    // EndConnect throws if the attempt failed, which lands in the catches;
                    // otherwise the result is the socket's Connected state.
                    return this.Connected;
                }
                else
                {
                    err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Timeover, KsSockErrorDefine.Msg_Timeover);
                }
            }
            catch (SocketException e)
            {
                err = new KsSockError(KsSockErrorType.WinSock, e.ErrorCode, e.Message);
            }
            catch (Exception e)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message);
            }

            // Every failure path reaches here, so a half-made socket is closed and _socket is null
            // again before false is returned.
            this.Disconnect();

            return false;
        }

        /// <summary>
        /// 클라이언트 연결 Stop
        /// </summary>
        public void Disconnect()
        {
            if (_socket == null)
            {
                return;
            }

            // While _disc is true, Connected reports false, so Send, Receicve and the callbacks
            // stop using the socket during teardown.
            _disc = true;

            // Shutdown and Close are guarded separately, so a Shutdown failure on a broken link
            // still lets Close run. The finally clears _socket even if Close throws.
            try
            {
                _socket.Shutdown(SocketShutdown.Both);
            }
            catch { }

            try
            {
                _socket.Close();
            }
            catch { }
            finally
            {
                _socket = null;
            }

            _disc = false;
        }

        /// <summary>
        /// 데이터 수신
        /// </summary>
        /// <param name="timeout">Timeout 설정치</param>
        /// <param name="rdata">수신 데이터</param>
        /// <param name="err">오류 정보</param>
        /// <returns>수신 성공 여부</returns>
        public bool Receicve(int timeout, out byte[] rdata, out KsSockError err)
        {
            rdata = null;
            err = new KsSockError();

            if (!this.Connected)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_NotConnected, KsSockErrorDefine.Msg_NotConnected);
                return false;
            }

            try
            {
                // The timeout is in milliseconds, and 0 or -1 means wait without limit.
                _socket.ReceiveTimeout = timeout;
                // Returns whatever has arrived, up to the buffer size, which is not necessarily a
                // whole message. The copy below gives the caller its own array because _buffer is
                // reused; 12 bytes read yields a 12-byte rdata.
                int len = _socket.Receive(_buffer, 0, _buffer.Length, SocketFlags.None);

                if (len > 0)
                {
                    rdata = new byte[len];
                    Array.Copy(_buffer, 0, rdata, 0, len);
                    return true;
                }
                else
                {
                    // 0바이트 수신은 상대가 연결을 끊은 상황이므로 연결 종료 에러로 처리한다.
                    err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Dispose, KsSockErrorDefine.Msg_Dispose);
                }
            }
            catch (SocketException e)
            {
                // Winsock error 10060 from a timed-out call is reported as Code_Timeover; other
                // socket errors keep their Winsock code.
                if (e.ErrorCode == WSAETIMEDOUT)
                {
                    err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Timeover, KsSockErrorDefine.Msg_Timeover);
                }
                else
                {
                    err = new KsSockError(KsSockErrorType.WinSock, e.ErrorCode, e.Message);
                }
            }
            catch (Exception e)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message);
            }

            return false;
        }

        /// <summary>
        /// 데이터 비동기 수신
        /// </summary>
        public bool ReceicveAsync(out KsSockError err)
        {
            err = new KsSockError();

            if (!this.Connected)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_NotConnected, KsSockErrorDefine.Msg_NotConnected);
                return false;
            }

            try
            {
                AsyncCallback callback = new AsyncCallback(this.ReceiveCallback);
                // Starts one read into the shared _buffer with this instance as state.
                // ReceiveCallback does not start another read, so each further read needs another
                // call here. true means the read was started, not that data arrived.
                _socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, callback, this);
                return true;
            }
            catch (SocketException e)
            {
                err = new KsSockError(KsSockErrorType.WinSock, e.ErrorCode, e.Message);
            }
            catch (Exception e)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message);
            }

            return false;
        }

        /// <summary>
        /// 데이터 전송
        /// </summary>
        /// <param name="sdata">전송 데이터</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="err">Error</param>
        /// <returns></returns>
        public bool Send(byte[] sdata, int timeout, out KsSockError err)
        {
            err = new KsSockError();

            if (!this.Connected)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_NotConnected, KsSockErrorDefine.Msg_NotConnected);
                return false;
            }

            try
            {
                // SendTimeout, in milliseconds, bounds the blocking send. A null sdata throws
                // before anything is sent and is reported through the general catch as Code_Etc.
                _socket.SendTimeout = timeout;
                _socket.Send(sdata, 0, sdata.Length, SocketFlags.None);
                return true;
            }
            catch (SocketException e)
            {
                if (e.ErrorCode == WSAETIMEDOUT)
                {
                    err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Timeover, KsSockErrorDefine.Msg_Timeover);
                }
                else
                {
                    err = new KsSockError(KsSockErrorType.WinSock, e.ErrorCode, e.Message);
                }
            }
            catch (Exception e)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message);
            }

            return false;
        }

        /// <summary>
        /// 데이터 비동기 전송
        /// </summary>
        /// <param name="sdata">전송 데이터</param>
        /// <param name="err">Error</param>
        /// <returns>전송 성공 여부</returns>
        public bool SendAsync(byte[] sdata, out KsSockError err)
        {
            err = new KsSockError();
            UtilApp.selmelorLog(LogTag.TRANSACTION, "SendAsync1");
            if (!this.Connected)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendAsync2");
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_NotConnected, KsSockErrorDefine.Msg_NotConnected);
                return false;
            }

            try
            {
                if (sdata == null)
                {
                    // Null data becomes an empty array, so a zero-byte send is started instead of
                    // an exception.
                    sdata = new byte[0];
                }

                // SendCallback reports this copy as the Send event's Data. Each SendAsync call
                // replaces it.
                _sbuffer = new byte[sdata.Length];
                Array.Copy(sdata, 0, _sbuffer, 0, sdata.Length);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendAsync3");
                AsyncCallback callback = new AsyncCallback(this.SendCallback);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendAsync4");
                // BeginSend gets the caller's array. true only means the send was queued;
                // completion or failure arrives through SendCallback.
                _socket.BeginSend(sdata, 0, sdata.Length, SocketFlags.None, callback, this);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendAsync5");
                return true;
            }
            catch (SocketException e)
            {
                err = new KsSockError(KsSockErrorType.WinSock, e.ErrorCode, e.Message);
            }
            catch (Exception e)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message);

            }

            return false;
        }

        /// <summary>
        /// 데이터 비동기 전송
        /// </summary>
        /// <param name="sdata">전송 데이터</param>
        /// <returns>전송 성공 여부</returns>
        public async Task<bool> SendAsyncNew(byte[] sdata)
        {
            try
            {
                // Checks the socket directly rather than Connected. Any failure, including
                // ArraySegment rejecting a null sdata, is logged and returned as false rather than
                // raised as an event.
                if (_socket == null || !_socket.Connected)
                    return false;

                await _socket.SendAsync(new ArraySegment<byte>(sdata), SocketFlags.None);
                return true;
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "POS 전송 실패: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region === Callback ===

        public void ReceiveCallback(IAsyncResult ar)
        {
            // AsyncState is the instance that ReceicveAsync passed, so in that flow cinfo is this
            // same object.
            KsSockClient cinfo = (KsSockClient)ar.AsyncState;

            int nRead = 0;
            byte[] rdata = new byte[0];

            try
            {
                // If the client was disconnected in the meantime, the callback ends without
                // EndReceive and without raising any event.
                if (!this.Connected)
                {
                    return;
                }

                // 수신된 데이터가 있으면 읽어서 결과를 보고한다.
                nRead = cinfo.Socket.EndReceive(ar);

                if (nRead > 0)
                {
                    rdata = new byte[nRead];
                    Array.Copy(cinfo.ReceiveBuffer, 0, rdata, 0, nRead);
                }
                else
                {
                    // A zero-byte read means the peer closed the connection, so a Dispose event
                    // with Code_Dispose is raised instead of Receive.
                    KsSockError err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Dispose, KsSockErrorDefine.Msg_Dispose);

                    if (cinfo.OnSocketEvt != null)
                    {
                        // 수신 데이터가 없으면 Dispose 이벤트 핸들러 호출
                        cinfo.OnSocketEvt(cinfo, new KsSockEventArgs(KsSockEventType.Dispose, cinfo.ID, null, err));
                    }
                }
            }
            catch (SocketException e)
            {
                if (cinfo != null)
                {
                    KsSockError err = new KsSockError(KsSockErrorType.WinSock, e.ErrorCode, e.Message);

                    if (cinfo.OnSocketEvt != null)
                    {
                        // Socket Error 발생시 Error 이벤트 호출
                        cinfo.OnSocketEvt(cinfo, new KsSockEventArgs(KsSockEventType.Error, cinfo.ID, null, err));
                    }
                }
            }
            catch (Exception e)
            {
                if (cinfo != null)
                {
                    KsSockError err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message);

                    if (cinfo.OnSocketEvt != null)
                    {
                        // 일반 예외 발생시 Error 이벤트 호출
                        cinfo.OnSocketEvt(cinfo, new KsSockEventArgs(KsSockEventType.Error, cinfo.ID, null, err));
                    }
                }
            }

            if (cinfo != null)
            {
                // Raised outside the try and only when bytes were read, so an exception from a
                // Receive handler is not turned into an Error event. rdata is a copy that handlers
                // may keep after the next read.
                if (nRead > 0 && cinfo.OnSocketEvt != null)
                {
                    // 정상 수신시 이벤트 호출
                    cinfo.OnSocketEvt(cinfo, new KsSockEventArgs(KsSockEventType.Receive, cinfo.ID, rdata, new KsSockError()));
                }
            }
        }

        public void SendCallback(IAsyncResult ar)
        {
            KsSockClient cinfo = (KsSockClient)ar.AsyncState;

            try
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendCallback 진입");
                // Completes the send started by SendAsync. The Send event then carries SendBuffer,
                // the copy taken when the send was queued.
                int nSent = cinfo.Socket.EndSend(ar);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendCallback 완료, 전송된 바이트 수: " + nSent);

                if (cinfo.OnSocketEvt != null)
                {
                    cinfo.OnSocketEvt(cinfo, new KsSockEventArgs(KsSockEventType.Send, cinfo.ID, cinfo.SendBuffer, new KsSockError()));
                }
            }
            catch (Exception e)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "SendCallback 예외 발생: " + e.Message);

                if (cinfo != null)
                {
                    if (cinfo.OnSocketEvt != null)
                    {
                        // Any failure in the try, including one thrown by a Send event handler,
                        // becomes a Code_Etc Error event.
                        cinfo.OnSocketEvt(cinfo, new KsSockEventArgs(KsSockEventType.Error, cinfo.ID, null, new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, e.Message)));
                    }
                }
            }
        }

        #endregion

        #region === Property ===

        /// <summary>
        /// 클라이언트 소켓
        /// </summary>
        public Socket Socket
        {
            get
            {
                return _socket;
            }
        }

        /// <summary>
        /// 접속 여부
        /// </summary>
        public bool Connected
        {
            get
            {
                // Socket.Connected reflects the state as of the last I/O operation, so true does
                // not prove the peer is still there. During Disconnect, _disc forces false.
                if (!_disc)
                {
                    try
                    {
                        return _socket != null ? _socket.Connected : false;
                    }
                    catch { }
                }

                return false;
            }
        }

        /// <summary>
        /// 수신 데이터
        /// </summary>
        public byte[] ReceiveBuffer
        {
            get
            {
                // This is the live receive buffer. Its contents change on the next read, so
                // callers must copy anything they keep.
                return _buffer;
            }
        }

        /// <summary>
        /// 전송 데이터
        /// </summary>
        public byte[] SendBuffer
        {
            get
            {
                return _sbuffer;
            }
        }

        /// <summary>
        /// 소켓 고유 식별자
        /// </summary>
        public string ID
        {
            get
            {
                // Empty until assigned. This value is stamped on every event this client raises.
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion
    }
}
