/*
 * Sends log lines to a remote log server in the background. EnqueueLog only adds non-blank text to
 * a blocking queue. A worker started in the constructor takes each item and posts it with
 * SendLogAsync, tagged with the agent ID and, when available, the terminal number of the active
 * telegram type. StopAsync cancels and closes the queue, waits up to two seconds for the worker,
 * then releases the HTTP client and queue. Reset does this for the current singleton and clears
 * it, so the next Instance access builds a new one.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WelleRex
{
    public sealed class WebLogManager
    {
        static WebLogManager _instance;
        private static readonly object _lock = new object();
        private readonly HttpClient _httpClient;
        private readonly string _serverUrl;
        /// <summary>
        /// Read from config when the instance is created; the constructor copies it into
        /// _serverUrl.
        /// </summary>
        private readonly string _constUrl = SelmelorConfig.Instance.LogServerUrl; //운영 (ini [log] url)
        private string _deviceId;
        private readonly string _mID;
        private string _tag;
        /// <summary>
        /// An unbounded producer-consumer queue whose only consumer is the worker.
        /// </summary>
        private readonly BlockingCollection<string> _logQueue = new BlockingCollection<string>();
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Volatile so that EnqueueLog on any thread sees the flag once StopAsync sets it.
        /// </summary>
        private volatile bool _isDisposed = false; // 상태 확인용
        public static WebLogManager Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new WebLogManager();
                    }

                    return _instance;
                }
            }
        }
        private readonly Task _logWorker; // 백그라운드 워커 핸들 추가

        public void EnqueueLog(string message)
        {
            // 어떤 상황에서도 예외를 던지지 않도록 최상단에서 보호
            try
            {
                // After StopAsync has run, new messages are dropped instead of reaching a disposed
                // queue.
                if (_logQueue == null || _isDisposed)
                    return;

                if (!string.IsNullOrWhiteSpace(message) && !_logQueue.IsAddingCompleted)
                {
                    _logQueue?.Add(message);
                }
            }
            catch (ObjectDisposedException)
            {
                // 큐가 닫혔으면 로그를 무시 (죽지 않음)
            }
            catch (InvalidOperationException)
            {
                // 어떤 이유로든 큐 번호 오류 시에도 무시
            }
        }

        private WebLogManager()
        {
            _httpClient = new HttpClient();
            // The one-second timeout bounds each post, so a slow server holds the worker for about
            // a second per log at most.
            _httpClient.Timeout = TimeSpan.FromSeconds(1); // 대기 시간을 1초로 단축 (무한 대기 방지)

            _serverUrl = _constUrl;
            _mID = SelmelorConfig.Instance.DaemonAgentID;

            _logWorker = Task.Run(() => ProcessLogsAsync(_cts.Token));

        }

        // 백그라운드에서 실제 전송을 담당하는 메서드
        private async Task ProcessLogsAsync(CancellationToken token)
        {
            // Blocks until an item arrives. The loop ends when adding is completed and the queue
            // is empty, or with OperationCanceledException once the token is cancelled.
            foreach (var log in _logQueue.GetConsumingEnumerable(token))
            {
                // Send errors are swallowed so that one failed post does not stop the worker.
                try
                {
                    // 실제 전송
                    await SendLogAsync(log).ConfigureAwait(false);   // Mono: UI 컨텍스트로 돌아가 UI 스레드에서 큐 대기(화면 멈춤)하지 않게
                }
                catch { }
            }
        }
        public async Task<bool> SendLogAsync(string message)
        {
            if (string.IsNullOrWhiteSpace(message)) return false;
            
            try
            {
                // ✅ 장치 ID 확인 및 갱신
                if (string.IsNullOrEmpty(_deviceId))
                {
                    _deviceId = GetDeviceId();
                }

                // 장치 ID가 없으면 에이전트 ID만 태그로 사용
                if (string.IsNullOrEmpty(_deviceId))
                {
                    _tag = _mID ?? "";
                }
                else
                {
                    _tag = _mID + "_" + _deviceId;
                }

                // With agent ID A1, terminal T9 and message x, the body is A1_T9{x}; without a
                // terminal it is A1{x}.
                var data = new StringContent(_tag + "{" + message + "}", Encoding.UTF8, "application/json");

                var response = await _httpClient.PostAsync($"{_serverUrl}/api/log", data);

                // Returns false on a non-success status, a blank message, or any exception,
                // including a timeout.
                return response.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }

        #region 전문 로그

        // ✅ 전역 입구 통합 초기화
        public async Task Reset()
        {
            WebLogManager oldInstance = null;

            lock (_lock)
            {
                // There is nothing to stop when no instance exists.
                if (_instance == null) return;
                oldInstance = _instance;
            }
            // Lock 밖에서 비동기 종료와 초기화 수행
            try
            {
                if (oldInstance != null)
                {
                    await oldInstance.StopAsync();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // ✅ [확정] 인스턴스를 null로 만들어 '청소'의 흔적을 지움
                lock (_lock)
                {
                    // Cleared even if stopping failed, so the next Instance access creates a new
                    // manager.
                    _instance = null;
                }

            }
        }

        public async Task StopAsync()
        {
            try { UtilApp.selmelorLog(LogTag.TRANSACTION, "Server LogManager Clear"); } catch { }

            try
            {
                // 1. 취소 요청
                _cts?.Cancel();

                // 2. 큐 종료
                if (_logQueue != null && !_logQueue.IsAddingCompleted)
                {
                    _logQueue.CompleteAdding();
                }


                // 3. 실제 소비자(ProcessLogsAsync 루프)가 끝날 때까지 대기 (최대 2초)
                if (_logWorker != null)
                {
                    var timeoutTask = Task.Delay(2000);
                    // If the two-second delay finishes first, cleanup goes ahead while the worker
                    // may still be running.
                    var completedTask = await Task.WhenAny(_logWorker, timeoutTask);

                    // 시간 안에 루프가 끝났을 때만 결과를 확인
                    if (completedTask != timeoutTask)
                    {
                        // Awaiting the finished worker rethrows its exception, which the catch
                        // blocks below swallow.
                        await _logWorker; // 이미 완료된 작업이므로 예외가 있으면 즉시 던져짐
                    }
                }

            }
            catch (OperationCanceledException){ }
            catch(Exception) { }
            finally
            {
                try
                {
                    // 4. 리소스 정리
                    _isDisposed = true;
                    _httpClient?.Dispose();
                    _logQueue?.Dispose();
                    _cts?.Dispose();
                }
                catch (Exception) { }
            }
        }

        private string GetDeviceId()
        {
            string serial = "";

            // NI and QB both read the terminal number through Telegram_NI. Any other branch leaves
            // the ID empty. A PosTg of another type makes the cast throw, and SendLogAsync turns
            // that into false.
            if (TelegramChecker.Instance.Branch == TelegramBranch.NI)
            {
                serial = ((Telegram_NI)TelegramChecker.Instance?.PosTg)?.TerminalNo;
            }
            else if (TelegramChecker.Instance.Branch == TelegramBranch.QB)
            {
                serial = ((Telegram_NI)TelegramChecker.Instance?.PosTg)?.TerminalNo;
            }
            else if (TelegramChecker.Instance.Branch == TelegramBranch.AP)
            {
                serial = ((Telegram_AP)TelegramChecker.Instance?.PosTg)?.TerminalNo;
            }
            else if (TelegramChecker.Instance.Branch == TelegramBranch.CP)
            {
                serial = ((Telegram_CP)TelegramChecker.Instance?.PosTg)?.TerminalNo;
            }
            return serial;
        }
        #endregion

    }

} //namespace WelleRex ends
