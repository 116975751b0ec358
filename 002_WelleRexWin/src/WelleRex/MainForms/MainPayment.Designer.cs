namespace WelleRex
{
    partial class MainPayment
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPayment));
            this.pnlPayPageReceipt = new System.Windows.Forms.Panel();
            this.calLastDate = new System.Windows.Forms.MonthCalendar();
            this.calStartDate = new System.Windows.Forms.MonthCalendar();
            this.lblNumber = new C1.Win.C1Input.C1Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlDetailReceipt = new System.Windows.Forms.Panel();
            this.lblPrintType = new C1.Win.C1Input.C1Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.receiptDevision = new System.Windows.Forms.Label();
            this.btnPayCancel = new NORVERIXButton();
            this.btnPrint = new NORVERIXButton();
            this.lblTR = new System.Windows.Forms.Label();
            this.lblTotAmount = new System.Windows.Forms.Label();
            this.lblVatAmount = new System.Windows.Forms.Label();
            this.lblApprAmount = new System.Windows.Forms.Label();
            this.lblApprDate = new System.Windows.Forms.Label();
            this.lblApprNo = new System.Windows.Forms.Label();
            this.lblAffiliateID = new System.Windows.Forms.Label();
            this.lblTermID = new System.Windows.Forms.Label();
            this.lblPurchaseName = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.lblCardNum = new System.Windows.Forms.Label();
            this.lblNotice2 = new C1.Win.C1Input.C1Label();
            this.lblMessage1 = new C1.Win.C1Input.C1Label();
            this.lblMessage2 = new C1.Win.C1Input.C1Label();
            this.lblNotice1 = new C1.Win.C1Input.C1Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTotAmount2 = new C1.Win.C1Input.C1Label();
            this.lblVatAmount2 = new C1.Win.C1Input.C1Label();
            this.lblApprAmount2 = new C1.Win.C1Input.C1Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblAffiliateID2 = new C1.Win.C1Input.C1Label();
            this.lblApprDate2 = new C1.Win.C1Input.C1Label();
            this.lblApprNo2 = new C1.Win.C1Input.C1Label();
            this.lblTR2 = new C1.Win.C1Input.C1Label();
            this.lblTermID2 = new C1.Win.C1Input.C1Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPurchaseName2 = new C1.Win.C1Input.C1Label();
            this.lblCardName2 = new C1.Win.C1Input.C1Label();
            this.lblDevision = new C1.Win.C1Input.C1Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCardNum2 = new C1.Win.C1Input.C1Label();
            this.pnlHistory = new System.Windows.Forms.Panel();
            this.lblReceipt = new C1.Win.C1Input.C1Label();
            this.pboReceipt = new C1.Win.C1Input.C1PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblAmount = new C1.Win.C1Input.C1Label();
            this.lblStartDate = new C1.Win.C1Input.C1Label();
            this.lblApproveNo = new C1.Win.C1Input.C1Label();
            this.btnStartDate = new NORVERIXButton();
            this.lblPayDevision = new C1.Win.C1Input.C1Label();
            this.lblLastDate = new C1.Win.C1Input.C1Label();
            this.lblTradingTime = new C1.Win.C1Input.C1Label();
            this.btnLastDate = new NORVERIXButton();
            this.label13 = new System.Windows.Forms.Label();
            this.lblTilde = new C1.Win.C1Input.C1Label();
            this.lblReceiptBox = new RoundLabel();
            this.pnlPayPageCredit = new System.Windows.Forms.Panel();
            this.pboCredit = new System.Windows.Forms.PictureBox();
            this.txtVanTR = new NorverixTextBox();
            this.lblVanTR = new C1.Win.C1Input.C1Label();
            this.cmbCreditCard = new WelleRexComboBox();
            this.cmbUnionPay = new WelleRexComboBox();
            this.cmbApprove = new WelleRexComboBox();
            this.btnToggleCashReceipt = new CustomToggle();
            this.txtOrgApprDate = new NorverixTextBox();
            this.txtOrgApprNo = new NorverixTextBox();
            this.lblOrgApprDate = new C1.Win.C1Input.C1Label();
            this.lblOrgApprNo = new C1.Win.C1Input.C1Label();
            this.lblCredit = new C1.Win.C1Input.C1Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblApprovePay = new C1.Win.C1Input.C1Label();
            this.lblInstallment = new C1.Win.C1Input.C1Label();
            this.txtApprovePrice = new NorverixTextBox();
            this.lblWon = new C1.Win.C1Input.C1Label();
            this.txtInstallment = new NorverixTextBox();
            this.lblMonth = new C1.Win.C1Input.C1Label();
            this.btnPay = new NORVERIXButton();
            this.lblPay = new C1.Win.C1Input.C1Label();
            this.lblPayBox = new RoundLabel();
            this.lblPrtintBaudRate = new C1.Win.C1Input.C1Label();
            this.lblPrintPort = new C1.Win.C1Input.C1Label();
            this.lblPrint = new C1.Win.C1Input.C1Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.c1Label1 = new C1.Win.C1Input.C1Label();
            this.c1Label2 = new C1.Win.C1Input.C1Label();
            this.lblTeriminalNo = new C1.Win.C1Input.C1Label();
            this.c1Label3 = new C1.Win.C1Input.C1Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMerhantReset = new NORVERIXButton();
            this.txtBizNO = new NorverixTextBox();
            this.cboPrintCount = new WelleRexComboBox();
            this.btnToggleCreditNRecipt = new NORVERIXButton();
            this.cmbPrintBaudRate = new WelleRexComboBox();
            this.cmbPrintPort = new WelleRexComboBox();
            this.btnPrintReset = new NORVERIXButton();
            this.btnPrinterConnect = new NORVERIXButton();
            this.txtTerminalNo = new NorverixTextBox();
            this.btnSave = new NORVERIXButton();
            this.pnlPayPageReceipt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblNumber)).BeginInit();
            this.pnlDetailReceipt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrintType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNotice2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNotice1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVatAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAffiliateID2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprDate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprNo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTR2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTermID2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCardName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCardNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApproveNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPayDevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTradingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTilde)).BeginInit();
            this.pnlPayPageCredit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboCredit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVanTR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrgApprDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrgApprNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCredit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprovePay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstallment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrtintBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrintPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTeriminalNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPayPageReceipt
            // 
            this.pnlPayPageReceipt.Controls.Add(this.calLastDate);
            this.pnlPayPageReceipt.Controls.Add(this.calStartDate);
            this.pnlPayPageReceipt.Controls.Add(this.lblNumber);
            this.pnlPayPageReceipt.Controls.Add(this.label6);
            this.pnlPayPageReceipt.Controls.Add(this.pnlDetailReceipt);
            this.pnlPayPageReceipt.Controls.Add(this.pnlHistory);
            this.pnlPayPageReceipt.Controls.Add(this.lblReceipt);
            this.pnlPayPageReceipt.Controls.Add(this.pboReceipt);
            this.pnlPayPageReceipt.Controls.Add(this.label12);
            this.pnlPayPageReceipt.Controls.Add(this.lblAmount);
            this.pnlPayPageReceipt.Controls.Add(this.lblStartDate);
            this.pnlPayPageReceipt.Controls.Add(this.lblApproveNo);
            this.pnlPayPageReceipt.Controls.Add(this.btnStartDate);
            this.pnlPayPageReceipt.Controls.Add(this.lblPayDevision);
            this.pnlPayPageReceipt.Controls.Add(this.lblLastDate);
            this.pnlPayPageReceipt.Controls.Add(this.lblTradingTime);
            this.pnlPayPageReceipt.Controls.Add(this.btnLastDate);
            this.pnlPayPageReceipt.Controls.Add(this.label13);
            this.pnlPayPageReceipt.Controls.Add(this.lblTilde);
            this.pnlPayPageReceipt.Controls.Add(this.lblReceiptBox);
            this.pnlPayPageReceipt.Location = new System.Drawing.Point(14, 0);
            this.pnlPayPageReceipt.Name = "pnlPayPageReceipt";
            this.pnlPayPageReceipt.Size = new System.Drawing.Size(505, 639);
            this.pnlPayPageReceipt.TabIndex = 279;
            this.pnlPayPageReceipt.Visible = false;
            // 
            // calLastDate
            // 
            this.calLastDate.Location = new System.Drawing.Point(265, 89);
            this.calLastDate.Name = "calLastDate";
            this.calLastDate.TabIndex = 255;
            this.calLastDate.Visible = false;
            this.calLastDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.calLastDate_DateSelected);
            // 
            // calStartDate
            // 
            this.calStartDate.Font = new System.Drawing.Font("굴림", 9F);
            this.calStartDate.Location = new System.Drawing.Point(24, 90);
            this.calStartDate.Name = "calStartDate";
            this.calStartDate.TabIndex = 254;
            this.calStartDate.Visible = false;
            this.calStartDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.calStartDate_DateSelected);
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblNumber.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.Location = new System.Drawing.Point(16, 96);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(31, 15);
            this.lblNumber.TabIndex = 278;
            this.lblNumber.Tag = null;
            this.lblNumber.Text = "번호";
            this.lblNumber.TextDetached = true;
            this.lblNumber.Value = "기기";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label6.Location = new System.Drawing.Point(11, 220);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(488, 2);
            this.label6.TabIndex = 257;
            // 
            // pnlDetailReceipt
            // 
            this.pnlDetailReceipt.Controls.Add(this.lblPrintType);
            this.pnlDetailReceipt.Controls.Add(this.lblDeviceType);
            this.pnlDetailReceipt.Controls.Add(this.receiptDevision);
            this.pnlDetailReceipt.Controls.Add(this.btnPayCancel);
            this.pnlDetailReceipt.Controls.Add(this.btnPrint);
            this.pnlDetailReceipt.Controls.Add(this.lblTR);
            this.pnlDetailReceipt.Controls.Add(this.lblTotAmount);
            this.pnlDetailReceipt.Controls.Add(this.lblVatAmount);
            this.pnlDetailReceipt.Controls.Add(this.lblApprAmount);
            this.pnlDetailReceipt.Controls.Add(this.lblApprDate);
            this.pnlDetailReceipt.Controls.Add(this.lblApprNo);
            this.pnlDetailReceipt.Controls.Add(this.lblAffiliateID);
            this.pnlDetailReceipt.Controls.Add(this.lblTermID);
            this.pnlDetailReceipt.Controls.Add(this.lblPurchaseName);
            this.pnlDetailReceipt.Controls.Add(this.lblCardName);
            this.pnlDetailReceipt.Controls.Add(this.lblCardNum);
            this.pnlDetailReceipt.Controls.Add(this.lblNotice2);
            this.pnlDetailReceipt.Controls.Add(this.lblMessage1);
            this.pnlDetailReceipt.Controls.Add(this.lblMessage2);
            this.pnlDetailReceipt.Controls.Add(this.lblNotice1);
            this.pnlDetailReceipt.Controls.Add(this.label5);
            this.pnlDetailReceipt.Controls.Add(this.lblTotAmount2);
            this.pnlDetailReceipt.Controls.Add(this.lblVatAmount2);
            this.pnlDetailReceipt.Controls.Add(this.lblApprAmount2);
            this.pnlDetailReceipt.Controls.Add(this.label4);
            this.pnlDetailReceipt.Controls.Add(this.lblAffiliateID2);
            this.pnlDetailReceipt.Controls.Add(this.lblApprDate2);
            this.pnlDetailReceipt.Controls.Add(this.lblApprNo2);
            this.pnlDetailReceipt.Controls.Add(this.lblTR2);
            this.pnlDetailReceipt.Controls.Add(this.lblTermID2);
            this.pnlDetailReceipt.Controls.Add(this.label3);
            this.pnlDetailReceipt.Controls.Add(this.lblPurchaseName2);
            this.pnlDetailReceipt.Controls.Add(this.lblCardName2);
            this.pnlDetailReceipt.Controls.Add(this.lblDevision);
            this.pnlDetailReceipt.Controls.Add(this.label2);
            this.pnlDetailReceipt.Controls.Add(this.lblCardNum2);
            this.pnlDetailReceipt.Location = new System.Drawing.Point(12, 230);
            this.pnlDetailReceipt.Name = "pnlDetailReceipt";
            this.pnlDetailReceipt.Size = new System.Drawing.Size(485, 401);
            this.pnlDetailReceipt.TabIndex = 277;
            this.pnlDetailReceipt.Visible = false;
            // 
            // lblPrintType
            // 
            this.lblPrintType.AutoSize = true;
            this.lblPrintType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPrintType.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrintType.Location = new System.Drawing.Point(13, 372);
            this.lblPrintType.Name = "lblPrintType";
            this.lblPrintType.Size = new System.Drawing.Size(0, 15);
            this.lblPrintType.TabIndex = 290;
            this.lblPrintType.Tag = null;
            this.lblPrintType.TextDetached = true;
            this.lblPrintType.Value = "Notice2";
            // 
            // lblDeviceType
            // 
            this.lblDeviceType.AutoSize = true;
            this.lblDeviceType.Location = new System.Drawing.Point(225, 109);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Size = new System.Drawing.Size(0, 12);
            this.lblDeviceType.TabIndex = 289;
            // 
            // receiptDevision
            // 
            this.receiptDevision.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.receiptDevision.Location = new System.Drawing.Point(1, 347);
            this.receiptDevision.Margin = new System.Windows.Forms.Padding(0);
            this.receiptDevision.Name = "receiptDevision";
            this.receiptDevision.Size = new System.Drawing.Size(484, 17);
            this.receiptDevision.TabIndex = 285;
            this.receiptDevision.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -";
            this.receiptDevision.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPayCancel
            // 
            this.btnPayCancel.BackColor = System.Drawing.Color.White;
            this.btnPayCancel.BackgroundColor = System.Drawing.Color.White;
            this.btnPayCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPayCancel.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPayCancel.BorderColor = System.Drawing.Color.DimGray;
            this.btnPayCancel.BorderColor2 = System.Drawing.Color.Black;
            this.btnPayCancel.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPayCancel.BorderRadius = 4;
            this.btnPayCancel.BorderSize = 2;
            this.btnPayCancel.FlatAppearance.BorderSize = 0;
            this.btnPayCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCancel.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPayCancel.ForeColor = System.Drawing.Color.Black;
            this.btnPayCancel.GradientAngle = 50F;
            this.btnPayCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPayCancel.Location = new System.Drawing.Point(300, 365);
            this.btnPayCancel.Name = "btnPayCancel";
            this.btnPayCancel.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.btnPayCancel.Size = new System.Drawing.Size(75, 30);
            this.btnPayCancel.TabIndex = 285;
            this.btnPayCancel.Text = "결제취소";
            this.btnPayCancel.TextColor = System.Drawing.Color.Black;
            this.btnPayCancel.UnderlinedStyle = false;
            this.btnPayCancel.UseVisualStyleBackColor = false;
            this.btnPayCancel.Visible = false;
            this.btnPayCancel.Click += new System.EventHandler(this.btnPayCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.White;
            this.btnPrint.BackgroundColor = System.Drawing.Color.White;
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPrint.BorderColor = System.Drawing.Color.DimGray;
            this.btnPrint.BorderColor2 = System.Drawing.Color.Black;
            this.btnPrint.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPrint.BorderRadius = 4;
            this.btnPrint.BorderSize = 2;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.GradientAngle = 50F;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(394, 365);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.btnPrint.Size = new System.Drawing.Size(75, 30);
            this.btnPrint.TabIndex = 276;
            this.btnPrint.Text = "인쇄";
            this.btnPrint.TextColor = System.Drawing.Color.Black;
            this.btnPrint.UnderlinedStyle = false;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblTR
            // 
            this.lblTR.AutoSize = true;
            this.lblTR.Location = new System.Drawing.Point(81, 184);
            this.lblTR.Name = "lblTR";
            this.lblTR.Size = new System.Drawing.Size(0, 12);
            this.lblTR.TabIndex = 288;
            // 
            // lblTotAmount
            // 
            this.lblTotAmount.AutoSize = true;
            this.lblTotAmount.Location = new System.Drawing.Point(81, 216);
            this.lblTotAmount.Name = "lblTotAmount";
            this.lblTotAmount.Size = new System.Drawing.Size(0, 12);
            this.lblTotAmount.TabIndex = 287;
            // 
            // lblVatAmount
            // 
            this.lblVatAmount.AutoSize = true;
            this.lblVatAmount.Location = new System.Drawing.Point(81, 235);
            this.lblVatAmount.Name = "lblVatAmount";
            this.lblVatAmount.Size = new System.Drawing.Size(0, 12);
            this.lblVatAmount.TabIndex = 286;
            // 
            // lblApprAmount
            // 
            this.lblApprAmount.AutoSize = true;
            this.lblApprAmount.Location = new System.Drawing.Point(81, 253);
            this.lblApprAmount.Name = "lblApprAmount";
            this.lblApprAmount.Size = new System.Drawing.Size(0, 12);
            this.lblApprAmount.TabIndex = 285;
            // 
            // lblApprDate
            // 
            this.lblApprDate.AutoSize = true;
            this.lblApprDate.Location = new System.Drawing.Point(81, 147);
            this.lblApprDate.Name = "lblApprDate";
            this.lblApprDate.Size = new System.Drawing.Size(0, 12);
            this.lblApprDate.TabIndex = 284;
            // 
            // lblApprNo
            // 
            this.lblApprNo.AutoSize = true;
            this.lblApprNo.Location = new System.Drawing.Point(81, 166);
            this.lblApprNo.Name = "lblApprNo";
            this.lblApprNo.Size = new System.Drawing.Size(0, 12);
            this.lblApprNo.TabIndex = 283;
            // 
            // lblAffiliateID
            // 
            this.lblAffiliateID.AutoSize = true;
            this.lblAffiliateID.Location = new System.Drawing.Point(81, 128);
            this.lblAffiliateID.Name = "lblAffiliateID";
            this.lblAffiliateID.Size = new System.Drawing.Size(0, 12);
            this.lblAffiliateID.TabIndex = 282;
            // 
            // lblTermID
            // 
            this.lblTermID.AutoSize = true;
            this.lblTermID.Location = new System.Drawing.Point(81, 109);
            this.lblTermID.Name = "lblTermID";
            this.lblTermID.Size = new System.Drawing.Size(0, 12);
            this.lblTermID.TabIndex = 281;
            // 
            // lblPurchaseName
            // 
            this.lblPurchaseName.AutoSize = true;
            this.lblPurchaseName.Location = new System.Drawing.Point(81, 75);
            this.lblPurchaseName.Name = "lblPurchaseName";
            this.lblPurchaseName.Size = new System.Drawing.Size(0, 12);
            this.lblPurchaseName.TabIndex = 280;
            // 
            // lblCardName
            // 
            this.lblCardName.AutoSize = true;
            this.lblCardName.Location = new System.Drawing.Point(81, 56);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(0, 12);
            this.lblCardName.TabIndex = 279;
            // 
            // lblCardNum
            // 
            this.lblCardNum.AutoSize = true;
            this.lblCardNum.Location = new System.Drawing.Point(82, 38);
            this.lblCardNum.Name = "lblCardNum";
            this.lblCardNum.Size = new System.Drawing.Size(0, 12);
            this.lblCardNum.TabIndex = 278;
            // 
            // lblNotice2
            // 
            this.lblNotice2.AutoSize = true;
            this.lblNotice2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblNotice2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblNotice2.Location = new System.Drawing.Point(12, 334);
            this.lblNotice2.Name = "lblNotice2";
            this.lblNotice2.Size = new System.Drawing.Size(49, 15);
            this.lblNotice2.TabIndex = 277;
            this.lblNotice2.Tag = null;
            this.lblNotice2.Text = "Notice2";
            this.lblNotice2.TextDetached = true;
            this.lblNotice2.Value = "Notice2";
            // 
            // lblMessage1
            // 
            this.lblMessage1.AutoSize = true;
            this.lblMessage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMessage1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMessage1.Location = new System.Drawing.Point(12, 281);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.Size = new System.Drawing.Size(60, 15);
            this.lblMessage1.TabIndex = 275;
            this.lblMessage1.Tag = null;
            this.lblMessage1.Text = "Message1";
            this.lblMessage1.TextDetached = true;
            this.lblMessage1.Value = "Message1";
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoSize = true;
            this.lblMessage2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMessage2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMessage2.Location = new System.Drawing.Point(12, 299);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(60, 15);
            this.lblMessage2.TabIndex = 274;
            this.lblMessage2.Tag = null;
            this.lblMessage2.Text = "Message2";
            this.lblMessage2.TextDetached = true;
            this.lblMessage2.Value = "Message2";
            // 
            // lblNotice1
            // 
            this.lblNotice1.AutoSize = true;
            this.lblNotice1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblNotice1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblNotice1.Location = new System.Drawing.Point(12, 317);
            this.lblNotice1.Name = "lblNotice1";
            this.lblNotice1.Size = new System.Drawing.Size(49, 15);
            this.lblNotice1.TabIndex = 273;
            this.lblNotice1.Tag = null;
            this.lblNotice1.Text = "Notice1";
            this.lblNotice1.TextDetached = true;
            this.lblNotice1.Value = "Notice1";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(1, 266);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(484, 17);
            this.label5.TabIndex = 272;
            this.label5.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotAmount2
            // 
            this.lblTotAmount2.AutoSize = true;
            this.lblTotAmount2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTotAmount2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTotAmount2.Location = new System.Drawing.Point(12, 214);
            this.lblTotAmount2.Name = "lblTotAmount2";
            this.lblTotAmount2.Size = new System.Drawing.Size(62, 15);
            this.lblTotAmount2.TabIndex = 271;
            this.lblTotAmount2.Tag = null;
            this.lblTotAmount2.Text = "승인금액 :";
            this.lblTotAmount2.TextDetached = true;
            this.lblTotAmount2.Value = "승인금액 :";
            // 
            // lblVatAmount2
            // 
            this.lblVatAmount2.AutoSize = true;
            this.lblVatAmount2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblVatAmount2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblVatAmount2.Location = new System.Drawing.Point(12, 233);
            this.lblVatAmount2.Name = "lblVatAmount2";
            this.lblVatAmount2.Size = new System.Drawing.Size(62, 15);
            this.lblVatAmount2.TabIndex = 270;
            this.lblVatAmount2.Tag = null;
            this.lblVatAmount2.Text = "부가세액 :";
            this.lblVatAmount2.TextDetached = true;
            this.lblVatAmount2.Value = "부가세액 :";
            // 
            // lblApprAmount2
            // 
            this.lblApprAmount2.AutoSize = true;
            this.lblApprAmount2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblApprAmount2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblApprAmount2.Location = new System.Drawing.Point(12, 251);
            this.lblApprAmount2.Name = "lblApprAmount2";
            this.lblApprAmount2.Size = new System.Drawing.Size(62, 15);
            this.lblApprAmount2.TabIndex = 269;
            this.lblApprAmount2.Tag = null;
            this.lblApprAmount2.Text = "공급가액 :";
            this.lblApprAmount2.TextDetached = true;
            this.lblApprAmount2.Value = "공급가액 :";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(2, 197);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(484, 17);
            this.label4.TabIndex = 268;
            this.label4.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAffiliateID2
            // 
            this.lblAffiliateID2.AutoSize = true;
            this.lblAffiliateID2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAffiliateID2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblAffiliateID2.Location = new System.Drawing.Point(13, 126);
            this.lblAffiliateID2.Name = "lblAffiliateID2";
            this.lblAffiliateID2.Size = new System.Drawing.Size(62, 15);
            this.lblAffiliateID2.TabIndex = 267;
            this.lblAffiliateID2.Tag = null;
            this.lblAffiliateID2.Text = "가맹번호 :";
            this.lblAffiliateID2.TextDetached = true;
            this.lblAffiliateID2.Value = "가맹번호 :";
            // 
            // lblApprDate2
            // 
            this.lblApprDate2.AutoSize = true;
            this.lblApprDate2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblApprDate2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblApprDate2.Location = new System.Drawing.Point(13, 145);
            this.lblApprDate2.Name = "lblApprDate2";
            this.lblApprDate2.Size = new System.Drawing.Size(62, 15);
            this.lblApprDate2.TabIndex = 266;
            this.lblApprDate2.Tag = null;
            this.lblApprDate2.Text = "승인일시 :";
            this.lblApprDate2.TextDetached = true;
            this.lblApprDate2.Value = "승인일시 :";
            // 
            // lblApprNo2
            // 
            this.lblApprNo2.AutoSize = true;
            this.lblApprNo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblApprNo2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblApprNo2.Location = new System.Drawing.Point(13, 164);
            this.lblApprNo2.Name = "lblApprNo2";
            this.lblApprNo2.Size = new System.Drawing.Size(62, 15);
            this.lblApprNo2.TabIndex = 265;
            this.lblApprNo2.Tag = null;
            this.lblApprNo2.Text = "승인번호 :";
            this.lblApprNo2.TextDetached = true;
            this.lblApprNo2.Value = "승인번호 :";
            // 
            // lblTR2
            // 
            this.lblTR2.AutoSize = true;
            this.lblTR2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTR2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTR2.Location = new System.Drawing.Point(13, 182);
            this.lblTR2.Name = "lblTR2";
            this.lblTR2.Size = new System.Drawing.Size(62, 15);
            this.lblTR2.TabIndex = 264;
            this.lblTR2.Tag = null;
            this.lblTR2.Text = "거래번호 :";
            this.lblTR2.TextDetached = true;
            this.lblTR2.Value = "거래번호 :";
            // 
            // lblTermID2
            // 
            this.lblTermID2.AutoSize = true;
            this.lblTermID2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTermID2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTermID2.Location = new System.Drawing.Point(13, 107);
            this.lblTermID2.Name = "lblTermID2";
            this.lblTermID2.Size = new System.Drawing.Size(62, 15);
            this.lblTermID2.TabIndex = 263;
            this.lblTermID2.Tag = null;
            this.lblTermID2.Text = "단말번호 :";
            this.lblTermID2.TextDetached = true;
            this.lblTermID2.Value = "단말번호 :";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 89);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(484, 17);
            this.label3.TabIndex = 262;
            this.label3.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurchaseName2
            // 
            this.lblPurchaseName2.AutoSize = true;
            this.lblPurchaseName2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPurchaseName2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPurchaseName2.Location = new System.Drawing.Point(13, 74);
            this.lblPurchaseName2.Name = "lblPurchaseName2";
            this.lblPurchaseName2.Size = new System.Drawing.Size(62, 15);
            this.lblPurchaseName2.TabIndex = 261;
            this.lblPurchaseName2.Tag = null;
            this.lblPurchaseName2.Text = "매입사명 :";
            this.lblPurchaseName2.TextDetached = true;
            this.lblPurchaseName2.Value = "매입사명 :";
            // 
            // lblCardName2
            // 
            this.lblCardName2.AutoSize = true;
            this.lblCardName2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCardName2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblCardName2.Location = new System.Drawing.Point(13, 54);
            this.lblCardName2.Name = "lblCardName2";
            this.lblCardName2.Size = new System.Drawing.Size(62, 15);
            this.lblCardName2.TabIndex = 260;
            this.lblCardName2.Tag = null;
            this.lblCardName2.Text = "카드명칭 :";
            this.lblCardName2.TextDetached = true;
            this.lblCardName2.Value = "카드명칭 :";
            // 
            // lblDevision
            // 
            this.lblDevision.AutoSize = true;
            this.lblDevision.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDevision.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblDevision.Location = new System.Drawing.Point(13, 5);
            this.lblDevision.Name = "lblDevision";
            this.lblDevision.Size = new System.Drawing.Size(91, 15);
            this.lblDevision.TabIndex = 259;
            this.lblDevision.Tag = null;
            this.lblDevision.Text = "[거래 업무구분]";
            this.lblDevision.TextDetached = true;
            this.lblDevision.Value = "카드번호 :";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 18);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(484, 17);
            this.label2.TabIndex = 258;
            this.label2.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCardNum2
            // 
            this.lblCardNum2.AutoSize = true;
            this.lblCardNum2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCardNum2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblCardNum2.Location = new System.Drawing.Point(13, 35);
            this.lblCardNum2.Name = "lblCardNum2";
            this.lblCardNum2.Size = new System.Drawing.Size(62, 15);
            this.lblCardNum2.TabIndex = 0;
            this.lblCardNum2.Tag = null;
            this.lblCardNum2.Text = "카드번호 :";
            this.lblCardNum2.TextDetached = true;
            this.lblCardNum2.Value = "카드번호 :";
            // 
            // pnlHistory
            // 
            this.pnlHistory.Location = new System.Drawing.Point(11, 119);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.Size = new System.Drawing.Size(488, 100);
            this.pnlHistory.TabIndex = 256;
            // 
            // lblReceipt
            // 
            this.lblReceipt.AutoSize = true;
            this.lblReceipt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblReceipt.Font = new System.Drawing.Font("Ebrima", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceipt.Location = new System.Drawing.Point(227, 11);
            this.lblReceipt.Name = "lblReceipt";
            this.lblReceipt.Size = new System.Drawing.Size(103, 30);
            this.lblReceipt.TabIndex = 253;
            this.lblReceipt.Tag = null;
            this.lblReceipt.Text = "결제 내역";
            this.lblReceipt.TextDetached = true;
            this.lblReceipt.Value = "결제 내역";
            // 
            // pboReceipt
            // 
            this.pboReceipt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pboReceipt.BackgroundImage")));
            this.pboReceipt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pboReceipt.Location = new System.Drawing.Point(183, 8);
            this.pboReceipt.Name = "pboReceipt";
            this.pboReceipt.Size = new System.Drawing.Size(37, 42);
            this.pboReceipt.TabIndex = 252;
            this.pboReceipt.TabStop = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(10, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(490, 2);
            this.label12.TabIndex = 241;
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAmount.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmount.Location = new System.Drawing.Point(422, 96);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(31, 15);
            this.lblAmount.TabIndex = 251;
            this.lblAmount.Tag = null;
            this.lblAmount.Text = "금액";
            this.lblAmount.TextDetached = true;
            this.lblAmount.Value = "금액";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblStartDate.Font = new System.Drawing.Font("Ebrima", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartDate.Location = new System.Drawing.Point(126, 60);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(72, 21);
            this.lblStartDate.TabIndex = 242;
            this.lblStartDate.Tag = null;
            this.lblStartDate.Text = "24.06.21";
            this.lblStartDate.TextDetached = true;
            this.lblStartDate.Value = "24.06.21";
            // 
            // lblApproveNo
            // 
            this.lblApproveNo.AutoSize = true;
            this.lblApproveNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblApproveNo.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApproveNo.Location = new System.Drawing.Point(328, 96);
            this.lblApproveNo.Name = "lblApproveNo";
            this.lblApproveNo.Size = new System.Drawing.Size(55, 15);
            this.lblApproveNo.TabIndex = 250;
            this.lblApproveNo.Tag = null;
            this.lblApproveNo.Text = "승인번호";
            this.lblApproveNo.TextDetached = true;
            this.lblApproveNo.Value = "승인번호";
            // 
            // btnStartDate
            // 
            this.btnStartDate.BackColor = System.Drawing.Color.White;
            this.btnStartDate.BackgroundColor = System.Drawing.Color.White;
            this.btnStartDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStartDate.BackgroundImage")));
            this.btnStartDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnStartDate.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnStartDate.BorderColor = System.Drawing.Color.Silver;
            this.btnStartDate.BorderColor2 = System.Drawing.Color.Black;
            this.btnStartDate.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnStartDate.BorderRadius = 0;
            this.btnStartDate.BorderSize = 0;
            this.btnStartDate.FlatAppearance.BorderSize = 0;
            this.btnStartDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartDate.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartDate.ForeColor = System.Drawing.Color.Black;
            this.btnStartDate.GradientAngle = 50F;
            this.btnStartDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartDate.Location = new System.Drawing.Point(73, 55);
            this.btnStartDate.Name = "btnStartDate";
            this.btnStartDate.Size = new System.Drawing.Size(29, 31);
            this.btnStartDate.TabIndex = 243;
            this.btnStartDate.TextColor = System.Drawing.Color.Black;
            this.btnStartDate.UnderlinedStyle = false;
            this.btnStartDate.UseVisualStyleBackColor = false;
            this.btnStartDate.Click += new System.EventHandler(this.btnStartDate_Click);
            // 
            // lblPayDevision
            // 
            this.lblPayDevision.AutoSize = true;
            this.lblPayDevision.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPayDevision.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayDevision.Location = new System.Drawing.Point(246, 96);
            this.lblPayDevision.Name = "lblPayDevision";
            this.lblPayDevision.Size = new System.Drawing.Size(31, 15);
            this.lblPayDevision.TabIndex = 249;
            this.lblPayDevision.Tag = null;
            this.lblPayDevision.Text = "구분";
            this.lblPayDevision.TextDetached = true;
            this.lblPayDevision.Value = "구분";
            // 
            // lblLastDate
            // 
            this.lblLastDate.AutoSize = true;
            this.lblLastDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblLastDate.Font = new System.Drawing.Font("Ebrima", 12F, System.Drawing.FontStyle.Bold);
            this.lblLastDate.Location = new System.Drawing.Point(355, 60);
            this.lblLastDate.Name = "lblLastDate";
            this.lblLastDate.Size = new System.Drawing.Size(72, 21);
            this.lblLastDate.TabIndex = 244;
            this.lblLastDate.Tag = null;
            this.lblLastDate.Text = "24.06.21";
            this.lblLastDate.TextDetached = true;
            this.lblLastDate.Value = "24.06.21";
            // 
            // lblTradingTime
            // 
            this.lblTradingTime.AutoSize = true;
            this.lblTradingTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTradingTime.Font = new System.Drawing.Font("Ebrima", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTradingTime.Location = new System.Drawing.Point(86, 96);
            this.lblTradingTime.Name = "lblTradingTime";
            this.lblTradingTime.Size = new System.Drawing.Size(55, 15);
            this.lblTradingTime.TabIndex = 248;
            this.lblTradingTime.Tag = null;
            this.lblTradingTime.Text = "거래시간";
            this.lblTradingTime.TextDetached = true;
            this.lblTradingTime.Value = "거래시간";
            // 
            // btnLastDate
            // 
            this.btnLastDate.BackColor = System.Drawing.Color.White;
            this.btnLastDate.BackgroundColor = System.Drawing.Color.White;
            this.btnLastDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLastDate.BackgroundImage")));
            this.btnLastDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLastDate.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnLastDate.BorderColor = System.Drawing.Color.Silver;
            this.btnLastDate.BorderColor2 = System.Drawing.Color.Black;
            this.btnLastDate.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnLastDate.BorderRadius = 0;
            this.btnLastDate.BorderSize = 0;
            this.btnLastDate.FlatAppearance.BorderSize = 0;
            this.btnLastDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLastDate.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLastDate.ForeColor = System.Drawing.Color.Black;
            this.btnLastDate.GradientAngle = 50F;
            this.btnLastDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLastDate.Location = new System.Drawing.Point(302, 55);
            this.btnLastDate.Name = "btnLastDate";
            this.btnLastDate.Size = new System.Drawing.Size(29, 31);
            this.btnLastDate.TabIndex = 245;
            this.btnLastDate.TextColor = System.Drawing.Color.Black;
            this.btnLastDate.UnderlinedStyle = false;
            this.btnLastDate.UseVisualStyleBackColor = false;
            this.btnLastDate.Click += new System.EventHandler(this.btnLastDate_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(11, 116);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(490, 2);
            this.label13.TabIndex = 247;
            // 
            // lblTilde
            // 
            this.lblTilde.AutoSize = true;
            this.lblTilde.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTilde.Font = new System.Drawing.Font("Ebrima", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTilde.Location = new System.Drawing.Point(232, 59);
            this.lblTilde.Name = "lblTilde";
            this.lblTilde.Size = new System.Drawing.Size(25, 25);
            this.lblTilde.TabIndex = 246;
            this.lblTilde.Tag = null;
            this.lblTilde.Text = "~";
            this.lblTilde.TextDetached = true;
            this.lblTilde.Value = "24.06.21";
            // 
            // lblReceiptBox
            // 
            this.lblReceiptBox.BackColor = System.Drawing.Color.White;
            this.lblReceiptBox.BorderColor = System.Drawing.Color.Black;
            this.lblReceiptBox.BorderColor2 = System.Drawing.Color.Black;
            this.lblReceiptBox.BorderSize = 2;
            this.lblReceiptBox.CornerRadius = 15;
            this.lblReceiptBox.GradientAngle = 50F;
            this.lblReceiptBox.IsFillLeftBottom = true;
            this.lblReceiptBox.IsFillLeftTop = false;
            this.lblReceiptBox.IsFillRightBtm = true;
            this.lblReceiptBox.IsFillRightTop = false;
            this.lblReceiptBox.Location = new System.Drawing.Point(7, 50);
            this.lblReceiptBox.Name = "lblReceiptBox";
            this.lblReceiptBox.ShadowBlur = 0;
            this.lblReceiptBox.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblReceiptBox.ShadowOffsetX = 5;
            this.lblReceiptBox.ShadowOffsetY = 5;
            this.lblReceiptBox.Size = new System.Drawing.Size(495, 585);
            this.lblReceiptBox.TabIndex = 221;
            // 
            // pnlPayPageCredit
            // 
            this.pnlPayPageCredit.Controls.Add(this.pboCredit);
            this.pnlPayPageCredit.Controls.Add(this.txtVanTR);
            this.pnlPayPageCredit.Controls.Add(this.lblVanTR);
            this.pnlPayPageCredit.Controls.Add(this.cmbCreditCard);
            this.pnlPayPageCredit.Controls.Add(this.cmbUnionPay);
            this.pnlPayPageCredit.Controls.Add(this.cmbApprove);
            this.pnlPayPageCredit.Controls.Add(this.btnToggleCashReceipt);
            this.pnlPayPageCredit.Controls.Add(this.txtOrgApprDate);
            this.pnlPayPageCredit.Controls.Add(this.txtOrgApprNo);
            this.pnlPayPageCredit.Controls.Add(this.lblOrgApprDate);
            this.pnlPayPageCredit.Controls.Add(this.lblOrgApprNo);
            this.pnlPayPageCredit.Controls.Add(this.lblCredit);
            this.pnlPayPageCredit.Controls.Add(this.label32);
            this.pnlPayPageCredit.Controls.Add(this.label33);
            this.pnlPayPageCredit.Controls.Add(this.lblApprovePay);
            this.pnlPayPageCredit.Controls.Add(this.lblInstallment);
            this.pnlPayPageCredit.Controls.Add(this.txtApprovePrice);
            this.pnlPayPageCredit.Controls.Add(this.lblWon);
            this.pnlPayPageCredit.Controls.Add(this.txtInstallment);
            this.pnlPayPageCredit.Controls.Add(this.lblMonth);
            this.pnlPayPageCredit.Controls.Add(this.btnPay);
            this.pnlPayPageCredit.Controls.Add(this.lblPay);
            this.pnlPayPageCredit.Controls.Add(this.lblPayBox);
            this.pnlPayPageCredit.Location = new System.Drawing.Point(2, 0);
            this.pnlPayPageCredit.Name = "pnlPayPageCredit";
            this.pnlPayPageCredit.Size = new System.Drawing.Size(514, 647);
            this.pnlPayPageCredit.TabIndex = 278;
            // 
            // pboCredit
            // 
            this.pboCredit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pboCredit.BackgroundImage")));
            this.pboCredit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pboCredit.Location = new System.Drawing.Point(228, 11);
            this.pboCredit.Name = "pboCredit";
            this.pboCredit.Size = new System.Drawing.Size(33, 30);
            this.pboCredit.TabIndex = 239;
            this.pboCredit.TabStop = false;
            // 
            // txtVanTR
            // 
            this.txtVanTR.BackColor = System.Drawing.Color.White;
            this.txtVanTR.BorderColor = System.Drawing.Color.Black;
            this.txtVanTR.BorderSize = 1;
            this.txtVanTR.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVanTR.ForeColor = System.Drawing.Color.Black;
            this.txtVanTR.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtVanTR.Location = new System.Drawing.Point(188, 309);
            this.txtVanTR.Multiline = false;
            this.txtVanTR.Name = "txtVanTR";
            this.txtVanTR.PasswordChar = false;
            this.txtVanTR.ReadOnly = false;
            this.txtVanTR.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVanTR.SelectionLength = 0;
            this.txtVanTR.SelectionStart = 0;
            this.txtVanTR.Size = new System.Drawing.Size(122, 29);
            this.txtVanTR.TabIndex = 299;
            this.txtVanTR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVanTR.UnderlinedStyle = true;
            this.txtVanTR.Visible = false;
            // 
            // lblVanTR
            // 
            this.lblVanTR.AutoSize = true;
            this.lblVanTR.BackColor = System.Drawing.Color.White;
            this.lblVanTR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblVanTR.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVanTR.Location = new System.Drawing.Point(75, 311);
            this.lblVanTR.Name = "lblVanTR";
            this.lblVanTR.Size = new System.Drawing.Size(106, 20);
            this.lblVanTR.TabIndex = 298;
            this.lblVanTR.Tag = null;
            this.lblVanTR.Text = "거래고유번호 :";
            this.lblVanTR.TextDetached = true;
            this.lblVanTR.Value = "거래고유번호 :";
            this.lblVanTR.Visible = false;
            // 
            // cmbCreditCard
            // 
            this.cmbCreditCard.Location = new System.Drawing.Point(45, 67);
            this.cmbCreditCard.Margin = new System.Windows.Forms.Padding(2);
            this.cmbCreditCard.Name = "cmbCreditCard";
            this.cmbCreditCard.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cmbCreditCard.SelectedIndex = -1;
            this.cmbCreditCard.SelectedItem = "";
            this.cmbCreditCard.Size = new System.Drawing.Size(149, 38);
            this.cmbCreditCard.TabIndex = 253;
            this.cmbCreditCard.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbCreditCard.TextYOffset = 5;
            // 
            // cmbUnionPay
            // 
            this.cmbUnionPay.Location = new System.Drawing.Point(196, 65);
            this.cmbUnionPay.Margin = new System.Windows.Forms.Padding(2);
            this.cmbUnionPay.Name = "cmbUnionPay";
            this.cmbUnionPay.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cmbUnionPay.SelectedIndex = -1;
            this.cmbUnionPay.SelectedItem = "";
            this.cmbUnionPay.Size = new System.Drawing.Size(148, 40);
            this.cmbUnionPay.TabIndex = 252;
            this.cmbUnionPay.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbUnionPay.TextYOffset = 5;
            // 
            // cmbApprove
            // 
            this.cmbApprove.Location = new System.Drawing.Point(346, 65);
            this.cmbApprove.Margin = new System.Windows.Forms.Padding(2);
            this.cmbApprove.Name = "cmbApprove";
            this.cmbApprove.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cmbApprove.SelectedIndex = -1;
            this.cmbApprove.SelectedItem = "";
            this.cmbApprove.Size = new System.Drawing.Size(142, 40);
            this.cmbApprove.TabIndex = 251;
            this.cmbApprove.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cmbApprove.TextYOffset = 5;
            // 
            // btnToggleCashReceipt
            // 
            this.btnToggleCashReceipt.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleCashReceipt.Button1BorderRadius = 5;
            this.btnToggleCashReceipt.Button1BorderSize = 1;
            this.btnToggleCashReceipt.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleCashReceipt.Button1Size = new System.Drawing.Size(80, 32);
            this.btnToggleCashReceipt.Button1Text = "소득공제";
            this.btnToggleCashReceipt.Button1TextColor = System.Drawing.Color.White;
            this.btnToggleCashReceipt.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleCashReceipt.Button2BorderRadius = 5;
            this.btnToggleCashReceipt.Button2BorderSize = 1;
            this.btnToggleCashReceipt.Button2Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleCashReceipt.Button2Size = new System.Drawing.Size(80, 32);
            this.btnToggleCashReceipt.Button2Text = "지출증빙";
            this.btnToggleCashReceipt.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleCashReceipt.Button2XLocation = 82;
            this.btnToggleCashReceipt.Location = new System.Drawing.Point(172, 331);
            this.btnToggleCashReceipt.Name = "btnToggleCashReceipt";
            this.btnToggleCashReceipt.Size = new System.Drawing.Size(165, 34);
            this.btnToggleCashReceipt.TabIndex = 247;
            this.btnToggleCashReceipt.Visible = false;
            this.btnToggleCashReceipt.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleCashReceipt_Button1MouseClick);
            this.btnToggleCashReceipt.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleCashReceipt_Button2MouseClick);
            // 
            // txtOrgApprDate
            // 
            this.txtOrgApprDate.BackColor = System.Drawing.Color.White;
            this.txtOrgApprDate.BorderColor = System.Drawing.Color.Black;
            this.txtOrgApprDate.BorderSize = 1;
            this.txtOrgApprDate.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrgApprDate.ForeColor = System.Drawing.Color.Black;
            this.txtOrgApprDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtOrgApprDate.Location = new System.Drawing.Point(188, 281);
            this.txtOrgApprDate.Multiline = false;
            this.txtOrgApprDate.Name = "txtOrgApprDate";
            this.txtOrgApprDate.PasswordChar = false;
            this.txtOrgApprDate.ReadOnly = false;
            this.txtOrgApprDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOrgApprDate.SelectionLength = 0;
            this.txtOrgApprDate.SelectionStart = 0;
            this.txtOrgApprDate.Size = new System.Drawing.Size(122, 29);
            this.txtOrgApprDate.TabIndex = 244;
            this.txtOrgApprDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrgApprDate.UnderlinedStyle = true;
            this.txtOrgApprDate.Visible = false;
            this.txtOrgApprDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOrgApprDate_KeyPress);
            // 
            // txtOrgApprNo
            // 
            this.txtOrgApprNo.BackColor = System.Drawing.Color.White;
            this.txtOrgApprNo.BorderColor = System.Drawing.Color.Black;
            this.txtOrgApprNo.BorderSize = 1;
            this.txtOrgApprNo.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrgApprNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtOrgApprNo.Location = new System.Drawing.Point(188, 231);
            this.txtOrgApprNo.Multiline = false;
            this.txtOrgApprNo.Name = "txtOrgApprNo";
            this.txtOrgApprNo.PasswordChar = false;
            this.txtOrgApprNo.ReadOnly = false;
            this.txtOrgApprNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOrgApprNo.SelectionLength = 0;
            this.txtOrgApprNo.SelectionStart = 0;
            this.txtOrgApprNo.Size = new System.Drawing.Size(122, 29);
            this.txtOrgApprNo.TabIndex = 243;
            this.txtOrgApprNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrgApprNo.UnderlinedStyle = true;
            this.txtOrgApprNo.Visible = false;
            this.txtOrgApprNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOrgApprNo_KeyPress);
            // 
            // lblOrgApprDate
            // 
            this.lblOrgApprDate.AutoSize = true;
            this.lblOrgApprDate.BackColor = System.Drawing.Color.White;
            this.lblOrgApprDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOrgApprDate.Font = new System.Drawing.Font("Noto Sans KR", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrgApprDate.Location = new System.Drawing.Point(91, 284);
            this.lblOrgApprDate.Name = "lblOrgApprDate";
            this.lblOrgApprDate.Size = new System.Drawing.Size(94, 24);
            this.lblOrgApprDate.TabIndex = 242;
            this.lblOrgApprDate.Tag = null;
            this.lblOrgApprDate.Text = "원승인일자 :";
            this.lblOrgApprDate.TextDetached = true;
            this.lblOrgApprDate.Value = "원승인일자 :";
            this.lblOrgApprDate.Visible = false;
            // 
            // lblOrgApprNo
            // 
            this.lblOrgApprNo.AutoSize = true;
            this.lblOrgApprNo.BackColor = System.Drawing.Color.White;
            this.lblOrgApprNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOrgApprNo.Font = new System.Drawing.Font("Noto Sans KR", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrgApprNo.Location = new System.Drawing.Point(91, 234);
            this.lblOrgApprNo.Name = "lblOrgApprNo";
            this.lblOrgApprNo.Size = new System.Drawing.Size(94, 24);
            this.lblOrgApprNo.TabIndex = 241;
            this.lblOrgApprNo.Tag = null;
            this.lblOrgApprNo.Text = "원승인번호 :";
            this.lblOrgApprNo.TextDetached = true;
            this.lblOrgApprNo.Value = "원승인번호 :";
            this.lblOrgApprNo.Visible = false;
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCredit.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredit.Location = new System.Drawing.Point(264, 10);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(55, 30);
            this.lblCredit.TabIndex = 240;
            this.lblCredit.Tag = null;
            this.lblCredit.Text = "결제";
            this.lblCredit.TextDetached = true;
            this.lblCredit.Value = "결제";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(194, 55);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(2, 50);
            this.label32.TabIndex = 226;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(344, 55);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(2, 50);
            this.label33.TabIndex = 227;
            // 
            // lblApprovePay
            // 
            this.lblApprovePay.AutoSize = true;
            this.lblApprovePay.BackColor = System.Drawing.Color.White;
            this.lblApprovePay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblApprovePay.Font = new System.Drawing.Font("Noto Sans KR", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApprovePay.Location = new System.Drawing.Point(106, 184);
            this.lblApprovePay.Name = "lblApprovePay";
            this.lblApprovePay.Size = new System.Drawing.Size(79, 24);
            this.lblApprovePay.TabIndex = 228;
            this.lblApprovePay.Tag = null;
            this.lblApprovePay.Text = "승인금액 :";
            this.lblApprovePay.TextDetached = true;
            this.lblApprovePay.Value = "승인금액 :";
            // 
            // lblInstallment
            // 
            this.lblInstallment.AutoSize = true;
            this.lblInstallment.BackColor = System.Drawing.Color.White;
            this.lblInstallment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInstallment.Font = new System.Drawing.Font("Noto Sans KR", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblInstallment.Location = new System.Drawing.Point(106, 134);
            this.lblInstallment.Name = "lblInstallment";
            this.lblInstallment.Size = new System.Drawing.Size(79, 24);
            this.lblInstallment.TabIndex = 229;
            this.lblInstallment.Tag = null;
            this.lblInstallment.Text = "할부개월 :\r\n";
            this.lblInstallment.TextDetached = true;
            this.lblInstallment.Value = "할부개월 :";
            // 
            // txtApprovePrice
            // 
            this.txtApprovePrice.BackColor = System.Drawing.Color.White;
            this.txtApprovePrice.BorderColor = System.Drawing.Color.Black;
            this.txtApprovePrice.BorderSize = 1;
            this.txtApprovePrice.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApprovePrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtApprovePrice.Location = new System.Drawing.Point(188, 181);
            this.txtApprovePrice.Multiline = false;
            this.txtApprovePrice.Name = "txtApprovePrice";
            this.txtApprovePrice.PasswordChar = false;
            this.txtApprovePrice.ReadOnly = false;
            this.txtApprovePrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtApprovePrice.SelectionLength = 0;
            this.txtApprovePrice.SelectionStart = 0;
            this.txtApprovePrice.Size = new System.Drawing.Size(122, 29);
            this.txtApprovePrice.TabIndex = 230;
            this.txtApprovePrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtApprovePrice.UnderlinedStyle = true;
            this.txtApprovePrice.TextChanged += new System.EventHandler(this.txtApprovePrice_TextChanged);
            this.txtApprovePrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtApprovePrice_KeyPress);
            // 
            // lblWon
            // 
            this.lblWon.BackColor = System.Drawing.Color.White;
            this.lblWon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblWon.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWon.ForeColor = System.Drawing.Color.Gray;
            this.lblWon.Location = new System.Drawing.Point(314, 186);
            this.lblWon.Name = "lblWon";
            this.lblWon.Size = new System.Drawing.Size(23, 20);
            this.lblWon.TabIndex = 231;
            this.lblWon.Tag = null;
            this.lblWon.Text = "원";
            this.lblWon.TextDetached = true;
            this.lblWon.Value = "원";
            // 
            // txtInstallment
            // 
            this.txtInstallment.BackColor = System.Drawing.Color.White;
            this.txtInstallment.BorderColor = System.Drawing.Color.Black;
            this.txtInstallment.BorderSize = 1;
            this.txtInstallment.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInstallment.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInstallment.Location = new System.Drawing.Point(188, 132);
            this.txtInstallment.Multiline = false;
            this.txtInstallment.Name = "txtInstallment";
            this.txtInstallment.PasswordChar = false;
            this.txtInstallment.ReadOnly = false;
            this.txtInstallment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtInstallment.SelectionLength = 0;
            this.txtInstallment.SelectionStart = 0;
            this.txtInstallment.Size = new System.Drawing.Size(122, 29);
            this.txtInstallment.TabIndex = 232;
            this.txtInstallment.Text = "0";
            this.txtInstallment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtInstallment.UnderlinedStyle = true;
            this.txtInstallment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInstallment_KeyPress);
            // 
            // lblMonth
            // 
            this.lblMonth.BackColor = System.Drawing.Color.White;
            this.lblMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMonth.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMonth.ForeColor = System.Drawing.Color.Gray;
            this.lblMonth.Location = new System.Drawing.Point(314, 138);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(43, 20);
            this.lblMonth.TabIndex = 233;
            this.lblMonth.Tag = null;
            this.lblMonth.Text = "개월\r\n";
            this.lblMonth.TextDetached = true;
            this.lblMonth.Value = "개월";
            // 
            // btnPay
            // 
            this.btnPay.BackColor = System.Drawing.Color.White;
            this.btnPay.BackgroundColor = System.Drawing.Color.White;
            this.btnPay.BackgroundImage = global::WelleRex.Properties.Resources.img_Pay;
            this.btnPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPay.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPay.BorderColor = System.Drawing.Color.White;
            this.btnPay.BorderColor2 = System.Drawing.Color.White;
            this.btnPay.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPay.BorderRadius = 0;
            this.btnPay.BorderSize = 0;
            this.btnPay.FlatAppearance.BorderSize = 0;
            this.btnPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPay.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnPay.GradientAngle = 50F;
            this.btnPay.Location = new System.Drawing.Point(384, 143);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(57, 45);
            this.btnPay.TabIndex = 234;
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPay.TextColor = System.Drawing.Color.DarkBlue;
            this.btnPay.UnderlinedStyle = false;
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // lblPay
            // 
            this.lblPay.BackColor = System.Drawing.Color.White;
            this.lblPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPay.Font = new System.Drawing.Font("Noto Sans KR", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(51)))));
            this.lblPay.Location = new System.Drawing.Point(385, 184);
            this.lblPay.Name = "lblPay";
            this.lblPay.Size = new System.Drawing.Size(70, 20);
            this.lblPay.TabIndex = 235;
            this.lblPay.Tag = null;
            this.lblPay.Text = "결제진행";
            this.lblPay.TextDetached = true;
            this.lblPay.Value = "결제진행";
            // 
            // lblPayBox
            // 
            this.lblPayBox.BackColor = System.Drawing.Color.White;
            this.lblPayBox.BorderColor = System.Drawing.Color.Black;
            this.lblPayBox.BorderColor2 = System.Drawing.Color.Black;
            this.lblPayBox.BorderSize = 2;
            this.lblPayBox.CornerRadius = 15;
            this.lblPayBox.GradientAngle = 50F;
            this.lblPayBox.IsFillLeftBottom = false;
            this.lblPayBox.IsFillLeftTop = false;
            this.lblPayBox.IsFillRightBtm = false;
            this.lblPayBox.IsFillRightTop = false;
            this.lblPayBox.Location = new System.Drawing.Point(41, 53);
            this.lblPayBox.Name = "lblPayBox";
            this.lblPayBox.ShadowBlur = 10;
            this.lblPayBox.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblPayBox.ShadowOffsetX = 5;
            this.lblPayBox.ShadowOffsetY = 5;
            this.lblPayBox.Size = new System.Drawing.Size(450, 190);
            this.lblPayBox.TabIndex = 216;
            // 
            // lblPrtintBaudRate
            // 
            this.lblPrtintBaudRate.AutoSize = true;
            this.lblPrtintBaudRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPrtintBaudRate.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrtintBaudRate.Location = new System.Drawing.Point(550, 300);
            this.lblPrtintBaudRate.Name = "lblPrtintBaudRate";
            this.lblPrtintBaudRate.Size = new System.Drawing.Size(74, 15);
            this.lblPrtintBaudRate.TabIndex = 263;
            this.lblPrtintBaudRate.Tag = null;
            this.lblPrtintBaudRate.Text = "통신속도    :";
            this.lblPrtintBaudRate.TextDetached = true;
            this.lblPrtintBaudRate.Value = "통신속도 :";
            // 
            // lblPrintPort
            // 
            this.lblPrintPort.AutoSize = true;
            this.lblPrintPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPrintPort.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrintPort.Location = new System.Drawing.Point(550, 254);
            this.lblPrintPort.Name = "lblPrintPort";
            this.lblPrintPort.Size = new System.Drawing.Size(74, 15);
            this.lblPrintPort.TabIndex = 262;
            this.lblPrintPort.Tag = null;
            this.lblPrintPort.Text = "포트          :";
            this.lblPrintPort.TextDetached = true;
            this.lblPrintPort.Value = "포트       : ";
            // 
            // lblPrint
            // 
            this.lblPrint.AutoSize = true;
            this.lblPrint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPrint.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrint.Location = new System.Drawing.Point(550, 212);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(54, 20);
            this.lblPrint.TabIndex = 261;
            this.lblPrint.Tag = null;
            this.lblPrint.Text = "프린터";
            this.lblPrint.TextDetached = true;
            this.lblPrint.Value = "단말기번호";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label20.Location = new System.Drawing.Point(537, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(1, 651);
            this.label20.TabIndex = 254;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label23.Location = new System.Drawing.Point(538, 423);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(213, 1);
            this.label23.TabIndex = 256;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.label22.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(537, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(216, 23);
            this.label22.TabIndex = 255;
            this.label22.Text = "결제 정보";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c1Label1
            // 
            this.c1Label1.AutoSize = true;
            this.c1Label1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Label1.Location = new System.Drawing.Point(550, 346);
            this.c1Label1.Name = "c1Label1";
            this.c1Label1.Size = new System.Drawing.Size(74, 15);
            this.c1Label1.TabIndex = 287;
            this.c1Label1.Tag = null;
            this.c1Label1.Text = "출력매수    :";
            this.c1Label1.TextDetached = true;
            this.c1Label1.Value = "출력매수 :";
            // 
            // c1Label2
            // 
            this.c1Label2.AutoSize = true;
            this.c1Label2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label2.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.c1Label2.Location = new System.Drawing.Point(550, 40);
            this.c1Label2.Name = "c1Label2";
            this.c1Label2.Size = new System.Drawing.Size(54, 20);
            this.c1Label2.TabIndex = 289;
            this.c1Label2.Tag = null;
            this.c1Label2.Text = "가맹점";
            this.c1Label2.TextDetached = true;
            this.c1Label2.Value = "단말기번호";
            // 
            // lblTeriminalNo
            // 
            this.lblTeriminalNo.AutoSize = true;
            this.lblTeriminalNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTeriminalNo.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTeriminalNo.Location = new System.Drawing.Point(550, 77);
            this.lblTeriminalNo.Name = "lblTeriminalNo";
            this.lblTeriminalNo.Size = new System.Drawing.Size(74, 15);
            this.lblTeriminalNo.TabIndex = 290;
            this.lblTeriminalNo.Tag = null;
            this.lblTeriminalNo.Text = "단말기번호 :";
            this.lblTeriminalNo.TextDetached = true;
            this.lblTeriminalNo.Value = "포트       : ";
            // 
            // c1Label3
            // 
            this.c1Label3.AutoSize = true;
            this.c1Label3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label3.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Label3.Location = new System.Drawing.Point(550, 112);
            this.c1Label3.Name = "c1Label3";
            this.c1Label3.Size = new System.Drawing.Size(74, 15);
            this.c1Label3.TabIndex = 292;
            this.c1Label3.Tag = null;
            this.c1Label3.Text = "사업자번호 :";
            this.c1Label3.TextDetached = true;
            this.c1Label3.Value = "포트       : ";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(538, 194);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 1);
            this.label1.TabIndex = 293;
            // 
            // btnMerhantReset
            // 
            this.btnMerhantReset.BackColor = System.Drawing.Color.White;
            this.btnMerhantReset.BackgroundColor = System.Drawing.Color.White;
            this.btnMerhantReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMerhantReset.BackgroundImage")));
            this.btnMerhantReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMerhantReset.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnMerhantReset.BorderColor = System.Drawing.Color.Silver;
            this.btnMerhantReset.BorderColor2 = System.Drawing.Color.Black;
            this.btnMerhantReset.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnMerhantReset.BorderRadius = 0;
            this.btnMerhantReset.BorderSize = 0;
            this.btnMerhantReset.FlatAppearance.BorderSize = 0;
            this.btnMerhantReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMerhantReset.ForeColor = System.Drawing.Color.Black;
            this.btnMerhantReset.GradientAngle = 50F;
            this.btnMerhantReset.Location = new System.Drawing.Point(704, 38);
            this.btnMerhantReset.Name = "btnMerhantReset";
            this.btnMerhantReset.Size = new System.Drawing.Size(18, 25);
            this.btnMerhantReset.TabIndex = 294;
            this.btnMerhantReset.TextColor = System.Drawing.Color.Black;
            this.btnMerhantReset.UnderlinedStyle = false;
            this.btnMerhantReset.UseVisualStyleBackColor = true;
            this.btnMerhantReset.Click += new System.EventHandler(this.btnMerhantReset_Click);
            // 
            // txtBizNO
            // 
            this.txtBizNO.BackColor = System.Drawing.Color.White;
            this.txtBizNO.BorderColor = System.Drawing.Color.Black;
            this.txtBizNO.BorderSize = 2;
            this.txtBizNO.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBizNO.ForeColor = System.Drawing.Color.Black;
            this.txtBizNO.Location = new System.Drawing.Point(625, 106);
            this.txtBizNO.Multiline = false;
            this.txtBizNO.Name = "txtBizNO";
            this.txtBizNO.PasswordChar = false;
            this.txtBizNO.ReadOnly = false;
            this.txtBizNO.SelectionLength = 0;
            this.txtBizNO.SelectionStart = 0;
            this.txtBizNO.Size = new System.Drawing.Size(101, 28);
            this.txtBizNO.TabIndex = 291;
            this.txtBizNO.Text = "1234567890";
            this.txtBizNO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBizNO.UnderlinedStyle = true;
            // 
            // cboPrintCount
            // 
            this.cboPrintCount.Location = new System.Drawing.Point(625, 337);
            this.cboPrintCount.Margin = new System.Windows.Forms.Padding(2);
            this.cboPrintCount.Name = "cboPrintCount";
            this.cboPrintCount.SelectedIndex = -1;
            this.cboPrintCount.SelectedItem = "";
            this.cboPrintCount.Size = new System.Drawing.Size(101, 28);
            this.cboPrintCount.TabIndex = 288;
            this.cboPrintCount.TextFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cboPrintCount.TextYOffset = 5;
            // 
            // btnToggleCreditNRecipt
            // 
            this.btnToggleCreditNRecipt.BackColor = System.Drawing.Color.White;
            this.btnToggleCreditNRecipt.BackgroundColor = System.Drawing.Color.White;
            this.btnToggleCreditNRecipt.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnToggleCreditNRecipt.BorderColor = System.Drawing.Color.Black;
            this.btnToggleCreditNRecipt.BorderColor2 = System.Drawing.Color.Black;
            this.btnToggleCreditNRecipt.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnToggleCreditNRecipt.BorderRadius = 0;
            this.btnToggleCreditNRecipt.BorderSize = 1;
            this.btnToggleCreditNRecipt.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnToggleCreditNRecipt.FlatAppearance.BorderSize = 0;
            this.btnToggleCreditNRecipt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToggleCreditNRecipt.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToggleCreditNRecipt.ForeColor = System.Drawing.Color.Black;
            this.btnToggleCreditNRecipt.GradientAngle = 50F;
            this.btnToggleCreditNRecipt.Location = new System.Drawing.Point(425, 8);
            this.btnToggleCreditNRecipt.Name = "btnToggleCreditNRecipt";
            this.btnToggleCreditNRecipt.Size = new System.Drawing.Size(99, 34);
            this.btnToggleCreditNRecipt.TabIndex = 283;
            this.btnToggleCreditNRecipt.Text = "결제 내역 보기";
            this.btnToggleCreditNRecipt.TextColor = System.Drawing.Color.Black;
            this.btnToggleCreditNRecipt.UnderlinedStyle = true;
            this.btnToggleCreditNRecipt.UseVisualStyleBackColor = true;
            this.btnToggleCreditNRecipt.Click += new System.EventHandler(this.btnToggleCreditNRecipt_Click);
            // 
            // cmbPrintBaudRate
            // 
            this.cmbPrintBaudRate.Location = new System.Drawing.Point(625, 292);
            this.cmbPrintBaudRate.Margin = new System.Windows.Forms.Padding(2);
            this.cmbPrintBaudRate.Name = "cmbPrintBaudRate";
            this.cmbPrintBaudRate.SelectedIndex = -1;
            this.cmbPrintBaudRate.SelectedItem = "";
            this.cmbPrintBaudRate.Size = new System.Drawing.Size(101, 28);
            this.cmbPrintBaudRate.TabIndex = 286;
            this.cmbPrintBaudRate.TextFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cmbPrintBaudRate.TextYOffset = 5;
            // 
            // cmbPrintPort
            // 
            this.cmbPrintPort.Location = new System.Drawing.Point(625, 247);
            this.cmbPrintPort.Margin = new System.Windows.Forms.Padding(2);
            this.cmbPrintPort.Name = "cmbPrintPort";
            this.cmbPrintPort.SelectedIndex = -1;
            this.cmbPrintPort.SelectedItem = "";
            this.cmbPrintPort.Size = new System.Drawing.Size(101, 28);
            this.cmbPrintPort.TabIndex = 254;
            this.cmbPrintPort.TextFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cmbPrintPort.TextYOffset = 5;
            // 
            // btnPrintReset
            // 
            this.btnPrintReset.BackColor = System.Drawing.Color.White;
            this.btnPrintReset.BackgroundColor = System.Drawing.Color.White;
            this.btnPrintReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrintReset.BackgroundImage")));
            this.btnPrintReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPrintReset.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPrintReset.BorderColor = System.Drawing.Color.Silver;
            this.btnPrintReset.BorderColor2 = System.Drawing.Color.Black;
            this.btnPrintReset.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPrintReset.BorderRadius = 0;
            this.btnPrintReset.BorderSize = 0;
            this.btnPrintReset.FlatAppearance.BorderSize = 0;
            this.btnPrintReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintReset.ForeColor = System.Drawing.Color.Black;
            this.btnPrintReset.GradientAngle = 50F;
            this.btnPrintReset.Location = new System.Drawing.Point(704, 210);
            this.btnPrintReset.Name = "btnPrintReset";
            this.btnPrintReset.Size = new System.Drawing.Size(18, 25);
            this.btnPrintReset.TabIndex = 282;
            this.btnPrintReset.TextColor = System.Drawing.Color.Black;
            this.btnPrintReset.UnderlinedStyle = false;
            this.btnPrintReset.UseVisualStyleBackColor = true;
            this.btnPrintReset.Click += new System.EventHandler(this.btnPrintReset_Click);
            // 
            // btnPrinterConnect
            // 
            this.btnPrinterConnect.BackColor = System.Drawing.Color.White;
            this.btnPrinterConnect.BackgroundColor = System.Drawing.Color.White;
            this.btnPrinterConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrinterConnect.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPrinterConnect.BorderColor = System.Drawing.Color.LightGray;
            this.btnPrinterConnect.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnPrinterConnect.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPrinterConnect.BorderRadius = 4;
            this.btnPrinterConnect.BorderSize = 2;
            this.btnPrinterConnect.FlatAppearance.BorderSize = 0;
            this.btnPrinterConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrinterConnect.Font = new System.Drawing.Font("맑은 고딕", 10.25F, System.Drawing.FontStyle.Bold);
            this.btnPrinterConnect.ForeColor = System.Drawing.Color.Black;
            this.btnPrinterConnect.GradientAngle = 50F;
            this.btnPrinterConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrinterConnect.Location = new System.Drawing.Point(646, 380);
            this.btnPrinterConnect.Name = "btnPrinterConnect";
            this.btnPrinterConnect.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnPrinterConnect.Size = new System.Drawing.Size(77, 30);
            this.btnPrinterConnect.TabIndex = 275;
            this.btnPrinterConnect.Text = "연결 ";
            this.btnPrinterConnect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrinterConnect.TextColor = System.Drawing.Color.Black;
            this.btnPrinterConnect.UnderlinedStyle = false;
            this.btnPrinterConnect.UseVisualStyleBackColor = false;
            this.btnPrinterConnect.Click += new System.EventHandler(this.btnPrinterConnect_Click);
            // 
            // txtTerminalNo
            // 
            this.txtTerminalNo.BackColor = System.Drawing.Color.White;
            this.txtTerminalNo.BorderColor = System.Drawing.Color.Black;
            this.txtTerminalNo.BorderSize = 2;
            this.txtTerminalNo.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTerminalNo.ForeColor = System.Drawing.Color.Black;
            this.txtTerminalNo.Location = new System.Drawing.Point(625, 71);
            this.txtTerminalNo.Multiline = false;
            this.txtTerminalNo.Name = "txtTerminalNo";
            this.txtTerminalNo.PasswordChar = false;
            this.txtTerminalNo.ReadOnly = false;
            this.txtTerminalNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTerminalNo.SelectionLength = 0;
            this.txtTerminalNo.SelectionStart = 0;
            this.txtTerminalNo.Size = new System.Drawing.Size(101, 28);
            this.txtTerminalNo.TabIndex = 271;
            this.txtTerminalNo.Text = "TESTTERM01";
            this.txtTerminalNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTerminalNo.UnderlinedStyle = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.BackgroundColor = System.Drawing.Color.White;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnSave.BorderColor = System.Drawing.Color.LightGray;
            this.btnSave.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnSave.BorderRadius = 4;
            this.btnSave.BorderSize = 2;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.GradientAngle = 50F;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(646, 149);
            this.btnSave.Name = "btnSave";
            this.btnSave.Padding = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btnSave.Size = new System.Drawing.Size(77, 30);
            this.btnSave.TabIndex = 268;
            this.btnSave.Text = "다운로드";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.TextColor = System.Drawing.Color.Black;
            this.btnSave.UnderlinedStyle = false;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // MainPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(751, 649);
            this.Controls.Add(this.btnMerhantReset);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c1Label3);
            this.Controls.Add(this.txtBizNO);
            this.Controls.Add(this.lblTeriminalNo);
            this.Controls.Add(this.c1Label2);
            this.Controls.Add(this.cboPrintCount);
            this.Controls.Add(this.c1Label1);
            this.Controls.Add(this.btnToggleCreditNRecipt);
            this.Controls.Add(this.pnlPayPageCredit);
            this.Controls.Add(this.pnlPayPageReceipt);
            this.Controls.Add(this.cmbPrintBaudRate);
            this.Controls.Add(this.cmbPrintPort);
            this.Controls.Add(this.btnPrintReset);
            this.Controls.Add(this.btnPrinterConnect);
            this.Controls.Add(this.txtTerminalNo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblPrtintBaudRate);
            this.Controls.Add(this.lblPrintPort);
            this.Controls.Add(this.lblPrint);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(151, 43);
            this.MinimizeBox = false;
            this.Name = "MainPayment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.MainPayment_Deactivate);
            this.Load += new System.EventHandler(this.MainPayment_Load);
            this.Resize += new System.EventHandler(this.MainPayment_Resize);
            this.pnlPayPageReceipt.ResumeLayout(false);
            this.pnlPayPageReceipt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblNumber)).EndInit();
            this.pnlDetailReceipt.ResumeLayout(false);
            this.pnlDetailReceipt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrintType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNotice2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNotice1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVatAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAffiliateID2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprDate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprNo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTR2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTermID2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCardName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCardNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApproveNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPayDevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTradingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTilde)).EndInit();
            this.pnlPayPageCredit.ResumeLayout(false);
            this.pnlPayPageCredit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboCredit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVanTR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrgApprDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrgApprNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCredit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprovePay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstallment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrtintBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrintPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTeriminalNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlPayPageReceipt;
        private System.Windows.Forms.Label label12;
        private C1.Win.C1Input.C1Label lblAmount;
        private C1.Win.C1Input.C1Label lblStartDate;
        private C1.Win.C1Input.C1Label lblApproveNo;
        private NORVERIXButton btnStartDate;
        private C1.Win.C1Input.C1Label lblPayDevision;
        private C1.Win.C1Input.C1Label lblLastDate;
        private C1.Win.C1Input.C1Label lblTradingTime;
        private NORVERIXButton btnLastDate;
        private System.Windows.Forms.Label label13;
        private C1.Win.C1Input.C1Label lblTilde;
        private System.Windows.Forms.Panel pnlPayPageCredit;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private C1.Win.C1Input.C1Label lblApprovePay;
        private C1.Win.C1Input.C1Label lblInstallment;
        private NorverixTextBox txtApprovePrice;
        private C1.Win.C1Input.C1Label lblWon;
        private NorverixTextBox txtInstallment;
        private C1.Win.C1Input.C1Label lblMonth;
        private NORVERIXButton btnPay;
        private C1.Win.C1Input.C1Label lblPay;
        private RoundLabel lblPayBox;
        private NORVERIXButton btnPrinterConnect;
        private NorverixTextBox txtTerminalNo;
        private NORVERIXButton btnSave;
        private C1.Win.C1Input.C1Label lblPrtintBaudRate;
        private C1.Win.C1Input.C1Label lblPrintPort;
        private C1.Win.C1Input.C1Label lblPrint;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private NORVERIXButton btnPrintReset;
        private NORVERIXButton btnToggleCreditNRecipt;
        private RoundLabel lblReceiptBox;
        private C1.Win.C1Input.C1Label lblReceipt;
        private C1.Win.C1Input.C1PictureBox pboReceipt;
        private C1.Win.C1Input.C1Label lblCredit;
        private System.Windows.Forms.PictureBox pboCredit;
        private System.Windows.Forms.MonthCalendar calLastDate;
        private System.Windows.Forms.MonthCalendar calStartDate;
        private System.Windows.Forms.Panel pnlHistory;
        private NORVERIXButton btnPrint;
        private System.Windows.Forms.Panel pnlDetailReceipt;
        private C1.Win.C1Input.C1Label lblDevision;
        private System.Windows.Forms.Label label2;
        private C1.Win.C1Input.C1Label lblCardNum2;
        private C1.Win.C1Input.C1Label lblAffiliateID2;
        private C1.Win.C1Input.C1Label lblApprDate2;
        private C1.Win.C1Input.C1Label lblApprNo2;
        private C1.Win.C1Input.C1Label lblTR2;
        private C1.Win.C1Input.C1Label lblTermID2;
        private System.Windows.Forms.Label label3;
        private C1.Win.C1Input.C1Label lblPurchaseName2;
        private C1.Win.C1Input.C1Label lblCardName2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private C1.Win.C1Input.C1Label lblTotAmount2;
        private C1.Win.C1Input.C1Label lblVatAmount2;
        private C1.Win.C1Input.C1Label lblApprAmount2;
        private C1.Win.C1Input.C1Label lblNotice2;
        private C1.Win.C1Input.C1Label lblMessage1;
        private C1.Win.C1Input.C1Label lblMessage2;
        private C1.Win.C1Input.C1Label lblNotice1;
        private System.Windows.Forms.Label lblTR;
        private System.Windows.Forms.Label lblTotAmount;
        private System.Windows.Forms.Label lblVatAmount;
        private System.Windows.Forms.Label lblApprAmount;
        private System.Windows.Forms.Label lblApprDate;
        private System.Windows.Forms.Label lblApprNo;
        private System.Windows.Forms.Label lblAffiliateID;
        private System.Windows.Forms.Label lblTermID;
        private System.Windows.Forms.Label lblPurchaseName;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.Label lblCardNum;
        private System.Windows.Forms.Label label6;
        private C1.Win.C1Input.C1Label lblOrgApprNo;
        private NorverixTextBox txtOrgApprDate;
        private NorverixTextBox txtOrgApprNo;
        private C1.Win.C1Input.C1Label lblOrgApprDate;
        private CustomToggle btnToggleCashReceipt;
        private NORVERIXButton btnPayCancel;
        private System.Windows.Forms.Label receiptDevision;
        private WelleRexComboBox cmbCreditCard;
        private WelleRexComboBox cmbUnionPay;
        private WelleRexComboBox cmbApprove;
        private WelleRexComboBox cmbPrintPort;
        private WelleRexComboBox cmbPrintBaudRate;
        private NorverixTextBox txtVanTR;
        private C1.Win.C1Input.C1Label lblVanTR;
        private System.Windows.Forms.Label lblDeviceType;
        private C1.Win.C1Input.C1Label lblNumber;
        private WelleRexComboBox cboPrintCount;
        private C1.Win.C1Input.C1Label c1Label1;
        private C1.Win.C1Input.C1Label lblPrintType;
        private C1.Win.C1Input.C1Label c1Label2;
        private C1.Win.C1Input.C1Label lblTeriminalNo;
        private C1.Win.C1Input.C1Label c1Label3;
        private NorverixTextBox txtBizNO;
        private System.Windows.Forms.Label label1;
        private NORVERIXButton btnMerhantReset;
    }
}
