/*
 * Runs a loopback HTTP listener that takes POST form data, passes the REQ field to subscribers
 * through OnPOSDataReceived, and later answers each pending request with a JSONP script when Send
 * is called. ListenLoop accepts connections and hands each one to ProcessRequest on its own task.
 * ProcessRequest parses the body, stores the request either in a single busy slot or at the end of
 * a pending queue, and then raises the event. Send pairs a message with the busy request if one is
 * set, or else with the oldest queued request. A background worker started by Start drains those
 * pairs, writing and closing each response. _stateLock guards the busy slot and the pending queue
 * together.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Text.RegularExpressions;
using System.Web; // HttpUtility를 파싱하기 위해 필요 (.NET Framework 또는 Core에 System.Web 참조)
using System.Collections.Concurrent; // ConcurrentQueue 사용을 위해 필요
using System.Resources;

namespace WelleRex
{
    public class KsWebServer
    {
        // **인스턴스화 코드**
        public static KsWebServer _instance;
        private static readonly object _lock = new object();

        /// <summary>
        /// Returns the shared instance and creates a new one when none exists or the current one
        /// has been disposed; the lock stops two threads from each creating one.
        /// </summary>
        public static KsWebServer Instance
        {
            get
            {
                lock(_lock)
                {
                    if (_instance == null || _instance._disposed)
                    {
                        _instance = new KsWebServer();
                    }
                    return _instance;
                }
            }
        }

        public event EventHandler<string> OnPOSDataReceived;

        private bool _disposed = false;
        private HttpListener _listener;
        private string _url;
        private bool _isRunning;
        private readonly object _stateLock = new object();
        /// <summary>
        /// Pairs waiting to be written by ProcessSendQueueAsync: the response body and the request
        /// it answers.
        /// </summary>
        private readonly ConcurrentQueue<(string Message, RequestInfo Client)> _sendQueue = new ConcurrentQueue<(string Message, RequestInfo Client)>();
        /// <summary>
        /// Requests that arrived while no transaction was in progress, answered by Send in arrival
        /// order.
        /// </summary>
        private readonly ConcurrentQueue<RequestInfo> _requestQueue = new ConcurrentQueue<RequestInfo>();
        private RequestInfo _busyRequest;   // 거래 진행 중에 받은 요청: 그 회신(1003/ST) 한 번은 이 요청으로
        private CancellationTokenSource _cts = new CancellationTokenSource();
        private Task _sendWorker; // 추가

        /// <summary>
        /// Does nothing while running, so a repeated Start keeps the existing listener; otherwise
        /// it replaces the listener with one bound to the single given prefix.
        /// </summary>
        public void Initialize(string url)
        {
            // 이미 실행 중이면 재초기화 방지
            if (_isRunning)
                return;

            _url = url;
            _listener = new HttpListener();
            _listener.Prefixes.Clear();
            _listener.Prefixes.Add(_url);
        }
        /// <summary>
        /// Binds only the loopback address on the configured port, with the trailing slash that
        /// HttpListener prefixes need. If the listener fails to start, the error is logged and
        /// _isRunning stays false, so neither loop is launched.
        /// </summary>
        public void Start()
        {
            // INI [daemon] webport (기본 27098)
            string url = "http://127.0.0.1:" + SelmelorConfig.Instance.DaemonWebPort + "/";
            Initialize(url);
            try
            {
                _listener.Start();
                _isRunning = true;
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "WEB Server started on " + url);

                // 백그라운드 전송 스레드 시작
                _sendWorker = Task.Run(() => ProcessSendQueueAsync(_cts.Token));

                // 기존 리스너 루프 시작
                Task.Run(() => ListenLoop());
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "WEB Server start failed on " + url + ": " + ex.Message);
            }
        }

        public void Stop()
        {
            // Clearing the flag ends ListenLoop; stopping the listener makes its pending
            // GetContextAsync throw, which breaks the loop.
            _isRunning = false;
            try
            {
                _cts.Cancel(); // 워커 종료 요청
                _listener?.Stop();
                _listener?.Close();
            }
            catch (ObjectDisposedException){}
        }

        // [1. 듣기 전용 루프] - Wait-Only, 절대 응답 보내지 않음
        private async Task ListenLoop()
        {
            while (_isRunning)
            {
                try
                {
                    var context = await _listener.GetContextAsync();
                    // 응답(Send)과 관계없이 즉시 다음 요청을 받기 위해 Task 분리
                    _ = Task.Run(() => ProcessRequest(context));
                }
                catch (HttpListenerException) { break; } // Stop() 호출 시 발생
                catch (Exception) { }
            }
        }

        // [2. 개별 요청 처리] - 데이터 파싱 후 큐에 저장만 함
        private async void ProcessRequest(HttpListenerContext context)
        {
            try
            {
                // Only POST bodies are parsed; other methods reach no response-writing code here.
                var method = context.Request.HttpMethod.ToUpper();
                string callback = context.Request.QueryString["callback"];
                string requestData = null;

                if (method == "POST")
                {
                    // The body is decoded with the request's declared encoding and parsed as
                    // URL-encoded form fields.
                    using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
                    {
                        string rawPostData = await reader.ReadToEndAsync();
                        var form = HttpUtility.ParseQueryString(rawPostData);
                        requestData = form["REQ"];

                        // A callback given in the query string takes precedence over one in the
                        // form body.
                        if (string.IsNullOrEmpty(callback))
                            callback = form["callback"];

                        // callback 은 JSONP 함수 이름만 (스크립트가 그대로 되돌아가지 않게)
                        if (!string.IsNullOrEmpty(callback) && !Regex.IsMatch(callback, @"^[A-Za-z_$][\w$.]*$"))
                        {
                            // A name like cb.done matches the pattern, while one containing
                            // parentheses or spaces fails and gets a 400 with no further
                            // processing.
                            context.Response.StatusCode = 400;
                            context.Response.Close();
                            return;
                        }

                        var reqInfo = new RequestInfo
                        {
                            Context = context,
                            Callback = callback,
                            RequestData = requestData
                        };

                        // 응답을 기다리는 요청 큐에 저장
                        lock (_stateLock)
                        {
                            // While a transaction is in progress, the request goes to the busy
                            // slot, replacing any earlier one, so the next Send answers it before
                            // the queue.
                            if (TransactionViewModel.GetInstance().IsPreveTrading) _busyRequest = reqInfo; // 진행 중 거래의 요청은 큐에 그대로 둔다
                            else _requestQueue.Enqueue(reqInfo);
                        }

                        // --- [Listen 관련 추가 로직] ---
                        // 데이터를 성공적으로 수신했을 때 수행해야 하는 작업들
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "WEB 포트로 부터 데이터 수신");

                        // 통신 방식을 Http로 설정
                        if (TelegramChecker.Instance.CommType != TelegramCommType.None)
                        {
                            // When a communication type is already set, Http is recorded on the
                            // temporary checker and the main one is left unchanged.
                            TelegramTempChecker.Instance.CommType = TelegramCommType.Http;
                        }
                        else
                        {
                            TelegramChecker.Instance.CommType = TelegramCommType.Http;
                        }
                        // Subscribers run synchronously here; afterwards the busy slot is cleared,
                        // so only a Send made during the handler can use it.
                        OnPOSDataReceived?.Invoke(this, requestData);
                        lock (_stateLock) { _busyRequest = null; }

                    }
                }
            }
            catch (Exception) { }
        }

        // [3. 응답 발송 전용 루프] - 큐에서 가져와서 처리
        public void Send(string message)
        {
            RequestInfo req = null;
            lock(_stateLock)
            {
                // Taking the busy request and clearing it in one locked step means it is answered
                // at most once; with neither a busy request nor a queued one, the message is
                // dropped.
                if (_busyRequest != null) { req = _busyRequest; _busyRequest = null; }
                if (req != null || _requestQueue.TryDequeue(out req))
                {
                    _sendQueue.Enqueue((message, req));
                }
            }
        }
        /// <summary>
        /// Polls until cancelled and waits 10 ms when the queue is empty; a failed write is logged
        /// and the loop continues with the next item.
        /// </summary>
        private async Task ProcessSendQueueAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                // 보낼 응답을 큐에서 꺼냄
                if (_sendQueue.TryDequeue(out var req))
                {
                    try
                    {
                        //처리할 실질 데이터
                        var (resMsg, reqInfo) = req;

                        // JSONP 형식으로 조립
                        string jsonpResponse = reqInfo.Callback + "(" + resMsg + ");";
                        // With callback cb and message {"a":1}, the body is cb({"a":1}); encoded
                        // as UTF-8.
                        byte[] buffer = Encoding.UTF8.GetBytes(jsonpResponse);

                        // Send 관련 대응
                        await SendJavascriptResponseAsync(reqInfo.Context.Response, buffer);

                    }
                    catch (Exception ex)
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "Http Send Error: " + ex.Message);
                    }
                }
                else
                {
                    // 데이터가 없을 때 CPU 점유율 0%를 위한 의도적 대기
                    await Task.Delay(10);
                }
            }
        }

        // 응답을 보내는 공통 메서드(응답을 쓴 뒤 출력 스트림을 닫아 요청을 완료함)
        private async Task SendJavascriptResponseAsync(HttpListenerResponse response, byte[] buffer)
        {
            // The content length comes from the byte count, so it must match the buffer written
            // below; the any-origin header lets pages from other origins read the reply.
            response.ContentType = "application/javascript";
            response.ContentEncoding = Encoding.UTF8;
            response.ContentLength64 = buffer.Length;
            response.AddHeader("Access-Control-Allow-Origin", "*");

            // Disposing the output stream completes the response and sends it to the client.
            using (var output = response.OutputStream)
            {
                await output.WriteAsync(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Stops the server and clears the shared reference; the disposed flag makes Instance build
        /// a fresh server even if this object is still referenced there.
        /// </summary>
        public void Dispose()
        {
            Stop();
            _instance = null;
            _disposed = true;
            Console.WriteLine("[INFO] JsonpWebServer 인스턴스 해제 완료.");
        }
    }

    /// <summary>
    /// Keeps a pending request's context so its response can be written later, along with the
    /// callback name and the raw REQ value.
    /// </summary>
    public class RequestInfo
    {
        public HttpListenerContext Context { get; set; }
        public string Callback { get; set; }
        public string RequestData { get; set; }
    }
}
