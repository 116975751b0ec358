/*
 * Probes the machine's serial ports to find card readers, a payment terminal and a signature pad,
 * and records what answered. SetDeviceAuto runs one worker task in a fixed order: first reader,
 * then a second reader that skips the first reader's port, then the terminal, which skips the
 * reader ports, then the signature pad. The signature pad is taken from a multipad reader if one
 * was recorded; otherwise the ports are probed for it. Results land in ConfigResult as "port
 * description" strings and the signature pad settings go to AppDefine.CreditVANInfo. SetAdslPort
 * reuses only the terminal probe. Every probe skips ports that WMI reports as Bluetooth and opens
 * ports through the shared SerialHelper instance.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using WelleRex;

namespace WelleRex
{
    public class DeviceAutoConfig : IDisposable
    {
        private string _errMsg = "";
        /// <summary>
        /// A new array is created on each SetDeviceAuto or SetAdslPort call. In SetDeviceAuto, slot
        /// 0 is the first reader, 1 the second reader, 2 the terminal and 3 the signature pad;
        /// slots for devices not found stay null.
        /// </summary>
        private string[] _configResult;
        public string ErrorMessage => _errMsg;
        public string[] ConfigResult => _configResult;   
        // 포트 이름 접두어 (Windows "COMn", Linux/Mono "/dev/ttyUSBn") : 번호로 바꾸고 다시 이름으로 저장
        private static readonly string COM = Environment.OSVersion.Platform == PlatformID.Unix ? "/dev/ttyUSB" : "COM";

        public async Task SetDeviceAuto()
        {
            string[] MSRResult;
            // Creating the array fresh means nothing from an earlier search survives into this
            // one.
            _configResult = new string[4];
            int[] msrPorts = new int[2];
            int terminalPort = 0;
            int signpadPort = 0;
            string data = "V4";
            string[] FWVer = new string[2];
            string signpadYN = "N";
            string modelName = "";
            AppDefine.CreditVANInfo.ApprovalModeIndex = 0;
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Device Auto Search Start");
            // The serial probes block on read timeouts, so they run on a thread-pool thread and
            // the awaiting caller is not held up; progress text is pushed from inside the task.
            await Task.Run(() =>
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "MSR1 Searching..");
                KSProgressBar.GetInstance().UpdateStatus($"리더기1 검색중...");
                // With MSRFirst set, a plain reader is preferred over multipad or KNFF2 readers.
                // The call returns a port number or 0, and element 0 of MSRResult is used as the
                // device description.
                msrPorts[0] = GetEncMSRPort(true, "", out MSRResult);
                _ = Properties.Resources.loading1;

                if (msrPorts[0] > 0)
                {
                    // For example, reader model "X" on port 3 is stored as "COM3 X".
                    _configResult[0] = $"{COM}{msrPorts[0]} {MSRResult[0]}";
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "MSR1 Detacted : " + _configResult[0]);
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "MSR1 Search Failed");
                }

                // A second reader is only searched for when a first one was found.
                if (msrPorts[0] > 0)
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "MSR2 Searching..");
                    KSProgressBar.GetInstance().UpdateStatus("리더기2 검색중...");
                    // The exclusion is passed as a bare number string; GetEncMSRPort adds the port
                    // prefix before comparing it with port names.
                    msrPorts[1] = GetEncMSRPort(false, Util.ToString(msrPorts[0]), out MSRResult);

                    if (msrPorts[1] > 0)
                    {
                        // Splitting on spaces and taking index 1 yields the word after the port
                        // name, i.e. the first word of the stored description.
                        var devMSR1 = _configResult[0]?.Split(' ')[1];
                        var devMSR2 = MSRResult[0];

                        // Two readers are accepted only if at least one of them is a multipad or a
                        // KNFF2 reader, and not if both are multipads; otherwise slot 1 stays
                        // null.
                        bool eitherIsRegistrableReader =
                            DeviceCategory.IsMultiPad(devMSR1) ||
                            DeviceCategory.IsMultiPad(devMSR2) ||
                            DeviceCategory.IsKNFF2Reader(devMSR1) ||
                            DeviceCategory.IsKNFF2Reader(devMSR2);

                        if (!eitherIsRegistrableReader)
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Can Not Regist 2 Only Reader");
                        }
                        else if ((DeviceCategory.IsMultiPad(devMSR1)) && (DeviceCategory.IsMultiPad(devMSR2)))
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Can not Regist 2 On MultiPad");
                        }
                        else
                        { 
                            _configResult[1] = $"{COM}{msrPorts[1]} {MSRResult[0]}";
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MSR2 Detacted : " + _configResult[1]);
                        }
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "MSR2 Search Failed");
                    }
                }

                Thread.Sleep(500);
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal Searching..");
                KSProgressBar.GetInstance().UpdateStatus("단말기 검색중...");
                // Both reader ports are excluded even when the second reader was refused above,
                // because msrPorts[1] still holds its port. Zero entries exclude nothing, since
                // the check requires a port number above zero.
                terminalPort = GetTerminalPort(msrPorts, data, out FWVer, out signpadYN, out modelName);
                if (terminalPort > 0)
                {
                    // When both firmware probes answered, the versions are joined with a slash,
                    // e.g. "COM5 V4/V1".
                    _configResult[2] = $"{COM}{terminalPort} {FWVer[0]}";
                    if (string.IsNullOrEmpty(FWVer[1]) == false)
                    {
                        _configResult[2] = $"{COM}{terminalPort} {FWVer[0] + "/" + FWVer[1]}";
                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal Detacted : " + _configResult[2]);
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal Search Fail!");
                }

                UtilApp.selmelorLog(LogTag.AGENT_MSG, "Signpad Searching..");

                if (signpadYN == "Y")
                {
                    if (SaveSignpadConfig(true, terminalPort.ToString()) == false)
                    {
                        AddErrMsg("사인패드");
                    }
                    _configResult[3] = $"{COM}{terminalPort}";
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, $"Signpad Detacted with Terminal : " + _configResult[3]);
                    return;
                }

                KSProgressBar.GetInstance().UpdateStatus("사인패드 검색중...");
                // Both values are null when their slot was not filled, and the null-conditional
                // stops the split from throwing.
                string MSR1 = _configResult[0]?.Split(' ')[1];
                string MSR2 = _configResult[1]?.Split(' ')[1];

                // 리더기 중 멀티패드가 있으면 해당 멀티패드의 포트를 사인패드 포트로 사용
                if (DeviceCategory.IsMultiPad(MSR2) || DeviceCategory.IsMultiPad(MSR1))
                {
                    if (DeviceCategory.IsMultiPad(MSR2) == true)
                    {
                        _configResult[3] = $"{COM}{msrPorts[1]}";
                    }
                    else if (DeviceCategory.IsMultiPad(MSR1) == true)
                    {
                        _configResult[3] = $"{COM}{msrPorts[0]}";
                    }
                    // This branch returns without calling SaveSignpadConfig, so the signature pad
                    // settings in AppDefine.CreditVANInfo are left as they were.
                    return;
                }
                else
                {
                    // This probe does not exclude reader or terminal ports; it checks every
                    // non-Bluetooth port in sorted order.
                    signpadPort = GetSignpadPort();
                    if (signpadPort > 0)
                    {
                        if (SaveSignpadConfig(true, signpadPort.ToString()) == false)
                        {
                            AddErrMsg("사인패드");
                        }

                        _configResult[3] = $"{COM}{signpadPort}";
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, $"Signpad Detacted : " + _configResult[3]);
                    }
                    else
                    {
                        // Records that no signature pad is in use, with an empty port string.
                        SaveSignpadConfig(false, "");
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "Signpad Search Fail!");
                    }
                }
            });
        }
        // ADSL 단말 port 검색 
        public async Task SetAdslPort()
        {
            // Only the terminal is searched for, so a single result slot is enough.
            _configResult = new string[1];
            int terminalPort = 0;
            // This array is all zeros, so GetTerminalPort excludes no ports.
            int[] msrPorts = new int[2];
            string data = "V4";
            string[] FWVer = new string[2];
            string signpadYN = "N";
            string modelName = "";

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ADSL Searching..");

            await Task.Run(() =>
            {
                KSProgressBar.GetInstance().UpdateStatus("ADSL 검색중...");
                terminalPort = GetTerminalPort(msrPorts, data, out FWVer, out signpadYN, out modelName);
                if (terminalPort > 0)
                {
                    _configResult[0] = $"{COM}{terminalPort} {FWVer[0]}";
                    if (string.IsNullOrEmpty(FWVer[1]) == false)
                    {
                        _configResult[0] = $"{COM}{terminalPort} {FWVer[0] + "/" + FWVer[1]}";
                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal Detacted : " + _configResult[0]);
                    return;
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal Search Fail!");
                }
            });
        }

        /// <summary>
        /// Builds a comma-separated list: the first name is stored as is, and later names are
        /// appended after ", ".
        /// </summary>
        private void AddErrMsg(string errMsg)
        {
            if (_errMsg.Length > 0) _errMsg = _errMsg + ", " + errMsg;
            else _errMsg += errMsg;
        }

        /// <summary>
        /// Array.Sort compares the names as strings, not as numbers, so { "COM2", "COM10" } is
        /// probed as COM10 and then COM2.
        /// </summary>
        private int GetTerminalPort(int[] exceptionPorts, string data, out string[] FWVer, out string signpadYN, out string modelName)
        {
            FWVer = new string[2];
            signpadYN = "N";
            modelName = "";
            var ports = SerialPort.GetPortNames();

            if (ports != null)
            {
                Array.Sort(ports);
            }

            foreach (var port in ports)
            {
                if (IsBluetoothPort(port))
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "블루투스 직렬 포트 제외 : " + port);
                    continue;
                }

                // The port prefix is stripped to get a number, so "COM7" gives 7 for comparison
                // with the excluded port numbers.
                int portNo = Util.ToInteger(port.Replace(COM, ""));
                if (exceptionPorts != null && portNo > 0 && exceptionPorts.Contains(portNo))
                {
                    continue;
                }

                // Every port is tried at 38400 baud and the first one that answers wins; the out
                // values are overwritten on each attempt, so they describe the last port probed.
                if (SearchTerminal(port, "38400", out FWVer, out signpadYN, out modelName))
                {
                    return Util.ToInteger(port.Replace(COM, ""));
                }
            }

            return 0;
        }
        /// <summary>
        /// Runs two probes on the port. A framed request answered by at least 8 bytes with 0x06 at
        /// index 5 records "V4". A single byte answered by exactly the single byte 0x06 records
        /// "V1" in whichever slot is still empty. The method returns true if either probe
        /// succeeded.
        /// </summary>
        public bool SearchTerminal(string comport, string baudRate, out string[] FWVer, out string signpadYN, out string modelName)
        {
            FWVer = new string[2];
            FWVer[0] = FWVer[1] = string.Empty;
            signpadYN = "N";
            modelName = "";

            BaudRate convert;
            // The baud string must name a BaudRate member once "_" is prefixed, so "38400" maps to
            // _38400. Anything else returns false before the port is touched.
            if (Enum.TryParse("_" + baudRate, out convert) == false)
            {
                return false;
            }

            if (!SerialHelper.Instance.SetPort(comport, SerialDataType.Hex, convert))
            {
                return false;
            }

            // Frame layout: index 0 is 0x02, indexes 1–4 hold the ASCII digits "0006", index 5 is
            // 0x05, indexes 6–9 stay zero, index 10 is 0x03 and index 11 is the check byte.
            byte[] bSendData = new byte[12];
            bSendData[0] = 0x02;//STX
            bSendData[5] = 0x05;
            bSendData[bSendData.Length - 2] = 0x03;//ETX

            string lenString = string.Format("{0:0000}", 6);
            for (int i = 0; i < lenString.Length; i++)
            {
                bSendData[1 + i] = (byte)lenString[i];
            }

            // The check byte starts from index 1 and XORs in indexes 2 through 10. For this frame
            // that is 0x30^0x30^0x30^0x36^0x05^0x03, which gives 0x00.
            bSendData[bSendData.Length - 1] = bSendData[1];
            for (int i = 2; i < bSendData.Length - 1; i++)//길이계산 XOR
            {
                bSendData[bSendData.Length - 1] = (byte)(bSendData[bSendData.Length - 1] ^ bSendData[i]);
            }
            byte[] bReceiveData = new byte[0];
            // The reply length is tested before index 5 is read, so a shorter reply cannot cause
            // an index error.
            if (SerialHelper.Instance.SendReceive(comport, bSendData, bSendData.Length, 500, ref bReceiveData) >= 8 && bReceiveData[5] == (byte)0x06)
            {
                FWVer[0] = "V4";
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal FWVer[0] : " + FWVer[0]);
            }

            bSendData = new byte[1];
            bSendData[0] = 0x05;
            if (SerialHelper.Instance.SendReceive(comport, bSendData, bSendData.Length, 500, ref bReceiveData) == 1 && bReceiveData[0] == (byte)0x06)
            {
                SerialHelper.Instance.Release(comport);

                // If only this probe answered, "V1" goes in slot 0; if the framed probe also
                // answered, slot 0 keeps "V4" and "V1" goes in slot 1.
                if (FWVer[0] == "")
                    FWVer[0] = "V1";
                else
                    FWVer[1] = "V1";
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "Terminal FWVer[1] : " + FWVer[1]);
                return true;
            }
            else if (string.IsNullOrEmpty(FWVer[0]))
            {
                SerialHelper.Instance.Release(comport);
                return false;
            }
            
            return true;
        }

        private int GetEncMSRPort()
        {
            return GetEncMSRPort(false, "");
        }
        private int GetEncMSRPort(bool MSRFirst, string exceptionPort)
        {
            string[] result;
            return GetEncMSRPort(MSRFirst, exceptionPort, out result);
        }
        /// <summary>
        /// With MSRFirst set, a port whose reply names a multipad or KNFF2 reader is only
        /// remembered, and scanning continues in search of another kind of reader. If none is
        /// found, the remembered port (the last such one) is returned. Without MSRFirst, the first
        /// port whose reader answers is returned.
        /// </summary>
        private int GetEncMSRPort(bool MSRFirst, string exceptionPort, out string[] result)
        {
            result = new string[8];
            string[] tempResult = new string[8];

            var ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                Array.Sort(ports);
            }

            var devicePorts = DeviceCategory.GetMultipadNames();
            var msrPorts = DeviceCategory.GetKnfF2Names();
            
            var exceptData = exceptionPort;
            // A numeric exclusion such as "3" becomes "COM3"; anything non-numeric is compared
            // with the port names as given.
            if (Util.ToInteger(exceptionPort) > 0) exceptData = COM + exceptionPort;
            var isMultiPad = "";

            foreach (var port in ports)
            {
                if (exceptData == port)
                {
                    continue;
                }

                if (IsBluetoothPort(port))
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "블루투스 직렬 포트 제외 : " + port);
                    continue;
                }

                // SearchEncMSR returns non-null and fills tempResult only when the reader
                // initialised on this port.
                if (SearchEncMSR(port, result, ref tempResult) != null && tempResult != null)
                {
                    if (MSRFirst)
                    {
                        // Multipads are matched by substring against the reply's first element;
                        // the isMultiPad variable also ends up holding KNFF2 reader ports.
                        foreach (var mPad in devicePorts)
                        {
                            if (tempResult[0].Contains(mPad))
                            {
                                isMultiPad = port;
                            }
                        }

                        if (isMultiPad != port)
                        {
                            if (DeviceCategory.IsKNFF2Reader(tempResult[0]))
                            {
                                isMultiPad = port;
                            }
                            else
                            {
                                result = tempResult;
                                return Util.ToInteger(port.Replace(COM, ""));
                            }
                        }                        
                    }
                    else
                    {
                        result = tempResult;
                        return Util.ToInteger(port.Replace(COM, ""));
                    }
                }
            }

            // In MSRFirst mode, every successful reply either returned from the method or set
            // isMultiPad to its port, so the reply left in tempResult belongs to the port returned
            // below. When nothing answered, the result is an array of eight nulls and the return
            // value is 0.
            if (tempResult != null) result = tempResult;
            if (isMultiPad.Length > 0) return Util.ToInteger(isMultiPad.Replace(COM, ""));

            return 0;
        }

        private string[] SearchEncMSR(string comport, string[] result, ref string[] tempResult)
        {
            string[] returnResult = null;
            // The reader is opened at 38400 baud and initialised with the current two-digit year
            // string. It is disposed on both the success and failure paths.
            var encMSRManager = new EncMSRManager(comport, 38400);
            if (encMSRManager.Initialize(DateTime.Now.ToString("yy"), out result))
            {
                tempResult = result;
                encMSRManager.Dispose();
                return tempResult;
            }

            encMSRManager.Dispose();
            return returnResult;
        }

        /// <summary>
        /// Uses the same string sort and Bluetooth filter as the terminal search, with no excluded
        /// ports.
        /// </summary>
        private int GetSignpadPort()
        {
            var ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                Array.Sort(ports);
            }

            foreach (var port in ports)
            {
                if (IsBluetoothPort(port))
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "블루투스 직렬 포트 제외 : " + port);
                    continue;
                }

                if (SearchSignpad(port, "38400"))
                {
                    return Util.ToInteger(port.Replace(COM, ""));
                }
            }

            return 0;
        }
        public bool SearchSignpad(string comport, string baudRate)
        {
            BaudRate convert;
            if (Enum.TryParse("_" + baudRate, out convert) == false)
            {
                return false;
            }

            if (!SerialHelper.Instance.SetPort(comport, SerialDataType.Hex, convert))
            {
                return false;
            }

            // Index 3 is set before the length loop, so a length conversion longer than two bytes
            // would overwrite it. The ASCII "10" goes at indexes 4–5, 0x03 at index 6 and the
            // check byte at index 7.
            byte[] bSendData = new byte[8];
            bSendData[0] = 0x02;
            bSendData[3] = 0xA0;
            bSendData[bSendData.Length - 2] = 0x03;

            byte[] bLenght = Util.HexStringToByteArray(string.Format("{0:0000}", 4));
            for (int i = 0; i < bLenght.Length; i++)
            {
                bSendData[1 + i] = bLenght[i];
            }

            string data = "10";
            for (int i = 0; i < data.Length; i++)
            {
                bSendData[4 + i] = (byte)data[i];
            }

            // As in the terminal frame, the check byte is the XOR of every byte from index 1
            // through the one before it.
            bSendData[bSendData.Length - 1] = bSendData[1];
            for (int i = 2; i < bSendData.Length - 1; i++)
            {
                bSendData[bSendData.Length - 1] = (byte)(bSendData[bSendData.Length - 1] ^ bSendData[i]);
            }

            byte[] bReceiveData = new byte[0];
            // The reply must exceed 5 bytes, with 0x06 at index 3, within 400 ms; the port is
            // released whether or not it does.
            if (SerialHelper.Instance.SendReceive(comport, bSendData, bSendData.Length, 400, ref bReceiveData) > 5 && bReceiveData[3] == (byte)0x06)
            {
                SerialHelper.Instance.Release(comport);
                return true;
            }

            SerialHelper.Instance.Release(comport);
            return false;
        }

        /// <summary>
        /// Writes the shared settings directly, so the change is visible to other code reading
        /// AppDefine.CreditVANInfo.
        /// </summary>
        private bool SaveSignpadConfig(bool UseSignPad, string comport)
        {
            AppDefine.CreditVANInfo.UseSignPad = UseSignPad;
            AppDefine.CreditVANInfo.Signpad_Port = Util.ToInteger(comport);

            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Asks WMI for Plug and Play devices whose name contains "(COM3)"-style text. Backslashes
        /// and quotes are escaped so the port name cannot break the WQL string literal. A name
        /// containing "bluetooth" or "spp" in any case, or the Korean word for Bluetooth, marks the
        /// port as Bluetooth. Any exception, including WMI being unavailable, yields false, so the
        /// port is probed normally.
        /// </summary>
        private bool IsBluetoothPort(string portName)
        {
            try
            {
                string safePortName = (portName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                using (var searcher = new ManagementObjectSearcher(
                    "SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(" + safePortName + ")%'"))
                {
                    foreach (var device in searcher.Get())
                    {
                        string deviceName = device["Name"]?.ToString();

                        if (!string.IsNullOrEmpty(deviceName))
                        {
                            if (deviceName.ToLower().Contains("bluetooth") ||
                                deviceName.Contains("블루투스") ||
                                deviceName.ToLower().Contains("spp"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return false;
        }
    }
}
