/*
 * Answers an S2 request with how a sub device's serial port is configured. The device type in
 * TelegramChecker selects which configured port and baud rate are read and which one-letter device
 * code is sent. The answer is built as a Telegram_S2_Res on the shared view model's ResTelegram,
 * and status 1401 is then reported. If the selected port is empty, an error status is reported
 * instead, and ResTelegram is left unchanged.
 */
namespace WelleRex
{
    internal class Sub_S2_Handler
    {
        readonly TransactionViewModel _viewModel;

        public Sub_S2_Handler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Each case runs the same steps: check the port, create a new response with command "S2"
        /// and error code "0000", set the device letter, cut out the port number, and pad the baud
        /// rate.
        /// </summary>
        public void Execute()
        {
            switch (TelegramChecker.Instance.SubDeviceType)
            {
                // READER uses ReaderPort and ReaderBaudrate with letter R. An empty port reports
                // 2001.
                case SubDeviceType.READER:
                    if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort))
                    {
                        PaymentDlg.GetInstance().Transactioning(2001);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res) _viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res) _viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res) _viewModel.ResTelegram).DeviceType = "R";
                    // The port number is taken after the first three characters of the name. A
                    // name longer than four characters keeps two characters, so "COM12" gives
                    // "12", while "COM3" gives "3". The baud rate is right-aligned in six
                    // characters: "9600" becomes "  9600", "115200" stays as it is, and null stays
                    // null.
                    if (SelmelorConfig.Instance.ReaderPort?.Length > 4)
                    {
                        ((Telegram_S2_Res) _viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.ReaderPort?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res) _viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.ReaderPort?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res) _viewModel.ResTelegram).BaudRate =
                        SelmelorConfig.Instance.ReaderBaudrate?.PadLeft(6, ' ');
                    break;
                // MULTIPAD reads the second reader's port and ReaderBaudrate2 with letter M. Like
                // READER, an empty port reports 2001.
                case SubDeviceType.MULTIPAD:
                    if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
                    {
                        PaymentDlg.GetInstance().Transactioning(2001);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res)_viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).DeviceType = "M";
                    if (SelmelorConfig.Instance.ReaderPort2?.Length > 4)
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.ReaderPort2?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.ReaderPort2?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res)_viewModel.ResTelegram).BaudRate =
                        SelmelorConfig.Instance.ReaderBaudrate2?.PadLeft(6, ' ');
                    break;
                // SIGNPAD uses SignpadPort and SignpadBaudrate with letter P. An empty port
                // reports 2101.
                case SubDeviceType.SIGNPAD:
                    if (string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
                    {
                        PaymentDlg.GetInstance().Transactioning(2101);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res)_viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).DeviceType = "P";
                    if (SelmelorConfig.Instance.SignpadPort?.Length > 4)
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.SignpadPort?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.SignpadPort?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res)_viewModel.ResTelegram).BaudRate =
                        SelmelorConfig.Instance.SignpadBaudrate?.PadLeft(6, ' ');
                    break;
                // Any other device type falls here and is answered as the CAT terminal, with
                // letter C, CatPort and CatBaudrate. An empty port reports 2201.
                default:
                    if (string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
                    {
                        PaymentDlg.GetInstance().Transactioning(2201);
                        return;
                    }
                    _viewModel.ResTelegram = new Telegram_S2_Res();
                    ((Telegram_S2_Res)_viewModel.ResTelegram).CommandID = "S2";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).ErrorCode = "0000";
                    ((Telegram_S2_Res)_viewModel.ResTelegram).DeviceType = "C";
                    if (SelmelorConfig.Instance.CatPort?.Length > 4)
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.CatPort?.Substring(3, 2);
                    }
                    else
                    {
                        ((Telegram_S2_Res)_viewModel.ResTelegram).Comport =
                            SelmelorConfig.Instance.CatPort?.Substring(3, 1);
                    }
                    ((Telegram_S2_Res)_viewModel.ResTelegram).BaudRate =
                        SelmelorConfig.Instance.CatBaudrate?.PadLeft(6, ' ');
                    break;
            }

            // Reached only after a case has built a response, because every missing-port path
            // returns before this line.
            PaymentDlg.GetInstance().Transactioning(1401);
        }
    }
}
