/*
 * Runs a TCP server that binds to loopback or to a chosen local IPv4 address and accepts
 * connections asynchronously. Each connected KsSockClient is kept in a dictionary keyed by its
 * remote endpoint string. Start creates the listener and posts the first BeginAccept;
 * AcceptCallback registers each new client, raises Accept, starts its receive and posts the next
 * BeginAccept so accepting continues. Client events return through Client_OnSocketEvt, which drops
 * clients on Dispose or Disconnect, forwards every event to the server's own subscribers and
 * re-arms receiving after each Receive. AddClient, RemoveClient and Stop lock _clientsSyncObj when
 * they touch the shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace WelleRex
{
    /// <summary>
    /// Event data carrying one item of type T, set in the constructor and read-only afterwards.
    /// </summary>
    public class WillDequeueEventArgs<T> : EventArgs
    {
        private readonly T _ItemToBeDequeued;

        public T ItemToBeDequeued
        {
            get { return _ItemToBeDequeued; }
        }

        public WillDequeueEventArgs(T itemToBeDequeued)
            : base()
        {
            _ItemToBeDequeued = itemToBeDequeued;
        }
    }

    public class KsSockServer : IDisposable
    {
        public event KsSockEventHandler OnSocketEvt;

        int _bufSize;
        Dictionary<string, KsSockClient> _clients;
        Socket _listener;
        /// <summary>
        /// Set true for the duration of Stop so IsRunning reports false while clients and the
        /// listener are torn down, which makes a pending AcceptCallback return early.
        /// </summary>
        bool _stop;

        object _clientsSyncObj;

        string _customip = "";  //기본 사용자 지정 없음
        /// <summary>
        /// Comma-separated host IPv4 list, rebuilt by Start only when no custom IP is set; with
        /// host addresses A and B it is built as ", A, B" and Substring(1) leaves " A, B" with a
        /// leading space.
        /// </summary>
        string _ipset = "";

        public KsSockServer(int bufSize)
        {
            _bufSize = bufSize;
            _clients = new Dictionary<string, KsSockClient>();
            _clientsSyncObj = new object();
        }

        /// <summary>
        /// Runs Stop from the finalizer thread if the object is collected without Dispose.
        /// </summary>
        ~KsSockServer()
        {
            Dispose();
        }

        public void Dispose()
        {
            Stop();
        }

        //선택된 IP 지정
        public string CustomServerIP
        {
            set { _customip = value; }
            get { return _customip; }
        }

        public string AvailableIPSet
        {
            get { return _ipset; }
        }

        /// <summary>
        /// 소켓서버 시작
        /// </summary>
        /// <param name="port">서버 포트</param>
        /// <param name="err">오류정보</param>
        /// <returns>시작여부</returns>
        public bool Start(int port, out KsSockError err)
        {
            // Starts as a default error object so callers get a non-null value on success.
            err = new KsSockError();

            // Restarting disconnects every existing client and closes the old listener before a
            // new one is made.
            if (_listener != null)
            {
                Stop();
            }

            try
            {
                //자기 IP 정보 확인
                IPAddress[] hostIps = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

                int ipIndex = 0;
                _ipset = "";
                IPEndPoint ipe;

                //지정된 IP가 없으면 loopback 사용
                if (_customip == "") { 
                    // With no custom IP the server accepts only local connections on loopback;
                    // host addresses are gathered just for the log and AvailableIPSet.
                    ipe = new IPEndPoint(IPAddress.Loopback, port);

                    foreach (IPAddress hostIp in hostIps)
                    {
                        if (hostIp.AddressFamily == AddressFamily.InterNetwork)
                        {
                            _ipset += ", " + hostIp.ToString();
                        }
                    }

                    if (_ipset.Length > 0) _ipset = _ipset.Substring(1);

                    //사용가능한 IP 전부 채팅창에 로그
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "Available IPs: " + _ipset);
                }                
                else
                {
                    // Looks for an IPv4 host address whose text exactly equals _customip; if none
                    // matches, ipIndex stays 0 and the first entry of the host list is used.
                    for (int i = 0; i < hostIps.Length; i++)
                    {
                        if (hostIps[i].AddressFamily == AddressFamily.InterNetwork)
                        {
                            if(hostIps[i].ToString() == _customip)
                            {
                                ipIndex = i;
                                break;
                            }                                                        
                        }
                    }

                    ipe = new IPEndPoint(hostIps[ipIndex], port);

                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "Custom IP: " + _customip);
                }

                //소켓 서버 생성 및 바인드
                _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Set before Bind because the option must be in place when the address is bound.
                _listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                _listener.Bind(ipe);
                // At most 10 pending connections are queued before AcceptCallback takes them.
                _listener.Listen(10);

                //서버 요청 대기
                AsyncCallback cb = new AsyncCallback(AcceptCallback);
                // The server is passed as state; AcceptCallback reads it from AsyncState rather
                // than using this.
                _listener.BeginAccept(cb, this);

                UtilApp.selmelorLog(LogTag.AGENT_MSG, "Socket Server started on " + ipe.ToString());

                return true; //서버시작 성공
            }
            catch (SocketException ex)
            {
                err = new KsSockError(KsSockErrorType.WinSock, ex.ErrorCode, ex.Message);
            }
            catch (Exception ex)
            {
                err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, ex.Message);
            }

            // Reached only after an exception; Stop's empty catch absorbs Close failures,
            // including when no listener was created, and its finally still clears clients and the
            // field.
            Stop(); //서버 예외로 중지시 관련 개체 해제

            return false; //서버시작 실패
        }

        /// <summary>
        /// 소켓서버 중지
        /// </summary>
        public void Stop()
        {
            // Nothing to release, so repeated Stop calls from Dispose or the finalizer return
            // here.
            if (_listener == null && _clients.Count == 0) return;

            _stop = true;

            //클라이언트
            List<string> ids = new List<string>();
            // IDs are copied under the lock and removed afterwards, because RemoveClient takes the
            // lock itself and removing while enumerating Keys would throw.
            lock (_clientsSyncObj)
            {
                foreach (string id in _clients.Keys)
                {
                    ids.Add(id);
                }
            }
            foreach (string id in ids)
            {
                RemoveClient(id);
            }

            ////리스너
            try
            {
                _listener.Close();
            }
            catch { }
            finally
            {
                lock (_clientsSyncObj)
                {
                    _clients.Clear();
                }
                _listener = null;
            }
            _stop = false;
        }

        /// <summary>
        /// 소켓을 통해 데이터 전송
        /// </summary>
        /// <param name="sdata">전송 데이터</param>
        /// <returns>전송완료여부</returns>
        public async Task<bool> Send(string id, byte[] sdata)
        {
            // An unknown id falls back to the first client; with no clients id becomes null,
            // indexing throws, the catch leaves rtn false and the null check below skips removal.
            if (!_clients.ContainsKey(id)) id = _clients.Keys.FirstOrDefault(); //지정받은 클라이언트가 없으면 첫번째 클라이언트 사용

            bool rtn = false;

            try
            {
               rtn = await _clients[id].SendAsyncNew(sdata);
            }
            catch (Exception ex)
            {
                new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, ex.Message);
            }

            // A failed send disconnects and removes the client, so the next Send with that id
            // falls back to another client.
            if (!rtn && id != null)
            {
                RemoveClient(id);
            }

            return rtn;
        }

        //소켓연결대기 - 반드시 멀티쓰레드에서 작동해야 하므로 thread를 사용하지 말것
        public void AcceptCallback(IAsyncResult ar)
        {
            KsSockServer pServer = (KsSockServer)ar.AsyncState;

            KsSockClient pClient = null;
            try //듣기 처리
            {
                // Returning here exits the whole method and skips re-posting BeginAccept, which
                // ends the accept loop during shutdown.
                if (!pServer.IsRunning) return;

                //client 접속처리
                Socket pSocket = pServer.Listener.EndAccept(ar);

                pClient = new KsSockClient(pSocket, pServer.BufferSize);
                // The ID is the remote endpoint text, address plus port, so separate connections
                // normally get separate keys.
                pClient.ID = pSocket.RemoteEndPoint.ToString().Trim();

                if (pClient.ID == "")
                {
                    pClient.Disconnect();
                    return;
                }
                // A client already stored under the same ID is disconnected and replaced by the
                // new one.
                if (pServer.Clients.ContainsKey(pClient.ID)) pServer.RemoveClient(pClient.ID);
                pServer.AddClient(pClient.ID, pClient);

                //클라이언트 접속 이벤트 전달
                if(pServer.OnSocketEvt != null) pServer.OnSocketEvt.Invoke(pServer, new KsSockEventArgs(KsSockEventType.Accept, pClient.ID, null, new KsSockError()));

                //클라이언트 data 처리
                KsSockError err;
                // Receiving starts only after the Accept event has been raised, so subscribers see
                // Accept before any Receive for this client.
                if (!pClient.ReceicveAsync(out err)) //클라이언트 수신 준비 오류
                {
                    pServer.RemoveClient(pClient.ID);
                    if (pServer.OnSocketEvt != null) pServer.OnSocketEvt.Invoke(pServer, new KsSockEventArgs(KsSockEventType.Error, pClient.ID, null, err));
                }
            }
            catch (SocketException se) //윈도우소켓 오류
            {
                // pServer is null only when the AsyncState cast failed; then no event can be
                // raised.
                if(pServer != null)
                {
                    KsSockError err = new KsSockError(KsSockErrorType.WinSock, se.ErrorCode, se.Message);
                    if (pServer.OnSocketEvt != null) pServer.OnSocketEvt.Invoke(pServer, new KsSockEventArgs(KsSockEventType.Error, (pClient != null ? pClient.ID : ""), null, err));
                }                
            }
            catch (Exception ex) //기타 오류
            {
                if (pServer != null)
                {
                    KsSockError err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, ex.Message);
                    if (pServer.OnSocketEvt != null) pServer.OnSocketEvt.Invoke(pServer, new KsSockEventArgs(KsSockEventType.Error, (pClient != null ? pClient.ID : ""), null, err));
                }               

            }

            //다음 접속대기
            try
            {
                // Posted after success and after caught errors alike, so one failed connection
                // does not stop the server from listening.
                var acceptCb = new AsyncCallback(pServer.AcceptCallback);
                pServer.Listener.BeginAccept(acceptCb, pServer);
            }
            catch(Exception ex)
            {
                if (pServer != null)
                {
                    // If the next accept cannot be posted, the server stops completely and reports
                    // a Listener event with an empty client ID.
                    pServer.Stop();

                    KsSockError err = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Listener, ex.Message);
                    if(pServer.OnSocketEvt != null) pServer.OnSocketEvt.Invoke(pServer, new KsSockEventArgs(KsSockEventType.Listener, "", null, err));
                }                
            }

        }

        //클라이언트 통신 오류 처리
        private void Client_OnSocketEvt(object sender, KsSockEventArgs args)
        {
            if (args == null) return;

            // The client is removed before the event is forwarded, so subscribers already see it
            // missing from Clients.
            if(args.EventType == KsSockEventType.Dispose || args.EventType == KsSockEventType.Disconnect) RemoveClient(args.ClientID); //클라이언트 통신종료
            if(OnSocketEvt != null) OnSocketEvt.Invoke(this, args);

            if (args.EventType == KsSockEventType.Receive)
            {
                KsSockClient pSender = null;
                try
                {
                    pSender = (KsSockClient)sender;
                    // A sender that is no longer connected is not asked to receive again.
                    if (!pSender.Connected) return;

                    //수신완료 후 다시 receive 요청
                    KsSockError sockErr;
                    // Receiving is started once on accept and requested again here after each
                    // Receive event; a failure removes the client and raises Error.
                    if (!pSender.ReceicveAsync(out sockErr))
                    {
                        RemoveClient(pSender.ID);
                        if (OnSocketEvt != null) OnSocketEvt.Invoke(this, new KsSockEventArgs(KsSockEventType.Error, pSender.ID, null, sockErr));
                    }
                }
                catch (Exception ex)
                {
                    KsSockError sockErr = new KsSockError(KsSockErrorType.KsSock, KsSockErrorDefine.Code_Etc, ex.Message);
                    if (OnSocketEvt != null) OnSocketEvt.Invoke(this, new KsSockEventArgs(KsSockEventType.Error, (pSender != null ? pSender.ID : ""), null, sockErr));
                }
            }

        }

        public void AddClient(string id, KsSockClient client)
        {
            lock (_clientsSyncObj)
            {
                // Duplicate IDs are ignored, so each stored client has the handler attached
                // exactly once.
                if (_clients.ContainsKey(id)) return;

                client.OnSocketEvt += Client_OnSocketEvt;
                _clients.Add(id, client);
            }
        }

        public void RemoveClient(string id)
        {
            lock (_clientsSyncObj)
            {
                if (!_clients.ContainsKey(id)) return;

                if (_clients[id] != null)
                {
                    // The handler is detached before Disconnect, so an event the client raises
                    // while disconnecting does not come back into Client_OnSocketEvt and
                    // RemoveClient.
                    _clients[id].OnSocketEvt -= Client_OnSocketEvt;
                    _clients[id].Disconnect();
                }
                _clients.Remove(id);
            }
        }

        /// <summary>
        /// False while Stop is running, when no listener exists, or when IsBound throws on a closed
        /// socket.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                if (!_stop)
                {
                    try
                    {
                        return _listener != null && _listener.IsBound;
                    }
                    catch { }
                }
                return false;
            }
        }

        public Socket Listener
        {
            get { return _listener; }
        }

        public string LocalEndPoint
        {
            get
            {
                try
                {
                    // Empty text when the server is not started or the endpoint cannot be read.
                    return _listener != null ? _listener.LocalEndPoint.ToString() : "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; outside code iterating it should hold
        /// ClientsSyncObj, the lock AddClient and RemoveClient use.
        /// </summary>
        public Dictionary<string, KsSockClient> Clients
        {
            get
            {
                return _clients;
            }
        }
        public object ClientsSyncObj
        {
            get
            {
                return _clientsSyncObj;
            }
        }

        /// <summary>
        /// Read when each client is created in AcceptCallback, so a change affects only connections
        /// accepted later.
        /// </summary>
        public int BufferSize {
            set { _bufSize = value; }
            get { return _bufSize; }
        }
    }
}
