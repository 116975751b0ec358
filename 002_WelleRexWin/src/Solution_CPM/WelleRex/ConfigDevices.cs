/*
 * Device settings window that reads and writes the shared SelmelorConfig singleton and the
 * application Settings for reader firmware upgrade, device timeouts, sign-pad amount control,
 * terminal ADSL emulation, S8 image transfer, reader LED state and the reader integrity check.
 * Load fills the combo boxes from the current configuration and attaches their change handlers
 * only afterwards. The toggle and combo handlers then record choices in private fields such as
 * isAutoUpgrade, isCountTimer, isAdslUseFlag, isLedState, selectedPort and selectedBaudRate. Each
 * section's save button copies those fields into SelmelorConfig and persists it through
 * IniFile.SelmelorConfigSave, so the ini file is written only when a section is saved. The
 * firmware path checks the selected reader against the device over serial through EncMSRManager,
 * downloads and applies firmware through DeviceUpdateHelper and ReaderUpdateDlg, then rewrites the
 * stored version, reloads the combos and raises OnReaderRegist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelleRex.Properties;

namespace WelleRex
{
	public class ConfigDevices : System.Windows.Forms.Form
	{
		private ConfigDevicesUI UIHelper;
		private bool isKeyInfoShown;
		private const string BinFileName = "tempReaderFw.bin";
		private const int upgradeBaudRate = 115200;
		/// <summary>
		/// Port and baud rate handed to ReaderUpdateDlg. They are set from Reader1 or Reader2
		/// config by cboReaderSort_SelectedIndexChanged; Load sets only the port, so the baud rate
		/// keeps 38400 until a reader is picked in the combo.
		/// </summary>
		private string selectedPort = "";
		private int selectedBaudRate = 38400;
		/// <summary>
		/// Firmware upgrade mode picked on the auto/manual toggle; written to both ReaderFwuse
		/// flags only when btnFwSave is clicked.
		/// </summary>
		private bool isAutoUpgrade;
		private bool isCountTimer;
		/// <summary>
		/// True while the ADSL toggle is on "use"; btnAdslSave reads it to decide whether to store
		/// or clear the emulator port and baud rate.
		/// </summary>
		private bool isAdslUseFlag;
		/// <summary>
		/// Shared slot reused by several handlers for their alarm dialogs; each use disposes it at
		/// the end of its using block.
		/// </summary>
		private AlarmDlg alarmDlg;
		private IniFile ini = new IniFile(AppDefine.IniFilePath);
		/// <summary>
		/// Timeout choices shown in the combos, built by Load and ReLoad: reader "10".."90" then
		/// "99", sign pad "1".."5", each followed by the manual-entry item "입력".
		/// </summary>
		private List<string> readerTimeOutList = new List<string>();
		private List<string> signPadTimeOutList = new List<string>();
		/// <summary>
		/// Reader connection that lives only inside btnLedState_Click; the finally block always
		/// releases its port and clears the field.
		/// </summary>
		private EncMSRManager _emsr;
		/// <summary>
		/// LED choice for btnLedState_Click; true sends option "000", false sends "001". Starts
		/// true to match the ON button being the first toggle button.
		/// </summary>
		private bool isLedState = true;
		private IContainer components;
		private C1.Win.C1Input.C1Label lblDeviceSetting;
		private Label lblSeperate;
		private C1.Win.C1Input.C1Label lblInfoFwUpgrade;
		private C1.Win.C1Input.C1Label lblFirmwareUpgrade;
		private C1.Win.C1Input.C1PictureBox pboFirmware;
		private C1.Win.C1Input.C1Label lblFirmwareReader;
		private NORVERIXButton btnStart;
		private C1.Win.C1Input.C1Label lblAutoUpgrade;
		private C1.Win.C1Input.C1Label lblInfoTimeOut;
		private C1.Win.C1Input.C1Label lblTimeOutSetting;
		private C1.Win.C1Input.C1PictureBox pboTimeOut;
		private NorverixTextBox txtTimeOutSettingReader;
		private C1.Win.C1Input.C1Label lblTimeOutReader;
		private C1.Win.C1Input.C1Label lblSecond;
		private CustomToggle btnToggleAutoManual;
		private C1.Win.C1Input.C1Label c1Label3;
		private C1.Win.C1Input.C1Label c1Label1;
		private C1.Win.C1Input.C1Label c1Label2;
		private C1.Win.C1Input.C1Label c1Label4;
		private CustomToggle btnToggleCount;
		private C1.Win.C1Input.C1Label lblCountTimer;
		private C1.Win.C1Input.C1Label lblReader;
		private C1.Win.C1Input.C1Label lblSignPad;
		private C1.Win.C1Input.C1Label c1Label6;
		private NorverixTextBox txtTimeOutSettingSign;
		private WelleRexComboBox cboReaderSort;
		private Label label1;
		private WelleRexComboBox cboReaderTimeOut;
		private WelleRexComboBox cboSignPadTimeOut;
		private C1.Win.C1Input.C1PictureBox pboIntegrity;
		private C1.Win.C1Input.C1Label lblIntegrity;
		private C1.Win.C1Input.C1Label lblInfoIntegrity;
		private NORVERIXButton btnIntegrity;
		private Label label2;
		private Label label3;
		private C1.Win.C1Input.C1Label lblInfoSignAmt;
		private C1.Win.C1Input.C1PictureBox c1PictureBox1;
		private C1.Win.C1Input.C1Label lblSignAmount;
		private NorverixTextBox txtStartAmt;
		private C1.Win.C1Input.C1Label c1Label8;
		private C1.Win.C1Input.C1Label lblStartAmt;
		private C1.Win.C1Input.C1Label c1Label5;
		private C1.Win.C1Input.C1Label c1Label7;
		private C1.Win.C1Input.C1Label lblSignControl;
		private CustomToggle btnSignControl;
		private NORVERIXButton btnFwSave;
		private NORVERIXButton btnTimeOutSave;
		private NORVERIXButton btnSignControlSave;
		private Label label4;
		private C1.Win.C1Input.C1Label c1Label9;
		private C1.Win.C1Input.C1PictureBox pboCatAdsl;
		private C1.Win.C1Input.C1Label c1Label10;
		private WelleRexComboBox cboAdslPort;
		private C1.Win.C1Input.C1Label lblAdslPort;
		private C1.Win.C1Input.C1Label c1Label12;
		private C1.Win.C1Input.C1Label c1Label13;
		private C1.Win.C1Input.C1Label lblAdslBaudRate;
		private WelleRexComboBox cboAdslBaudRate;
		private CustomToggle btnToggleAdsl;
		private NORVERIXButton btnAdslSave;
		private NORVERIXButton btnAdslPortSearch;
		private Label label5;
		private NORVERIXButton btnS8ImgLoad;
		private C1.Win.C1Input.C1PictureBox c1PictureBox2;
		private C1.Win.C1Input.C1Label lblS8Img;
		private C1.Win.C1Input.C1Label lblInfoS8Img;
		private Label label6;
		private C1.Win.C1Input.C1Label lblInfo02Led;
		private C1.Win.C1Input.C1PictureBox c1PictureBox3;
		private C1.Win.C1Input.C1Label lbl02Led;
		private NORVERIXButton btnLedState;
		private CustomToggle btnToggleLedState;
		private C1.Win.C1Input.C1Label c1Label11;
		private C1.Win.C1Input.C1Label lblLedState;

		/// <summary>
		/// Static, so any listener hears it without a reference to this form. Raised with the new
		/// reader version string after a successful firmware update.
		/// </summary>
		public static event EventHandler<string> OnReaderRegist;

		public ConfigDevices(Form parentForm)
		{
			// Opens the window one pixel right of the parent's top-left corner; StartPosition is
			// Manual in InitializeComponent, so this location is kept.
			base.Location = new Point(parentForm.Location.X + 1, parentForm.Location.Y);
			base.Owner = parentForm;
			// UIHelper is built before InitializeComponent, while controls are still null;
			// LoadImages and SetFromDisplay run only after the controls exist.
			this.UIHelper = new ConfigDevicesUI(this);
			this.InitializeComponent();
			this.UIHelper.LoadImages();
			// CountTimer is stored as an int in Settings; only 1 means on, any other value shows
			// the count toggle as off.
			if (Settings.Default.CountTimer == 1)
			{
				this.isCountTimer = true;
			}
			else
			{
				this.isCountTimer = false;
			}
			// isAutoUpgrade is still false here; the real firmware mode is applied later when a
			// reader is selected in cboReaderSort.
			this.UIHelper.SetFromDisplay(this.isAutoUpgrade, this.isCountTimer);
		}

		/// <summary>
		/// Fills the reader, timeout and ADSL combos from SelmelorConfig. SelectedIndexChanged
		/// handlers are attached only after the initial selections, so setting
		/// SelectedItem/SelectedIndex here does not run them and does not change the toggles.
		/// </summary>
		private void ConfigDevices_Load(object sender, EventArgs e)
		{
			this.cboReaderSort.Clear();
			List<string> list = new List<string>();
			// Reader1 is listed before Reader2 when both exist, so index 0 below always selects
			// Reader1's version.
			if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion))
			{
				list.Add(SelmelorConfig.Instance.ReaderVersion);
			}
			if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion2))
			{
				list.Add(SelmelorConfig.Instance.ReaderVersion2);
			}
			// Steps of 10 from 10 to 100. At 100, "100" is swapped for num.ToString("99"); '9' is
			// not a format placeholder, so it yields the literal "99", making the last entry "99",
			// the largest value the two-character text box accepts.
			for (double num = 10.0; num <= 100.0; num += 10.0)
			{
				this.readerTimeOutList.Add(num.ToString("#"));
				if (num == 100.0)
				{
					this.readerTimeOutList.Remove("100");
					this.readerTimeOutList.Add(num.ToString("99"));
				}
			}
			for (double num = 1.0; num <= 5.0; num += 1.0)
			{
				this.signPadTimeOutList.Add(num.ToString("#"));
			}
			this.readerTimeOutList.Add("입력");
			this.signPadTimeOutList.Add("입력");
			this.cboReaderTimeOut.SetItems(this.readerTimeOutList.ToArray());
			this.cboSignPadTimeOut.SetItems(this.signPadTimeOutList.ToArray());
			// Selects the saved timeout; this relies on the saved string matching one of the list
			// items, e.g. "30" for the reader or "2" for the sign pad.
			this.cboReaderTimeOut.SelectedItem = SelmelorConfig.Instance.ReaderTimeout;
			this.cboSignPadTimeOut.SelectedItem = SelmelorConfig.Instance.SignpadTimeout;
			this.cboReaderSort.SetItems(list.ToArray());
			if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion))
			{
				// Index 0 is only safe when Reader1 exists; if only Reader2 is configured nothing
				// is selected and selectedPort still comes from ReaderPort below.
				this.cboReaderSort.SelectedIndex = 0;
			}
			this.cboReaderSort.SelectedIndexChanged += this.cboReaderSort_SelectedIndexChanged;
			this.cboReaderTimeOut.SelectedIndexChanged += this.cboReaderTimeOut_SelectedIndexChanged;
			this.cboSignPadTimeOut.SelectedIndexChanged += this.cboSignPadTimeOut_SelectedIndexChanged;
			this.selectedPort = SelmelorConfig.Instance.ReaderPort;
			// GetPortNames can return the ports in any order, so they are sorted before being
			// shown, e.g. COM1, COM3, COM4.
			string[] portNames = SerialPort.GetPortNames();
			if (portNames != null)
			{
				Array.Sort<string>(portNames);
			}
			this.cboAdslPort.SetItems(portNames);
			this.cboAdslBaudRate.SetItems(CommDefine.Baudrates);
			// Restores the saved emulator port and baud rate only when ADSL use is stored as on;
			// otherwise both combos are left with no selection.
			if (SelmelorConfig.Instance.CatUseAdsl == AppDefine.USE)
			{
				this.isAdslUseFlag = true;
				this.cboAdslPort.SelectedItem = SelmelorConfig.Instance.CatUseAdslPort;
				this.cboAdslBaudRate.SelectedItem = SelmelorConfig.Instance.CatUseAdslBaudrate;
				return;
			}
			this.cboAdslPort.SelectedIndex = (this.cboAdslBaudRate.SelectedIndex = -1);
		}

		/// <summary>
		/// Rebuilds the combos after a firmware update and selects newReaderVersion. Unlike Load,
		/// after each S8/S8A reader it also lists the companion F2 version that CheckKNFF2Load
		/// reads from the device, so the update can target either.
		/// </summary>
		private void ConfigDevices_ReLoad(string newReaderVersion)
		{
			this.cboReaderSort.Clear();
			List<string> list = new List<string>();
			if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion))
			{
				list.Add(SelmelorConfig.Instance.ReaderVersion);
				string readerVersion2;
				// CheckKNFF2Load opens the serial port only for S8/S8A readers; for others it
				// returns false and nothing is added.
				if (this.CheckKNFF2Load(SelmelorConfig.Instance.ReaderVersion, SelmelorConfig.Instance.ReaderPort, out readerVersion2))
				{
					list.Add(readerVersion2);
				}
			}
			if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion2))
			{
				list.Add(SelmelorConfig.Instance.ReaderVersion2);
				string readerVersion3;
				if (this.CheckKNFF2Load(SelmelorConfig.Instance.ReaderVersion2, SelmelorConfig.Instance.ReaderPort2, out readerVersion3))
				{
					list.Add(readerVersion3);
				}
			}
			for (double num = 10.0; num <= 100.0; num += 10.0)
			{
				this.readerTimeOutList.Add(num.ToString("#"));
				if (num == 100.0)
				{
					this.readerTimeOutList.Remove("100");
					this.readerTimeOutList.Add(num.ToString("99"));
				}
			}
			for (double num = 1.0; num <= 5.0; num += 1.0)
			{
				this.signPadTimeOutList.Add(num.ToString("#"));
			}
			this.readerTimeOutList.Add("입력");
			this.signPadTimeOutList.Add("입력");
			this.cboReaderTimeOut.SetItems(this.readerTimeOutList.ToArray());
			this.cboSignPadTimeOut.SetItems(this.signPadTimeOutList.ToArray());
			this.cboReaderTimeOut.SelectedItem = SelmelorConfig.Instance.ReaderTimeout;
			this.cboSignPadTimeOut.SelectedItem = SelmelorConfig.Instance.SignpadTimeout;
			this.cboReaderSort.SetItems(list.ToArray());
			// The new version written by StartDeviceUpdate becomes the selection, so the combo
			// shows the updated reader rather than the old version string.
			this.cboReaderSort.SelectedItem = newReaderVersion;
			this.cboReaderSort.SelectedIndexChanged += this.cboReaderSort_SelectedIndexChanged;
			this.cboReaderTimeOut.SelectedIndexChanged += this.cboReaderTimeOut_SelectedIndexChanged;
			this.cboSignPadTimeOut.SelectedIndexChanged += this.cboSignPadTimeOut_SelectedIndexChanged;
			this.selectedPort = SelmelorConfig.Instance.ReaderPort;
		}

		/// <summary>
		/// The two toggle handlers only set isAutoUpgrade and refresh the info text; the choice is
		/// stored only by btnFwSave_Click.
		/// </summary>
		private void btnToggleAutoManual_Button1Clicked(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleAutoManual 펌웨어 자동 업그레이드 버튼 클릭");
			this.isAutoUpgrade = true;
			this.UIHelper.LblInfoFwUpgradeTextChanged(this.isAutoUpgrade);
		}

		private void btnToggleAutoManual_Button2Clicked(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleAutoManual 펌웨어 수동 업그레이드 버튼 클릭");
			this.isAutoUpgrade = false;
			this.UIHelper.LblInfoFwUpgradeTextChanged(this.isAutoUpgrade);
		}

		/// <summary>
		/// Firmware update flow: resolve the selected entry to Reader1 or Reader2 config, refuse if
		/// that port is also the terminal's CatPort, ask the reader for its version, and update
		/// only if the device reports the same version as the selection.
		/// </summary>
		private async void btnStart_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnStart 펌웨어 업데이트 버튼 클릭");
			// Null or empty when no reader is listed or selected; the user is told a reader search
			// is needed and the method ends after the 1-second message.
			string text = this.cboReaderSort.SelectedItem?.ToString();
			if (string.IsNullOrEmpty(text))
			{
				KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "리더기 검색 필요");
				await Task.Delay(1000);
				KSProgressBar.GetInstance().CloseProgressBar();
			}
			else
			{
				string[] array = null;
				string text2 = "";
				string text3 = "";
				if (SelmelorConfig.Instance.ReaderVersion == this.cboReaderSort.SelectedItem.ToString())
				{
					// A reader sharing the terminal's port is not updated; an empty CatPort never
					// blocks.
					if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort) && SelmelorConfig.Instance.CatPort == SelmelorConfig.Instance.ReaderPort)
					{
						KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "리더기 업데이트 미진행");
						await Task.Delay(1000);
						KSProgressBar.GetInstance().CloseProgressBar();
						return;
					}
					text2 = SelmelorConfig.Instance.ReaderPort;
					text3 = SelmelorConfig.Instance.ReaderBaudrate;
				}
				else if (SelmelorConfig.Instance.ReaderVersion2 == this.cboReaderSort.SelectedItem.ToString())
				{
					if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort) && SelmelorConfig.Instance.CatPort == SelmelorConfig.Instance.ReaderPort2)
					{
						KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "리더기 업데이트 미진행");
						await Task.Delay(1000);
						KSProgressBar.GetInstance().CloseProgressBar();
						return;
					}
					text2 = SelmelorConfig.Instance.ReaderPort2;
					text3 = SelmelorConfig.Instance.ReaderBaudrate2;
				}
				else
				{
					KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "리더기 검색 필요");
					await Task.Delay(1000);
					KSProgressBar.GetInstance().CloseProgressBar();
					return;
				}
				// The connection is disposed right after the version query, before
				// StartDeviceUpdate, so the port is free for ReaderUpdateDlg. The two-digit year,
				// e.g. "25", is passed to Initialize.
				using (EncMSRManager encMSRManager = new EncMSRManager(text2, int.Parse(text3)))
				{
					encMSRManager.Initialize(DateTime.Now.ToString("yy"), out array);
				}
				// array[0] is the version the device reports; a null or empty result, or any other
				// version than the selected one, ends with a mismatch message.
				if (array == null || array.Length == 0 || array[0] != text)
				{
					KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "리더기 불일치");
					await Task.Delay(1000);
					KSProgressBar.GetInstance().CloseProgressBar();
				}
				else
				{
					await this.StartDeviceUpdate(text);
					string empty = string.Empty;
					// For an S8/S8A reader a second update runs for its F2 companion, whose
					// version is left-padded with '#' to 16 characters, e.g. a 12-character
					// version gets four leading '#'.
					if (array[0] == text && this.CheckKNFF2Load(text, text2, out empty))
					{
						await this.StartDeviceUpdate(empty.PadLeft(16, '#'));
					}
				}
			}
		}

		/// <summary>
		/// DownloadFirmwareAsync's result picks the outcome: above 0 is the new firmware number and
		/// opens the update dialog, 0 means the reader is current and shows a 1-second notice,
		/// below 0 does nothing here.
		/// </summary>
		private async Task StartDeviceUpdate(string readerName)
		{
			int num = await DeviceUpdateHelper.DownloadFirmwareAsync(readerName, true);
			if (num > 0)
			{
				// The dialog talks to selectedPort and selectedBaudRate, i.e. the reader last
				// chosen in cboReaderSort, not the port resolved in btnStart_Click.
				using (ReaderUpdateDlg readerUpdateDlg = new ReaderUpdateDlg(this.selectedPort, this.selectedBaudRate, readerName))
				{
					if (readerUpdateDlg.ShowDialog() == DialogResult.OK)
					{
						// Replaces the last four characters of the version with the new number;
						// e.g. a name ending in "1003" with num 1005 ends in "1005" afterwards. A
						// name shorter than four characters would make Remove throw.
						string text = readerName.Remove(readerName.Length - 4) + num.ToString();
						// F2 updates stop here: their version is not stored in SelmelorConfig and
						// the combos are not reloaded.
						if (DeviceCategory.GetDeviceCategory(readerName) != DeviceCategoryEnum.KNF_F2)
						{
							if (DeviceCategory.GetDeviceIndex(readerName) == DeviceIndexEnum.Reader1)
							{
								SelmelorConfig.Instance.ReaderVersion = text;
							}
							else if (DeviceCategory.GetDeviceIndex(readerName) == DeviceIndexEnum.Reader2)
							{
								SelmelorConfig.Instance.ReaderVersion2 = text;
							}
							// Persists the new version before reloading, so ConfigDevices_ReLoad
							// and OnReaderRegist listeners see the updated config.
							new IniFile(AppDefine.IniFilePath).SelmelorConfigSave();
							this.ConfigDevices_ReLoad(text);
							EventHandler<string> onReaderRegist = ConfigDevices.OnReaderRegist;
							if (onReaderRegist != null)
							{
								onReaderRegist(this, text);
							}
							UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices_ReLoad()");
						}
					}
				}
			}
			else if (num == 0)
			{
				KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Complete, "리더기 최신 버전 사용중입니다");
				await Task.Delay(1000);
				KSProgressBar.GetInstance().CloseProgressBar();
			}
		}

		/// <summary>
		/// Count timer toggle only sets the flag; btnTimeOutSave_Click writes it to Settings.
		/// </summary>
		private void btnToggleCount_Button1Clicked(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleCount 카운트 UI 사용 버튼 클릭");
			this.isCountTimer = true;
		}

		private void btnToggleCount_Button2Clicked(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleCount 카운트 UI 미사용 버튼 클릭");
			this.isCountTimer = false;
		}

		/// <summary>
		/// Runs the reader integrity check on ReaderPort with selectedBaudRate. On failure an alarm
		/// offers to exit the application; the Sub_Integrity result dialog, built from the returned
		/// array, is shown after that in either case.
		/// </summary>
		private void btnIntegrity_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnIntegrity 무결성 점검 클릭");
			EncMSRManager encMSRManager = null;
			string job;
			bool flag;
			string[] array;
			string readerPort = SelmelorConfig.Instance.ReaderPort;
			bool flag2 = TransCommon.IntegrityEmsr(TransactionViewModel.GetInstance(), readerPort, this.selectedBaudRate, true, ref encMSRManager, out job, out flag, out array);
			Sub_Integrity sub_Integrity = new Sub_Integrity(this, Sub_Integrity.IntegrityType.READER, Sub_Integrity.CheckType.USER, array);
			if (!flag2)
			{
				using (AlarmDlg alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "리더기 무결성 실패\n프로그램이 종료됩니다"))
				{
					if (alarmDlg.ShowDialog() == DialogResult.OK)
					{
						Application.Exit();
					}
				}
			}
			sub_Integrity.ShowDialog(this);
		}

		/// <summary>
		/// The enabled state of txtStartAmt is the sign-control mode itself: enabled means WelleRex
		/// controls the sign pad and btnSignControlSave stores the amount.
		/// </summary>
		private void btnSignControl_Button1Clicked(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnSignControl 서명 제어 WelleRex 버튼 클릭");
			this.txtStartAmt.Enabled = true;
			this.txtStartAmt.Text = SelmelorConfig.Instance.SignpadStartAmt;
		}

		private void btnSignControl_Button2Clicked(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnSignControl 서명 제어 Pos 버튼 클릭");
			this.txtStartAmt.Text = "";
			this.txtStartAmt.Enabled = false;
		}

		private void btnFwSave_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnFwSave 펌웨어 설정 저장 버튼 클릭");
			// Both readers always get the same firmware flag; cboReaderSort_SelectedIndexChanged
			// reads only ReaderFwuse for either reader.
			if (this.isAutoUpgrade)
			{
				SelmelorConfig.Instance.ReaderFwuse = (SelmelorConfig.Instance.ReaderFwuse2 = AppDefine.USE);
			}
			else
			{
				SelmelorConfig.Instance.ReaderFwuse = (SelmelorConfig.Instance.ReaderFwuse2 = AppDefine.NONE_USE);
			}
			// The save dialog is shown before the ini write; the write happens after it returns.
			KSProgressBar.GetInstance().ShowSaveDlg();
			this.ini.SelmelorConfigSave();
		}

		/// <summary>
		/// Order matters: the timeout helpers fill SelmelorConfig and reset the text boxes before
		/// the label refresh and both persist calls.
		/// </summary>
		private void btnTimeOutSave_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnTimeOutSave 타임 아웃 저장 버튼 클릭");
			if (this.isCountTimer)
			{
				// AppDefine.USE and NONE_USE are strings, parsed to int because
				// Settings.CountTimer is an int.
				Settings.Default.CountTimer = int.Parse(AppDefine.USE);
			}
			else
			{
				Settings.Default.CountTimer = int.Parse(AppDefine.NONE_USE);
			}
			this.ReaderTimeOutSetting();
			this.SignPadTimeOutSetting();
			this.UIHelper.LblInfoTimeOutSettingTextChanged(this.isCountTimer);
			Settings.Default.Save();
			this.ini.SelmelorConfigSave();
			KSProgressBar.GetInstance().ShowSaveDlg();
		}

		private void btnSignControlSave_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnSignControlSave 서명 제어 저장 버튼 클릭");
			SelmelorConfig instance;
			if (this.txtStartAmt.Enabled)
			{
				instance = SelmelorConfig.Instance;
				instance.SignpadControl = AppDefine.USE;
				// Thousand separators are stripped before storing, e.g. "50,000" is saved as
				// "50000".
				instance.SignpadStartAmt = this.txtStartAmt.Text.Replace(",", "");
			}
			else
			{
				instance = SelmelorConfig.Instance;
				instance.SignpadControl = AppDefine.NONE_USE;
			}
			KSProgressBar.GetInstance().ShowSaveDlg();
			this.ini.SelmelorConfigSave();
		}

		/// <summary>
		/// Switches ADSL to "use" and pre-fills the port and baud rate. A running KsService is
		/// stopped for the duration and restarted at the end; flag records whether it was running,
		/// so a stopped service stays stopped.
		/// </summary>
		private void btnToggleAdsl_Button1MouseClick(object sender, MouseEventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleAdsl ADSL 사용 버튼 클릭");
			bool flag = false;
			KsService instance = KsService.Instance;
			if (instance.IsStart())
			{
				instance.Stop();
				flag = true;
			}
			// With a terminal port already saved, the user picks between that port and the stored
			// emulator port; declining falls back to CatUseAdslPort or, if none, no port and
			// 38400.
			if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
			{
				using (AlarmDlg alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Dual, "에뮬레이터를 사용합니다\r\n저장된 단말기 포트를 사용하시겠습니까?"))
				{
					if (alarmDlg.ShowDialog() == DialogResult.OK)
					{
						this.isAdslUseFlag = true;
						this.cboAdslPort.SelectedItem = SelmelorConfig.Instance.CatPort;
						this.cboAdslBaudRate.SelectedItem = SelmelorConfig.Instance.CatBaudrate;
					}
					else
					{
						if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort))
						{
							this.cboAdslPort.SelectedItem = SelmelorConfig.Instance.CatUseAdslPort;
							this.cboAdslBaudRate.SelectedItem = SelmelorConfig.Instance.CatUseAdslBaudrate;
						}
						else if (this.cboAdslPort.SelectedIndex == -1)
						{
							this.cboAdslPort.SelectedIndex = -1;
							this.cboAdslBaudRate.SelectedItem = "38400";
						}
						this.isAdslUseFlag = true;
					}
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort))
				{
					this.cboAdslPort.SelectedItem = SelmelorConfig.Instance.CatUseAdslPort;
					this.cboAdslBaudRate.SelectedItem = SelmelorConfig.Instance.CatUseAdslBaudrate;
				}
				else
				{
					this.cboAdslPort.SelectedIndex = -1;
					this.cboAdslBaudRate.SelectedItem = "38400";
				}
				this.isAdslUseFlag = true;
			}
			if (flag)
			{
				instance.Start();
			}
		}

		/// <summary>
		/// Clears both selections to "" and marks ADSL unused; the config is cleared only when
		/// btnAdslSave_Click runs.
		/// </summary>
		private void btnToggleAdsl_Button2MouseClick(object sender, MouseEventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleAdsl ADSL 미사용 버튼 클릭");
			this.cboAdslPort.SelectedItem = (this.cboAdslBaudRate.SelectedItem = "");
			this.isAdslUseFlag = false;
		}

		/// <summary>
		/// ConfigResult[0] is read as "port version" separated by a space: the first part becomes
		/// CatUseAdslPort and the second CatVersion. Empty means no terminal answered. Values are
		/// set in memory only; btnAdslSave_Click writes them to the ini.
		/// </summary>
		private async void btnAdslPortSearch_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnAdslPortSearch ADSL 검색 버튼 클릭");
			using (DeviceAutoConfig deviceAutoConfig = new DeviceAutoConfig())
			{
				KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Loading, "ADSL 자동검색 중...");
				await deviceAutoConfig.SetAdslPort();
				KSProgressBar.GetInstance().Close();
				if (string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[0]))
				{
					using (this.alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "단말기 연결 후 재시도 바랍니다"))
					{
						this.alarmDlg.ShowDialog();
						return;
					}
				}
				using (this.alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "ADSL 포트를 검색하였습니다"))
				{
					if (this.alarmDlg.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[0]))
					{
						SelmelorConfig.Instance.CatUseAdslPort = deviceAutoConfig.ConfigResult[0].Split(new char[]
						{
							' '
						})[0];
						// Chained assignment: the combo and the config both get "38400".
						SelmelorConfig.Instance.CatUseAdslBaudrate = (this.cboAdslBaudRate.SelectedItem = "38400");
						SelmelorConfig.Instance.CatVersion = deviceAutoConfig.ConfigResult[0].Split(new char[]
						{
							' '
						})[1];
						this.cboAdslPort.SelectedItem = SelmelorConfig.Instance.CatUseAdslPort;
					}
				}
			}
		}

		/// <summary>
		/// With ADSL on, both combos need a non-empty selection or the save is refused. With ADSL
		/// off, the emulator port and baud rate are blanked and the use flag set to NONE_USE. After
		/// the ini write the combos are redrawn from config.
		/// </summary>
		private void btnAdslSave_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnAdslSave ADSL 설정 저장 버튼 클릭");
			if (this.isAdslUseFlag)
			{
				if (this.cboAdslPort.SelectedItem == null || this.cboAdslBaudRate.SelectedItem == null || string.IsNullOrEmpty(this.cboAdslPort.SelectedItem.ToString()) || string.IsNullOrEmpty(this.cboAdslBaudRate.SelectedItem.ToString()))
				{
					using (AlarmDlg alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "에뮬레이터 정보를 입력해주세요"))
					{
						alarmDlg.ShowDialog();
						return;
					}
				}
				SelmelorConfig.Instance.CatUseAdsl = AppDefine.USE;
				SelmelorConfig.Instance.CatUseAdslPort = (this.cboAdslPort.SelectedItem?.ToString() ?? "");
				SelmelorConfig.Instance.CatUseAdslBaudrate = (this.cboAdslBaudRate.SelectedItem?.ToString() ?? "");
			}
			else
			{
				SelmelorConfig.Instance.CatUseAdslPort = (SelmelorConfig.Instance.CatUseAdslBaudrate = "");
				this.cboAdslPort.SelectedIndex = -1;
				SelmelorConfig.Instance.CatUseAdsl = AppDefine.NONE_USE;
			}
			KSProgressBar.GetInstance().ShowSaveDlg();
			this.ini.SelmelorConfigSave();
			if (SelmelorConfig.Instance.CatUseAdsl == AppDefine.USE && !string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort))
			{
				this.cboAdslPort.SelectedItem = SelmelorConfig.Instance.CatUseAdslPort;
				this.cboAdslBaudRate.SelectedItem = SelmelorConfig.Instance.CatUseAdslBaudrate;
			}
			else
			{
				this.cboAdslPort.SelectedIndex = (this.cboAdslBaudRate.SelectedIndex = -1);
			}
			UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("ConfigDevices: ADSL 저장 완료 (isAdslUseFlag: {0}, CatUseAdsl: {1})", this.isAdslUseFlag, SelmelorConfig.Instance.CatUseAdsl));
			MainHome mainHome = null;
			// MainHome is searched as direct owner, then owner's owner, then among all open forms;
			// the first match wins.
			if (base.Owner is MainHome)
			{
				mainHome = (base.Owner as MainHome);
				UtilApp.selmelorLog(LogTag.TRANSACTION, "ConfigDevices: MainHome을 Owner에서 찾음");
			}
			else if (base.Owner != null && base.Owner.Owner is MainHome)
			{
				mainHome = (base.Owner.Owner as MainHome);
				UtilApp.selmelorLog(LogTag.TRANSACTION, "ConfigDevices: MainHome을 Owner.Owner에서 찾음");
			}
			else
			{
				foreach (object obj in Application.OpenForms)
				{
					Form form = (Form)obj;
					if (form is MainHome)
					{
						mainHome = (form as MainHome);
						UtilApp.selmelorLog(LogTag.TRANSACTION, "ConfigDevices: MainHome을 Application.OpenForms에서 찾음");
						break;
					}
				}
			}
			if (mainHome != null)
			{
				// ADSL on: a running KsService is restarted so it picks up the new settings; a
				// stopped one is left stopped. ADSL off: MainHome releases its ADSL CAT manager
				// instead.
				if (this.isAdslUseFlag)
				{
					UtilApp.selmelorLog(LogTag.ERROR1, "ConfigDevices: ADSL사용시 서비스 시작상태 - 서비스 재연결");
					KsService instance = KsService.Instance;
					if (instance.IsStart())
					{
						instance.Stop();
						instance.Start();
						return;
					}
				}
				else
				{
					mainHome.ReleaseAdslCatManager();
					return;
				}
			}
			else
			{
				UtilApp.selmelorLog(LogTag.ERROR1, "ConfigDevices: MainHome 인스턴스를 찾을 수 없습니다. (Owner 타입: " + base.Owner?.GetType().Name + ")");
			}
		}

		private void btnS8ImgLoad_Click(object sender, EventArgs e)
		{
			// Image transfer is offered only when either stored reader version contains "S8";
			// otherwise an alarm is shown.
			if (SelmelorConfig.Instance.ReaderVersion.Contains("S8") || SelmelorConfig.Instance.ReaderVersion2.Contains("S8"))
			{
				new S8ImageSelectDlg().ShowDialog();
				return;
			}
			using (this.alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "S8/S8A 멀티패드 전용 기능입니다"))
			{
				this.alarmDlg.ShowDialog();
			}
		}

		private void btnLedState_Click(object sender, EventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnLedState 버튼 클릭");
			try
			{
				// Any previous connection's port is released before a new one is opened on
				// Reader1's port and baud rate.
				if (this._emsr != null)
				{
					this._emsr.DisposeOnlyCurrentPort();
				}

				this._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
				string option = "001";

				if (this.isLedState) option = "000";

				// The timestamp is sent as yyMMddHHmmss, e.g. "250102153000"; option "000" or
				// "001" comes from isLedState. A false result or an exception shows the same
				// failure alarm.
				if (!this._emsr.SetConfig(SelmelorConfig.Instance.ReaderVersion, DateTime.Now.ToString("yyMMddHHmmss"), SelmelorConfig.Instance.ReaderBaudrate, option))
				{
					using (AlarmDlg alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "리더기 LED 상태 변경 실패"))
					{
						alarmDlg.ShowDialog();
					}
					return;
				}
			}
			catch (Exception ex)
			{
				UtilApp.selmelorLog(LogTag.AGENT_MSG, "LED 상태 변경 실패: " + ex.Message);
				using (AlarmDlg alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "리더기 LED 상태 변경 실패"))
				{
					alarmDlg.ShowDialog();
				}
			}
			finally
			{
				if (this._emsr != null)
				{
					this._emsr.DisposeOnlyCurrentPort();
				}
				this._emsr = null;
			}
		}

		private void btnToggleLedState_Button1MouseClick(object sender, MouseEventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleLedState ON 버튼 클릭");
			this.isLedState = true;
		}

		private void btnToggleLedState_Button2MouseClick(object sender, MouseEventArgs e)
		{
			UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigDevices : btnToggleLedState OFF 버튼 클릭");
			this.isLedState = false;
		}

		/// <summary>
		/// Makes a minimized window fully transparent instead of showing it minimized.
		/// </summary>
		private void ConfigDevices_Resize(object sender, EventArgs e)
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				base.Opacity = 0.0;
			}
		}

		private void ConfigDevices_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void ConfigDevices_Deactivate(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Accepts only digits and backspace, at most two characters (so up to 99 seconds), and
		/// swallows Enter. Control keys still pass when the box is full, so backspace keeps
		/// working.
		/// </summary>
		private void txtTimeOutSetting_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			if (this.txtTimeOutSettingReader.Text.Length >= 2 && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		private void txtTimeOutSettingSign_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			if (this.txtTimeOutSettingSign.Text.Length >= 2 && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Copies the chosen reader's port, baud rate and timeout into the form, then sets the
		/// firmware toggle from ReaderFwuse ("1" means auto). The toggle handler is also called
		/// directly so isAutoUpgrade and the info label follow the toggle.
		/// </summary>
		private void cboReaderSort_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = this.cboReaderSort.SelectedItem;
			if (DeviceCategory.GetDeviceIndex(text) == DeviceIndexEnum.Reader1)
			{
				this.selectedPort = SelmelorConfig.Instance.ReaderPort;
				this.selectedBaudRate = int.Parse(SelmelorConfig.Instance.ReaderBaudrate);
				this.txtTimeOutSettingReader.Text = SelmelorConfig.Instance.ReaderTimeout;
				if (SelmelorConfig.Instance.ReaderFwuse == "1")
				{
					this.btnToggleAutoManual.PerformButton1Click();
					this.btnToggleAutoManual_Button1Clicked(sender, e);
				}
				else
				{
					this.btnToggleAutoManual.PerformButton2Click();
					this.btnToggleAutoManual_Button2Clicked(sender, e);
				}
			}
			else if (DeviceCategory.GetDeviceIndex(text) == DeviceIndexEnum.Reader2)
			{
				this.selectedPort = SelmelorConfig.Instance.ReaderPort2;
				this.selectedBaudRate = int.Parse(SelmelorConfig.Instance.ReaderBaudrate2);
				this.txtTimeOutSettingReader.Text = SelmelorConfig.Instance.ReaderTimeout2;
				if (SelmelorConfig.Instance.ReaderFwuse == "1")
				{
					this.btnToggleAutoManual.PerformButton1Click();
					this.btnToggleAutoManual_Button1Clicked(sender, e);
					return;
				}
				this.btnToggleAutoManual.PerformButton2Click();
				this.btnToggleAutoManual_Button2Clicked(sender, e);
			}
		}

		/// <summary>
		/// Choosing "입력" reveals the text box for a custom value; any other item is copied into the
		/// hidden box, which the save helpers read.
		/// </summary>
		private void cboReaderTimeOut_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.txtTimeOutSettingReader.Text = this.cboReaderTimeOut.SelectedItem;
			if (this.cboReaderTimeOut.SelectedItem == "입력")
			{
				this.txtTimeOutSettingReader.Visible = true;
				return;
			}
			this.txtTimeOutSettingReader.Visible = false;
		}

		private void cboSignPadTimeOut_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.txtTimeOutSettingSign.Text = this.cboSignPadTimeOut.SelectedItem;
			if (this.cboSignPadTimeOut.SelectedItem == "입력")
			{
				this.txtTimeOutSettingSign.Visible = true;
				return;
			}
			this.txtTimeOutSettingSign.Visible = false;
		}

		/// <summary>
		/// Only for S8/S8A readers: opens the given port at that reader's baud rate (Reader1's if
		/// the version matches ReaderVersion, else Reader2's), reads the F2 version from array[0]
		/// and returns true. Other categories return false with an empty F2Version.
		/// </summary>
		private bool CheckKNFF2Load(string readerVersion, string portName, out string F2Version)
		{
			DeviceCategoryEnum deviceCategory = DeviceCategory.GetDeviceCategory(readerVersion);
			bool result = false;
			F2Version = "";
			if (deviceCategory == DeviceCategoryEnum.KSP_S8 || deviceCategory == DeviceCategoryEnum.KSP_S8A)
			{
				int num = 38400;
				if (readerVersion == SelmelorConfig.Instance.ReaderVersion)
				{
					num = int.Parse(SelmelorConfig.Instance.ReaderBaudrate);
				}
				else
				{
					num = int.Parse(SelmelorConfig.Instance.ReaderBaudrate2);
				}
				EncMSRManager encMSRManager = new EncMSRManager(portName, num);
				string[] array;
				encMSRManager.InitializeWithS8ToF2(out array);
				F2Version = array[0];
				encMSRManager.Dispose();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Reformats the amount with thousand separators and keeps the caret in place. Example:
		/// "12345" with caret 5 becomes "12,345"; one comma was added, so the caret moves to 6. If
		/// a comma was removed, the caret moves one left instead. Unparsable text is left
		/// unchanged.
		/// </summary>
		private void txtStartAmt_TextChanged(object sender, EventArgs e)
		{
			if (this.txtStartAmt != null)
			{
				int selectionStart = this.txtStartAmt.SelectionStart;
				string text = this.txtStartAmt.Text;
				double num;
				if (double.TryParse(text.Replace(",", ""), out num))
				{
					string text2 = string.Format("{0:#,##0}", num);
					this.txtStartAmt.Text = text2;
					int num2 = text.Count((char c) => c == ',');
					int num3 = this.txtStartAmt.Text.Count((char c) => c == ',');
					int num4 = num3 - num2;
					if (num2 - num3 == 1)
					{
						int num5 = selectionStart - 1;
						num5 = Math.Max(0, Math.Min(num5, this.txtStartAmt.Text.Length));
						this.txtStartAmt.SelectionStart = num5;
						this.txtStartAmt.SelectionLength = 0;
						return;
					}
					int num6 = selectionStart + num4;
					num6 = Math.Max(0, Math.Min(num6, this.txtStartAmt.Text.Length));
					this.txtStartAmt.SelectionStart = num6;
					this.txtStartAmt.SelectionLength = 0;
				}
			}
		}

		/// <summary>
		/// Backspace is handled by hand. When the caret is right after a comma, the digit before
		/// the comma is removed instead. Positions 4 and 8 step the caret back two to follow a
		/// comma being removed. Typing allows digits only, up to 11 characters with commas, e.g.
		/// "999,999,999".
		/// </summary>
		private void txtStartAmt_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.txtStartAmt == null)
			{
				return;
			}
			if (e.KeyChar == '\b')
			{
				string text = this.txtStartAmt.Text;
				int num = this.txtStartAmt.SelectionStart;
				if (num > 0 && text[num - 1] == ',')
				{
					num--;
				}
				if (num > 0 && text[num - 1] != ' ')
				{
					this.txtStartAmt.Text = text.Remove(num - 1, 1);
					if (num == 4 || num == 8)
					{
						this.txtStartAmt.SelectionStart = num - 2;
					}
					else
					{
						this.txtStartAmt.SelectionStart = num - 1;
					}
					e.Handled = true;
					return;
				}
			}
			else
			{
				if (!char.IsDigit(e.KeyChar))
				{
					e.Handled = true;
					return;
				}
				if (this.txtStartAmt.Text.Length >= 11)
				{
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Empty text or the "입력" placeholder falls back to "99"; either way the value goes to both
		/// ReaderTimeout and ReaderTimeout2 and back into the combo, and the manual box is hidden
		/// again.
		/// </summary>
		private void ReaderTimeOutSetting()
		{
			if (this.txtTimeOutSettingReader.Text == "" || this.txtTimeOutSettingReader.Text == "입력")
			{
				this.txtTimeOutSettingReader.Text = (SelmelorConfig.Instance.ReaderTimeout = (SelmelorConfig.Instance.ReaderTimeout2 = "99"));
			}
			else
			{
				SelmelorConfig.Instance.ReaderTimeout = (SelmelorConfig.Instance.ReaderTimeout2 = this.txtTimeOutSettingReader.Text);
			}
			this.cboReaderTimeOut.SelectedItem = this.txtTimeOutSettingReader.Text;
			this.txtTimeOutSettingReader.Visible = false;
		}

		/// <summary>
		/// Same as ReaderTimeOutSetting for the sign pad, with "2" as the fallback value.
		/// </summary>
		private void SignPadTimeOutSetting()
		{
			if (this.txtTimeOutSettingSign.Text == "" || this.txtTimeOutSettingSign.Text == "입력")
			{
				this.txtTimeOutSettingSign.Text = (SelmelorConfig.Instance.SignpadTimeout = "2");
			}
			else
			{
				SelmelorConfig.Instance.SignpadTimeout = this.txtTimeOutSettingSign.Text;
			}
			this.cboSignPadTimeOut.SelectedItem = this.txtTimeOutSettingSign.Text;
			this.txtTimeOutSettingSign.Visible = false;
		}

		/// <summary>
		/// Detaches the load, resize and closing handlers and the reader timeout and firmware
		/// toggle handlers. Because this also removes itself from FormClosing, the event raised by
		/// base.OnFormClosing does not run it a second time.
		/// </summary>
		private void ConfigDevices_FormClosing(object sender, FormClosingEventArgs e)
		{
			base.Load -= this.ConfigDevices_Load;
			base.Resize -= this.ConfigDevices_Resize;
			base.FormClosing -= this.ConfigDevices_FormClosing;
			this.txtTimeOutSettingReader.KeyPress -= this.txtTimeOutSetting_KeyPress;
			this.btnToggleAutoManual.Button1Clicked -= this.btnToggleAutoManual_Button1Clicked;
			this.btnToggleAutoManual.Button2Clicked -= this.btnToggleAutoManual_Button2Clicked;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			this.ConfigDevices_FormClosing(this, e);
			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout stacks sections vertically, separated by white rules at y 184, 388, 557, 759,
		/// 836, 958 and 1035. Controls reach below y 1000 while ClientSize is 734x651, so
		/// AutoScroll is what makes the lower sections reachable. Event handlers are attached here
		/// as well.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDeviceSetting = new C1.Win.C1Input.C1Label();
			this.lblSeperate = new Label();
			this.lblInfoFwUpgrade = new C1.Win.C1Input.C1Label();
			this.lblFirmwareUpgrade = new C1.Win.C1Input.C1Label();
			this.lblFirmwareReader = new C1.Win.C1Input.C1Label();
			this.lblAutoUpgrade = new C1.Win.C1Input.C1Label();
			this.lblInfoTimeOut = new C1.Win.C1Input.C1Label();
			this.lblTimeOutSetting = new C1.Win.C1Input.C1Label();
			this.lblTimeOutReader = new C1.Win.C1Input.C1Label();
			this.lblSecond = new C1.Win.C1Input.C1Label();
			this.c1Label3 = new C1.Win.C1Input.C1Label();
			this.c1Label1 = new C1.Win.C1Input.C1Label();
			this.c1Label2 = new C1.Win.C1Input.C1Label();
			this.c1Label4 = new C1.Win.C1Input.C1Label();
			this.lblCountTimer = new C1.Win.C1Input.C1Label();
			this.lblReader = new C1.Win.C1Input.C1Label();
			this.lblSignPad = new C1.Win.C1Input.C1Label();
			this.c1Label6 = new C1.Win.C1Input.C1Label();
			this.label1 = new Label();
			this.lblIntegrity = new C1.Win.C1Input.C1Label();
			this.lblInfoIntegrity = new C1.Win.C1Input.C1Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.lblInfoSignAmt = new C1.Win.C1Input.C1Label();
			this.lblSignAmount = new C1.Win.C1Input.C1Label();
			this.c1PictureBox1 = new C1.Win.C1Input.C1PictureBox();
			this.pboIntegrity = new C1.Win.C1Input.C1PictureBox();
			this.pboTimeOut = new C1.Win.C1Input.C1PictureBox();
			this.pboFirmware = new C1.Win.C1Input.C1PictureBox();
			this.c1Label8 = new C1.Win.C1Input.C1Label();
			this.lblStartAmt = new C1.Win.C1Input.C1Label();
			this.c1Label5 = new C1.Win.C1Input.C1Label();
			this.c1Label7 = new C1.Win.C1Input.C1Label();
			this.lblSignControl = new C1.Win.C1Input.C1Label();
			this.label4 = new Label();
			this.c1Label9 = new C1.Win.C1Input.C1Label();
			this.pboCatAdsl = new C1.Win.C1Input.C1PictureBox();
			this.c1Label10 = new C1.Win.C1Input.C1Label();
			this.lblAdslPort = new C1.Win.C1Input.C1Label();
			this.c1Label12 = new C1.Win.C1Input.C1Label();
			this.c1Label13 = new C1.Win.C1Input.C1Label();
			this.lblAdslBaudRate = new C1.Win.C1Input.C1Label();
			this.btnAdslSave = new NORVERIXButton();
			this.btnToggleAdsl = new CustomToggle();
			this.cboAdslBaudRate = new WelleRexComboBox();
			this.cboAdslPort = new WelleRexComboBox();
			this.btnSignControlSave = new NORVERIXButton();
			this.btnTimeOutSave = new NORVERIXButton();
			this.btnFwSave = new NORVERIXButton();
			this.btnSignControl = new CustomToggle();
			this.txtStartAmt = new NorverixTextBox();
			this.btnIntegrity = new NORVERIXButton();
			this.txtTimeOutSettingSign = new NorverixTextBox();
			this.txtTimeOutSettingReader = new NorverixTextBox();
			this.cboSignPadTimeOut = new WelleRexComboBox();
			this.cboReaderTimeOut = new WelleRexComboBox();
			this.cboReaderSort = new WelleRexComboBox();
			this.btnToggleCount = new CustomToggle();
			this.btnToggleAutoManual = new CustomToggle();
			this.btnStart = new NORVERIXButton();
			this.btnAdslPortSearch = new NORVERIXButton();
			this.label5 = new Label();
			this.btnS8ImgLoad = new NORVERIXButton();
			this.c1PictureBox2 = new C1.Win.C1Input.C1PictureBox();
			this.lblS8Img = new C1.Win.C1Input.C1Label();
			this.lblInfoS8Img = new C1.Win.C1Input.C1Label();
			this.label6 = new Label();
			this.lblInfo02Led = new C1.Win.C1Input.C1Label();
			this.c1PictureBox3 = new C1.Win.C1Input.C1PictureBox();
			this.lbl02Led = new C1.Win.C1Input.C1Label();
			this.btnLedState = new NORVERIXButton();
			this.btnToggleLedState = new CustomToggle();
			this.c1Label11 = new C1.Win.C1Input.C1Label();
			this.lblLedState = new C1.Win.C1Input.C1Label();
			((ISupportInitialize)this.lblDeviceSetting).BeginInit();
			((ISupportInitialize)this.lblInfoFwUpgrade).BeginInit();
			((ISupportInitialize)this.lblFirmwareUpgrade).BeginInit();
			((ISupportInitialize)this.lblFirmwareReader).BeginInit();
			((ISupportInitialize)this.lblAutoUpgrade).BeginInit();
			((ISupportInitialize)this.lblInfoTimeOut).BeginInit();
			((ISupportInitialize)this.lblTimeOutSetting).BeginInit();
			((ISupportInitialize)this.lblTimeOutReader).BeginInit();
			((ISupportInitialize)this.lblSecond).BeginInit();
			((ISupportInitialize)this.c1Label3).BeginInit();
			((ISupportInitialize)this.c1Label1).BeginInit();
			((ISupportInitialize)this.c1Label2).BeginInit();
			((ISupportInitialize)this.c1Label4).BeginInit();
			((ISupportInitialize)this.lblCountTimer).BeginInit();
			((ISupportInitialize)this.lblReader).BeginInit();
			((ISupportInitialize)this.lblSignPad).BeginInit();
			((ISupportInitialize)this.c1Label6).BeginInit();
			((ISupportInitialize)this.lblIntegrity).BeginInit();
			((ISupportInitialize)this.lblInfoIntegrity).BeginInit();
			((ISupportInitialize)this.lblInfoSignAmt).BeginInit();
			((ISupportInitialize)this.lblSignAmount).BeginInit();
			((ISupportInitialize)this.c1PictureBox1).BeginInit();
			((ISupportInitialize)this.pboIntegrity).BeginInit();
			((ISupportInitialize)this.pboTimeOut).BeginInit();
			((ISupportInitialize)this.pboFirmware).BeginInit();
			((ISupportInitialize)this.c1Label8).BeginInit();
			((ISupportInitialize)this.lblStartAmt).BeginInit();
			((ISupportInitialize)this.c1Label5).BeginInit();
			((ISupportInitialize)this.c1Label7).BeginInit();
			((ISupportInitialize)this.lblSignControl).BeginInit();
			((ISupportInitialize)this.c1Label9).BeginInit();
			((ISupportInitialize)this.pboCatAdsl).BeginInit();
			((ISupportInitialize)this.c1Label10).BeginInit();
			((ISupportInitialize)this.lblAdslPort).BeginInit();
			((ISupportInitialize)this.c1Label12).BeginInit();
			((ISupportInitialize)this.c1Label13).BeginInit();
			((ISupportInitialize)this.lblAdslBaudRate).BeginInit();
			((ISupportInitialize)this.c1PictureBox2).BeginInit();
			((ISupportInitialize)this.lblS8Img).BeginInit();
			((ISupportInitialize)this.lblInfoS8Img).BeginInit();
			((ISupportInitialize)this.lblInfo02Led).BeginInit();
			((ISupportInitialize)this.c1PictureBox3).BeginInit();
			((ISupportInitialize)this.lbl02Led).BeginInit();
			((ISupportInitialize)this.c1Label11).BeginInit();
			((ISupportInitialize)this.lblLedState).BeginInit();
			base.SuspendLayout();
			this.lblDeviceSetting.BackColor = Color.FromArgb(60, 60, 60);
			this.lblDeviceSetting.BorderStyle = BorderStyle.None;
			this.lblDeviceSetting.Font = new Font("Ebrima", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblDeviceSetting.ForeColor = Color.White;
			this.lblDeviceSetting.Location = new Point(0, 0);
			this.lblDeviceSetting.Name = "lblDeviceSetting";
			this.lblDeviceSetting.Size = new Size(733, 23);
			this.lblDeviceSetting.TabIndex = 4;
			this.lblDeviceSetting.Tag = null;
			this.lblDeviceSetting.Text = "디바이스 설정";
			this.lblDeviceSetting.TextAlign = ContentAlignment.MiddleCenter;
			this.lblDeviceSetting.TextDetached = true;
			this.lblDeviceSetting.Value = "결제 환경 설정";
			this.lblSeperate.BackColor = Color.White;
			this.lblSeperate.Location = new Point(0, 184);
			this.lblSeperate.Name = "lblSeperate";
			this.lblSeperate.Size = new Size(733, 10);
			this.lblSeperate.TabIndex = 5;
			this.lblSeperate.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.lblInfoFwUpgrade.AutoSize = true;
			this.lblInfoFwUpgrade.BorderStyle = BorderStyle.None;
			this.lblInfoFwUpgrade.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.lblInfoFwUpgrade.ForeColor = Color.Gray;
			this.lblInfoFwUpgrade.Location = new Point(239, 67);
			this.lblInfoFwUpgrade.Name = "lblInfoFwUpgrade";
			this.lblInfoFwUpgrade.Size = new Size(305, 13);
			this.lblInfoFwUpgrade.TabIndex = 10;
			this.lblInfoFwUpgrade.Tag = null;
			this.lblInfoFwUpgrade.Text = "- KSCAT부팅 시 최신버전 확인 및 업그레이드를 진행합니다";
			this.lblInfoFwUpgrade.TextDetached = true;
			this.lblInfoFwUpgrade.Value = "- KSnCAT부팅 시 최신버전 확인 및 업그레이드를 진행합니다";
			this.lblFirmwareUpgrade.AutoSize = true;
			this.lblFirmwareUpgrade.BorderStyle = BorderStyle.None;
			this.lblFirmwareUpgrade.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.lblFirmwareUpgrade.Location = new Point(309, 34);
			this.lblFirmwareUpgrade.Name = "lblFirmwareUpgrade";
			this.lblFirmwareUpgrade.Size = new Size(162, 25);
			this.lblFirmwareUpgrade.TabIndex = 9;
			this.lblFirmwareUpgrade.Tag = null;
			this.lblFirmwareUpgrade.Text = "리더기 업그레이드";
			this.lblFirmwareUpgrade.TextDetached = true;
			this.lblFirmwareUpgrade.Value = "리더기 업그레이드";
			this.lblFirmwareReader.AutoSize = true;
			this.lblFirmwareReader.BorderStyle = BorderStyle.None;
			this.lblFirmwareReader.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblFirmwareReader.Location = new Point(175, 102);
			this.lblFirmwareReader.Name = "lblFirmwareReader";
			this.lblFirmwareReader.Size = new Size(51, 19);
			this.lblFirmwareReader.TabIndex = 11;
			this.lblFirmwareReader.Tag = null;
			this.lblFirmwareReader.Text = "리더기";
			this.lblFirmwareReader.TextAlign = ContentAlignment.MiddleCenter;
			this.lblFirmwareReader.TextDetached = true;
			this.lblFirmwareReader.Value = "리더기";
			this.lblAutoUpgrade.AutoSize = true;
			this.lblAutoUpgrade.BorderStyle = BorderStyle.None;
			this.lblAutoUpgrade.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblAutoUpgrade.Location = new Point(175, 148);
			this.lblAutoUpgrade.Name = "lblAutoUpgrade";
			this.lblAutoUpgrade.Size = new Size(65, 19);
			this.lblAutoUpgrade.TabIndex = 15;
			this.lblAutoUpgrade.Tag = null;
			this.lblAutoUpgrade.Text = "실행주기";
			this.lblAutoUpgrade.TextAlign = ContentAlignment.MiddleCenter;
			this.lblAutoUpgrade.TextDetached = true;
			this.lblAutoUpgrade.Value = "실행주기";
			this.lblInfoTimeOut.AutoSize = true;
			this.lblInfoTimeOut.BorderStyle = BorderStyle.None;
			this.lblInfoTimeOut.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.lblInfoTimeOut.ForeColor = Color.Gray;
			this.lblInfoTimeOut.Location = new Point(239, 238);
			this.lblInfoTimeOut.Name = "lblInfoTimeOut";
			this.lblInfoTimeOut.Size = new Size(215, 13);
			this.lblInfoTimeOut.TabIndex = 20;
			this.lblInfoTimeOut.Tag = null;
			this.lblInfoTimeOut.Text = "- 디바이스의 응답대기 시간을 조정합니다";
			this.lblInfoTimeOut.TextDetached = true;
			this.lblInfoTimeOut.Value = "- 디바이스의 응답대기 시간을 조정합니다";
			this.lblTimeOutSetting.AutoSize = true;
			this.lblTimeOutSetting.BorderStyle = BorderStyle.None;
			this.lblTimeOutSetting.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.lblTimeOutSetting.Location = new Point(309, 205);
			this.lblTimeOutSetting.Name = "lblTimeOutSetting";
			this.lblTimeOutSetting.Size = new Size(126, 25);
			this.lblTimeOutSetting.TabIndex = 19;
			this.lblTimeOutSetting.Tag = null;
			this.lblTimeOutSetting.Text = "타임아웃 설정";
			this.lblTimeOutSetting.TextDetached = true;
			this.lblTimeOutSetting.Value = "타임아웃 설정";
			this.lblTimeOutReader.AutoSize = true;
			this.lblTimeOutReader.BorderStyle = BorderStyle.None;
			this.lblTimeOutReader.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblTimeOutReader.Location = new Point(175, 274);
			this.lblTimeOutReader.Name = "lblTimeOutReader";
			this.lblTimeOutReader.Size = new Size(65, 19);
			this.lblTimeOutReader.TabIndex = 21;
			this.lblTimeOutReader.Tag = null;
			this.lblTimeOutReader.Text = "대기시간";
			this.lblTimeOutReader.TextAlign = ContentAlignment.MiddleCenter;
			this.lblTimeOutReader.TextDetached = true;
			this.lblTimeOutReader.Value = "리더기  ::";
			this.lblSecond.AutoSize = true;
			this.lblSecond.BorderStyle = BorderStyle.None;
			this.lblSecond.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblSecond.ForeColor = Color.Black;
			this.lblSecond.Location = new Point(450, 278);
			this.lblSecond.Name = "lblSecond";
			this.lblSecond.Size = new Size(23, 19);
			this.lblSecond.TabIndex = 23;
			this.lblSecond.Tag = null;
			this.lblSecond.Text = "초";
			this.lblSecond.TextDetached = true;
			this.lblSecond.Value = "초";
			this.c1Label3.AutoSize = true;
			this.c1Label3.BorderStyle = BorderStyle.None;
			this.c1Label3.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label3.Location = new Point(269, 274);
			this.c1Label3.Name = "c1Label3";
			this.c1Label3.Size = new Size(21, 19);
			this.c1Label3.TabIndex = 333;
			this.c1Label3.Tag = null;
			this.c1Label3.Text = "::";
			this.c1Label3.TextDetached = true;
			this.c1Label3.Value = "S";
			this.c1Label1.AutoSize = true;
			this.c1Label1.BorderStyle = BorderStyle.None;
			this.c1Label1.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label1.Location = new Point(269, 149);
			this.c1Label1.Name = "c1Label1";
			this.c1Label1.Size = new Size(21, 19);
			this.c1Label1.TabIndex = 334;
			this.c1Label1.Tag = null;
			this.c1Label1.Text = "::";
			this.c1Label1.TextDetached = true;
			this.c1Label1.Value = "S";
			this.c1Label2.AutoSize = true;
			this.c1Label2.BorderStyle = BorderStyle.None;
			this.c1Label2.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label2.Location = new Point(269, 103);
			this.c1Label2.Name = "c1Label2";
			this.c1Label2.Size = new Size(21, 19);
			this.c1Label2.TabIndex = 335;
			this.c1Label2.Tag = null;
			this.c1Label2.Text = "::";
			this.c1Label2.TextDetached = true;
			this.c1Label2.Value = "S";
			this.c1Label4.AutoSize = true;
			this.c1Label4.BorderStyle = BorderStyle.None;
			this.c1Label4.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label4.Location = new Point(269, 351);
			this.c1Label4.Name = "c1Label4";
			this.c1Label4.Size = new Size(21, 19);
			this.c1Label4.TabIndex = 338;
			this.c1Label4.Tag = null;
			this.c1Label4.Text = "::";
			this.c1Label4.TextDetached = true;
			this.c1Label4.Value = "S";
			this.lblCountTimer.AutoSize = true;
			this.lblCountTimer.BorderStyle = BorderStyle.None;
			this.lblCountTimer.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblCountTimer.Location = new Point(175, 352);
			this.lblCountTimer.Name = "lblCountTimer";
			this.lblCountTimer.Size = new Size(84, 19);
			this.lblCountTimer.TabIndex = 336;
			this.lblCountTimer.Tag = null;
			this.lblCountTimer.Text = "카운트 출력";
			this.lblCountTimer.TextAlign = ContentAlignment.MiddleCenter;
			this.lblCountTimer.TextDetached = true;
			this.lblCountTimer.Value = "카운트 출력";
			this.lblReader.AutoSize = true;
			this.lblReader.BorderStyle = BorderStyle.None;
			this.lblReader.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblReader.Location = new Point(322, 277);
			this.lblReader.Name = "lblReader";
			this.lblReader.Size = new Size(51, 19);
			this.lblReader.TabIndex = 339;
			this.lblReader.Tag = null;
			this.lblReader.Text = "리더기";
			this.lblReader.TextDetached = true;
			this.lblReader.Value = "리더기";
			this.lblSignPad.AutoSize = true;
			this.lblSignPad.BorderStyle = BorderStyle.None;
			this.lblSignPad.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblSignPad.Location = new Point(322, 313);
			this.lblSignPad.Name = "lblSignPad";
			this.lblSignPad.Size = new Size(65, 19);
			this.lblSignPad.TabIndex = 342;
			this.lblSignPad.Tag = null;
			this.lblSignPad.Text = "서명패드";
			this.lblSignPad.TextDetached = true;
			this.lblSignPad.Value = "서명패드";
			this.c1Label6.AutoSize = true;
			this.c1Label6.BorderStyle = BorderStyle.None;
			this.c1Label6.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.c1Label6.ForeColor = Color.Black;
			this.c1Label6.Location = new Point(451, 314);
			this.c1Label6.Name = "c1Label6";
			this.c1Label6.Size = new Size(23, 19);
			this.c1Label6.TabIndex = 341;
			this.c1Label6.Tag = null;
			this.c1Label6.Text = "초";
			this.c1Label6.TextDetached = true;
			this.c1Label6.Value = "초";
			this.label1.BackColor = Color.White;
			this.label1.Location = new Point(0, 388);
			this.label1.Name = "label1";
			this.label1.Size = new Size(733, 10);
			this.label1.TabIndex = 347;
			this.label1.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.lblIntegrity.AutoSize = true;
			this.lblIntegrity.BorderStyle = BorderStyle.None;
			this.lblIntegrity.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.lblIntegrity.Location = new Point(309, 978);
			this.lblIntegrity.Name = "lblIntegrity";
			this.lblIntegrity.Size = new Size(108, 25);
			this.lblIntegrity.TabIndex = 351;
			this.lblIntegrity.Tag = null;
			this.lblIntegrity.Text = "무결성 점검";
			this.lblIntegrity.TextDetached = true;
			this.lblIntegrity.Value = "무결성 점검";
			this.lblInfoIntegrity.AutoSize = true;
			this.lblInfoIntegrity.BorderStyle = BorderStyle.None;
			this.lblInfoIntegrity.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.lblInfoIntegrity.ForeColor = Color.Gray;
			this.lblInfoIntegrity.Location = new Point(241, 1010);
			this.lblInfoIntegrity.Name = "lblInfoIntegrity";
			this.lblInfoIntegrity.Size = new Size(219, 13);
			this.lblInfoIntegrity.TabIndex = 352;
			this.lblInfoIntegrity.Tag = null;
			this.lblInfoIntegrity.Text = "- 리더기에 대한 무결성 점검을 진행합니다";
			this.lblInfoIntegrity.TextDetached = true;
			this.lblInfoIntegrity.Value = "- 디바이스의 응답대기 시간을 조정합니다";
			this.label2.BackColor = Color.White;
			this.label2.Location = new Point(0, 557);
			this.label2.Name = "label2";
			this.label2.Size = new Size(733, 10);
			this.label2.TabIndex = 356;
			this.label2.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.label3.BackColor = Color.White;
			this.label3.Location = new Point(0, 1035);
			this.label3.Name = "label3";
			this.label3.Size = new Size(733, 10);
			this.label3.TabIndex = 361;
			this.label3.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.lblInfoSignAmt.AutoSize = true;
			this.lblInfoSignAmt.BorderStyle = BorderStyle.None;
			this.lblInfoSignAmt.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.lblInfoSignAmt.ForeColor = Color.Gray;
			this.lblInfoSignAmt.Location = new Point(239, 441);
			this.lblInfoSignAmt.Name = "lblInfoSignAmt";
			this.lblInfoSignAmt.Size = new Size(331, 13);
			this.lblInfoSignAmt.TabIndex = 359;
			this.lblInfoSignAmt.Tag = null;
			this.lblInfoSignAmt.Text = "- 출력 제어 사용 시 입력한 금액 기준으로 서명 창이 출력 됩니다";
			this.lblInfoSignAmt.TextDetached = true;
			this.lblInfoSignAmt.Value = "- 디바이스의 응답대기 시간을 조정합니다";
			this.lblSignAmount.AutoSize = true;
			this.lblSignAmount.BorderStyle = BorderStyle.None;
			this.lblSignAmount.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.lblSignAmount.Location = new Point(309, 409);
			this.lblSignAmount.Name = "lblSignAmount";
			this.lblSignAmount.Size = new Size(156, 25);
			this.lblSignAmount.TabIndex = 358;
			this.lblSignAmount.Tag = null;
			this.lblSignAmount.Text = "서명 창 출력 제어";
			this.lblSignAmount.TextDetached = true;
			this.lblSignAmount.Value = "무결성 점검";
			this.c1PictureBox1.BackgroundImage = Resources.img_Tax1;
			this.c1PictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
			this.c1PictureBox1.Location = new Point(280, 408);
			this.c1PictureBox1.Name = "c1PictureBox1";
			this.c1PictureBox1.Size = new Size(28, 26);
			this.c1PictureBox1.TabIndex = 357;
			this.c1PictureBox1.TabStop = false;
			this.pboIntegrity.BackgroundImage = Resources.img_Receipt1;
			this.pboIntegrity.BackgroundImageLayout = ImageLayout.Zoom;
			this.pboIntegrity.Location = new Point(280, 977);
			this.pboIntegrity.Name = "pboIntegrity";
			this.pboIntegrity.Size = new Size(28, 26);
			this.pboIntegrity.TabIndex = 350;
			this.pboIntegrity.TabStop = false;
			this.pboTimeOut.BackgroundImage = Resources.img_TimeOut;
			this.pboTimeOut.BackgroundImageLayout = ImageLayout.Zoom;
			this.pboTimeOut.Location = new Point(278, 204);
			this.pboTimeOut.Name = "pboTimeOut";
			this.pboTimeOut.Size = new Size(28, 26);
			this.pboTimeOut.TabIndex = 18;
			this.pboTimeOut.TabStop = false;
			this.pboFirmware.BackgroundImage = Resources.img_FW;
			this.pboFirmware.BackgroundImageLayout = ImageLayout.Zoom;
			this.pboFirmware.Location = new Point(278, 34);
			this.pboFirmware.Name = "pboFirmware";
			this.pboFirmware.Size = new Size(30, 28);
			this.pboFirmware.TabIndex = 8;
			this.pboFirmware.TabStop = false;
			this.c1Label8.AutoSize = true;
			this.c1Label8.BorderStyle = BorderStyle.None;
			this.c1Label8.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label8.Location = new Point(269, 516);
			this.c1Label8.Name = "c1Label8";
			this.c1Label8.Size = new Size(21, 19);
			this.c1Label8.TabIndex = 364;
			this.c1Label8.Tag = null;
			this.c1Label8.Text = "::";
			this.c1Label8.TextDetached = true;
			this.c1Label8.Value = "S";
			this.lblStartAmt.AutoSize = true;
			this.lblStartAmt.BorderStyle = BorderStyle.None;
			this.lblStartAmt.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblStartAmt.Location = new Point(175, 515);
			this.lblStartAmt.Name = "lblStartAmt";
			this.lblStartAmt.Size = new Size(65, 19);
			this.lblStartAmt.TabIndex = 363;
			this.lblStartAmt.Tag = null;
			this.lblStartAmt.Text = "기준금액";
			this.lblStartAmt.TextAlign = ContentAlignment.MiddleCenter;
			this.lblStartAmt.TextDetached = true;
			this.lblStartAmt.Value = "리더기";
			this.c1Label5.AutoSize = true;
			this.c1Label5.BorderStyle = BorderStyle.None;
			this.c1Label5.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.c1Label5.ForeColor = Color.Black;
			this.c1Label5.Location = new Point(451, 516);
			this.c1Label5.Name = "c1Label5";
			this.c1Label5.Size = new Size(23, 19);
			this.c1Label5.TabIndex = 365;
			this.c1Label5.Tag = null;
			this.c1Label5.Text = "원";
			this.c1Label5.TextDetached = true;
			this.c1Label5.Value = "초";
			this.c1Label7.AutoSize = true;
			this.c1Label7.BorderStyle = BorderStyle.None;
			this.c1Label7.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label7.Location = new Point(269, 478);
			this.c1Label7.Name = "c1Label7";
			this.c1Label7.Size = new Size(21, 19);
			this.c1Label7.TabIndex = 367;
			this.c1Label7.Tag = null;
			this.c1Label7.Text = "::";
			this.c1Label7.TextDetached = true;
			this.c1Label7.Value = "S";
			this.lblSignControl.AutoSize = true;
			this.lblSignControl.BorderStyle = BorderStyle.None;
			this.lblSignControl.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblSignControl.Location = new Point(174, 477);
			this.lblSignControl.Name = "lblSignControl";
			this.lblSignControl.Size = new Size(65, 19);
			this.lblSignControl.TabIndex = 366;
			this.lblSignControl.Tag = null;
			this.lblSignControl.Text = "출력제어";
			this.lblSignControl.TextAlign = ContentAlignment.MiddleCenter;
			this.lblSignControl.TextDetached = true;
			this.lblSignControl.Value = "리더기";
			this.label4.BackColor = Color.White;
			this.label4.Location = new Point(0, 759);
			this.label4.Name = "label4";
			this.label4.Size = new Size(733, 10);
			this.label4.TabIndex = 376;
			this.label4.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.c1Label9.AutoSize = true;
			this.c1Label9.BorderStyle = BorderStyle.None;
			this.c1Label9.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.c1Label9.ForeColor = Color.Gray;
			this.c1Label9.Location = new Point(279, 610);
			this.c1Label9.Name = "c1Label9";
			this.c1Label9.Size = new Size(178, 13);
			this.c1Label9.TabIndex = 374;
			this.c1Label9.Tag = null;
			this.c1Label9.Text = "- 단말기 에뮬레이터를 사용합니다";
			this.c1Label9.TextDetached = true;
			this.c1Label9.Value = "- 디바이스의 응답대기 시간을 조정합니다";
			this.pboCatAdsl.BackgroundImage = Resources.img_PayPage;
			this.pboCatAdsl.BackgroundImageLayout = ImageLayout.Zoom;
			this.pboCatAdsl.Location = new Point(280, 577);
			this.pboCatAdsl.Name = "pboCatAdsl";
			this.pboCatAdsl.Size = new Size(28, 26);
			this.pboCatAdsl.TabIndex = 372;
			this.pboCatAdsl.TabStop = false;
			this.c1Label10.AutoSize = true;
			this.c1Label10.BorderStyle = BorderStyle.None;
			this.c1Label10.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.c1Label10.Location = new Point(309, 578);
			this.c1Label10.Name = "c1Label10";
			this.c1Label10.Size = new Size(159, 25);
			this.c1Label10.TabIndex = 373;
			this.c1Label10.Tag = null;
			this.c1Label10.Text = "단말기 ADSL 사용";
			this.c1Label10.TextDetached = true;
			this.c1Label10.Value = "무결성 점검";
			this.lblAdslPort.AutoSize = true;
			this.lblAdslPort.BorderStyle = BorderStyle.None;
			this.lblAdslPort.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblAdslPort.Location = new Point(175, 644);
			this.lblAdslPort.Name = "lblAdslPort";
			this.lblAdslPort.Size = new Size(37, 19);
			this.lblAdslPort.TabIndex = 379;
			this.lblAdslPort.Tag = null;
			this.lblAdslPort.Text = "포트";
			this.lblAdslPort.TextDetached = true;
			this.lblAdslPort.Value = "서명패드";
			this.c1Label12.AutoSize = true;
			this.c1Label12.BorderStyle = BorderStyle.None;
			this.c1Label12.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label12.Location = new Point(269, 644);
			this.c1Label12.Name = "c1Label12";
			this.c1Label12.Size = new Size(21, 19);
			this.c1Label12.TabIndex = 380;
			this.c1Label12.Tag = null;
			this.c1Label12.Text = "::";
			this.c1Label12.TextDetached = true;
			this.c1Label12.Value = "S";
			this.c1Label13.AutoSize = true;
			this.c1Label13.BorderStyle = BorderStyle.None;
			this.c1Label13.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label13.Location = new Point(269, 682);
			this.c1Label13.Name = "c1Label13";
			this.c1Label13.Size = new Size(21, 19);
			this.c1Label13.TabIndex = 383;
			this.c1Label13.Tag = null;
			this.c1Label13.Text = "::";
			this.c1Label13.TextDetached = true;
			this.c1Label13.Value = "S";
			this.lblAdslBaudRate.AutoSize = true;
			this.lblAdslBaudRate.BorderStyle = BorderStyle.None;
			this.lblAdslBaudRate.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblAdslBaudRate.Location = new Point(175, 682);
			this.lblAdslBaudRate.Name = "lblAdslBaudRate";
			this.lblAdslBaudRate.Size = new Size(65, 19);
			this.lblAdslBaudRate.TabIndex = 382;
			this.lblAdslBaudRate.Tag = null;
			this.lblAdslBaudRate.Text = "통신속도";
			this.lblAdslBaudRate.TextDetached = true;
			this.lblAdslBaudRate.Value = "서명패드";
			this.btnAdslSave.BackColor = Color.White;
			this.btnAdslSave.BackgroundColor = Color.White;
			this.btnAdslSave.BorderCapStyle = DashCap.Flat;
			this.btnAdslSave.BorderColor = Color.White;
			this.btnAdslSave.BorderColor2 = Color.White;
			this.btnAdslSave.BorderLineStyle = DashStyle.Solid;
			this.btnAdslSave.BorderRadius = 0;
			this.btnAdslSave.BorderSize = 0;
			this.btnAdslSave.FlatAppearance.BorderColor = Color.White;
			this.btnAdslSave.FlatAppearance.BorderSize = 0;
			this.btnAdslSave.FlatStyle = FlatStyle.Flat;
			this.btnAdslSave.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnAdslSave.ForeColor = Color.Gray;
			this.btnAdslSave.GradientAngle = 50;
			this.btnAdslSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnAdslSave.Location = new Point(656, 571);
			this.btnAdslSave.Name = "btnAdslSave";
			this.btnAdslSave.Padding = new Padding(0, 6, 0, 0);
			this.btnAdslSave.RightToLeft = RightToLeft.No;
			this.btnAdslSave.Size = new Size(60, 35);
			this.btnAdslSave.TabIndex = 385;
			this.btnAdslSave.Text = "저장";
			this.btnAdslSave.TextAlign = ContentAlignment.BottomRight;
			this.btnAdslSave.TextColor = Color.Gray;
			this.btnAdslSave.UnderlinedStyle = false;
			this.btnAdslSave.UseVisualStyleBackColor = true;
			this.btnAdslSave.Click += this.btnAdslSave_Click;
			this.btnToggleAdsl.Button1BackColor = Color.FromArgb(132, 151, 176);
			this.btnToggleAdsl.Button1BorderRadius = 5;
			this.btnToggleAdsl.Button1BorderSize = 1;
			this.btnToggleAdsl.Button1Padding = new Padding(0, 0, 0, 2);
			this.btnToggleAdsl.Button1Size = new Size(64, 27);
			this.btnToggleAdsl.Button1Text = "사용";
			this.btnToggleAdsl.Button1TextColor = Color.Black;
			this.btnToggleAdsl.Button2BackColor = Color.White;
			this.btnToggleAdsl.Button2BorderRadius = 5;
			this.btnToggleAdsl.Button2BorderSize = 1;
			this.btnToggleAdsl.Button2Padding = new Padding(1, 0, 0, 2);
			this.btnToggleAdsl.Button2Size = new Size(64, 27);
			this.btnToggleAdsl.Button2Text = "미사용";
			this.btnToggleAdsl.Button2TextColor = Color.Black;
			this.btnToggleAdsl.Button2XLocation = 65;
			this.btnToggleAdsl.ButtonFontSize = 9.25f;
			this.btnToggleAdsl.ButtonFontStyle = FontStyle.Bold;
			this.btnToggleAdsl.Font = new Font("맑은 고딕", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.btnToggleAdsl.Location = new Point(324, 720);
			this.btnToggleAdsl.Name = "btnToggleAdsl";
			this.btnToggleAdsl.Size = new Size(135, 30);
			this.btnToggleAdsl.TabIndex = 384;
			this.btnToggleAdsl.Button1MouseClick += this.btnToggleAdsl_Button1MouseClick;
			this.btnToggleAdsl.Button2MouseClick += this.btnToggleAdsl_Button2MouseClick;
			this.cboAdslBaudRate.Location = new Point(324, 674);
			this.cboAdslBaudRate.Margin = new Padding(2, 6, 2, 6);
			this.cboAdslBaudRate.Name = "cboAdslBaudRate";
			this.cboAdslBaudRate.SelectedIndex = -1;
			this.cboAdslBaudRate.SelectedItem = "";
			this.cboAdslBaudRate.Size = new Size(129, 32);
			this.cboAdslBaudRate.TabIndex = 381;
			this.cboAdslBaudRate.TextFont = new Font("맑은 고딕", 12f);
			this.cboAdslBaudRate.TextYOffset = 5;
			this.cboAdslPort.Location = new Point(324, 636);
			this.cboAdslPort.Margin = new Padding(2, 6, 2, 6);
			this.cboAdslPort.Name = "cboAdslPort";
			this.cboAdslPort.SelectedIndex = -1;
			this.cboAdslPort.SelectedItem = "";
			this.cboAdslPort.Size = new Size(129, 32);
			this.cboAdslPort.TabIndex = 378;
			this.cboAdslPort.TextFont = new Font("맑은 고딕", 12f);
			this.cboAdslPort.TextYOffset = 5;
			this.btnSignControlSave.BackColor = Color.White;
			this.btnSignControlSave.BackgroundColor = Color.White;
			this.btnSignControlSave.BorderCapStyle = DashCap.Flat;
			this.btnSignControlSave.BorderColor = Color.White;
			this.btnSignControlSave.BorderColor2 = Color.White;
			this.btnSignControlSave.BorderLineStyle = DashStyle.Solid;
			this.btnSignControlSave.BorderRadius = 0;
			this.btnSignControlSave.BorderSize = 0;
			this.btnSignControlSave.FlatAppearance.BorderColor = Color.White;
			this.btnSignControlSave.FlatAppearance.BorderSize = 0;
			this.btnSignControlSave.FlatStyle = FlatStyle.Flat;
			this.btnSignControlSave.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnSignControlSave.ForeColor = Color.Gray;
			this.btnSignControlSave.GradientAngle = 50;
			this.btnSignControlSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSignControlSave.Location = new Point(656, 402);
			this.btnSignControlSave.Name = "btnSignControlSave";
			this.btnSignControlSave.Padding = new Padding(0, 6, 0, 0);
			this.btnSignControlSave.RightToLeft = RightToLeft.No;
			this.btnSignControlSave.Size = new Size(60, 35);
			this.btnSignControlSave.TabIndex = 371;
			this.btnSignControlSave.Text = "저장";
			this.btnSignControlSave.TextAlign = ContentAlignment.BottomRight;
			this.btnSignControlSave.TextColor = Color.Gray;
			this.btnSignControlSave.UnderlinedStyle = false;
			this.btnSignControlSave.UseVisualStyleBackColor = true;
			this.btnSignControlSave.Click += this.btnSignControlSave_Click;
			this.btnTimeOutSave.BackColor = Color.White;
			this.btnTimeOutSave.BackgroundColor = Color.White;
			this.btnTimeOutSave.BorderCapStyle = DashCap.Flat;
			this.btnTimeOutSave.BorderColor = Color.Black;
			this.btnTimeOutSave.BorderColor2 = Color.Black;
			this.btnTimeOutSave.BorderLineStyle = DashStyle.Solid;
			this.btnTimeOutSave.BorderRadius = 0;
			this.btnTimeOutSave.BorderSize = 0;
			this.btnTimeOutSave.FlatAppearance.BorderColor = Color.White;
			this.btnTimeOutSave.FlatAppearance.BorderSize = 0;
			this.btnTimeOutSave.FlatStyle = FlatStyle.Flat;
			this.btnTimeOutSave.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnTimeOutSave.ForeColor = Color.Gray;
			this.btnTimeOutSave.GradientAngle = 50;
			this.btnTimeOutSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnTimeOutSave.Location = new Point(656, 197);
			this.btnTimeOutSave.Name = "btnTimeOutSave";
			this.btnTimeOutSave.Padding = new Padding(0, 6, 0, 0);
			this.btnTimeOutSave.RightToLeft = RightToLeft.No;
			this.btnTimeOutSave.Size = new Size(60, 35);
			this.btnTimeOutSave.TabIndex = 370;
			this.btnTimeOutSave.Text = "저장";
			this.btnTimeOutSave.TextAlign = ContentAlignment.BottomRight;
			this.btnTimeOutSave.TextColor = Color.Gray;
			this.btnTimeOutSave.UnderlinedStyle = false;
			this.btnTimeOutSave.UseVisualStyleBackColor = true;
			this.btnTimeOutSave.Click += this.btnTimeOutSave_Click;
			this.btnFwSave.BackColor = Color.White;
			this.btnFwSave.BackgroundColor = Color.White;
			this.btnFwSave.BorderCapStyle = DashCap.Flat;
			this.btnFwSave.BorderColor = Color.White;
			this.btnFwSave.BorderColor2 = Color.White;
			this.btnFwSave.BorderLineStyle = DashStyle.Solid;
			this.btnFwSave.BorderRadius = 0;
			this.btnFwSave.BorderSize = 2;
			this.btnFwSave.FlatAppearance.BorderColor = Color.White;
			this.btnFwSave.FlatAppearance.BorderSize = 0;
			this.btnFwSave.FlatStyle = FlatStyle.Flat;
			this.btnFwSave.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnFwSave.ForeColor = Color.Gray;
			this.btnFwSave.GradientAngle = 50;
			this.btnFwSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnFwSave.Location = new Point(656, 25);
			this.btnFwSave.Name = "btnFwSave";
			this.btnFwSave.Padding = new Padding(0, 6, 0, 0);
			this.btnFwSave.RightToLeft = RightToLeft.No;
			this.btnFwSave.Size = new Size(60, 35);
			this.btnFwSave.TabIndex = 369;
			this.btnFwSave.Text = "저장";
			this.btnFwSave.TextAlign = ContentAlignment.BottomRight;
			this.btnFwSave.TextColor = Color.Gray;
			this.btnFwSave.UnderlinedStyle = false;
			this.btnFwSave.UseVisualStyleBackColor = true;
			this.btnFwSave.Click += this.btnFwSave_Click;
			this.btnSignControl.Button1BackColor = Color.FromArgb(132, 151, 176);
			this.btnSignControl.Button1BorderRadius = 5;
			this.btnSignControl.Button1BorderSize = 1;
			this.btnSignControl.Button1Padding = new Padding(0, 0, 0, 1);
			this.btnSignControl.Button1Size = new Size(64, 27);
			this.btnSignControl.Button1Text = "WelleRex";
			this.btnSignControl.Button1TextColor = Color.Black;
			this.btnSignControl.Button2BackColor = Color.White;
			this.btnSignControl.Button2BorderRadius = 5;
			this.btnSignControl.Button2BorderSize = 1;
			this.btnSignControl.Button2Padding = new Padding(1, 0, 0, 1);
			this.btnSignControl.Button2Size = new Size(64, 27);
			this.btnSignControl.Button2Text = "POS";
			this.btnSignControl.Button2TextColor = Color.Black;
			this.btnSignControl.Button2XLocation = 65;
			this.btnSignControl.ButtonFontSize = 9f;
			this.btnSignControl.ButtonFontStyle = FontStyle.Bold;
			this.btnSignControl.Font = new Font("맑은 고딕", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.btnSignControl.Location = new Point(324, 476);
			this.btnSignControl.Name = "btnSignControl";
			this.btnSignControl.Size = new Size(135, 29);
			this.btnSignControl.TabIndex = 368;
			this.btnSignControl.Button1Clicked += this.btnSignControl_Button1Clicked;
			this.btnSignControl.Button2Clicked += this.btnSignControl_Button2Clicked;
			this.txtStartAmt.BackColor = Color.White;
			this.txtStartAmt.BorderColor = Color.Black;
			this.txtStartAmt.BorderSize = 2;
			this.txtStartAmt.Enabled = false;
			this.txtStartAmt.Font = new Font("Arial", 13f, FontStyle.Bold);
			this.txtStartAmt.ForeColor = Color.Black;
			this.txtStartAmt.Location = new Point(324, 511);
			this.txtStartAmt.Multiline = false;
			this.txtStartAmt.Name = "txtStartAmt";
			this.txtStartAmt.PasswordChar = false;
			this.txtStartAmt.ReadOnly = false;
			this.txtStartAmt.SelectionLength = 0;
			this.txtStartAmt.SelectionStart = 0;
			this.txtStartAmt.Size = new Size(129, 30);
			this.txtStartAmt.TabIndex = 362;
			this.txtStartAmt.TextAlign = HorizontalAlignment.Right;
			this.txtStartAmt.UnderlinedStyle = true;
			this.txtStartAmt.TextChanged += this.txtStartAmt_TextChanged;
			this.txtStartAmt.KeyPress += this.txtStartAmt_KeyPress;
			this.btnIntegrity.BackColor = Color.White;
			this.btnIntegrity.BackgroundColor = Color.White;
			this.btnIntegrity.BorderCapStyle = DashCap.Flat;
			this.btnIntegrity.BorderColor = Color.LightGray;
			this.btnIntegrity.BorderColor2 = Color.FromArgb(60, 60, 60);
			this.btnIntegrity.BorderLineStyle = DashStyle.Solid;
			this.btnIntegrity.BorderRadius = 5;
			this.btnIntegrity.BorderSize = 2;
			this.btnIntegrity.FlatAppearance.BorderSize = 0;
			this.btnIntegrity.FlatStyle = FlatStyle.Flat;
			this.btnIntegrity.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnIntegrity.ForeColor = Color.Black;
			this.btnIntegrity.GradientAngle = 50;
			this.btnIntegrity.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnIntegrity.Location = new Point(495, 995);
			this.btnIntegrity.Name = "btnIntegrity";
			this.btnIntegrity.Padding = new Padding(10, 0, 0, 0);
			this.btnIntegrity.Size = new Size(77, 30);
			this.btnIntegrity.TabIndex = 355;
			this.btnIntegrity.Text = "    내역";
			this.btnIntegrity.TextColor = Color.Black;
			this.btnIntegrity.UnderlinedStyle = false;
			this.btnIntegrity.UseVisualStyleBackColor = true;
			this.btnIntegrity.Click += this.btnIntegrity_Click;
			this.txtTimeOutSettingSign.BackColor = Color.White;
			this.txtTimeOutSettingSign.BorderColor = Color.White;
			this.txtTimeOutSettingSign.BorderSize = 0;
			this.txtTimeOutSettingSign.Font = new Font("맑은 고딕", 12f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.txtTimeOutSettingSign.ForeColor = Color.Black;
			this.txtTimeOutSettingSign.ImeMode = ImeMode.Disable;
			this.txtTimeOutSettingSign.Location = new Point(388, 303);
			this.txtTimeOutSettingSign.Multiline = false;
			this.txtTimeOutSettingSign.Name = "txtTimeOutSettingSign";
			this.txtTimeOutSettingSign.PasswordChar = false;
			this.txtTimeOutSettingSign.ReadOnly = false;
			this.txtTimeOutSettingSign.SelectionLength = 0;
			this.txtTimeOutSettingSign.SelectionStart = 0;
			this.txtTimeOutSettingSign.Size = new Size(42, 30);
			this.txtTimeOutSettingSign.TabIndex = 340;
			this.txtTimeOutSettingSign.Text = "2";
			this.txtTimeOutSettingSign.TextAlign = HorizontalAlignment.Center;
			this.txtTimeOutSettingSign.UnderlinedStyle = true;
			this.txtTimeOutSettingSign.Visible = false;
			this.txtTimeOutSettingSign.KeyPress += this.txtTimeOutSettingSign_KeyPress;
			this.txtTimeOutSettingReader.BackColor = Color.White;
			this.txtTimeOutSettingReader.BorderColor = Color.White;
			this.txtTimeOutSettingReader.BorderSize = 0;
			this.txtTimeOutSettingReader.Font = new Font("맑은 고딕", 12f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.txtTimeOutSettingReader.ForeColor = Color.Black;
			this.txtTimeOutSettingReader.ImeMode = ImeMode.Disable;
			this.txtTimeOutSettingReader.Location = new Point(389, 266);
			this.txtTimeOutSettingReader.Multiline = false;
			this.txtTimeOutSettingReader.Name = "txtTimeOutSettingReader";
			this.txtTimeOutSettingReader.PasswordChar = false;
			this.txtTimeOutSettingReader.ReadOnly = false;
			this.txtTimeOutSettingReader.SelectionLength = 0;
			this.txtTimeOutSettingReader.SelectionStart = 0;
			this.txtTimeOutSettingReader.Size = new Size(42, 30);
			this.txtTimeOutSettingReader.TabIndex = 22;
			this.txtTimeOutSettingReader.Text = "99";
			this.txtTimeOutSettingReader.TextAlign = HorizontalAlignment.Center;
			this.txtTimeOutSettingReader.UnderlinedStyle = false;
			this.txtTimeOutSettingReader.Visible = false;
			this.txtTimeOutSettingReader.KeyPress += this.txtTimeOutSetting_KeyPress;
			this.cboSignPadTimeOut.Location = new Point(386, 303);
			this.cboSignPadTimeOut.Margin = new Padding(3, 2, 3, 2);
			this.cboSignPadTimeOut.Name = "cboSignPadTimeOut";
			this.cboSignPadTimeOut.SelectedIndex = -1;
			this.cboSignPadTimeOut.SelectedItem = "";
			this.cboSignPadTimeOut.Size = new Size(70, 33);
			this.cboSignPadTimeOut.TabIndex = 349;
			this.cboSignPadTimeOut.TextFont = new Font("맑은 고딕", 12f);
			this.cboSignPadTimeOut.TextYOffset = 5;
			this.cboReaderTimeOut.Location = new Point(384, 266);
			this.cboReaderTimeOut.Margin = new Padding(3, 2, 3, 2);
			this.cboReaderTimeOut.Name = "cboReaderTimeOut";
			this.cboReaderTimeOut.SelectedIndex = -1;
			this.cboReaderTimeOut.SelectedItem = "";
			this.cboReaderTimeOut.Size = new Size(70, 33);
			this.cboReaderTimeOut.TabIndex = 348;
			this.cboReaderTimeOut.TextFont = new Font("맑은 고딕", 12f);
			this.cboReaderTimeOut.TextYOffset = 5;
			this.cboReaderSort.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cboReaderSort.ForeColor = Color.Gray;
			this.cboReaderSort.Location = new Point(298, 96);
			this.cboReaderSort.Margin = new Padding(5, 4, 5, 4);
			this.cboReaderSort.Name = "cboReaderSort";
			this.cboReaderSort.SelectedIndex = -1;
			this.cboReaderSort.SelectedItem = "";
			this.cboReaderSort.Size = new Size(185, 33);
			this.cboReaderSort.TabIndex = 345;
			this.cboReaderSort.TextFont = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cboReaderSort.TextYOffset = 5;
			this.btnToggleCount.Button1BackColor = Color.FromArgb(132, 151, 176);
			this.btnToggleCount.Button1BorderRadius = 5;
			this.btnToggleCount.Button1BorderSize = 1;
			this.btnToggleCount.Button1Padding = new Padding(0, 0, 0, 2);
			this.btnToggleCount.Button1Size = new Size(64, 27);
			this.btnToggleCount.Button1Text = "사용";
			this.btnToggleCount.Button1TextColor = Color.Black;
			this.btnToggleCount.Button2BackColor = Color.White;
			this.btnToggleCount.Button2BorderRadius = 5;
			this.btnToggleCount.Button2BorderSize = 1;
			this.btnToggleCount.Button2Padding = new Padding(1, 0, 0, 2);
			this.btnToggleCount.Button2Size = new Size(64, 27);
			this.btnToggleCount.Button2Text = "미사용";
			this.btnToggleCount.Button2TextColor = Color.Black;
			this.btnToggleCount.Button2XLocation = 65;
			this.btnToggleCount.ButtonFontSize = 9.25f;
			this.btnToggleCount.ButtonFontStyle = FontStyle.Bold;
			this.btnToggleCount.Font = new Font("맑은 고딕", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.btnToggleCount.Location = new Point(324, 349);
			this.btnToggleCount.Name = "btnToggleCount";
			this.btnToggleCount.Size = new Size(135, 30);
			this.btnToggleCount.TabIndex = 337;
			this.btnToggleCount.Button1Clicked += this.btnToggleCount_Button1Clicked;
			this.btnToggleCount.Button2Clicked += this.btnToggleCount_Button2Clicked;
			this.btnToggleAutoManual.Button1BackColor = Color.FromArgb(132, 151, 176);
			this.btnToggleAutoManual.Button1BorderRadius = 5;
			this.btnToggleAutoManual.Button1BorderSize = 1;
			this.btnToggleAutoManual.Button1Padding = new Padding(0, 0, 0, 2);
			this.btnToggleAutoManual.Button1Size = new Size(64, 27);
			this.btnToggleAutoManual.Button1Text = "자동";
			this.btnToggleAutoManual.Button1TextColor = Color.Black;
			this.btnToggleAutoManual.Button2BackColor = Color.White;
			this.btnToggleAutoManual.Button2BorderRadius = 5;
			this.btnToggleAutoManual.Button2BorderSize = 1;
			this.btnToggleAutoManual.Button2Padding = new Padding(0, 0, 0, 2);
			this.btnToggleAutoManual.Button2Size = new Size(64, 27);
			this.btnToggleAutoManual.Button2Text = "수동";
			this.btnToggleAutoManual.Button2TextColor = Color.Black;
			this.btnToggleAutoManual.Button2XLocation = 65;
			this.btnToggleAutoManual.ButtonFontSize = 9.25f;
			this.btnToggleAutoManual.ButtonFontStyle = FontStyle.Bold;
			this.btnToggleAutoManual.Font = new Font("맑은 고딕", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.btnToggleAutoManual.Location = new Point(324, 145);
			this.btnToggleAutoManual.Name = "btnToggleAutoManual";
			this.btnToggleAutoManual.Size = new Size(135, 30);
			this.btnToggleAutoManual.TabIndex = 332;
			this.btnToggleAutoManual.Button1Clicked += this.btnToggleAutoManual_Button1Clicked;
			this.btnToggleAutoManual.Button2Clicked += this.btnToggleAutoManual_Button2Clicked;
			this.btnStart.BackColor = Color.White;
			this.btnStart.BackgroundColor = Color.White;
			this.btnStart.BorderCapStyle = DashCap.Flat;
			this.btnStart.BorderColor = Color.LightGray;
			this.btnStart.BorderColor2 = Color.FromArgb(60, 60, 60);
			this.btnStart.BorderLineStyle = DashStyle.Solid;
			this.btnStart.BorderRadius = 5;
			this.btnStart.BorderSize = 2;
			this.btnStart.FlatAppearance.BorderSize = 0;
			this.btnStart.FlatStyle = FlatStyle.Flat;
			this.btnStart.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnStart.ForeColor = Color.Black;
			this.btnStart.GradientAngle = 50;
			this.btnStart.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnStart.Location = new Point(495, 97);
			this.btnStart.Name = "btnStart";
			this.btnStart.Padding = new Padding(10, 0, 0, 0);
			this.btnStart.Size = new Size(77, 30);
			this.btnStart.TabIndex = 14;
			this.btnStart.Text = "    시작";
			this.btnStart.TextColor = Color.Black;
			this.btnStart.UnderlinedStyle = false;
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += this.btnStart_Click;
			this.btnAdslPortSearch.BackColor = Color.White;
			this.btnAdslPortSearch.BackgroundColor = Color.White;
			this.btnAdslPortSearch.BorderCapStyle = DashCap.Flat;
			this.btnAdslPortSearch.BorderColor = Color.LightGray;
			this.btnAdslPortSearch.BorderColor2 = Color.FromArgb(60, 60, 60);
			this.btnAdslPortSearch.BorderLineStyle = DashStyle.Solid;
			this.btnAdslPortSearch.BorderRadius = 5;
			this.btnAdslPortSearch.BorderSize = 2;
			this.btnAdslPortSearch.FlatAppearance.BorderSize = 0;
			this.btnAdslPortSearch.FlatStyle = FlatStyle.Flat;
			this.btnAdslPortSearch.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnAdslPortSearch.ForeColor = Color.Black;
			this.btnAdslPortSearch.GradientAngle = 50;
			this.btnAdslPortSearch.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnAdslPortSearch.Location = new Point(495, 641);
			this.btnAdslPortSearch.Name = "btnAdslPortSearch";
			this.btnAdslPortSearch.Padding = new Padding(10, 0, 0, 0);
			this.btnAdslPortSearch.Size = new Size(77, 30);
			this.btnAdslPortSearch.TabIndex = 386;
			this.btnAdslPortSearch.Text = "    검색";
			this.btnAdslPortSearch.TextColor = Color.Black;
			this.btnAdslPortSearch.UnderlinedStyle = false;
			this.btnAdslPortSearch.UseVisualStyleBackColor = true;
			this.btnAdslPortSearch.Visible = false;
			this.btnAdslPortSearch.Click += this.btnAdslPortSearch_Click;
			this.label5.BackColor = Color.White;
			this.label5.Location = new Point(0, 836);
			this.label5.Name = "label5";
			this.label5.Size = new Size(733, 10);
			this.label5.TabIndex = 391;
			this.label5.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.btnS8ImgLoad.BackColor = Color.White;
			this.btnS8ImgLoad.BackgroundColor = Color.White;
			this.btnS8ImgLoad.BorderCapStyle = DashCap.Flat;
			this.btnS8ImgLoad.BorderColor = Color.LightGray;
			this.btnS8ImgLoad.BorderColor2 = Color.FromArgb(60, 60, 60);
			this.btnS8ImgLoad.BorderLineStyle = DashStyle.Solid;
			this.btnS8ImgLoad.BorderRadius = 5;
			this.btnS8ImgLoad.BorderSize = 2;
			this.btnS8ImgLoad.FlatAppearance.BorderSize = 0;
			this.btnS8ImgLoad.FlatStyle = FlatStyle.Flat;
			this.btnS8ImgLoad.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnS8ImgLoad.ForeColor = Color.Black;
			this.btnS8ImgLoad.GradientAngle = 50;
			this.btnS8ImgLoad.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnS8ImgLoad.Location = new Point(495, 796);
			this.btnS8ImgLoad.Name = "btnS8ImgLoad";
			this.btnS8ImgLoad.Padding = new Padding(10, 0, 0, 0);
			this.btnS8ImgLoad.Size = new Size(77, 30);
			this.btnS8ImgLoad.TabIndex = 390;
			this.btnS8ImgLoad.Text = "    시작";
			this.btnS8ImgLoad.TextColor = Color.Black;
			this.btnS8ImgLoad.UnderlinedStyle = false;
			this.btnS8ImgLoad.UseVisualStyleBackColor = true;
			this.btnS8ImgLoad.Click += this.btnS8ImgLoad_Click;
			this.c1PictureBox2.BackgroundImage = Resources.img_FW;
			this.c1PictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
			this.c1PictureBox2.Location = new Point(280, 778);
			this.c1PictureBox2.Name = "c1PictureBox2";
			this.c1PictureBox2.Size = new Size(28, 26);
			this.c1PictureBox2.TabIndex = 387;
			this.c1PictureBox2.TabStop = false;
			this.lblS8Img.AutoSize = true;
			this.lblS8Img.BorderStyle = BorderStyle.None;
			this.lblS8Img.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.lblS8Img.Location = new Point(309, 779);
			this.lblS8Img.Name = "lblS8Img";
			this.lblS8Img.Size = new Size(134, 25);
			this.lblS8Img.TabIndex = 388;
			this.lblS8Img.Tag = null;
			this.lblS8Img.Text = "S8 이미지 전송";
			this.lblS8Img.TextDetached = true;
			this.lblS8Img.Value = "무결성 점검";
			this.lblInfoS8Img.AutoSize = true;
			this.lblInfoS8Img.BorderStyle = BorderStyle.None;
			this.lblInfoS8Img.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.lblInfoS8Img.ForeColor = Color.Gray;
			this.lblInfoS8Img.Location = new Point(275, 811);
			this.lblInfoS8Img.Name = "lblInfoS8Img";
			this.lblInfoS8Img.Size = new Size(172, 13);
			this.lblInfoS8Img.TabIndex = 389;
			this.lblInfoS8Img.Tag = null;
			this.lblInfoS8Img.Text = "- S8 화면에 이미지를 전송합니다";
			this.lblInfoS8Img.TextDetached = true;
			this.lblInfoS8Img.Value = "- 디바이스의 응답대기 시간을 조정합니다";
			this.label6.BackColor = Color.White;
			this.label6.Location = new Point(0, 958);
			this.label6.Name = "label6";
			this.label6.Size = new Size(733, 10);
			this.label6.TabIndex = 396;
			this.label6.Text = "----------------------------------------------------------------------------------------------------------------------------";
			this.lblInfo02Led.AutoSize = true;
			this.lblInfo02Led.BorderStyle = BorderStyle.None;
			this.lblInfo02Led.Font = new Font("맑은 고딕", 8.25f, FontStyle.Bold);
			this.lblInfo02Led.ForeColor = Color.Gray;
			this.lblInfo02Led.Location = new Point(275, 888);
			this.lblInfo02Led.Name = "lblInfo02Led";
			this.lblInfo02Led.Size = new Size(174, 13);
			this.lblInfo02Led.TabIndex = 394;
			this.lblInfo02Led.Tag = null;
			this.lblInfo02Led.Text = "- 02 리더기 LED 상태 변경합니다";
			this.lblInfo02Led.TextDetached = true;
			this.lblInfo02Led.Value = "- 디바이스의 응답대기 시간을 조정합니다";
			this.c1PictureBox3.BackgroundImage = Resources.img_Led2;
			this.c1PictureBox3.BackgroundImageLayout = ImageLayout.Zoom;
			this.c1PictureBox3.Location = new Point(280, 855);
			this.c1PictureBox3.Name = "c1PictureBox3";
			this.c1PictureBox3.Size = new Size(28, 26);
			this.c1PictureBox3.TabIndex = 392;
			this.c1PictureBox3.TabStop = false;
			this.lbl02Led.AutoSize = true;
			this.lbl02Led.BorderStyle = BorderStyle.None;
			this.lbl02Led.Font = new Font("맑은 고딕", 13.25f, FontStyle.Bold);
			this.lbl02Led.Location = new Point(309, 855);
			this.lbl02Led.Name = "lbl02Led";
			this.lbl02Led.Size = new Size(154, 25);
			this.lbl02Led.TabIndex = 393;
			this.lbl02Led.Tag = null;
			this.lbl02Led.Text = "02 LED 상태 변경";
			this.lbl02Led.TextDetached = true;
			this.lbl02Led.Value = "무결성 점검";
			this.btnLedState.BackColor = Color.White;
			this.btnLedState.BackgroundColor = Color.White;
			this.btnLedState.BorderCapStyle = DashCap.Flat;
			this.btnLedState.BorderColor = Color.LightGray;
			this.btnLedState.BorderColor2 = Color.FromArgb(60, 60, 60);
			this.btnLedState.BorderLineStyle = DashStyle.Solid;
			this.btnLedState.BorderRadius = 5;
			this.btnLedState.BorderSize = 2;
			this.btnLedState.FlatAppearance.BorderSize = 0;
			this.btnLedState.FlatStyle = FlatStyle.Flat;
			this.btnLedState.Font = new Font("Ebrima", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnLedState.ForeColor = Color.Black;
			this.btnLedState.GradientAngle = 50;
			this.btnLedState.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnLedState.Location = new Point(495, 915);
			this.btnLedState.Name = "btnLedState";
			this.btnLedState.Padding = new Padding(10, 0, 0, 0);
			this.btnLedState.Size = new Size(77, 30);
			this.btnLedState.TabIndex = 400;
			this.btnLedState.Text = "    적용";
			this.btnLedState.TextColor = Color.Black;
			this.btnLedState.UnderlinedStyle = false;
			this.btnLedState.UseVisualStyleBackColor = true;
			this.btnLedState.Click += this.btnLedState_Click;
			this.btnToggleLedState.Button1BackColor = Color.FromArgb(132, 151, 176);
			this.btnToggleLedState.Button1BorderRadius = 5;
			this.btnToggleLedState.Button1BorderSize = 1;
			this.btnToggleLedState.Button1Padding = new Padding(0, 0, 0, 1);
			this.btnToggleLedState.Button1Size = new Size(64, 27);
			this.btnToggleLedState.Button1Text = "ON";
			this.btnToggleLedState.Button1TextColor = Color.Black;
			this.btnToggleLedState.Button2BackColor = Color.White;
			this.btnToggleLedState.Button2BorderRadius = 5;
			this.btnToggleLedState.Button2BorderSize = 1;
			this.btnToggleLedState.Button2Padding = new Padding(1, 0, 0, 1);
			this.btnToggleLedState.Button2Size = new Size(64, 27);
			this.btnToggleLedState.Button2Text = "OFF";
			this.btnToggleLedState.Button2TextColor = Color.Black;
			this.btnToggleLedState.Button2XLocation = 65;
			this.btnToggleLedState.ButtonFontSize = 9f;
			this.btnToggleLedState.ButtonFontStyle = FontStyle.Bold;
			this.btnToggleLedState.Font = new Font("맑은 고딕", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.btnToggleLedState.Location = new Point(324, 917);
			this.btnToggleLedState.Name = "btnToggleLedState";
			this.btnToggleLedState.Size = new Size(135, 29);
			this.btnToggleLedState.TabIndex = 403;
			this.btnToggleLedState.Button1MouseClick += this.btnToggleLedState_Button1MouseClick;
			this.btnToggleLedState.Button2MouseClick += this.btnToggleLedState_Button2MouseClick;
			this.c1Label11.AutoSize = true;
			this.c1Label11.BorderStyle = BorderStyle.None;
			this.c1Label11.Font = new Font("Arial", 12.25f, FontStyle.Bold);
			this.c1Label11.Location = new Point(269, 919);
			this.c1Label11.Name = "c1Label11";
			this.c1Label11.Size = new Size(21, 19);
			this.c1Label11.TabIndex = 402;
			this.c1Label11.Tag = null;
			this.c1Label11.Text = "::";
			this.c1Label11.TextDetached = true;
			this.c1Label11.Value = "S";
			this.lblLedState.AutoSize = true;
			this.lblLedState.BorderStyle = BorderStyle.None;
			this.lblLedState.Font = new Font("맑은 고딕", 10.25f, FontStyle.Bold);
			this.lblLedState.Location = new Point(174, 918);
			this.lblLedState.Name = "lblLedState";
			this.lblLedState.Size = new Size(66, 19);
			this.lblLedState.TabIndex = 401;
			this.lblLedState.Tag = null;
			this.lblLedState.Text = "Led 상태";
			this.lblLedState.TextAlign = ContentAlignment.MiddleCenter;
			this.lblLedState.TextDetached = true;
			this.lblLedState.Value = "리더기";
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = Color.White;
			base.ClientSize = new Size(734, 651);
			base.Controls.Add(this.btnToggleLedState);
			base.Controls.Add(this.c1Label11);
			base.Controls.Add(this.lblLedState);
			base.Controls.Add(this.btnLedState);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.lblInfo02Led);
			base.Controls.Add(this.c1PictureBox3);
			base.Controls.Add(this.lbl02Led);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.btnS8ImgLoad);
			base.Controls.Add(this.lblInfoS8Img);
			base.Controls.Add(this.c1PictureBox2);
			base.Controls.Add(this.lblS8Img);
			base.Controls.Add(this.btnAdslPortSearch);
			base.Controls.Add(this.btnAdslSave);
			base.Controls.Add(this.btnToggleAdsl);
			base.Controls.Add(this.c1Label13);
			base.Controls.Add(this.lblAdslBaudRate);
			base.Controls.Add(this.cboAdslBaudRate);
			base.Controls.Add(this.c1Label12);
			base.Controls.Add(this.lblAdslPort);
			base.Controls.Add(this.cboAdslPort);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.c1Label9);
			base.Controls.Add(this.pboCatAdsl);
			base.Controls.Add(this.c1Label10);
			base.Controls.Add(this.btnSignControlSave);
			base.Controls.Add(this.btnTimeOutSave);
			base.Controls.Add(this.btnFwSave);
			base.Controls.Add(this.btnSignControl);
			base.Controls.Add(this.c1Label7);
			base.Controls.Add(this.lblSignControl);
			base.Controls.Add(this.c1Label5);
			base.Controls.Add(this.c1Label8);
			base.Controls.Add(this.lblStartAmt);
			base.Controls.Add(this.txtStartAmt);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.lblInfoSignAmt);
			base.Controls.Add(this.c1PictureBox1);
			base.Controls.Add(this.lblSignAmount);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.btnIntegrity);
			base.Controls.Add(this.lblInfoIntegrity);
			base.Controls.Add(this.pboIntegrity);
			base.Controls.Add(this.lblIntegrity);
			base.Controls.Add(this.txtTimeOutSettingSign);
			base.Controls.Add(this.txtTimeOutSettingReader);
			base.Controls.Add(this.cboSignPadTimeOut);
			base.Controls.Add(this.cboReaderTimeOut);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pboTimeOut);
			base.Controls.Add(this.lblSignPad);
			base.Controls.Add(this.cboReaderSort);
			base.Controls.Add(this.c1Label6);
			base.Controls.Add(this.lblReader);
			base.Controls.Add(this.c1Label4);
			base.Controls.Add(this.btnToggleCount);
			base.Controls.Add(this.lblCountTimer);
			base.Controls.Add(this.c1Label2);
			base.Controls.Add(this.c1Label1);
			base.Controls.Add(this.c1Label3);
			base.Controls.Add(this.btnToggleAutoManual);
			base.Controls.Add(this.lblSecond);
			base.Controls.Add(this.lblTimeOutReader);
			base.Controls.Add(this.lblInfoTimeOut);
			base.Controls.Add(this.lblTimeOutSetting);
			base.Controls.Add(this.lblAutoUpgrade);
			base.Controls.Add(this.btnStart);
			base.Controls.Add(this.lblFirmwareReader);
			base.Controls.Add(this.lblInfoFwUpgrade);
			base.Controls.Add(this.lblFirmwareUpgrade);
			base.Controls.Add(this.pboFirmware);
			base.Controls.Add(this.lblSeperate);
			base.Controls.Add(this.lblDeviceSetting);
			base.FormBorderStyle = FormBorderStyle.None;
			base.MinimizeBox = false;
			base.Name = "ConfigDevices";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "ConfigDevices";
			base.Deactivate += this.ConfigDevices_Deactivate;
			base.FormClosing += this.ConfigDevices_FormClosing;
			base.Load += this.ConfigDevices_Load;
			base.MouseDown += this.ConfigDevices_MouseDown;
			base.Resize += this.ConfigDevices_Resize;
			((ISupportInitialize)this.lblDeviceSetting).EndInit();
			((ISupportInitialize)this.lblInfoFwUpgrade).EndInit();
			((ISupportInitialize)this.lblFirmwareUpgrade).EndInit();
			((ISupportInitialize)this.lblFirmwareReader).EndInit();
			((ISupportInitialize)this.lblAutoUpgrade).EndInit();
			((ISupportInitialize)this.lblInfoTimeOut).EndInit();
			((ISupportInitialize)this.lblTimeOutSetting).EndInit();
			((ISupportInitialize)this.lblTimeOutReader).EndInit();
			((ISupportInitialize)this.lblSecond).EndInit();
			((ISupportInitialize)this.c1Label3).EndInit();
			((ISupportInitialize)this.c1Label1).EndInit();
			((ISupportInitialize)this.c1Label2).EndInit();
			((ISupportInitialize)this.c1Label4).EndInit();
			((ISupportInitialize)this.lblCountTimer).EndInit();
			((ISupportInitialize)this.lblReader).EndInit();
			((ISupportInitialize)this.lblSignPad).EndInit();
			((ISupportInitialize)this.c1Label6).EndInit();
			((ISupportInitialize)this.lblIntegrity).EndInit();
			((ISupportInitialize)this.lblInfoIntegrity).EndInit();
			((ISupportInitialize)this.lblInfoSignAmt).EndInit();
			((ISupportInitialize)this.lblSignAmount).EndInit();
			((ISupportInitialize)this.c1PictureBox1).EndInit();
			((ISupportInitialize)this.pboIntegrity).EndInit();
			((ISupportInitialize)this.pboTimeOut).EndInit();
			((ISupportInitialize)this.pboFirmware).EndInit();
			((ISupportInitialize)this.c1Label8).EndInit();
			((ISupportInitialize)this.lblStartAmt).EndInit();
			((ISupportInitialize)this.c1Label5).EndInit();
			((ISupportInitialize)this.c1Label7).EndInit();
			((ISupportInitialize)this.lblSignControl).EndInit();
			((ISupportInitialize)this.c1Label9).EndInit();
			((ISupportInitialize)this.pboCatAdsl).EndInit();
			((ISupportInitialize)this.c1Label10).EndInit();
			((ISupportInitialize)this.lblAdslPort).EndInit();
			((ISupportInitialize)this.c1Label12).EndInit();
			((ISupportInitialize)this.c1Label13).EndInit();
			((ISupportInitialize)this.lblAdslBaudRate).EndInit();
			((ISupportInitialize)this.c1PictureBox2).EndInit();
			((ISupportInitialize)this.lblS8Img).EndInit();
			((ISupportInitialize)this.lblInfoS8Img).EndInit();
			((ISupportInitialize)this.lblInfo02Led).EndInit();
			((ISupportInitialize)this.c1PictureBox3).EndInit();
			((ISupportInitialize)this.lbl02Led).EndInit();
			((ISupportInitialize)this.c1Label11).EndInit();
			((ISupportInitialize)this.lblLedState).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
