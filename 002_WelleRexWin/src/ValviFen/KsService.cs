/*
 * Wraps a socket server as a process-wide service that receives POS telegrams, marks them as
 * arriving by socket, and passes them as strings to subscribers, then sends replies back to a
 * client. Each received request is handled on the thread pool, and its client is remembered so
 * that Send can reply to it. A request that arrives during a transaction is stored separately, and
 * the next Send uses it once. Dispose unhooks and stops the server.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static WelleRex.SerialHelper;

namespace WelleRex
{
    public class KsService : IDisposable
    {
        private bool _disposed = false;
        private bool disposedValue;
        private static KsService _instance;
        private static readonly object _lock = new object();

        /// <summary>
        /// Returns the shared instance. It creates a new one on first use or after the current one
        /// was disposed, and the lock stops two concurrent callers from each creating one.
        /// </summary>
        public static KsService Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null || _instance._disposed)
                    {
                        _instance = new KsService();
                    }
                    return _instance;
                }
            }
        }

        private KsSockServer _server;
        private int _port;
        private KsSockEventArgs ksSockEventArgs;
        private KsSockEventArgs _busySockEventArgs;   // 거래 진행 중에 받은 요청: 그 회신(1003/ST) 한 번은 이 클라이언트로

        public event EventHandler<string> OnExceptionOccurred;
        public event EventHandler<string> OnPOSDataReceived;
        public event EventHandler<string> OnStatusChanged;
        public event EventHandler OnConnected;
        public event EventHandler OnDisconnected;

        public KsService()
        {
            // The listening port is parsed from configuration, so a non-numeric value throws here
            // and Instance throws with it.
            _port = int.Parse(SelmelorConfig.Instance.DaemonPort);
            _server = new KsSockServer(4086);
            _server.OnSocketEvt += OnSocketEvent;
        }

        public bool IsStart()
        {
            var isRun = false;
            if (_server != null && _server.IsRunning == true)
            {
                isRun = true;
            }
            return isRun;
        }

        public bool Start()
        {
            // Success is reported through OnConnected, and failure through OnExceptionOccurred
            // with the server's error message.
            if (_server.Start(_port, out KsSockError error))
            {
                OnConnected?.Invoke(this, EventArgs.Empty);
                return true;
            }
            else
            {
                OnExceptionOccurred?.Invoke(this, error.Message);
                return false;
            }
        }

        public void Stop()
        {
            _server.Stop();
            OnDisconnected?.Invoke(this, EventArgs.Empty);
        }

        public async Task<bool> Send(byte[] sData)
        {
            if (sData == null)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "send Data is Null");

                return false;
            }
            // Interlocked.Exchange reads the client of a request taken during a transaction and
            // clears it in one step, so that client gets exactly one reply. If none is set, the
            // reply goes to the client of the last request received outside a transaction.
            return await _server.Send((Interlocked.Exchange(ref _busySockEventArgs, null) ?? ksSockEventArgs).ClientID, sData);
        }

        private void OnSocketEvent(object sender, KsSockEventArgs e)
        {
            if (e.EventType == KsSockEventType.Error)
            {
                OnExceptionOccurred?.Invoke(this, e.Error.Message);
            }
            else if (e.EventType == KsSockEventType.Receive)
            {
                // Receive handling runs on a thread-pool thread, while errors are raised
                // synchronously on the socket event's thread.
                ThreadPool.QueueUserWorkItem(HandleReceivedData, e);
            }
        }

        private void HandleReceivedData(object state)
        {
            var args = (KsSockEventArgs)state;
            // While a transaction is in progress, ksSockEventArgs keeps the transaction's client
            // and this request's client goes to _busySockEventArgs instead.
            if (TransactionViewModel.GetInstance().IsPreveTrading) _busySockEventArgs = args; // 진행 중 거래의 회신 대상은 그대로 둔다
            else ksSockEventArgs = args;

            // byte[] 데이터를 string으로 변환
            string receivedData = Encoding.GetEncoding(949).GetString(args.Data);

            string processedData = ProcessData(receivedData);
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Socket 포트로 부터 데이터 수신");

            // 전문 유형 판별만 수행 (실제 처리는 이벤트 핸들러에서)
            if (TelegramChecker.Instance.CommType != TelegramCommType.None)
            {
                // If TelegramChecker already has a comm type recorded, the socket origin is
                // written to TelegramTempChecker, which leaves the first record unchanged.
                TelegramTempChecker.Instance.CommType = TelegramCommType.Socket;
            }
            else
            {
                TelegramChecker.Instance.CommType = TelegramCommType.Socket;
            }
            OnPOSDataReceived?.Invoke(this, processedData);
            // Clears the busy client once subscribers have returned, so it does not outlive the
            // handling of this request.
            _busySockEventArgs = null;
        }

        public void UpdateStatus(string newStatus)
        {
            OnStatusChanged.Invoke(this, newStatus);
        }

        private string ProcessData(string data)
        {
            // 데이터 처리 로직
            return data;
        }

        /// <summary>
        /// Runs only once. The server and event handlers are released only when disposing is true,
        /// and setting _disposed makes Instance build a fresh service next time.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Dispose managed state (managed objects)
                    if (_server != null)
                    {
                        _server.OnSocketEvt -= OnSocketEvent;
                        _server.Stop();
                        _server = null;
                    }

                    OnExceptionOccurred = null;
                    OnPOSDataReceived = null;
                    OnStatusChanged = null;
                }

                _disposed = true;
                disposedValue = true;
            }
        }

        ~KsService()
        {
            // Passing false means the finalizer only sets the flags and leaves the server
            // untouched.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
