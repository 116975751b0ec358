namespace WelleRex
{
    internal class Sub_S2_Handler
    {
        readonly TransactionViewModel _viewModel;

        public Sub_S2_Handler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void Execute()
        {
            switch (TelegramChecker.Instance.SubDeviceType)
            {
                case SubDeviceType.READER:
                    if (string.IsNullOrEmpty(KscatConfig.Instance.ReaderPort))
                    {
                        PaymentDlg.GetInstance().Transactioning(2001);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res) _viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res) _viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res) _viewModel.ResTelegram).DeviceType = "R";
                    if (KscatConfig.Instance.ReaderPort?.Length > 4)
                    {
                        ((Telegram_S2_Res) _viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.ReaderPort?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res) _viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.ReaderPort?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res) _viewModel.ResTelegram).BaudRate =
                        KscatConfig.Instance.ReaderBaudrate?.PadLeft(6, ' ');
                    break;
                case SubDeviceType.MULTIPAD:
                    if (string.IsNullOrEmpty(KscatConfig.Instance.ReaderPort2))
                    {
                        PaymentDlg.GetInstance().Transactioning(2001);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res)_viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).DeviceType = "M";
                    if (KscatConfig.Instance.ReaderPort2?.Length > 4)
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.ReaderPort2?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.ReaderPort2?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res)_viewModel.ResTelegram).BaudRate =
                        KscatConfig.Instance.ReaderBaudrate2?.PadLeft(6, ' ');
                    break;
                case SubDeviceType.SIGNPAD:
                    if (string.IsNullOrEmpty(KscatConfig.Instance.SignpadPort))
                    {
                        PaymentDlg.GetInstance().Transactioning(2101);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res)_viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).DeviceType = "P";
                    if (KscatConfig.Instance.SignpadPort?.Length > 4)
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.SignpadPort?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.SignpadPort?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res)_viewModel.ResTelegram).BaudRate =
                        KscatConfig.Instance.SignpadBaudrate?.PadLeft(6, ' ');
                    break;
                default:
                    if (string.IsNullOrEmpty(KscatConfig.Instance.CatPort))
                    {
                        PaymentDlg.GetInstance().Transactioning(2201);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res)_viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).DeviceType = "C";
                    if (KscatConfig.Instance.CatPort?.Length > 4)
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.CatPort?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            KscatConfig.Instance.CatPort?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res)_viewModel.ResTelegram).BaudRate =
                        KscatConfig.Instance.CatBaudrate?.PadLeft(6, ' ');
                    break;
            }

            PaymentDlg.GetInstance().Transactioning(1401);
        }
    }
}
