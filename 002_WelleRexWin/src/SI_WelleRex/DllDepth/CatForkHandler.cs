using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WelleRex.Model.Com.PrintHeper;

namespace WelleRex
{
    /// <summary>
    /// Opens the CAT device for a transaction, then either prints the request telegram on it or
    /// initializes it for approval. Every failure posts a status code and returns; none throws to
    /// the caller.
    /// </summary>
    internal class CatForkHandler
    {
        readonly TransactionViewModel _viewModel;

        public CatForkHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void Execute()
        {
            var port = SelmelorConfig.Instance.CatPort;

            // An empty port stops here, before any instance is touched.
            if (string.IsNullOrEmpty(port))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "단말기 포트가 설정되지 않았습니다.");
                PaymentDlg.GetInstance().Transactioning(2201);
                return;
            }

            // ADSL 사용 시: startup에서 생성한 인스턴스가 다른 포트를 pooling하거나
            // TransactionViewModel에서 생성 시간이 정상적으로 설정되지 않았을 수 있으므로
            // 항상 _viewModel._ecsr가 있는 경우에만 사용하고, 없으면 오류 처리
            if (UtilApp.IsAdslEnabled())
            {
                // ADSL 사용: _viewModel._ecsr만 사용 (startup 인스턴스는 다른 포트 pooling 사용 중일 수 있음)
                if (_viewModel._ecsr != null)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"ADSL 사용 - 단말기연동 진행 (포트: {port})");
                    // Removing before adding keeps exactly one subscription when the same instance
                    // is reused across transactions.
                    _viewModel._ecsr.OnEncCatEvent -= _viewModel.Emsr_OnEncCatEvent;
                    _viewModel._ecsr.OnEncCatEvent += _viewModel.Emsr_OnEncCatEvent;
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"ADSL 사용 중이지만 EncCatManager 인스턴스가 없음 (포트: {port})");
                    PaymentDlg.GetInstance().Transactioning(2201);
                    return;
                }
            }
            else
            {
                // ADSL 미사용 시: 기존처럼 새 인스턴스 생성 (샘플코드 방식)
                // 이전 인스턴스가 있으면 완전히 정리하고 대기
                if (_viewModel._ecsr != null)
                {
                    // The old instance is disposed first, and the 50 ms sleep gives the port time
                    // to close before a new instance opens it again.
                    _viewModel._ecsr.Dispose();
                    _viewModel._ecsr = null;
                    // 이전 포트가 완전히 해제될 때까지 대기
                    System.Threading.Thread.Sleep(50);
                }
                
                // 새 Transaction 거래 처리 시작과 함께 새로운 EncCatManager 생성 및 포트 특정
                // 샘플코드 방식: 매번 새로운 인스턴스 생성
                try
                {
                    var catPort = SelmelorConfig.Instance.CatPort;
                    // A non-numeric baud rate throws here. The catch leaves _ecsr null and posts
                    // 2201.
                    var catBaudrate = int.Parse(SelmelorConfig.Instance.CatBaudrate);
                    
                    _viewModel._ecsr = new EncCatManager(catPort, catBaudrate);
                    _viewModel._ecsr.OnEncCatEvent -= _viewModel.Emsr_OnEncCatEvent;
                    _viewModel._ecsr.OnEncCatEvent += _viewModel.Emsr_OnEncCatEvent;
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"단말기 생성 실패: {ex.Message}");
                    _viewModel._ecsr = null;
                    PaymentDlg.GetInstance().Transactioning(2201);
                    return;
                }
            }

            // A print request returns after printing, so Initialize below is not called for it.
            if (TelegramChecker.Instance.IsCatPrint)
            {
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
                {
                    // 프린터 출력 요청 전: ACK가 확인될 때까지 재시도 (ADSL 연결 순간 등 향후 대비)
                    if (_viewModel._ecsr == null || !_viewModel._ecsr.CheckPrinterReadyByAck(1000, 2))
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "CATPRINT 출력 전 단말기 ACK 확인 실패");
                        PaymentDlg.GetInstance().Transactioning(2202);  
                        return;
                    }
                    

                    // PrintHelper gets the same port and baud rate as _ecsr. The using block
                    // disposes it before the method returns.
                    using (var prn = new PrintHelper(SelmelorConfig.Instance.CatPort, int.Parse(SelmelorConfig.Instance.CatBaudrate)))
                    {
                        // The request bytes are decoded with code page 949 before printing.
                        var encoding = Encoding.GetEncoding(949);
                        var message = encoding.GetString(TelegramChecker.Instance.ReqeustTelegram);
                        prn.PrintText(message);

                        // The response carries fixed, space-padded messages. Status 1401 is posted
                        // only after PrintText returns.
                        _viewModel.ResTelegram = new Telegram_CT_Res();

                        ((Telegram_CT_Res)_viewModel.ResTelegram).Message1 = "CAT단말기       ";
                        ((Telegram_CT_Res)_viewModel.ResTelegram).Message2 = "출력 정상       ";

                        PaymentDlg.GetInstance().Transactioning(1401);
                    }
                }
                else
                {
                    PaymentDlg.GetInstance().Transactioning(2201);
                }

                return;
            }

            if (_viewModel._ecsr == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "단말기가 연결되어 있지 않습니다.");
                PaymentDlg.GetInstance().Transactioning(2201);
                return;
            }

            string[] unUsedDevice;
            // On failure, approval is disabled on the instance before 2202 is posted.
            if (_viewModel._ecsr.Initialize(out unUsedDevice))
            {
                PaymentDlg.GetInstance().Transactioning(1370);
            }
            else
            {
                _viewModel._ecsr.IsApprovalEnabled = false;
                PaymentDlg.GetInstance().Transactioning(2202);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "단말기 응답없음..결제종료");
            }
        }
        // ADSL 연결 중일 때 CatPrintHandler를 거치지 않고 바로 처리하기 위한 Handler
        public void CatDleSend()
        {
            // Same flow as Execute, with three differences. Reuse depends on IsAdslSamePort and on
            // the port already being open. The ACK check passes 1500 instead of 1000. A failed
            // Initialize leaves IsApprovalEnabled unchanged.
            var port = SelmelorConfig.Instance.CatPort;

            if (string.IsNullOrEmpty(port))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "단말기 포트가 설정되지 않았습니다.");
                PaymentDlg.GetInstance().Transactioning(2201);
                return;
            }

            // ADSL 사용 시: 이미 열린 포트가 있으면 기존 인스턴스 재사용 (제거/재생성 없음)
            bool useExistingInstance = UtilApp.IsAdslSamePort() && SerialHelper.Instance.IsOpen(port);
            // With ADSL on but the port not yet open, this falls to the else branch and builds a
            // new instance, as the non-ADSL path does.
            if (useExistingInstance)
            {
                // ADSL이 이미 연결된 경우: startup에서 생성한 인스턴스 또는 기존 _viewModel._ecsr 사용
                // 인스턴스 제거/재생성 하지 않음, 이벤트만 설정
                if (_viewModel._ecsr != null)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"ADSL 사용 중 - 기존 EncCatManager 재사용 (CatDleSend, 포트: {port}, 새 인스턴스 생성 안함)");
                    _viewModel._ecsr.OnEncCatEvent -= _viewModel.Emsr_OnEncCatEvent;
                    _viewModel._ecsr.OnEncCatEvent += _viewModel.Emsr_OnEncCatEvent;
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"ADSL 사용 중이지만 EncCatManager 인스턴스가 없음 (CatDleSend, 포트: {port})");
                    PaymentDlg.GetInstance().Transactioning(2201);
                    return;
                }
            }
            else
            {
                // ADSL 미사용 시: 기존처럼 새 인스턴스 생성 (샘플코드 방식)
                // 이전 인스턴스가 있으면 완전히 정리하고 대기
                if (_viewModel._ecsr != null)
                {
                    _viewModel._ecsr.Dispose();
                    _viewModel._ecsr = null;
                    // 이전 포트가 완전히 해제될 때까지 대기
                    System.Threading.Thread.Sleep(50);
                }
                
                // 새 Transaction 거래 처리 시작과 함께 새로운 EncCatManager 생성 및 포트 특정
                // 샘플코드 방식: 매번 새로운 인스턴스 생성
                try
                {
                    var catPort = SelmelorConfig.Instance.CatPort;
                    // A parse failure is caught below, as in Execute, and leaves _ecsr null.
                    var catBaudrate = int.Parse(SelmelorConfig.Instance.CatBaudrate);
                    
                    _viewModel._ecsr = new EncCatManager(catPort, catBaudrate);
                    _viewModel._ecsr.OnEncCatEvent -= _viewModel.Emsr_OnEncCatEvent;
                    _viewModel._ecsr.OnEncCatEvent += _viewModel.Emsr_OnEncCatEvent;
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"단말기 생성 실패: {ex.Message}");
                    _viewModel._ecsr = null;
                    PaymentDlg.GetInstance().Transactioning(2201);
                    return;
                }
            }


            if (TelegramChecker.Instance.IsCatPrint)
            {
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
                {
                    // CatDleSend(ADSL 연결 시)에서도 동일 검증 → 연결 직후 패킷 유실(카드 PIN 등) 방지
                    if (_viewModel._ecsr == null || !_viewModel._ecsr.CheckPrinterReadyByAck(1500, 2))
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "CATPRINT 출력 전 단말기 ACK 확인 실패");
                        PaymentDlg.GetInstance().Transactioning(2202);
                        return;
                    }
                    using (var prn = new PrintHelper(SelmelorConfig.Instance.CatPort, int.Parse(SelmelorConfig.Instance.CatBaudrate)))
                    {
                        var encoding = Encoding.GetEncoding(949);
                        var message = encoding.GetString(TelegramChecker.Instance.ReqeustTelegram);
            prn.PrintText(message);

                        _viewModel.ResTelegram = new Telegram_CT_Res();

                        ((Telegram_CT_Res)_viewModel.ResTelegram).Message1 = "CAT단말기       ";
                        ((Telegram_CT_Res)_viewModel.ResTelegram).Message2 = "출력 정상       ";

            PaymentDlg.GetInstance().Transactioning(1401);
        }
                }
                else
                {
                    PaymentDlg.GetInstance().Transactioning(2201);
                }

                return;
            }

            if (_viewModel._ecsr == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "단말기가 연결되어 있지 않습니다.");
                PaymentDlg.GetInstance().Transactioning(2201);
                return;
            }

            string[] unUsedDevice;

            if (_viewModel._ecsr.Initialize(out unUsedDevice))
            {
                PaymentDlg.GetInstance().Transactioning(1370);
            }
            else
            {
                PaymentDlg.GetInstance().Transactioning(2202);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "단말기 응답없음..결제종료");
            }
        }
    }
}
