/*
 * Builds the borderless main window: title strip, side menu, status area, and hidden option and
 * connection panels, with events bound to handlers elsewhere in the class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Text.Json;
using System.Security.Cryptography;
using System.Web;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using C1.Win.C1Input;

namespace WelleRex
{
    public partial class MainHome : Form
    {
        #region INIT MainHome form Variable Areas

        /// <summary>
        /// Layout stays suspended while every property is set, then resumes at the end. pnlOption
        /// and pnlConnectState start hidden, and only flowTimer starts running.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainHome));
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDeviceStatus = new C1.Win.C1Input.C1Label();
            this.lblServiceStatus = new C1.Win.C1Input.C1Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFlowText = new System.Windows.Forms.Panel();
            this.lblFlowText = new C1.Win.C1Input.C1Label();
            this.flowTimer = new System.Windows.Forms.Timer(this.components);
            this.icnWelleRex = new System.Windows.Forms.NotifyIcon(this.components);
            this.pnlOption = new System.Windows.Forms.Panel();
            this.lblSeperateLine3 = new System.Windows.Forms.Label();
            this.btnSignPadConnect = new NORVERIXButton();
            this.lblSeperateLine2 = new System.Windows.Forms.Label();
            this.btnReaderConnect = new NORVERIXButton();
            this.btnCATConnect = new NORVERIXButton();
            this.lblSeperateLine = new System.Windows.Forms.Label();
            this.btnResetCAT = new NORVERIXButton();
            this.btnResetSign = new NORVERIXButton();
            this.btnResetReader = new NORVERIXButton();
            this.lblSignPad = new C1.Win.C1Input.C1Label();
            this.cmbCATBaudRate = new WelleRexComboBox();
            this.lblCAT = new C1.Win.C1Input.C1Label();
            this.lblReader = new C1.Win.C1Input.C1Label();
            this.lblCATBaudRate = new C1.Win.C1Input.C1Label();
            this.cmbSignPadPort = new WelleRexComboBox();
            this.lblCATPort = new C1.Win.C1Input.C1Label();
            this.lblReaderPort = new C1.Win.C1Input.C1Label();
            this.cmbReaderPort = new WelleRexComboBox();
            this.cmbCATPort = new WelleRexComboBox();
            this.lblSignPadBaudRate = new C1.Win.C1Input.C1Label();
            this.lblReaderBaudRate = new C1.Win.C1Input.C1Label();
            this.cmbReaderBaudRate = new WelleRexComboBox();
            this.cmbSignPadBaudRate = new WelleRexComboBox();
            this.lblSignPadPort = new C1.Win.C1Input.C1Label();
            this.slideTimer = new System.Windows.Forms.Timer(this.components);
            this.lblBckSeperate = new System.Windows.Forms.Label();
            this.lblArrow = new C1.Win.C1Input.C1Label();
            this.pnlConnectState = new System.Windows.Forms.Panel();
            this.lblDevStatus1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus1_Sub1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus1_Sub2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus2_1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus2_1_Sub1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus2_1_Sub2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus2_2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus2_2_Sub1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus2_2_Sub2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_1_Sub1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_1_Sub2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_2_Sub1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_2_Sub2 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_3 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_3_Sub1 = new WelleRex.WelleRexLabel();
            this.lblDevStatus3_3_Sub2 = new WelleRex.WelleRexLabel();
            this.lblApproveEnv = new WelleRex.RoundLabel();
            this.lblSignPadDevice = new WelleRex.RoundLabel();
            this.lblPaymentDevice = new WelleRex.RoundLabel();
            this.lblServerStatus = new C1.Win.C1Input.C1Label();
            this.lblSignStatus = new C1.Win.C1Input.C1Label();
            this.approveOutLine = new WelleRex.RoundLabel();
            this.signPadOutLine = new WelleRex.RoundLabel();
            this.deviceOutLine = new WelleRex.RoundLabel();
            this.pnlMenuStrip = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.pboLogo = new C1.Win.C1Input.C1PictureBox();
            this.btnClose = new C1.Win.C1Input.C1Button();
            this.btnMinimized = new C1.Win.C1Input.C1Button();
            this.btnHelp = new C1.Win.C1Input.C1Button();
            this.pboServiceStatus = new C1.Win.C1Input.C1PictureBox();
            this.pnlMainHome = new System.Windows.Forms.Panel();
            this.btnStateWindow = new NORVERIXButton();
            this.pnlMenuBar = new System.Windows.Forms.Panel();
            this.lblConnect_Info2 = new C1.Win.C1Input.C1Label();
            this.lblConnect_Info1 = new C1.Win.C1Input.C1Label();
            this.lblAgentID = new C1.Win.C1Input.C1Label();
            this.lblSELMELORVersion = new C1.Win.C1Input.C1Label();
            this.btnMainHome = new WelleRex.HomeButton();
            this.btnMainOption = new C1.Win.C1Input.C1Button();
            this.btnMainPay = new C1.Win.C1Input.C1Button();
            this.lblInfo_Seperate = new System.Windows.Forms.Label();
            this.pnlInfoText = new System.Windows.Forms.Panel();
            this.btnServiceControl = new NORVERIXButton();
            this.btnDeviceControl = new NORVERIXButton();           
            this.lblDevStatus = new WelleRexLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lblDeviceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServiceStatus)).BeginInit();
            this.pnlFlowText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlowText)).BeginInit();
            this.pnlOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignPad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCATBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCATPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReaderPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignPadBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReaderBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignPadPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblArrow)).BeginInit();
            this.pnlConnectState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignStatus)).BeginInit();
            this.pnlMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboServiceStatus)).BeginInit();
            this.pnlMainHome.SuspendLayout();
            this.pnlMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnect_Info2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnect_Info1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAgentID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSELMELORVersion)).BeginInit();
            this.pnlInfoText.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.label5.Location = new System.Drawing.Point(0, 689);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(910, 1);
            this.label5.TabIndex = 139;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.label7.Location = new System.Drawing.Point(902, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(1, 688);
            this.label7.TabIndex = 143;
            // 
            // lblDeviceStatus
            // 
            this.lblDeviceStatus.AutoSize = true;
            this.lblDeviceStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDeviceStatus.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceStatus.ForeColor = System.Drawing.Color.Gray;
            this.lblDeviceStatus.Location = new System.Drawing.Point(127, 223);
            this.lblDeviceStatus.Name = "lblDeviceStatus";
            this.lblDeviceStatus.Size = new System.Drawing.Size(318, 32);
            this.lblDeviceStatus.TabIndex = 169;
            this.lblDeviceStatus.Tag = null;
            this.lblDeviceStatus.Text = "디바이스 연결이 필요합니다";
            this.lblDeviceStatus.TextDetached = true;
            this.lblDeviceStatus.Value = "디바이스 연결이 필요합니다";
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.AutoSize = true;
            this.lblServiceStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblServiceStatus.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceStatus.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblServiceStatus.Location = new System.Drawing.Point(127, 267);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(294, 32);
            this.lblServiceStatus.TabIndex = 170;
            this.lblServiceStatus.Tag = null;
            this.lblServiceStatus.Text = "서비스 시작이 가능합니다";
            this.lblServiceStatus.TextDetached = true;
            this.lblServiceStatus.Value = "서비스 시작이 가능합니다";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1, 688);
            this.label1.TabIndex = 176;
            // 
            // pnlFlowText
            // 
            this.pnlFlowText.BackColor = System.Drawing.Color.White;
            this.pnlFlowText.Controls.Add(this.lblFlowText);
            this.pnlFlowText.Location = new System.Drawing.Point(152, 36);
            this.pnlFlowText.Name = "pnlFlowText";
            this.pnlFlowText.Size = new System.Drawing.Size(751, 25);
            this.pnlFlowText.TabIndex = 232;
            // 
            // lblFlowText
            // 
            this.lblFlowText.AutoSize = true;
            this.lblFlowText.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblFlowText.Font = new System.Drawing.Font("맑은 고딕", 12.75F, System.Drawing.FontStyle.Bold);
            this.lblFlowText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.lblFlowText.Location = new System.Drawing.Point(11, -1);
            this.lblFlowText.Name = "lblFlowText";
            this.lblFlowText.Size = new System.Drawing.Size(559, 23);
            this.lblFlowText.TabIndex = 0;
            this.lblFlowText.Tag = null;
            this.lblFlowText.Text = "*흐르는 텍스트 테스트용 실제는 서버에서 올라오는 공지가 표시될 예정";
            this.lblFlowText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFlowText.TextDetached = true;
            this.lblFlowText.Value = "*흐르는 텍스트 테스트용 실제는 서버에서 올라오는 공지가 표시될 예정";
            // 
            // flowTimer
            // 
            this.flowTimer.Enabled = true;
            this.flowTimer.Interval = 10;
            this.flowTimer.Tick += new System.EventHandler(this.flowTimer_Tick);
            // 
            // icnWelleRex
            // 
            this.icnWelleRex.Icon = ((System.Drawing.Icon)(resources.GetObject("icnWelleRex.Icon")));
            this.icnWelleRex.Visible = true;
            this.icnWelleRex.DoubleClick += new System.EventHandler(this.icnWelleRex_DoubleClick);
            // 
            // pnlOption
            // 
            this.pnlOption.BackColor = System.Drawing.Color.White;
            this.pnlOption.Controls.Add(this.lblSeperateLine3);
            this.pnlOption.Controls.Add(this.btnSignPadConnect);
            this.pnlOption.Controls.Add(this.lblSeperateLine2);
            this.pnlOption.Controls.Add(this.btnReaderConnect);
            this.pnlOption.Controls.Add(this.btnCATConnect);
            this.pnlOption.Controls.Add(this.lblSeperateLine);
            this.pnlOption.Controls.Add(this.btnResetCAT);
            this.pnlOption.Controls.Add(this.btnResetSign);
            this.pnlOption.Controls.Add(this.btnResetReader);
            this.pnlOption.Controls.Add(this.lblSignPad);
            this.pnlOption.Controls.Add(this.cmbCATBaudRate);
            this.pnlOption.Controls.Add(this.lblCAT);
            this.pnlOption.Controls.Add(this.lblReader);
            this.pnlOption.Controls.Add(this.lblCATBaudRate);
            this.pnlOption.Controls.Add(this.cmbSignPadPort);
            this.pnlOption.Controls.Add(this.lblCATPort);
            this.pnlOption.Controls.Add(this.lblReaderPort);
            this.pnlOption.Controls.Add(this.cmbReaderPort);
            this.pnlOption.Controls.Add(this.cmbCATPort);
            this.pnlOption.Controls.Add(this.lblSignPadBaudRate);
            this.pnlOption.Controls.Add(this.lblReaderBaudRate);
            this.pnlOption.Controls.Add(this.cmbReaderBaudRate);
            this.pnlOption.Controls.Add(this.cmbSignPadBaudRate);
            this.pnlOption.Controls.Add(this.lblSignPadPort);
            this.pnlOption.Location = new System.Drawing.Point(1, 498);
            this.pnlOption.Margin = new System.Windows.Forms.Padding(2);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(901, 192);
            this.pnlOption.TabIndex = 251;
            this.pnlOption.Visible = false;
            // 
            // lblSeperateLine3
            // 
            this.lblSeperateLine3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.lblSeperateLine3.Location = new System.Drawing.Point(2, 3);
            this.lblSeperateLine3.Name = "lblSeperateLine3";
            this.lblSeperateLine3.Size = new System.Drawing.Size(903, 2);
            this.lblSeperateLine3.TabIndex = 248;
            // 
            // btnSignPadConnect
            // 
            this.btnSignPadConnect.BackColor = System.Drawing.Color.White;
            this.btnSignPadConnect.BackgroundColor = System.Drawing.Color.White;
            this.btnSignPadConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSignPadConnect.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnSignPadConnect.BorderColor = System.Drawing.Color.LightGray;
            this.btnSignPadConnect.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnSignPadConnect.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnSignPadConnect.BorderRadius = 4;
            this.btnSignPadConnect.BorderSize = 2;
            this.btnSignPadConnect.FlatAppearance.BorderSize = 0;
            this.btnSignPadConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignPadConnect.Font = new System.Drawing.Font("맑은 고딕", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnSignPadConnect.ForeColor = System.Drawing.Color.Black;
            this.btnSignPadConnect.GradientAngle = 50F;
            this.btnSignPadConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSignPadConnect.Location = new System.Drawing.Point(536, 138);
            this.btnSignPadConnect.Name = "btnSignPadConnect";
            this.btnSignPadConnect.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnSignPadConnect.Size = new System.Drawing.Size(77, 30);
            this.btnSignPadConnect.TabIndex = 225;
            this.btnSignPadConnect.Text = "연결 ";
            this.btnSignPadConnect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSignPadConnect.TextColor = System.Drawing.Color.Black;
            this.btnSignPadConnect.UnderlinedStyle = false;
            this.btnSignPadConnect.UseVisualStyleBackColor = false;
            this.btnSignPadConnect.Click += new System.EventHandler(this.btnSignPadConnect_Click);
            // 
            // lblSeperateLine2
            // 
            this.lblSeperateLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(227)))), ((int)(((byte)(236)))));
            this.lblSeperateLine2.Location = new System.Drawing.Point(652, 4);
            this.lblSeperateLine2.Name = "lblSeperateLine2";
            this.lblSeperateLine2.Size = new System.Drawing.Size(2, 183);
            this.lblSeperateLine2.TabIndex = 250;
            // 
            // btnReaderConnect
            // 
            this.btnReaderConnect.BackColor = System.Drawing.Color.White;
            this.btnReaderConnect.BackgroundColor = System.Drawing.Color.White;
            this.btnReaderConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReaderConnect.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnReaderConnect.BorderColor = System.Drawing.Color.LightGray;
            this.btnReaderConnect.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnReaderConnect.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnReaderConnect.BorderRadius = 4;
            this.btnReaderConnect.BorderSize = 2;
            this.btnReaderConnect.FlatAppearance.BorderSize = 0;
            this.btnReaderConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReaderConnect.Font = new System.Drawing.Font("맑은 고딕", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnReaderConnect.ForeColor = System.Drawing.Color.Black;
            this.btnReaderConnect.GradientAngle = 50F;
            this.btnReaderConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReaderConnect.Location = new System.Drawing.Point(279, 138);
            this.btnReaderConnect.Name = "btnReaderConnect";
            this.btnReaderConnect.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnReaderConnect.Size = new System.Drawing.Size(77, 30);
            this.btnReaderConnect.TabIndex = 224;
            this.btnReaderConnect.Text = "연결 ";
            this.btnReaderConnect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReaderConnect.TextColor = System.Drawing.Color.Black;
            this.btnReaderConnect.UnderlinedStyle = false;
            this.btnReaderConnect.UseVisualStyleBackColor = false;
            this.btnReaderConnect.Click += new System.EventHandler(this.btnReaderConnect_Click);
            // 
            // btnCATConnect
            // 
            this.btnCATConnect.BackColor = System.Drawing.Color.White;
            this.btnCATConnect.BackgroundColor = System.Drawing.Color.White;
            this.btnCATConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCATConnect.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCATConnect.BorderColor = System.Drawing.Color.LightGray;
            this.btnCATConnect.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnCATConnect.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCATConnect.BorderRadius = 4;
            this.btnCATConnect.BorderSize = 2;
            this.btnCATConnect.FlatAppearance.BorderSize = 0;
            this.btnCATConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCATConnect.Font = new System.Drawing.Font("맑은 고딕", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnCATConnect.ForeColor = System.Drawing.Color.Black;
            this.btnCATConnect.GradientAngle = 50F;
            this.btnCATConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCATConnect.Location = new System.Drawing.Point(784, 138);
            this.btnCATConnect.Name = "btnCATConnect";
            this.btnCATConnect.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnCATConnect.Size = new System.Drawing.Size(77, 30);
            this.btnCATConnect.TabIndex = 226;
            this.btnCATConnect.Text = "연결 ";
            this.btnCATConnect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCATConnect.TextColor = System.Drawing.Color.Black;
            this.btnCATConnect.UnderlinedStyle = false;
            this.btnCATConnect.UseVisualStyleBackColor = false;
            this.btnCATConnect.Click += new System.EventHandler(this.btnCATConnect_Click);
            // 
            // lblSeperateLine
            // 
            this.lblSeperateLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(227)))), ((int)(((byte)(236)))));
            this.lblSeperateLine.Location = new System.Drawing.Point(401, 3);
            this.lblSeperateLine.Name = "lblSeperateLine";
            this.lblSeperateLine.Size = new System.Drawing.Size(2, 183);
            this.lblSeperateLine.TabIndex = 249;
            // 
            // btnResetCAT
            // 
            this.btnResetCAT.BackColor = System.Drawing.Color.White;
            this.btnResetCAT.BackgroundColor = System.Drawing.Color.White;
            this.btnResetCAT.BackgroundImage = global::WelleRex.Properties.Resources.img_Reset;
            this.btnResetCAT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnResetCAT.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnResetCAT.BorderColor = System.Drawing.Color.White;
            this.btnResetCAT.BorderColor2 = System.Drawing.Color.Black;
            this.btnResetCAT.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnResetCAT.BorderRadius = 0;
            this.btnResetCAT.BorderSize = 0;
            this.btnResetCAT.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnResetCAT.FlatAppearance.BorderSize = 0;
            this.btnResetCAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetCAT.ForeColor = System.Drawing.Color.White;
            this.btnResetCAT.GradientAngle = 50F;
            this.btnResetCAT.Location = new System.Drawing.Point(865, 12);
            this.btnResetCAT.Name = "btnResetCAT";
            this.btnResetCAT.Size = new System.Drawing.Size(18, 25);
            this.btnResetCAT.TabIndex = 194;
            this.btnResetCAT.TextColor = System.Drawing.Color.White;
            this.btnResetCAT.UnderlinedStyle = false;
            this.btnResetCAT.UseVisualStyleBackColor = true;
            this.btnResetCAT.Click += new System.EventHandler(this.btnResetCAT_Click);
            // 
            // btnResetSign
            // 
            this.btnResetSign.BackColor = System.Drawing.Color.White;
            this.btnResetSign.BackgroundColor = System.Drawing.Color.White;
            this.btnResetSign.BackgroundImage = global::WelleRex.Properties.Resources.img_Reset;
            this.btnResetSign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnResetSign.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnResetSign.BorderColor = System.Drawing.Color.White;
            this.btnResetSign.BorderColor2 = System.Drawing.Color.Black;
            this.btnResetSign.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnResetSign.BorderRadius = 0;
            this.btnResetSign.BorderSize = 0;
            this.btnResetSign.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnResetSign.FlatAppearance.BorderSize = 0;
            this.btnResetSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetSign.ForeColor = System.Drawing.Color.White;
            this.btnResetSign.GradientAngle = 50F;
            this.btnResetSign.Location = new System.Drawing.Point(618, 12);
            this.btnResetSign.Name = "btnResetSign";
            this.btnResetSign.Size = new System.Drawing.Size(18, 25);
            this.btnResetSign.TabIndex = 191;
            this.btnResetSign.TextColor = System.Drawing.Color.White;
            this.btnResetSign.UnderlinedStyle = false;
            this.btnResetSign.UseVisualStyleBackColor = true;
            this.btnResetSign.Click += new System.EventHandler(this.btnResetSign_Click);
            // 
            // btnResetReader
            // 
            this.btnResetReader.BackColor = System.Drawing.Color.White;
            this.btnResetReader.BackgroundColor = System.Drawing.Color.White;
            this.btnResetReader.BackgroundImage = global::WelleRex.Properties.Resources.img_Reset;
            this.btnResetReader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnResetReader.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnResetReader.BorderColor = System.Drawing.Color.White;
            this.btnResetReader.BorderColor2 = System.Drawing.Color.Black;
            this.btnResetReader.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnResetReader.BorderRadius = 0;
            this.btnResetReader.BorderSize = 0;
            this.btnResetReader.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnResetReader.FlatAppearance.BorderSize = 0;
            this.btnResetReader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetReader.ForeColor = System.Drawing.Color.Black;
            this.btnResetReader.GradientAngle = 50F;
            this.btnResetReader.Location = new System.Drawing.Point(365, 12);
            this.btnResetReader.Name = "btnResetReader";
            this.btnResetReader.Size = new System.Drawing.Size(18, 25);
            this.btnResetReader.TabIndex = 186;
            this.btnResetReader.TextColor = System.Drawing.Color.Black;
            this.btnResetReader.UnderlinedStyle = false;
            this.btnResetReader.UseVisualStyleBackColor = true;
            this.btnResetReader.Click += new System.EventHandler(this.btnResetReader_Click);
            // 
            // lblSignPad
            // 
            this.lblSignPad.AutoSize = true;
            this.lblSignPad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSignPad.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblSignPad.Location = new System.Drawing.Point(429, 15);
            this.lblSignPad.Name = "lblSignPad";
            this.lblSignPad.Size = new System.Drawing.Size(144, 20);
            this.lblSignPad.TabIndex = 25;
            this.lblSignPad.Tag = null;
            this.lblSignPad.Text = "사인패드 | 멀티패드";
            this.lblSignPad.TextDetached = true;
            this.lblSignPad.Value = "사인패드";
            // 
            // cmbCATBaudRate
            // 
            this.cmbCATBaudRate.Location = new System.Drawing.Point(761, 92);
            this.cmbCATBaudRate.Margin = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.cmbCATBaudRate.Name = "cmbCATBaudRate";
            this.cmbCATBaudRate.SelectedIndex = -1;
            this.cmbCATBaudRate.SelectedItem = "";
            this.cmbCATBaudRate.Size = new System.Drawing.Size(100, 32);
            this.cmbCATBaudRate.TabIndex = 243;
            this.cmbCATBaudRate.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbCATBaudRate.TextYOffset = 5;
            // 
            // lblCAT
            // 
            this.lblCAT.AutoSize = true;
            this.lblCAT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCAT.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblCAT.Location = new System.Drawing.Point(674, 15);
            this.lblCAT.Name = "lblCAT";
            this.lblCAT.Size = new System.Drawing.Size(84, 20);
            this.lblCAT.TabIndex = 46;
            this.lblCAT.Tag = null;
            this.lblCAT.Text = "CAT단말기";
            this.lblCAT.TextDetached = true;
            this.lblCAT.Value = "CAT단말기";
            // 
            // lblReader
            // 
            this.lblReader.AutoSize = true;
            this.lblReader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblReader.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblReader.Location = new System.Drawing.Point(169, 15);
            this.lblReader.Name = "lblReader";
            this.lblReader.Size = new System.Drawing.Size(104, 20);
            this.lblReader.TabIndex = 7;
            this.lblReader.Tag = null;
            this.lblReader.Text = "암호화 리더기";
            this.lblReader.TextDetached = true;
            this.lblReader.Value = "암호화 리더기";
            // 
            // lblCATBaudRate
            // 
            this.lblCATBaudRate.AutoSize = true;
            this.lblCATBaudRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCATBaudRate.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCATBaudRate.Location = new System.Drawing.Point(678, 102);
            this.lblCATBaudRate.Name = "lblCATBaudRate";
            this.lblCATBaudRate.Size = new System.Drawing.Size(64, 15);
            this.lblCATBaudRate.TabIndex = 49;
            this.lblCATBaudRate.Tag = null;
            this.lblCATBaudRate.Text = "통신속도  :";
            this.lblCATBaudRate.TextDetached = true;
            this.lblCATBaudRate.Value = "통신속도 :";
            // 
            // cmbSignPadPort
            // 
            this.cmbSignPadPort.Location = new System.Drawing.Point(513, 52);
            this.cmbSignPadPort.Margin = new System.Windows.Forms.Padding(2, 9, 2, 9);
            this.cmbSignPadPort.Name = "cmbSignPadPort";
            this.cmbSignPadPort.SelectedIndex = -1;
            this.cmbSignPadPort.SelectedItem = "";
            this.cmbSignPadPort.Size = new System.Drawing.Size(100, 32);
            this.cmbSignPadPort.TabIndex = 240;
            this.cmbSignPadPort.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbSignPadPort.TextYOffset = 5;
            // 
            // lblCATPort
            // 
            this.lblCATPort.AutoSize = true;
            this.lblCATPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCATPort.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCATPort.Location = new System.Drawing.Point(678, 58);
            this.lblCATPort.Name = "lblCATPort";
            this.lblCATPort.Size = new System.Drawing.Size(64, 15);
            this.lblCATPort.TabIndex = 47;
            this.lblCATPort.Tag = null;
            this.lblCATPort.Text = "포트         : ";
            this.lblCATPort.TextDetached = true;
            this.lblCATPort.Value = "포트         : ";
            // 
            // lblReaderPort
            // 
            this.lblReaderPort.AutoSize = true;
            this.lblReaderPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblReaderPort.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReaderPort.Location = new System.Drawing.Point(176, 58);
            this.lblReaderPort.Name = "lblReaderPort";
            this.lblReaderPort.Size = new System.Drawing.Size(64, 15);
            this.lblReaderPort.TabIndex = 8;
            this.lblReaderPort.Tag = null;
            this.lblReaderPort.Text = "포트         : ";
            this.lblReaderPort.TextDetached = true;
            this.lblReaderPort.Value = "포트         : ";
            // 
            // cmbReaderPort
            // 
            this.cmbReaderPort.Location = new System.Drawing.Point(256, 48);
            this.cmbReaderPort.Margin = new System.Windows.Forms.Padding(2);
            this.cmbReaderPort.Name = "cmbReaderPort";
            this.cmbReaderPort.SelectedIndex = -1;
            this.cmbReaderPort.SelectedItem = "";
            this.cmbReaderPort.Size = new System.Drawing.Size(100, 32);
            this.cmbReaderPort.TabIndex = 176;
            this.cmbReaderPort.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbReaderPort.TextYOffset = 5;
            // 
            // cmbCATPort
            // 
            this.cmbCATPort.Location = new System.Drawing.Point(761, 52);
            this.cmbCATPort.Margin = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.cmbCATPort.Name = "cmbCATPort";
            this.cmbCATPort.SelectedIndex = -1;
            this.cmbCATPort.SelectedItem = "";
            this.cmbCATPort.Size = new System.Drawing.Size(100, 32);
            this.cmbCATPort.TabIndex = 242;
            this.cmbCATPort.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbCATPort.TextYOffset = 5;
            // 
            // lblSignPadBaudRate
            // 
            this.lblSignPadBaudRate.AutoSize = true;
            this.lblSignPadBaudRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSignPadBaudRate.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignPadBaudRate.Location = new System.Drawing.Point(430, 102);
            this.lblSignPadBaudRate.Name = "lblSignPadBaudRate";
            this.lblSignPadBaudRate.Size = new System.Drawing.Size(64, 15);
            this.lblSignPadBaudRate.TabIndex = 28;
            this.lblSignPadBaudRate.Tag = null;
            this.lblSignPadBaudRate.Text = "통신속도  :";
            this.lblSignPadBaudRate.TextDetached = true;
            this.lblSignPadBaudRate.Value = "통신속도 :";
            // 
            // lblReaderBaudRate
            // 
            this.lblReaderBaudRate.AutoSize = true;
            this.lblReaderBaudRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblReaderBaudRate.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReaderBaudRate.Location = new System.Drawing.Point(176, 102);
            this.lblReaderBaudRate.Name = "lblReaderBaudRate";
            this.lblReaderBaudRate.Size = new System.Drawing.Size(64, 15);
            this.lblReaderBaudRate.TabIndex = 11;
            this.lblReaderBaudRate.Tag = null;
            this.lblReaderBaudRate.Text = "통신속도  :";
            this.lblReaderBaudRate.TextDetached = true;
            this.lblReaderBaudRate.Value = "통신속도 :";
            // 
            // cmbReaderBaudRate
            // 
            this.cmbReaderBaudRate.Location = new System.Drawing.Point(256, 92);
            this.cmbReaderBaudRate.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.cmbReaderBaudRate.Name = "cmbReaderBaudRate";
            this.cmbReaderBaudRate.SelectedIndex = -1;
            this.cmbReaderBaudRate.SelectedItem = "";
            this.cmbReaderBaudRate.Size = new System.Drawing.Size(100, 32);
            this.cmbReaderBaudRate.TabIndex = 239;
            this.cmbReaderBaudRate.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbReaderBaudRate.TextYOffset = 5;
            // 
            // cmbSignPadBaudRate
            // 
            this.cmbSignPadBaudRate.Location = new System.Drawing.Point(513, 92);
            this.cmbSignPadBaudRate.Margin = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.cmbSignPadBaudRate.Name = "cmbSignPadBaudRate";
            this.cmbSignPadBaudRate.SelectedIndex = -1;
            this.cmbSignPadBaudRate.SelectedItem = "";
            this.cmbSignPadBaudRate.Size = new System.Drawing.Size(100, 32);
            this.cmbSignPadBaudRate.TabIndex = 241;
            this.cmbSignPadBaudRate.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbSignPadBaudRate.TextYOffset = 5;
            // 
            // lblSignPadPort
            // 
            this.lblSignPadPort.AutoSize = true;
            this.lblSignPadPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSignPadPort.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignPadPort.Location = new System.Drawing.Point(430, 58);
            this.lblSignPadPort.Name = "lblSignPadPort";
            this.lblSignPadPort.Size = new System.Drawing.Size(64, 15);
            this.lblSignPadPort.TabIndex = 26;
            this.lblSignPadPort.Tag = null;
            this.lblSignPadPort.Text = "포트         : ";
            this.lblSignPadPort.TextDetached = true;
            this.lblSignPadPort.Value = "포트         : ";
            // 
            // slideTimer
            // 
            this.slideTimer.Interval = 8;
            this.slideTimer.Tick += new System.EventHandler(this.slideTimer_Tick);
            // 
            // lblBckSeperate
            // 
            this.lblBckSeperate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblBckSeperate.Location = new System.Drawing.Point(1, 677);
            this.lblBckSeperate.Name = "lblBckSeperate";
            this.lblBckSeperate.Size = new System.Drawing.Size(149, 12);
            this.lblBckSeperate.TabIndex = 247;
            // 
            // lblArrow
            // 
            this.lblArrow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblArrow.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblArrow.Location = new System.Drawing.Point(107, 228);
            this.lblArrow.Name = "lblArrow";
            this.lblArrow.Size = new System.Drawing.Size(20, 20);
            this.lblArrow.TabIndex = 255;
            this.lblArrow.Tag = null;
            this.lblArrow.TextDetached = true;
            this.lblArrow.Value = "암호화 리더기";

            // 
            // pnlConnectState
            // 
            this.pnlConnectState.Controls.Add(this.lblDevStatus1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus1_Sub1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus1_Sub2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus2_1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus2_1_Sub1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus2_1_Sub2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus2_2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus2_2_Sub1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus2_2_Sub2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_1_Sub1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_1_Sub2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_2_Sub1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_2_Sub2);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_3);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_3_Sub1);
            this.pnlConnectState.Controls.Add(this.lblDevStatus3_3_Sub2);
            this.pnlConnectState.Controls.Add(this.lblApproveEnv);
            this.pnlConnectState.Controls.Add(this.lblSignPadDevice);
            this.pnlConnectState.Controls.Add(this.lblPaymentDevice);
            this.pnlConnectState.Controls.Add(this.lblServerStatus);
            this.pnlConnectState.Controls.Add(this.lblSignStatus);
            this.pnlConnectState.Controls.Add(this.approveOutLine);
            this.pnlConnectState.Controls.Add(this.signPadOutLine);
            this.pnlConnectState.Controls.Add(this.deviceOutLine);
            this.pnlConnectState.Location = new System.Drawing.Point(150, 397);
            this.pnlConnectState.Name = "pnlConnectState";
            this.pnlConnectState.Size = new System.Drawing.Size(752, 181);
            this.pnlConnectState.TabIndex = 258;
            this.pnlConnectState.Visible = false;
            // 
            // lblDevStatus1
            // 
            this.lblDevStatus1.AutoSize = true;
            this.lblDevStatus1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus1.DoubleLineSpacing = 4;
            this.lblDevStatus1.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus1.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus1.Location = new System.Drawing.Point(34, 76);
            this.lblDevStatus1.Name = "lblDevStatus1";
            this.lblDevStatus1.SingleLineSpacing = 2;
            this.lblDevStatus1.Size = new System.Drawing.Size(0, 20);
            this.lblDevStatus1.TabIndex = 0;
            this.lblDevStatus1.Visible = false;
            // 
            // lblDevStatus1_Sub1
            // 
            this.lblDevStatus1_Sub1.AutoSize = true;
            this.lblDevStatus1_Sub1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus1_Sub1.DoubleLineSpacing = 4;
            this.lblDevStatus1_Sub1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus1_Sub1.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus1_Sub1.Location = new System.Drawing.Point(60, 96);
            this.lblDevStatus1_Sub1.Name = "lblDevStatus1_Sub1";
            this.lblDevStatus1_Sub1.SingleLineSpacing = 2;
            this.lblDevStatus1_Sub1.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus1_Sub1.TabIndex = 1;
            // 
            // lblDevStatus1_Sub2
            // 
            this.lblDevStatus1_Sub2.AutoSize = true;
            this.lblDevStatus1_Sub2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus1_Sub2.DoubleLineSpacing = 4;
            this.lblDevStatus1_Sub2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus1_Sub2.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus1_Sub2.Location = new System.Drawing.Point(140, 96);
            this.lblDevStatus1_Sub2.Name = "lblDevStatus1_Sub2";
            this.lblDevStatus1_Sub2.SingleLineSpacing = 2;
            this.lblDevStatus1_Sub2.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus1_Sub2.TabIndex = 2;
            // 
            // lblDevStatus2_1
            // 
            this.lblDevStatus2_1.AutoSize = true;
            this.lblDevStatus2_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus2_1.DoubleLineSpacing = 4;
            this.lblDevStatus2_1.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus2_1.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus2_1.Location = new System.Drawing.Point(34, 65);
            this.lblDevStatus2_1.Name = "lblDevStatus2_1";
            this.lblDevStatus2_1.SingleLineSpacing = 2;
            this.lblDevStatus2_1.Size = new System.Drawing.Size(0, 20);
            this.lblDevStatus2_1.TabIndex = 3;
            this.lblDevStatus2_1.Visible = false;
            // 
            // lblDevStatus2_1_Sub1
            // 
            this.lblDevStatus2_1_Sub1.AutoSize = true;
            this.lblDevStatus2_1_Sub1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus2_1_Sub1.DoubleLineSpacing = 4;
            this.lblDevStatus2_1_Sub1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus2_1_Sub1.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus2_1_Sub1.Location = new System.Drawing.Point(60, 84);
            this.lblDevStatus2_1_Sub1.Name = "lblDevStatus2_1_Sub1";
            this.lblDevStatus2_1_Sub1.SingleLineSpacing = 2;
            this.lblDevStatus2_1_Sub1.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus2_1_Sub1.TabIndex = 4;
            this.lblDevStatus2_1_Sub1.Visible = false;
            // 
            // lblDevStatus2_1_Sub2
            // 
            this.lblDevStatus2_1_Sub2.AutoSize = true;
            this.lblDevStatus2_1_Sub2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus2_1_Sub2.DoubleLineSpacing = 4;
            this.lblDevStatus2_1_Sub2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus2_1_Sub2.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus2_1_Sub2.Location = new System.Drawing.Point(140, 84);
            this.lblDevStatus2_1_Sub2.Name = "lblDevStatus2_1_Sub2";
            this.lblDevStatus2_1_Sub2.SingleLineSpacing = 2;
            this.lblDevStatus2_1_Sub2.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus2_1_Sub2.TabIndex = 5;
            this.lblDevStatus2_1_Sub2.Visible = false;
            // 
            // lblDevStatus2_2
            // 
            this.lblDevStatus2_2.AutoSize = true;
            this.lblDevStatus2_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus2_2.DoubleLineSpacing = 4;
            this.lblDevStatus2_2.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus2_2.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus2_2.Location = new System.Drawing.Point(34, 105);
            this.lblDevStatus2_2.Name = "lblDevStatus2_2";
            this.lblDevStatus2_2.SingleLineSpacing = 2;
            this.lblDevStatus2_2.Size = new System.Drawing.Size(0, 20);
            this.lblDevStatus2_2.TabIndex = 6;
            this.lblDevStatus2_2.Visible = false;
            // 
            // lblDevStatus2_2_Sub1
            // 
            this.lblDevStatus2_2_Sub1.AutoSize = true;
            this.lblDevStatus2_2_Sub1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus2_2_Sub1.DoubleLineSpacing = 4;
            this.lblDevStatus2_2_Sub1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus2_2_Sub1.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus2_2_Sub1.Location = new System.Drawing.Point(60, 124);
            this.lblDevStatus2_2_Sub1.Name = "lblDevStatus2_2_Sub1";
            this.lblDevStatus2_2_Sub1.SingleLineSpacing = 2;
            this.lblDevStatus2_2_Sub1.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus2_2_Sub1.TabIndex = 7;
            this.lblDevStatus2_2_Sub1.Visible = false;
            // 
            // lblDevStatus2_2_Sub2
            // 
            this.lblDevStatus2_2_Sub2.AutoSize = true;
            this.lblDevStatus2_2_Sub2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus2_2_Sub2.DoubleLineSpacing = 4;
            this.lblDevStatus2_2_Sub2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus2_2_Sub2.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus2_2_Sub2.Location = new System.Drawing.Point(140, 124);
            this.lblDevStatus2_2_Sub2.Name = "lblDevStatus2_2_Sub2";
            this.lblDevStatus2_2_Sub2.SingleLineSpacing = 2;
            this.lblDevStatus2_2_Sub2.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus2_2_Sub2.TabIndex = 8;
            this.lblDevStatus2_2_Sub2.Visible = false;
            // 
            // lblDevStatus3_1
            // 
            this.lblDevStatus3_1.AutoSize = true;
            this.lblDevStatus3_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_1.DoubleLineSpacing = 4;
            this.lblDevStatus3_1.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_1.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus3_1.Location = new System.Drawing.Point(34, 50);
            this.lblDevStatus3_1.Name = "lblDevStatus3_1";
            this.lblDevStatus3_1.SingleLineSpacing = 2;
            this.lblDevStatus3_1.Size = new System.Drawing.Size(0, 20);
            this.lblDevStatus3_1.TabIndex = 9;
            this.lblDevStatus3_1.Visible = false;
            // 
            // lblDevStatus3_1_Sub1
            // 
            this.lblDevStatus3_1_Sub1.AutoSize = true;
            this.lblDevStatus3_1_Sub1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_1_Sub1.DoubleLineSpacing = 4;
            this.lblDevStatus3_1_Sub1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_1_Sub1.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus3_1_Sub1.Location = new System.Drawing.Point(60, 69);
            this.lblDevStatus3_1_Sub1.Name = "lblDevStatus3_1_Sub1";
            this.lblDevStatus3_1_Sub1.SingleLineSpacing = 2;
            this.lblDevStatus3_1_Sub1.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus3_1_Sub1.TabIndex = 10;
            this.lblDevStatus3_1_Sub1.Visible = false;
            // 
            // lblDevStatus3_1_Sub2
            // 
            this.lblDevStatus3_1_Sub2.AutoSize = true;
            this.lblDevStatus3_1_Sub2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_1_Sub2.DoubleLineSpacing = 4;
            this.lblDevStatus3_1_Sub2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_1_Sub2.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus3_1_Sub2.Location = new System.Drawing.Point(140, 69);
            this.lblDevStatus3_1_Sub2.Name = "lblDevStatus3_1_Sub2";
            this.lblDevStatus3_1_Sub2.SingleLineSpacing = 2;
            this.lblDevStatus3_1_Sub2.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus3_1_Sub2.TabIndex = 11;
            this.lblDevStatus3_1_Sub2.Visible = false;
            // 
            // lblDevStatus3_2
            // 
            this.lblDevStatus3_2.AutoSize = true;
            this.lblDevStatus3_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_2.DoubleLineSpacing = 4;
            this.lblDevStatus3_2.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_2.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus3_2.Location = new System.Drawing.Point(34, 84);
            this.lblDevStatus3_2.Name = "lblDevStatus3_2";
            this.lblDevStatus3_2.SingleLineSpacing = 2;
            this.lblDevStatus3_2.Size = new System.Drawing.Size(0, 20);
            this.lblDevStatus3_2.TabIndex = 12;
            this.lblDevStatus3_2.Visible = false;
            // 
            // lblDevStatus3_2_Sub1
            // 
            this.lblDevStatus3_2_Sub1.AutoSize = true;
            this.lblDevStatus3_2_Sub1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_2_Sub1.DoubleLineSpacing = 4;
            this.lblDevStatus3_2_Sub1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_2_Sub1.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus3_2_Sub1.Location = new System.Drawing.Point(60, 103);
            this.lblDevStatus3_2_Sub1.Name = "lblDevStatus3_2_Sub1";
            this.lblDevStatus3_2_Sub1.SingleLineSpacing = 2;
            this.lblDevStatus3_2_Sub1.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus3_2_Sub1.TabIndex = 13;
            this.lblDevStatus3_2_Sub1.Visible = false;
            // 
            // lblDevStatus3_2_Sub2
            // 
            this.lblDevStatus3_2_Sub2.AutoSize = true;
            this.lblDevStatus3_2_Sub2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_2_Sub2.DoubleLineSpacing = 4;
            this.lblDevStatus3_2_Sub2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_2_Sub2.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus3_2_Sub2.Location = new System.Drawing.Point(140, 103);
            this.lblDevStatus3_2_Sub2.Name = "lblDevStatus3_2_Sub2";
            this.lblDevStatus3_2_Sub2.SingleLineSpacing = 2;
            this.lblDevStatus3_2_Sub2.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus3_2_Sub2.TabIndex = 14;
            this.lblDevStatus3_2_Sub2.Visible = false;
            // 
            // lblDevStatus3_3
            // 
            this.lblDevStatus3_3.AutoSize = true;
            this.lblDevStatus3_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_3.DoubleLineSpacing = 4;
            this.lblDevStatus3_3.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_3.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus3_3.Location = new System.Drawing.Point(34, 118);
            this.lblDevStatus3_3.Name = "lblDevStatus3_3";
            this.lblDevStatus3_3.SingleLineSpacing = 2;
            this.lblDevStatus3_3.Size = new System.Drawing.Size(0, 20);
            this.lblDevStatus3_3.TabIndex = 15;
            this.lblDevStatus3_3.Visible = false;
            // 
            // lblDevStatus3_3_Sub1
            // 
            this.lblDevStatus3_3_Sub1.AutoSize = true;
            this.lblDevStatus3_3_Sub1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_3_Sub1.DoubleLineSpacing = 4;
            this.lblDevStatus3_3_Sub1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_3_Sub1.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus3_3_Sub1.Location = new System.Drawing.Point(60, 137);
            this.lblDevStatus3_3_Sub1.Name = "lblDevStatus3_3_Sub1";
            this.lblDevStatus3_3_Sub1.SingleLineSpacing = 2;
            this.lblDevStatus3_3_Sub1.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus3_3_Sub1.TabIndex = 16;
            this.lblDevStatus3_3_Sub1.Visible = false;
            // 
            // lblDevStatus3_3_Sub2
            // 
            this.lblDevStatus3_3_Sub2.AutoSize = true;
            this.lblDevStatus3_3_Sub2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus3_3_Sub2.DoubleLineSpacing = 4;
            this.lblDevStatus3_3_Sub2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus3_3_Sub2.ForeColor = System.Drawing.Color.LightGray;
            this.lblDevStatus3_3_Sub2.Location = new System.Drawing.Point(140, 137);
            this.lblDevStatus3_3_Sub2.Name = "lblDevStatus3_3_Sub2";
            this.lblDevStatus3_3_Sub2.SingleLineSpacing = 2;
            this.lblDevStatus3_3_Sub2.Size = new System.Drawing.Size(0, 13);
            this.lblDevStatus3_3_Sub2.TabIndex = 17;
            this.lblDevStatus3_3_Sub2.Visible = false;
            // 
            // lblApproveEnv
            // 
            this.lblApproveEnv.BackColor = System.Drawing.Color.Silver;
            this.lblApproveEnv.BorderColor = System.Drawing.Color.Silver;
            this.lblApproveEnv.BorderColor2 = System.Drawing.Color.Silver;
            this.lblApproveEnv.BorderSize = 2;
            this.lblApproveEnv.CornerRadius = 5;
            this.lblApproveEnv.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApproveEnv.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblApproveEnv.GradientAngle = 50F;
            this.lblApproveEnv.IsFillLeftBottom = false;
            this.lblApproveEnv.IsFillLeftTop = false;
            this.lblApproveEnv.IsFillRightBtm = false;
            this.lblApproveEnv.IsFillRightTop = false;
            this.lblApproveEnv.Location = new System.Drawing.Point(529, 17);
            this.lblApproveEnv.Name = "lblApproveEnv";
            this.lblApproveEnv.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblApproveEnv.ShadowBlur = 10;
            this.lblApproveEnv.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblApproveEnv.ShadowOffsetX = 5;
            this.lblApproveEnv.ShadowOffsetY = 5;
            this.lblApproveEnv.Size = new System.Drawing.Size(74, 25);
            this.lblApproveEnv.TabIndex = 263;
            this.lblApproveEnv.Text = "승인환경";
            this.lblApproveEnv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSignPadDevice
            // 
            this.lblSignPadDevice.BackColor = System.Drawing.Color.Silver;
            this.lblSignPadDevice.BorderColor = System.Drawing.Color.Silver;
            this.lblSignPadDevice.BorderColor2 = System.Drawing.Color.Silver;
            this.lblSignPadDevice.BorderSize = 2;
            this.lblSignPadDevice.CornerRadius = 5;
            this.lblSignPadDevice.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignPadDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblSignPadDevice.GradientAngle = 50F;
            this.lblSignPadDevice.IsFillLeftBottom = false;
            this.lblSignPadDevice.IsFillLeftTop = false;
            this.lblSignPadDevice.IsFillRightBtm = false;
            this.lblSignPadDevice.IsFillRightTop = false;
            this.lblSignPadDevice.Location = new System.Drawing.Point(280, 17);
            this.lblSignPadDevice.Name = "lblSignPadDevice";
            this.lblSignPadDevice.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblSignPadDevice.ShadowBlur = 10;
            this.lblSignPadDevice.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblSignPadDevice.ShadowOffsetX = 5;
            this.lblSignPadDevice.ShadowOffsetY = 5;
            this.lblSignPadDevice.Size = new System.Drawing.Size(74, 25);
            this.lblSignPadDevice.TabIndex = 262;
            this.lblSignPadDevice.Text = "사인패드";
            this.lblSignPadDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPaymentDevice
            // 
            this.lblPaymentDevice.BackColor = System.Drawing.Color.Silver;
            this.lblPaymentDevice.BorderColor = System.Drawing.Color.Silver;
            this.lblPaymentDevice.BorderColor2 = System.Drawing.Color.Silver;
            this.lblPaymentDevice.BorderSize = 2;
            this.lblPaymentDevice.CornerRadius = 5;
            this.lblPaymentDevice.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaymentDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblPaymentDevice.GradientAngle = 50F;
            this.lblPaymentDevice.IsFillLeftBottom = false;
            this.lblPaymentDevice.IsFillLeftTop = false;
            this.lblPaymentDevice.IsFillRightBtm = false;
            this.lblPaymentDevice.IsFillRightTop = false;
            this.lblPaymentDevice.Location = new System.Drawing.Point(33, 17);
            this.lblPaymentDevice.Name = "lblPaymentDevice";
            this.lblPaymentDevice.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblPaymentDevice.ShadowBlur = 10;
            this.lblPaymentDevice.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblPaymentDevice.ShadowOffsetX = 5;
            this.lblPaymentDevice.ShadowOffsetY = 5;
            this.lblPaymentDevice.Size = new System.Drawing.Size(74, 25);
            this.lblPaymentDevice.TabIndex = 261;
            this.lblPaymentDevice.Text = "결제기기";
            this.lblPaymentDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblServerStatus
            // 
            this.lblServerStatus.AutoSize = true;
            this.lblServerStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblServerStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblServerStatus.Font = new System.Drawing.Font("맑은 고딕", 11F, System.Drawing.FontStyle.Bold);
            this.lblServerStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblServerStatus.Location = new System.Drawing.Point(526, 66);
            this.lblServerStatus.Name = "lblServerStatus";
            this.lblServerStatus.Size = new System.Drawing.Size(16, 20);
            this.lblServerStatus.TabIndex = 260;
            this.lblServerStatus.Tag = null;
            this.lblServerStatus.Text = "*";
            this.lblServerStatus.TextDetached = true;
            this.lblServerStatus.Value = "";
            // 
            // lblSignStatus
            // 
            this.lblSignStatus.AutoSize = true;
            this.lblSignStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblSignStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSignStatus.Font = new System.Drawing.Font("맑은 고딕", 11F, System.Drawing.FontStyle.Bold);
            this.lblSignStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblSignStatus.Location = new System.Drawing.Point(277, 66);
            this.lblSignStatus.Name = "lblSignStatus";
            this.lblSignStatus.Size = new System.Drawing.Size(16, 20);
            this.lblSignStatus.TabIndex = 259;
            this.lblSignStatus.Tag = null;
            this.lblSignStatus.Text = "*";
            this.lblSignStatus.TextDetached = true;
            this.lblSignStatus.Value = "";
            // 
            // approveOutLine
            // 
            this.approveOutLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.approveOutLine.BorderColor = System.Drawing.Color.Silver;
            this.approveOutLine.BorderColor2 = System.Drawing.Color.Silver;
            this.approveOutLine.BorderSize = 5;
            this.approveOutLine.CornerRadius = 8;
            this.approveOutLine.GradientAngle = 50F;
            this.approveOutLine.IsFillLeftBottom = false;
            this.approveOutLine.IsFillLeftTop = false;
            this.approveOutLine.IsFillRightBtm = false;
            this.approveOutLine.IsFillRightTop = false;
            this.approveOutLine.Location = new System.Drawing.Point(503, 25);
            this.approveOutLine.Name = "approveOutLine";
            this.approveOutLine.ShadowBlur = 10;
            this.approveOutLine.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.approveOutLine.ShadowOffsetX = 5;
            this.approveOutLine.ShadowOffsetY = 5;
            this.approveOutLine.Size = new System.Drawing.Size(240, 133);
            this.approveOutLine.TabIndex = 257;
            // 
            // signPadOutLine
            // 
            this.signPadOutLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.signPadOutLine.BorderColor = System.Drawing.Color.Silver;
            this.signPadOutLine.BorderColor2 = System.Drawing.Color.Silver;
            this.signPadOutLine.BorderSize = 5;
            this.signPadOutLine.CornerRadius = 8;
            this.signPadOutLine.GradientAngle = 50F;
            this.signPadOutLine.IsFillLeftBottom = false;
            this.signPadOutLine.IsFillLeftTop = false;
            this.signPadOutLine.IsFillRightBtm = false;
            this.signPadOutLine.IsFillRightTop = false;
            this.signPadOutLine.Location = new System.Drawing.Point(256, 25);
            this.signPadOutLine.Name = "signPadOutLine";
            this.signPadOutLine.ShadowBlur = 10;
            this.signPadOutLine.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.signPadOutLine.ShadowOffsetX = 5;
            this.signPadOutLine.ShadowOffsetY = 5;
            this.signPadOutLine.Size = new System.Drawing.Size(240, 133);
            this.signPadOutLine.TabIndex = 256;
            // 
            // deviceOutLine
            // 
            this.deviceOutLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.deviceOutLine.BorderColor = System.Drawing.Color.Silver;
            this.deviceOutLine.BorderColor2 = System.Drawing.Color.Silver;
            this.deviceOutLine.BorderSize = 5;
            this.deviceOutLine.CornerRadius = 8;
            this.deviceOutLine.GradientAngle = 50F;
            this.deviceOutLine.IsFillLeftBottom = false;
            this.deviceOutLine.IsFillLeftTop = false;
            this.deviceOutLine.IsFillRightBtm = false;
            this.deviceOutLine.IsFillRightTop = false;
            this.deviceOutLine.Location = new System.Drawing.Point(9, 25);
            this.deviceOutLine.Name = "deviceOutLine";
            this.deviceOutLine.ShadowBlur = 10;
            this.deviceOutLine.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.deviceOutLine.ShadowOffsetX = 5;
            this.deviceOutLine.ShadowOffsetY = 5;
            this.deviceOutLine.Size = new System.Drawing.Size(240, 133);
            this.deviceOutLine.TabIndex = 255;
            // 
            // pnlMenuStrip
            // 
            this.pnlMenuStrip.BackColor = System.Drawing.Color.White;
            this.pnlMenuStrip.Controls.Add(this.label4);
            this.pnlMenuStrip.Controls.Add(this.lblLine);
            this.pnlMenuStrip.Controls.Add(this.pboLogo);
            this.pnlMenuStrip.Controls.Add(this.btnClose);
            this.pnlMenuStrip.Controls.Add(this.btnMinimized);
            this.pnlMenuStrip.Controls.Add(this.btnHelp);
            this.pnlMenuStrip.Font = new System.Drawing.Font("휴먼옛체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.pnlMenuStrip.Location = new System.Drawing.Point(0, 1);
            this.pnlMenuStrip.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlMenuStrip.Name = "pnlMenuStrip";
            this.pnlMenuStrip.Size = new System.Drawing.Size(903, 37);
            this.pnlMenuStrip.TabIndex = 1;
            this.pnlMenuStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMenuStrip_MouseDown);
            this.pnlMenuStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlMenuStrip_MouseMove);
            this.pnlMenuStrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlMenuStrip_MouseUp);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.label4.Location = new System.Drawing.Point(0, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(910, 1);
            this.label4.TabIndex = 139;
            this.label4.Visible = false;
            // 
            // lblLine
            // 
            this.lblLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLine.Location = new System.Drawing.Point(0, 33);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(903, 3);
            this.lblLine.TabIndex = 1;
            // 
            // pboLogo
            // 
            this.pboLogo.BackgroundImage = global::WelleRex.Properties.Resources.CAT2;
            this.pboLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pboLogo.Location = new System.Drawing.Point(30, 0);
            this.pboLogo.Name = "pboLogo";
            this.pboLogo.Size = new System.Drawing.Size(100, 40);
            this.pboLogo.TabIndex = 141;
            this.pboLogo.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("휴먼모음T", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnClose.Location = new System.Drawing.Point(856, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(46, 36);
            this.btnClose.TabIndex = 4;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMinimized
            // 
            this.btnMinimized.FlatAppearance.BorderSize = 0;
            this.btnMinimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinimized.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnMinimized.Location = new System.Drawing.Point(761, 1);
            this.btnMinimized.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMinimized.Name = "btnMinimized";
            this.btnMinimized.Size = new System.Drawing.Size(46, 36);
            this.btnMinimized.TabIndex = 3;
            this.btnMinimized.TabStop = false;
            this.btnMinimized.Text = "ㅡ";
            this.btnMinimized.UseVisualStyleBackColor = false;
            this.btnMinimized.Visible = false;
            this.btnMinimized.Click += new System.EventHandler(this.btnMinimized_Click);
            this.btnMinimized.MouseHover += new System.EventHandler(this.btnMinimized_MouseHover);
            // 
            // btnHelp
            // 
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Font = new System.Drawing.Font("Noto Sans KR", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnHelp.ForeColor = System.Drawing.Color.Black;
            this.btnHelp.Location = new System.Drawing.Point(809, 0);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnHelp.Size = new System.Drawing.Size(46, 36);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "?";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.MouseHover += new System.EventHandler(this.btnHelp_MouseHover);
            // 
            // pboServiceStatus
            // 
            this.pboServiceStatus.BackgroundImage = global::WelleRex.Properties.Resources.img_DisConnect_Screen;
            this.pboServiceStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pboServiceStatus.Location = new System.Drawing.Point(321, 81);
            this.pboServiceStatus.Name = "pboServiceStatus";
            this.pboServiceStatus.Size = new System.Drawing.Size(96, 107);
            this.pboServiceStatus.TabIndex = 167;
            this.pboServiceStatus.TabStop = false;
            // 
            // pnlMainHome
            // 
            this.pnlMainHome.BackColor = System.Drawing.Color.White;
            this.pnlMainHome.Controls.Add(this.btnStateWindow);
            this.pnlMainHome.Controls.Add(this.pnlMenuBar);
            this.pnlMainHome.Controls.Add(this.pnlInfoText);
            this.pnlMainHome.Controls.Add(this.pnlFlowText);
            this.pnlMainHome.Controls.Add(this.pnlConnectState);
            this.pnlMainHome.Controls.Add(this.pnlOption);
            this.pnlMainHome.Controls.Add(this.pnlMenuStrip);
            this.pnlMainHome.Controls.Add(this.label7);
            this.pnlMainHome.Location = new System.Drawing.Point(0, 0);
            this.pnlMainHome.Name = "pnlMainHome";
            this.pnlMainHome.Size = new System.Drawing.Size(903, 690);
            this.pnlMainHome.TabIndex = 259;
            // 
            // btnStateWindow
            // 
            this.btnStateWindow.BackColor = System.Drawing.Color.White;
            this.btnStateWindow.BackgroundColor = System.Drawing.Color.White;
            this.btnStateWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnStateWindow.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnStateWindow.BorderColor = System.Drawing.Color.Gray;
            this.btnStateWindow.BorderColor2 = System.Drawing.Color.Gray;
            this.btnStateWindow.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnStateWindow.BorderRadius = 0;
            this.btnStateWindow.BorderSize = 0;
            this.btnStateWindow.FlatAppearance.BorderSize = 0;
            this.btnStateWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStateWindow.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.btnStateWindow.ForeColor = System.Drawing.Color.Gray;
            this.btnStateWindow.GradientAngle = 50F;
            this.btnStateWindow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStateWindow.Location = new System.Drawing.Point(762, 654);
            this.btnStateWindow.Name = "btnStateWindow";
            this.btnStateWindow.Size = new System.Drawing.Size(134, 27);
            this.btnStateWindow.TabIndex = 252;
            this.btnStateWindow.Text = "디바이스 수동 연결";
            this.btnStateWindow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStateWindow.TextColor = System.Drawing.Color.Gray;
            this.btnStateWindow.UnderlinedStyle = true;
            this.btnStateWindow.UseVisualStyleBackColor = false;
            this.btnStateWindow.Click += new System.EventHandler(this.btnConnectPreference_Click);
            // 
            // pnlMenuBar
            // 
            this.pnlMenuBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlMenuBar.Controls.Add(this.lblConnect_Info2);
            this.pnlMenuBar.Controls.Add(this.lblConnect_Info1);
            this.pnlMenuBar.Controls.Add(this.lblAgentID);
            this.pnlMenuBar.Controls.Add(this.lblSELMELORVersion);
            this.pnlMenuBar.Controls.Add(this.btnMainHome);
            this.pnlMenuBar.Controls.Add(this.btnMainOption);
            this.pnlMenuBar.Controls.Add(this.btnMainPay);
            this.pnlMenuBar.Controls.Add(this.lblInfo_Seperate);
            this.pnlMenuBar.Location = new System.Drawing.Point(0, 37);
            this.pnlMenuBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlMenuBar.Name = "pnlMenuBar";
            this.pnlMenuBar.Size = new System.Drawing.Size(152, 650);
            this.pnlMenuBar.TabIndex = 260;
            // 
            // lblConnect_Info2
            // 
            this.lblConnect_Info2.AutoSize = true;
            this.lblConnect_Info2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblConnect_Info2.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnect_Info2.ForeColor = System.Drawing.Color.DarkGray;
            this.lblConnect_Info2.Location = new System.Drawing.Point(15, 624);
            this.lblConnect_Info2.Name = "lblConnect_Info2";
            this.lblConnect_Info2.Size = new System.Drawing.Size(0, 15);
            this.lblConnect_Info2.TabIndex = 225;
            this.lblConnect_Info2.Tag = null;
            this.lblConnect_Info2.TextDetached = true;
            this.lblConnect_Info2.Value = "#######SELMELOR3101";
            // 
            // lblConnect_Info1
            // 
            this.lblConnect_Info1.AutoSize = true;
            this.lblConnect_Info1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblConnect_Info1.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnect_Info1.ForeColor = System.Drawing.Color.DarkGray;
            this.lblConnect_Info1.Location = new System.Drawing.Point(15, 608);
            this.lblConnect_Info1.Name = "lblConnect_Info1";
            this.lblConnect_Info1.Size = new System.Drawing.Size(0, 15);
            this.lblConnect_Info1.TabIndex = 224;
            this.lblConnect_Info1.Tag = null;
            this.lblConnect_Info1.TextDetached = true;
            this.lblConnect_Info1.Value = "#######SELMELOR3101";
            // 
            // lblAgentID
            // 
            this.lblAgentID.AutoSize = true;
            this.lblAgentID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAgentID.Font = new System.Drawing.Font("Ebrima", 10.25F, System.Drawing.FontStyle.Bold);
            this.lblAgentID.ForeColor = System.Drawing.Color.Black;
            this.lblAgentID.Location = new System.Drawing.Point(15, 574);
            this.lblAgentID.Name = "lblAgentID";
            this.lblAgentID.Size = new System.Drawing.Size(75, 19);
            this.lblAgentID.TabIndex = 0;
            this.lblAgentID.Tag = null;
            this.lblAgentID.Text = "Agent ID: ";
            this.lblAgentID.TextDetached = true;
            this.lblAgentID.Value = "Agent ID";
            // 
            // lblSELMELORVersion
            // 
            this.lblSELMELORVersion.AutoSize = true;
            this.lblSELMELORVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSELMELORVersion.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSELMELORVersion.ForeColor = System.Drawing.Color.DarkGray;
            this.lblSELMELORVersion.Location = new System.Drawing.Point(15, 592);
            this.lblSELMELORVersion.Name = "lblSELMELORVersion";
            this.lblSELMELORVersion.Size = new System.Drawing.Size(119, 15);
            this.lblSELMELORVersion.TabIndex = 0;
            this.lblSELMELORVersion.Tag = null;
            this.lblSELMELORVersion.Text = "################";
            this.lblSELMELORVersion.TextDetached = true;
            this.lblSELMELORVersion.Value = "################";
            // 
            // btnMainHome
            // 
            this.btnMainHome.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.btnMainHome.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.btnMainHome.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btnMainHome.BorderRadius = 0;
            this.btnMainHome.BorderSize = 0;
            this.btnMainHome.CornerImage = null;
            this.btnMainHome.FlatAppearance.BorderSize = 0;
            this.btnMainHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMainHome.ForeColor = System.Drawing.Color.White;
            this.btnMainHome.Image = global::WelleRex.Properties.Resources.img_NonClick_Home;
            this.btnMainHome.Location = new System.Drawing.Point(1, 0);
            this.btnMainHome.Name = "btnMainHome";
            this.btnMainHome.Size = new System.Drawing.Size(150, 139);
            this.btnMainHome.TabIndex = 223;
            this.btnMainHome.TextColor = System.Drawing.Color.White;
            this.btnMainHome.UseVisualStyleBackColor = false;
            this.btnMainHome.Click += new System.EventHandler(this.btnMainHome_Click);
            // 
            // btnMainOption
            // 
            this.btnMainOption.FlatAppearance.BorderSize = 0;
            this.btnMainOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMainOption.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMainOption.Image = global::WelleRex.Properties.Resources.img_NonClick_Option;
            this.btnMainOption.Location = new System.Drawing.Point(1, 139);
            this.btnMainOption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMainOption.Name = "btnMainOption";
            this.btnMainOption.Padding = new System.Windows.Forms.Padding(2, 5, 0, 0);
            this.btnMainOption.Size = new System.Drawing.Size(150, 139);
            this.btnMainOption.TabIndex = 2;
            this.btnMainOption.TabStop = false;
            this.btnMainOption.UseVisualStyleBackColor = true;
            this.btnMainOption.Click += new System.EventHandler(this.btnMainOption_Click);
            // 
            // btnMainPay
            // 
            this.btnMainPay.FlatAppearance.BorderSize = 0;
            this.btnMainPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMainPay.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMainPay.Image = global::WelleRex.Properties.Resources.img_NonClick_Pay;
            this.btnMainPay.Location = new System.Drawing.Point(1, 278);
            this.btnMainPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMainPay.Name = "btnMainPay";
            this.btnMainPay.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.btnMainPay.Size = new System.Drawing.Size(150, 139);
            this.btnMainPay.TabIndex = 1;
            this.btnMainPay.TabStop = false;
            this.btnMainPay.UseVisualStyleBackColor = true;
            this.btnMainPay.Visible = true;   // 단독 결제(결제 메뉴) 사용
            this.btnMainPay.Click += new System.EventHandler(this.btnMainPay_Click);
            // 
            // lblInfo_Seperate
            // 
            this.lblInfo_Seperate.BackColor = System.Drawing.Color.DimGray;
            this.lblInfo_Seperate.Location = new System.Drawing.Point(3, 580);
            this.lblInfo_Seperate.Name = "lblInfo_Seperate";
            this.lblInfo_Seperate.Size = new System.Drawing.Size(153, 1);
            this.lblInfo_Seperate.TabIndex = 126;
            // 
            // pnlInfoText
            // 
            this.pnlInfoText.Controls.Add(this.lblArrow);
            this.pnlInfoText.Controls.Add(this.pboServiceStatus);
            this.pnlInfoText.Controls.Add(this.lblDeviceStatus);
            this.pnlInfoText.Controls.Add(this.btnServiceControl);
            this.pnlInfoText.Controls.Add(this.lblServiceStatus);
            this.pnlInfoText.Controls.Add(this.btnDeviceControl);
            this.pnlInfoText.Location = new System.Drawing.Point(152, 83);
            this.pnlInfoText.Name = "pnlInfoText";
            this.pnlInfoText.Size = new System.Drawing.Size(749, 390);
            this.pnlInfoText.TabIndex = 259;
            // 
            // btnServiceControl
            // 
            this.btnServiceControl.BackColor = System.Drawing.Color.LightGray;
            this.btnServiceControl.BackgroundColor = System.Drawing.Color.LightGray;
            this.btnServiceControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnServiceControl.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnServiceControl.BorderColor = System.Drawing.Color.LightGray;
            this.btnServiceControl.BorderColor2 = System.Drawing.Color.LightGray;
            this.btnServiceControl.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnServiceControl.BorderRadius = 5;
            this.btnServiceControl.BorderSize = 1;
            this.btnServiceControl.Enabled = false;
            this.btnServiceControl.FlatAppearance.BorderSize = 0;
            this.btnServiceControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServiceControl.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnServiceControl.ForeColor = System.Drawing.Color.White;
            this.btnServiceControl.GradientAngle = 50F;
            this.btnServiceControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnServiceControl.Location = new System.Drawing.Point(493, 269);
            this.btnServiceControl.Name = "btnServiceControl";
            this.btnServiceControl.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnServiceControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnServiceControl.Size = new System.Drawing.Size(132, 34);
            this.btnServiceControl.TabIndex = 181;
            this.btnServiceControl.Text = "서비스시작  ";
            this.btnServiceControl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnServiceControl.TextColor = System.Drawing.Color.White;
            this.btnServiceControl.UnderlinedStyle = false;
            this.btnServiceControl.UseVisualStyleBackColor = false;
            this.btnServiceControl.Click += new System.EventHandler(this.btnServiceControl_Click);
            this.btnServiceControl.Paint += new System.Windows.Forms.PaintEventHandler(this.btnServiceStart_Paint);
            this.btnServiceControl.MouseEnter += new System.EventHandler(this.btnServiceStart_MouseEnter);
            this.btnServiceControl.MouseLeave += new System.EventHandler(this.btnServiceStart_MouseLeave);
            // 
            // btnDeviceControl
            // 
            this.btnDeviceControl.BackColor = System.Drawing.Color.Gray;
            this.btnDeviceControl.BackgroundColor = System.Drawing.Color.Gray;
            this.btnDeviceControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDeviceControl.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnDeviceControl.BorderColor = System.Drawing.Color.Gray;
            this.btnDeviceControl.BorderColor2 = System.Drawing.Color.Gray;
            this.btnDeviceControl.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnDeviceControl.BorderRadius = 5;
            this.btnDeviceControl.BorderSize = 1;
            this.btnDeviceControl.FlatAppearance.BorderSize = 0;
            this.btnDeviceControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeviceControl.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeviceControl.ForeColor = System.Drawing.Color.White;
            this.btnDeviceControl.GradientAngle = 50F;
            this.btnDeviceControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeviceControl.Location = new System.Drawing.Point(493, 221);
            this.btnDeviceControl.Name = "btnDeviceControl";
            this.btnDeviceControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnDeviceControl.Size = new System.Drawing.Size(132, 34);
            this.btnDeviceControl.TabIndex = 234;
            this.btnDeviceControl.Text = "   자동 연결";
            this.btnDeviceControl.TextColor = System.Drawing.Color.White;
            this.btnDeviceControl.UnderlinedStyle = false;
            this.btnDeviceControl.UseVisualStyleBackColor = false;
            this.btnDeviceControl.Click += new System.EventHandler(this.btnDeviceControl_Click);
            this.btnDeviceControl.Paint += new System.Windows.Forms.PaintEventHandler(this.btnDeviceSearch_Paint);
            // 
            // lblDevStatus
            // 
            this.lblDevStatus.AutoSize = true;
            this.lblDevStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.lblDevStatus.DoubleLineSpacing = 20;
            this.lblDevStatus.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblDevStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblDevStatus.Location = new System.Drawing.Point(184, 66);
            this.lblDevStatus.Name = "lblDevStatus";
            this.lblDevStatus.SingleLineSpacing = 2;
            this.lblDevStatus.Size = new System.Drawing.Size(16, 20);
            this.lblDevStatus.TabIndex = 264;
            this.lblDevStatus.Text = "*";
            // 
            // MainHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(903, 690);
            this.Controls.Add(this.lblBckSeperate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pnlMainHome);
            this.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainHome";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelleRex";
            this.Activated += new System.EventHandler(this.MainHome_Activated);
            this.Deactivate += new System.EventHandler(this.MainHome_Deactivate);
            this.Load += new System.EventHandler(this.MainHome_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainHome_MouseClick);
            this.Resize += new System.EventHandler(this.MainHome_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.lblDeviceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServiceStatus)).EndInit();
            this.pnlFlowText.ResumeLayout(false);
            this.pnlFlowText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlowText)).EndInit();
            this.pnlOption.ResumeLayout(false);
            this.pnlOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignPad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCATBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCATPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReaderPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignPadBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReaderBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignPadPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblArrow)).EndInit();
            this.pnlConnectState.ResumeLayout(false);
            this.pnlConnectState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSignStatus)).EndInit();
            this.pnlMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboServiceStatus)).EndInit();
            this.pnlMainHome.ResumeLayout(false);
            this.pnlMenuBar.ResumeLayout(false);
            this.pnlMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnect_Info2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnect_Info1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAgentID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSELMELORVersion)).EndInit();
            this.pnlInfoText.ResumeLayout(false);
            this.pnlInfoText.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
