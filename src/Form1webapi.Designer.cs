namespace WindowsFormsApp1webapi
{
    partial class Form1webapi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtHostIP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPortWeb = new System.Windows.Forms.TextBox();
            this.btn采用外网测试服务器 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtControllerSN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDoorNO = new System.Windows.Forms.TextBox();
            this.btn开始实时监控 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOpenDoor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txt模拟进出 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt模拟卡号 = new System.Windows.Forms.TextBox();
            this.btn远程开门模拟卡号 = new System.Windows.Forms.Button();
            this.btn查询控制器状态 = new System.Windows.Forms.Button();
            this.txt控制器时间 = new System.Windows.Forms.TextBox();
            this.txt门磁状态 = new System.Windows.Forms.TextBox();
            this.btn提取记录 = new System.Windows.Forms.Button();
            this.btn恢复已提取记录 = new System.Windows.Forms.Button();
            this.btn设置日期时间 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDoorNO2 = new System.Windows.Forms.TextBox();
            this.radioButtonDoorControlled = new System.Windows.Forms.RadioButton();
            this.radioButtonDoorOpen = new System.Windows.Forms.RadioButton();
            this.radioButtonDoorClosed = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownDoorDelay = new System.Windows.Forms.NumericUpDown();
            this.btn设置门控制参数 = new System.Windows.Forms.Button();
            this.btn读取门控制参数 = new System.Windows.Forms.Button();
            this.btn设置常开 = new System.Windows.Forms.Button();
            this.btn设置常闭 = new System.Windows.Forms.Button();
            this.btn恢复在线 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.btnCreateQRData生成二维码 = new System.Windows.Forms.Button();
            this.txtQRData = new System.Windows.Forms.TextBox();
            this.btn二维码透传_启用 = new System.Windows.Forms.Button();
            this.btn二维码透传_禁用 = new System.Windows.Forms.Button();
            this.pictureBoxQr = new System.Windows.Forms.PictureBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txt6位临时密码 = new System.Windows.Forms.TextBox();
            this.chk仅限当天 = new System.Windows.Forms.CheckBox();
            this.chk只许一次有效 = new System.Windows.Forms.CheckBox();
            this.btn6位临时密码授权 = new System.Windows.Forms.Button();
            this.btn输入6位临时密码作卡号_启用 = new System.Windows.Forms.Button();
            this.btn输入6位临时密码作卡号_禁用 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCardNO = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCurrentCardNO = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dtpActivate = new System.Windows.Forms.DateTimePicker();
            this.dateBeginHMS1 = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.dtpDeactivate = new System.Windows.Forms.DateTimePicker();
            this.dateEndHMS1 = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.txt1号门控制时段 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt2号门控制时段 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt3号门控制时段 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txt4号门控制时段 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtUserPassword = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txt总共的卡号数n = new System.Windows.Forms.TextBox();
            this.btn权限添加或修改 = new System.Windows.Forms.Button();
            this.btn权限删除 = new System.Windows.Forms.Button();
            this.btn权限清空 = new System.Windows.Forms.Button();
            this.btn权限总数读取 = new System.Windows.Forms.Button();
            this.btn权限查询 = new System.Windows.Forms.Button();
            this.btn上传全部权限 = new System.Windows.Forms.Button();
            this.btn提取权限 = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrivileges = new System.Windows.Forms.DataGridView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.dtpBegin = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.chkWeek1 = new System.Windows.Forms.CheckBox();
            this.chkWeek2 = new System.Windows.Forms.CheckBox();
            this.chkWeek3 = new System.Windows.Forms.CheckBox();
            this.chkWeek4 = new System.Windows.Forms.CheckBox();
            this.chkWeek5 = new System.Windows.Forms.CheckBox();
            this.chkWeek6 = new System.Windows.Forms.CheckBox();
            this.chkWeek7 = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.dtptimezoneStart1 = new System.Windows.Forms.DateTimePicker();
            this.dtptimezoneEnd1 = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.dtptimezoneStart2 = new System.Windows.Forms.DateTimePicker();
            this.dtptimezoneEnd2 = new System.Windows.Forms.DateTimePicker();
            this.label26 = new System.Windows.Forms.Label();
            this.dtptimezoneStart3 = new System.Windows.Forms.DateTimePicker();
            this.dtptimezoneEnd3 = new System.Windows.Forms.DateTimePicker();
            this.label27 = new System.Windows.Forms.Label();
            this.txtControlSegIDLinked = new System.Windows.Forms.TextBox();
            this.btn上传全部有用时段 = new System.Windows.Forms.Button();
            this.btn时段清空 = new System.Windows.Forms.Button();
            this.btn提取时段 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.dtpQueryRecordStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpQueryRecordStartTime = new System.Windows.Forms.DateTimePicker();
            this.label29 = new System.Windows.Forms.Label();
            this.dtpQueryRecordEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpQueryRecordEndTime = new System.Windows.Forms.DateTimePicker();
            this.btn查询记录 = new System.Windows.Forms.Button();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSwipe = new System.Windows.Forms.DataGridView();
            this.lblSend = new System.Windows.Forms.Label();
            this.txtSend = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblReply = new System.Windows.Forms.Label();
            this.txtReply = new System.Windows.Forms.TextBox();
            this.txtLogInfo = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoorDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwipe)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "服务器IP或域名:";
            // 
            // txtHostIP
            // 
            this.txtHostIP.Location = new System.Drawing.Point(110, 12);
            this.txtHostIP.Name = "txtHostIP";
            this.txtHostIP.Size = new System.Drawing.Size(140, 21);
            this.txtHostIP.TabIndex = 2;
            this.txtHostIP.Text = "localhost";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(262, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Web端口:";
            // 
            // txtPortWeb
            // 
            this.txtPortWeb.Location = new System.Drawing.Point(316, 12);
            this.txtPortWeb.Name = "txtPortWeb";
            this.txtPortWeb.Size = new System.Drawing.Size(60, 21);
            this.txtPortWeb.TabIndex = 4;
            this.txtPortWeb.Text = "61080";
            // 
            // btn采用外网测试服务器
            // 
            this.btn采用外网测试服务器.Location = new System.Drawing.Point(386, 11);
            this.btn采用外网测试服务器.Name = "btn采用外网测试服务器";
            this.btn采用外网测试服务器.Size = new System.Drawing.Size(150, 23);
            this.btn采用外网测试服务器.TabIndex = 5;
            this.btn采用外网测试服务器.Text = "采用外网测试服务器";
            this.btn采用外网测试服务器.UseVisualStyleBackColor = true;
            this.btn采用外网测试服务器.Click += new System.EventHandler(this.btn采用外网测试服务器_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(552, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "控制器SN:";
            // 
            // txtControllerSN
            // 
            this.txtControllerSN.Location = new System.Drawing.Point(618, 12);
            this.txtControllerSN.Name = "txtControllerSN";
            this.txtControllerSN.Size = new System.Drawing.Size(100, 21);
            this.txtControllerSN.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(730, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "门号:";
            // 
            // txtDoorNO
            // 
            this.txtDoorNO.Location = new System.Drawing.Point(766, 12);
            this.txtDoorNO.Name = "txtDoorNO";
            this.txtDoorNO.Size = new System.Drawing.Size(30, 21);
            this.txtDoorNO.TabIndex = 9;
            this.txtDoorNO.Text = "1";
            // 
            // btn开始实时监控
            // 
            this.btn开始实时监控.Location = new System.Drawing.Point(812, 11);
            this.btn开始实时监控.Name = "btn开始实时监控";
            this.btn开始实时监控.Size = new System.Drawing.Size(110, 23);
            this.btn开始实时监控.TabIndex = 10;
            this.btn开始实时监控.Text = "开始实时监控";
            this.btn开始实时监控.UseVisualStyleBackColor = true;
            this.btn开始实时监控.Click += new System.EventHandler(this.btn开始实时监控_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn设置日期时间);
            this.groupBox1.Controls.Add(this.btn恢复已提取记录);
            this.groupBox1.Controls.Add(this.btn提取记录);
            this.groupBox1.Controls.Add(this.txt门磁状态);
            this.groupBox1.Controls.Add(this.txt控制器时间);
            this.groupBox1.Controls.Add(this.btn查询控制器状态);
            this.groupBox1.Controls.Add(this.btn远程开门模拟卡号);
            this.groupBox1.Controls.Add(this.txt模拟卡号);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txt模拟进出);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnOpenDoor);
            this.groupBox1.Location = new System.Drawing.Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 150);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本操作";
            // 
            // btnOpenDoor
            // 
            this.btnOpenDoor.Location = new System.Drawing.Point(10, 20);
            this.btnOpenDoor.Name = "btnOpenDoor";
            this.btnOpenDoor.Size = new System.Drawing.Size(110, 23);
            this.btnOpenDoor.TabIndex = 12;
            this.btnOpenDoor.Text = "远程开门";
            this.btnOpenDoor.UseVisualStyleBackColor = true;
            this.btnOpenDoor.Click += new System.EventHandler(this.btnOpenDoor_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(130, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "模拟进出";
            // 
            // txt模拟进出
            // 
            this.txt模拟进出.Location = new System.Drawing.Point(184, 20);
            this.txt模拟进出.Name = "txt模拟进出";
            this.txt模拟进出.Size = new System.Drawing.Size(30, 21);
            this.txt模拟进出.TabIndex = 14;
            this.txt模拟进出.Text = "1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(222, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "模拟卡号";
            // 
            // txt模拟卡号
            // 
            this.txt模拟卡号.Location = new System.Drawing.Point(276, 20);
            this.txt模拟卡号.Name = "txt模拟卡号";
            this.txt模拟卡号.Size = new System.Drawing.Size(120, 21);
            this.txt模拟卡号.TabIndex = 16;
            this.txt模拟卡号.Text = "9991";
            // 
            // btn远程开门模拟卡号
            // 
            this.btn远程开门模拟卡号.Location = new System.Drawing.Point(10, 50);
            this.btn远程开门模拟卡号.Name = "btn远程开门模拟卡号";
            this.btn远程开门模拟卡号.Size = new System.Drawing.Size(190, 23);
            this.btn远程开门模拟卡号.TabIndex = 17;
            this.btn远程开门模拟卡号.Text = "远程开门(模拟卡号)";
            this.btn远程开门模拟卡号.UseVisualStyleBackColor = true;
            this.btn远程开门模拟卡号.Click += new System.EventHandler(this.btn远程开门模拟卡号_Click);
            // 
            // btn查询控制器状态
            // 
            this.btn查询控制器状态.Location = new System.Drawing.Point(10, 80);
            this.btn查询控制器状态.Name = "btn查询控制器状态";
            this.btn查询控制器状态.Size = new System.Drawing.Size(110, 23);
            this.btn查询控制器状态.TabIndex = 18;
            this.btn查询控制器状态.Text = "查询控制器状态";
            this.btn查询控制器状态.UseVisualStyleBackColor = true;
            this.btn查询控制器状态.Click += new System.EventHandler(this.btn查询控制器状态_Click);
            // 
            // txt控制器时间
            // 
            this.txt控制器时间.Location = new System.Drawing.Point(130, 80);
            this.txt控制器时间.Name = "txt控制器时间";
            this.txt控制器时间.Size = new System.Drawing.Size(130, 21);
            this.txt控制器时间.TabIndex = 19;
            // 
            // txt门磁状态
            // 
            this.txt门磁状态.Location = new System.Drawing.Point(266, 80);
            this.txt门磁状态.Name = "txt门磁状态";
            this.txt门磁状态.Size = new System.Drawing.Size(130, 21);
            this.txt门磁状态.TabIndex = 20;
            // 
            // btn提取记录
            // 
            this.btn提取记录.Location = new System.Drawing.Point(10, 115);
            this.btn提取记录.Name = "btn提取记录";
            this.btn提取记录.Size = new System.Drawing.Size(110, 23);
            this.btn提取记录.TabIndex = 21;
            this.btn提取记录.Text = "提取记录";
            this.btn提取记录.UseVisualStyleBackColor = true;
            this.btn提取记录.Click += new System.EventHandler(this.btn提取记录_Click);
            // 
            // btn恢复已提取记录
            // 
            this.btn恢复已提取记录.Location = new System.Drawing.Point(130, 115);
            this.btn恢复已提取记录.Name = "btn恢复已提取记录";
            this.btn恢复已提取记录.Size = new System.Drawing.Size(130, 23);
            this.btn恢复已提取记录.TabIndex = 22;
            this.btn恢复已提取记录.Text = "恢复已提取记录";
            this.btn恢复已提取记录.UseVisualStyleBackColor = true;
            this.btn恢复已提取记录.Click += new System.EventHandler(this.btn恢复已提取记录_Click);
            // 
            // btn设置日期时间
            // 
            this.btn设置日期时间.Location = new System.Drawing.Point(270, 115);
            this.btn设置日期时间.Name = "btn设置日期时间";
            this.btn设置日期时间.Size = new System.Drawing.Size(126, 23);
            this.btn设置日期时间.TabIndex = 23;
            this.btn设置日期时间.Text = "设置日期时间";
            this.btn设置日期时间.UseVisualStyleBackColor = true;
            this.btn设置日期时间.Click += new System.EventHandler(this.btn设置日期时间_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn恢复在线);
            this.groupBox2.Controls.Add(this.btn设置常闭);
            this.groupBox2.Controls.Add(this.btn设置常开);
            this.groupBox2.Controls.Add(this.btn读取门控制参数);
            this.groupBox2.Controls.Add(this.btn设置门控制参数);
            this.groupBox2.Controls.Add(this.numericUpDownDoorDelay);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.radioButtonDoorClosed);
            this.groupBox2.Controls.Add(this.radioButtonDoorOpen);
            this.groupBox2.Controls.Add(this.radioButtonDoorControlled);
            this.groupBox2.Controls.Add(this.txtDoorNO2);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(12, 198);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 112);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "门控制参数";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "门号";
            // 
            // txtDoorNO2
            // 
            this.txtDoorNO2.Location = new System.Drawing.Point(44, 20);
            this.txtDoorNO2.Name = "txtDoorNO2";
            this.txtDoorNO2.Size = new System.Drawing.Size(30, 21);
            this.txtDoorNO2.TabIndex = 26;
            this.txtDoorNO2.Text = "1";
            // 
            // radioButtonDoorControlled
            // 
            this.radioButtonDoorControlled.AutoSize = true;
            this.radioButtonDoorControlled.Checked = true;
            this.radioButtonDoorControlled.Location = new System.Drawing.Point(90, 22);
            this.radioButtonDoorControlled.Name = "radioButtonDoorControlled";
            this.radioButtonDoorControlled.Size = new System.Drawing.Size(50, 16);
            this.radioButtonDoorControlled.TabIndex = 27;
            this.radioButtonDoorControlled.TabStop = true;
            this.radioButtonDoorControlled.Text = "在线";
            this.radioButtonDoorControlled.UseVisualStyleBackColor = true;
            // 
            // radioButtonDoorOpen
            // 
            this.radioButtonDoorOpen.AutoSize = true;
            this.radioButtonDoorOpen.Location = new System.Drawing.Point(146, 22);
            this.radioButtonDoorOpen.Name = "radioButtonDoorOpen";
            this.radioButtonDoorOpen.Size = new System.Drawing.Size(50, 16);
            this.radioButtonDoorOpen.TabIndex = 28;
            this.radioButtonDoorOpen.Text = "常开";
            this.radioButtonDoorOpen.UseVisualStyleBackColor = true;
            // 
            // radioButtonDoorClosed
            // 
            this.radioButtonDoorClosed.AutoSize = true;
            this.radioButtonDoorClosed.Location = new System.Drawing.Point(202, 22);
            this.radioButtonDoorClosed.Name = "radioButtonDoorClosed";
            this.radioButtonDoorClosed.Size = new System.Drawing.Size(50, 16);
            this.radioButtonDoorClosed.TabIndex = 29;
            this.radioButtonDoorClosed.Text = "常闭";
            this.radioButtonDoorClosed.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(262, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "开门延时(秒)";
            // 
            // numericUpDownDoorDelay
            // 
            this.numericUpDownDoorDelay.Location = new System.Drawing.Point(344, 20);
            this.numericUpDownDoorDelay.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownDoorDelay.Name = "numericUpDownDoorDelay";
            this.numericUpDownDoorDelay.Size = new System.Drawing.Size(52, 21);
            this.numericUpDownDoorDelay.TabIndex = 31;
            this.numericUpDownDoorDelay.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // btn设置门控制参数
            // 
            this.btn设置门控制参数.Location = new System.Drawing.Point(10, 50);
            this.btn设置门控制参数.Name = "btn设置门控制参数";
            this.btn设置门控制参数.Size = new System.Drawing.Size(190, 23);
            this.btn设置门控制参数.TabIndex = 32;
            this.btn设置门控制参数.Text = "设置门控制参数";
            this.btn设置门控制参数.UseVisualStyleBackColor = true;
            this.btn设置门控制参数.Click += new System.EventHandler(this.btn设置门控制参数_Click);
            // 
            // btn读取门控制参数
            // 
            this.btn读取门控制参数.Location = new System.Drawing.Point(206, 50);
            this.btn读取门控制参数.Name = "btn读取门控制参数";
            this.btn读取门控制参数.Size = new System.Drawing.Size(190, 23);
            this.btn读取门控制参数.TabIndex = 33;
            this.btn读取门控制参数.Text = "读取门控制参数";
            this.btn读取门控制参数.UseVisualStyleBackColor = true;
            this.btn读取门控制参数.Click += new System.EventHandler(this.btn读取门控制参数_Click);
            // 
            // btn设置常开
            // 
            this.btn设置常开.Location = new System.Drawing.Point(10, 80);
            this.btn设置常开.Name = "btn设置常开";
            this.btn设置常开.Size = new System.Drawing.Size(120, 23);
            this.btn设置常开.TabIndex = 34;
            this.btn设置常开.Text = "设置常开";
            this.btn设置常开.UseVisualStyleBackColor = true;
            this.btn设置常开.Click += new System.EventHandler(this.btn设置常开_Click);
            // 
            // btn设置常闭
            // 
            this.btn设置常闭.Location = new System.Drawing.Point(140, 80);
            this.btn设置常闭.Name = "btn设置常闭";
            this.btn设置常闭.Size = new System.Drawing.Size(120, 23);
            this.btn设置常闭.TabIndex = 35;
            this.btn设置常闭.Text = "设置常闭";
            this.btn设置常闭.UseVisualStyleBackColor = true;
            this.btn设置常闭.Click += new System.EventHandler(this.btn设置常闭_Click);
            // 
            // btn恢复在线
            // 
            this.btn恢复在线.Location = new System.Drawing.Point(270, 80);
            this.btn恢复在线.Name = "btn恢复在线";
            this.btn恢复在线.Size = new System.Drawing.Size(126, 23);
            this.btn恢复在线.TabIndex = 36;
            this.btn恢复在线.Text = "恢复在线";
            this.btn恢复在线.UseVisualStyleBackColor = true;
            this.btn恢复在线.Click += new System.EventHandler(this.btn恢复在线_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pictureBoxQr);
            this.groupBox3.Controls.Add(this.btn二维码透传_禁用);
            this.groupBox3.Controls.Add(this.btn二维码透传_启用);
            this.groupBox3.Controls.Add(this.txtQRData);
            this.groupBox3.Controls.Add(this.btnCreateQRData生成二维码);
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.textBox2);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(12, 316);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 190);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "二维码";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 38;
            this.label9.Text = "卡号";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(44, 20);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(110, 21);
            this.textBox2.TabIndex = 39;
            this.textBox2.Text = "123456";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(166, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 40;
            this.label10.Text = "有效分钟";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(220, 20);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(50, 21);
            this.textBox3.TabIndex = 41;
            this.textBox3.Text = "30";
            // 
            // btnCreateQRData生成二维码
            // 
            this.btnCreateQRData生成二维码.Location = new System.Drawing.Point(10, 50);
            this.btnCreateQRData生成二维码.Name = "btnCreateQRData生成二维码";
            this.btnCreateQRData生成二维码.Size = new System.Drawing.Size(144, 23);
            this.btnCreateQRData生成二维码.TabIndex = 42;
            this.btnCreateQRData生成二维码.Text = "生成二维码";
            this.btnCreateQRData生成二维码.UseVisualStyleBackColor = true;
            this.btnCreateQRData生成二维码.Click += new System.EventHandler(this.btnCreateQRData生成二维码_Click);
            // 
            // txtQRData
            // 
            this.txtQRData.Location = new System.Drawing.Point(10, 80);
            this.txtQRData.Name = "txtQRData";
            this.txtQRData.Size = new System.Drawing.Size(260, 21);
            this.txtQRData.TabIndex = 43;
            // 
            // btn二维码透传_启用
            // 
            this.btn二维码透传_启用.Location = new System.Drawing.Point(10, 112);
            this.btn二维码透传_启用.Name = "btn二维码透传_启用";
            this.btn二维码透传_启用.Size = new System.Drawing.Size(144, 23);
            this.btn二维码透传_启用.TabIndex = 44;
            this.btn二维码透传_启用.Text = "二维码透传 启用";
            this.btn二维码透传_启用.UseVisualStyleBackColor = true;
            this.btn二维码透传_启用.Click += new System.EventHandler(this.btn二维码透传_启用_Click);
            // 
            // btn二维码透传_禁用
            // 
            this.btn二维码透传_禁用.Location = new System.Drawing.Point(10, 142);
            this.btn二维码透传_禁用.Name = "btn二维码透传_禁用";
            this.btn二维码透传_禁用.Size = new System.Drawing.Size(144, 23);
            this.btn二维码透传_禁用.TabIndex = 45;
            this.btn二维码透传_禁用.Text = "二维码透传 禁用";
            this.btn二维码透传_禁用.UseVisualStyleBackColor = true;
            this.btn二维码透传_禁用.Click += new System.EventHandler(this.btn二维码透传_禁用_Click);
            // 
            // pictureBoxQr
            // 
            this.pictureBoxQr.Location = new System.Drawing.Point(280, 20);
            this.pictureBoxQr.Name = "pictureBoxQr";
            this.pictureBoxQr.Size = new System.Drawing.Size(120, 120);
            this.pictureBoxQr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxQr.TabIndex = 46;
            this.pictureBoxQr.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btn输入6位临时密码作卡号_禁用);
            this.groupBox4.Controls.Add(this.btn输入6位临时密码作卡号_启用);
            this.groupBox4.Controls.Add(this.btn6位临时密码授权);
            this.groupBox4.Controls.Add(this.chk只许一次有效);
            this.groupBox4.Controls.Add(this.chk仅限当天);
            this.groupBox4.Controls.Add(this.txt6位临时密码);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Location = new System.Drawing.Point(12, 512);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(410, 112);
            this.groupBox4.TabIndex = 47;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "6位临时密码";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 48;
            this.label11.Text = "临时密码";
            // 
            // txt6位临时密码
            // 
            this.txt6位临时密码.Location = new System.Drawing.Point(64, 20);
            this.txt6位临时密码.Name = "txt6位临时密码";
            this.txt6位临时密码.Size = new System.Drawing.Size(90, 21);
            this.txt6位临时密码.TabIndex = 49;
            this.txt6位临时密码.Text = "123456";
            // 
            // chk仅限当天
            // 
            this.chk仅限当天.AutoSize = true;
            this.chk仅限当天.Location = new System.Drawing.Point(170, 22);
            this.chk仅限当天.Name = "chk仅限当天";
            this.chk仅限当天.Size = new System.Drawing.Size(72, 16);
            this.chk仅限当天.TabIndex = 50;
            this.chk仅限当天.Text = "仅限当天";
            this.chk仅限当天.UseVisualStyleBackColor = true;
            // 
            // chk只许一次有效
            // 
            this.chk只许一次有效.AutoSize = true;
            this.chk只许一次有效.Location = new System.Drawing.Point(260, 22);
            this.chk只许一次有效.Name = "chk只许一次有效";
            this.chk只许一次有效.Size = new System.Drawing.Size(96, 16);
            this.chk只许一次有效.TabIndex = 51;
            this.chk只许一次有效.Text = "只许一次有效";
            this.chk只许一次有效.UseVisualStyleBackColor = true;
            // 
            // btn6位临时密码授权
            // 
            this.btn6位临时密码授权.Location = new System.Drawing.Point(10, 48);
            this.btn6位临时密码授权.Name = "btn6位临时密码授权";
            this.btn6位临时密码授权.Size = new System.Drawing.Size(190, 23);
            this.btn6位临时密码授权.TabIndex = 52;
            this.btn6位临时密码授权.Text = "6位临时密码授权";
            this.btn6位临时密码授权.UseVisualStyleBackColor = true;
            this.btn6位临时密码授权.Click += new System.EventHandler(this.btn6位临时密码授权_Click);
            // 
            // btn输入6位临时密码作卡号_启用
            // 
            this.btn输入6位临时密码作卡号_启用.Location = new System.Drawing.Point(10, 78);
            this.btn输入6位临时密码作卡号_启用.Name = "btn输入6位临时密码作卡号_启用";
            this.btn输入6位临时密码作卡号_启用.Size = new System.Drawing.Size(190, 23);
            this.btn输入6位临时密码作卡号_启用.TabIndex = 53;
            this.btn输入6位临时密码作卡号_启用.Text = "输入6位临时密码作卡号 启用";
            this.btn输入6位临时密码作卡号_启用.UseVisualStyleBackColor = true;
            this.btn输入6位临时密码作卡号_启用.Click += new System.EventHandler(this.btn输入6位临时密码作卡号_启用_Click);
            // 
            // btn输入6位临时密码作卡号_禁用
            // 
            this.btn输入6位临时密码作卡号_禁用.Location = new System.Drawing.Point(206, 78);
            this.btn输入6位临时密码作卡号_禁用.Name = "btn输入6位临时密码作卡号_禁用";
            this.btn输入6位临时密码作卡号_禁用.Size = new System.Drawing.Size(190, 23);
            this.btn输入6位临时密码作卡号_禁用.TabIndex = 54;
            this.btn输入6位临时密码作卡号_禁用.Text = "输入6位临时密码作卡号 禁用";
            this.btn输入6位临时密码作卡号_禁用.UseVisualStyleBackColor = true;
            this.btn输入6位临时密码作卡号_禁用.Click += new System.EventHandler(this.btn输入6位临时密码作卡号_禁用_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btn提取权限);
            this.groupBox5.Controls.Add(this.btn上传全部权限);
            this.groupBox5.Controls.Add(this.btn权限查询);
            this.groupBox5.Controls.Add(this.btn权限总数读取);
            this.groupBox5.Controls.Add(this.btn权限清空);
            this.groupBox5.Controls.Add(this.btn权限删除);
            this.groupBox5.Controls.Add(this.btn权限添加或修改);
            this.groupBox5.Controls.Add(this.txt总共的卡号数n);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.txtUserPassword);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.txt4号门控制时段);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.txt3号门控制时段);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.txt2号门控制时段);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.txt1号门控制时段);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.dateEndHMS1);
            this.groupBox5.Controls.Add(this.dtpDeactivate);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.dateBeginHMS1);
            this.groupBox5.Controls.Add(this.dtpActivate);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.txtCurrentCardNO);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.txtCardNO);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Location = new System.Drawing.Point(430, 42);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(440, 218);
            this.groupBox5.TabIndex = 55;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "权限";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 56;
            this.label12.Text = "卡号";
            // 
            // txtCardNO
            // 
            this.txtCardNO.Location = new System.Drawing.Point(70, 20);
            this.txtCardNO.Name = "txtCardNO";
            this.txtCardNO.Size = new System.Drawing.Size(110, 21);
            this.txtCardNO.TabIndex = 57;
            this.txtCardNO.Text = "123456";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(196, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 58;
            this.label13.Text = "当前卡号";
            // 
            // txtCurrentCardNO
            // 
            this.txtCurrentCardNO.Location = new System.Drawing.Point(256, 20);
            this.txtCurrentCardNO.Name = "txtCurrentCardNO";
            this.txtCurrentCardNO.Size = new System.Drawing.Size(110, 21);
            this.txtCurrentCardNO.TabIndex = 59;
            this.txtCurrentCardNO.Text = "123456";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 60;
            this.label14.Text = "起始日期";
            // 
            // dtpActivate
            // 
            this.dtpActivate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpActivate.Location = new System.Drawing.Point(70, 48);
            this.dtpActivate.Name = "dtpActivate";
            this.dtpActivate.Size = new System.Drawing.Size(110, 21);
            this.dtpActivate.TabIndex = 61;
            this.dtpActivate.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dateBeginHMS1
            // 
            this.dateBeginHMS1.CustomFormat = "HH:mm:ss";
            this.dateBeginHMS1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateBeginHMS1.Location = new System.Drawing.Point(186, 48);
            this.dateBeginHMS1.Name = "dateBeginHMS1";
            this.dateBeginHMS1.ShowUpDown = true;
            this.dateBeginHMS1.Size = new System.Drawing.Size(80, 21);
            this.dateBeginHMS1.TabIndex = 62;
            this.dateBeginHMS1.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 80);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 63;
            this.label15.Text = "截止日期";
            // 
            // dtpDeactivate
            // 
            this.dtpDeactivate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDeactivate.Location = new System.Drawing.Point(70, 76);
            this.dtpDeactivate.Name = "dtpDeactivate";
            this.dtpDeactivate.Size = new System.Drawing.Size(110, 21);
            this.dtpDeactivate.TabIndex = 64;
            this.dtpDeactivate.Value = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            // 
            // dateEndHMS1
            // 
            this.dateEndHMS1.CustomFormat = "HH:mm:ss";
            this.dateEndHMS1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateEndHMS1.Location = new System.Drawing.Point(186, 76);
            this.dateEndHMS1.Name = "dateEndHMS1";
            this.dateEndHMS1.ShowUpDown = true;
            this.dateEndHMS1.Size = new System.Drawing.Size(80, 21);
            this.dateEndHMS1.TabIndex = 65;
            this.dateEndHMS1.Value = new System.DateTime(2024, 1, 1, 23, 59, 59, 0);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 108);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 12);
            this.label16.TabIndex = 66;
            this.label16.Text = "1号门时段";
            // 
            // txt1号门控制时段
            // 
            this.txt1号门控制时段.Location = new System.Drawing.Point(72, 104);
            this.txt1号门控制时段.Name = "txt1号门控制时段";
            this.txt1号门控制时段.Size = new System.Drawing.Size(30, 21);
            this.txt1号门控制时段.TabIndex = 67;
            this.txt1号门控制时段.Text = "1";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(115, 108);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 68;
            this.label17.Text = "2号门时段";
            // 
            // txt2号门控制时段
            // 
            this.txt2号门控制时段.Location = new System.Drawing.Point(177, 104);
            this.txt2号门控制时段.Name = "txt2号门控制时段";
            this.txt2号门控制时段.Size = new System.Drawing.Size(30, 21);
            this.txt2号门控制时段.TabIndex = 69;
            this.txt2号门控制时段.Text = "1";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(220, 108);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 12);
            this.label18.TabIndex = 70;
            this.label18.Text = "3号门时段";
            // 
            // txt3号门控制时段
            // 
            this.txt3号门控制时段.Location = new System.Drawing.Point(282, 104);
            this.txt3号门控制时段.Name = "txt3号门控制时段";
            this.txt3号门控制时段.Size = new System.Drawing.Size(30, 21);
            this.txt3号门控制时段.TabIndex = 71;
            this.txt3号门控制时段.Text = "1";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(325, 108);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 12);
            this.label19.TabIndex = 72;
            this.label19.Text = "4号门时段";
            // 
            // txt4号门控制时段
            // 
            this.txt4号门控制时段.Location = new System.Drawing.Point(387, 104);
            this.txt4号门控制时段.Name = "txt4号门控制时段";
            this.txt4号门控制时段.Size = new System.Drawing.Size(30, 21);
            this.txt4号门控制时段.TabIndex = 73;
            this.txt4号门控制时段.Text = "1";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 136);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 74;
            this.label20.Text = "用户密码";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.Location = new System.Drawing.Point(70, 132);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.Size = new System.Drawing.Size(110, 21);
            this.txtUserPassword.TabIndex = 75;
            this.txtUserPassword.Text = "0";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(196, 136);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 76;
            this.label21.Text = "卡号数";
            // 
            // txt总共的卡号数n
            // 
            this.txt总共的卡号数n.Location = new System.Drawing.Point(256, 132);
            this.txt总共的卡号数n.Name = "txt总共的卡号数n";
            this.txt总共的卡号数n.Size = new System.Drawing.Size(60, 21);
            this.txt总共的卡号数n.TabIndex = 77;
            this.txt总共的卡号数n.Text = "10";
            // 
            // btn权限添加或修改
            // 
            this.btn权限添加或修改.Location = new System.Drawing.Point(10, 160);
            this.btn权限添加或修改.Name = "btn权限添加或修改";
            this.btn权限添加或修改.Size = new System.Drawing.Size(100, 23);
            this.btn权限添加或修改.TabIndex = 78;
            this.btn权限添加或修改.Text = "权限添加或修改";
            this.btn权限添加或修改.UseVisualStyleBackColor = true;
            this.btn权限添加或修改.Click += new System.EventHandler(this.btn权限添加或修改_Click);
            // 
            // btn权限删除
            // 
            this.btn权限删除.Location = new System.Drawing.Point(116, 160);
            this.btn权限删除.Name = "btn权限删除";
            this.btn权限删除.Size = new System.Drawing.Size(70, 23);
            this.btn权限删除.TabIndex = 79;
            this.btn权限删除.Text = "权限删除";
            this.btn权限删除.UseVisualStyleBackColor = true;
            this.btn权限删除.Click += new System.EventHandler(this.btn权限删除_Click);
            // 
            // btn权限清空
            // 
            this.btn权限清空.Location = new System.Drawing.Point(192, 160);
            this.btn权限清空.Name = "btn权限清空";
            this.btn权限清空.Size = new System.Drawing.Size(70, 23);
            this.btn权限清空.TabIndex = 80;
            this.btn权限清空.Text = "权限清空";
            this.btn权限清空.UseVisualStyleBackColor = true;
            this.btn权限清空.Click += new System.EventHandler(this.btn权限清空_Click);
            // 
            // btn权限总数读取
            // 
            this.btn权限总数读取.Location = new System.Drawing.Point(268, 160);
            this.btn权限总数读取.Name = "btn权限总数读取";
            this.btn权限总数读取.Size = new System.Drawing.Size(80, 23);
            this.btn权限总数读取.TabIndex = 81;
            this.btn权限总数读取.Text = "权限总数读取";
            this.btn权限总数读取.UseVisualStyleBackColor = true;
            this.btn权限总数读取.Click += new System.EventHandler(this.btn权限总数读取_Click);
            // 
            // btn权限查询
            // 
            this.btn权限查询.Location = new System.Drawing.Point(354, 160);
            this.btn权限查询.Name = "btn权限查询";
            this.btn权限查询.Size = new System.Drawing.Size(76, 23);
            this.btn权限查询.TabIndex = 82;
            this.btn权限查询.Text = "权限查询";
            this.btn权限查询.UseVisualStyleBackColor = true;
            this.btn权限查询.Click += new System.EventHandler(this.btn权限查询_Click);
            // 
            // btn上传全部权限
            // 
            this.btn上传全部权限.Location = new System.Drawing.Point(10, 188);
            this.btn上传全部权限.Name = "btn上传全部权限";
            this.btn上传全部权限.Size = new System.Drawing.Size(100, 23);
            this.btn上传全部权限.TabIndex = 83;
            this.btn上传全部权限.Text = "上传全部权限";
            this.btn上传全部权限.UseVisualStyleBackColor = true;
            this.btn上传全部权限.Click += new System.EventHandler(this.btn上传全部权限_Click);
            // 
            // btn提取权限
            // 
            this.btn提取权限.Location = new System.Drawing.Point(116, 188);
            this.btn提取权限.Name = "btn提取权限";
            this.btn提取权限.Size = new System.Drawing.Size(70, 23);
            this.btn提取权限.TabIndex = 84;
            this.btn提取权限.Text = "提取权限";
            this.btn提取权限.UseVisualStyleBackColor = true;
            this.btn提取权限.Click += new System.EventHandler(this.btn提取权限_Click);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "卡号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "起始日期时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "截止日期时间";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "1号门控制时段";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "2号门控制时段";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "3号门控制时段";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "4号门控制时段";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // dgvPrivileges
            // 
            this.dgvPrivileges.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.dgvPrivileges.AllowUserToAddRows = false;
            this.dgvPrivileges.AllowUserToDeleteRows = false;
            this.dgvPrivileges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrivileges.Location = new System.Drawing.Point(430, 266);
            this.dgvPrivileges.Name = "dgvPrivileges";
            this.dgvPrivileges.ReadOnly = true;
            this.dgvPrivileges.RowTemplate.Height = 23;
            this.dgvPrivileges.Size = new System.Drawing.Size(440, 170);
            this.dgvPrivileges.TabIndex = 85;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btn提取时段);
            this.groupBox6.Controls.Add(this.btn时段清空);
            this.groupBox6.Controls.Add(this.btn上传全部有用时段);
            this.groupBox6.Controls.Add(this.txtControlSegIDLinked);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.dtptimezoneEnd3);
            this.groupBox6.Controls.Add(this.dtptimezoneStart3);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.dtptimezoneEnd2);
            this.groupBox6.Controls.Add(this.dtptimezoneStart2);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.dtptimezoneEnd1);
            this.groupBox6.Controls.Add(this.dtptimezoneStart1);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.chkWeek7);
            this.groupBox6.Controls.Add(this.chkWeek6);
            this.groupBox6.Controls.Add(this.chkWeek5);
            this.groupBox6.Controls.Add(this.chkWeek4);
            this.groupBox6.Controls.Add(this.chkWeek3);
            this.groupBox6.Controls.Add(this.chkWeek2);
            this.groupBox6.Controls.Add(this.chkWeek1);
            this.groupBox6.Controls.Add(this.dtpEnd);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.dtpBegin);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Location = new System.Drawing.Point(430, 442);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(440, 182);
            this.groupBox6.TabIndex = 86;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "时段";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 87;
            this.label22.Text = "起始日期";
            // 
            // dtpBegin
            // 
            this.dtpBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBegin.Location = new System.Drawing.Point(70, 20);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new System.Drawing.Size(110, 21);
            this.dtpBegin.TabIndex = 88;
            this.dtpBegin.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(196, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 89;
            this.label23.Text = "截止日期";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(256, 20);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(110, 21);
            this.dtpEnd.TabIndex = 90;
            this.dtpEnd.Value = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            // 
            // chkWeek1
            // 
            this.chkWeek1.AutoSize = true;
            this.chkWeek1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek1.Checked = true;
            this.chkWeek1.Location = new System.Drawing.Point(10, 50);
            this.chkWeek1.Name = "chkWeek1";
            this.chkWeek1.Size = new System.Drawing.Size(50, 16);
            this.chkWeek1.TabIndex = 91;
            this.chkWeek1.Text = "星期一";
            this.chkWeek1.UseVisualStyleBackColor = true;
            // 
            // chkWeek2
            // 
            this.chkWeek2.AutoSize = true;
            this.chkWeek2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek2.Checked = true;
            this.chkWeek2.Location = new System.Drawing.Point(68, 50);
            this.chkWeek2.Name = "chkWeek2";
            this.chkWeek2.Size = new System.Drawing.Size(50, 16);
            this.chkWeek2.TabIndex = 92;
            this.chkWeek2.Text = "星期二";
            this.chkWeek2.UseVisualStyleBackColor = true;
            // 
            // chkWeek3
            // 
            this.chkWeek3.AutoSize = true;
            this.chkWeek3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek3.Checked = true;
            this.chkWeek3.Location = new System.Drawing.Point(126, 50);
            this.chkWeek3.Name = "chkWeek3";
            this.chkWeek3.Size = new System.Drawing.Size(50, 16);
            this.chkWeek3.TabIndex = 93;
            this.chkWeek3.Text = "星期三";
            this.chkWeek3.UseVisualStyleBackColor = true;
            // 
            // chkWeek4
            // 
            this.chkWeek4.AutoSize = true;
            this.chkWeek4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek4.Checked = true;
            this.chkWeek4.Location = new System.Drawing.Point(184, 50);
            this.chkWeek4.Name = "chkWeek4";
            this.chkWeek4.Size = new System.Drawing.Size(50, 16);
            this.chkWeek4.TabIndex = 94;
            this.chkWeek4.Text = "星期四";
            this.chkWeek4.UseVisualStyleBackColor = true;
            // 
            // chkWeek5
            // 
            this.chkWeek5.AutoSize = true;
            this.chkWeek5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek5.Checked = true;
            this.chkWeek5.Location = new System.Drawing.Point(242, 50);
            this.chkWeek5.Name = "chkWeek5";
            this.chkWeek5.Size = new System.Drawing.Size(50, 16);
            this.chkWeek5.TabIndex = 95;
            this.chkWeek5.Text = "星期五";
            this.chkWeek5.UseVisualStyleBackColor = true;
            // 
            // chkWeek6
            // 
            this.chkWeek6.AutoSize = true;
            this.chkWeek6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek6.Checked = true;
            this.chkWeek6.Location = new System.Drawing.Point(300, 50);
            this.chkWeek6.Name = "chkWeek6";
            this.chkWeek6.Size = new System.Drawing.Size(50, 16);
            this.chkWeek6.TabIndex = 96;
            this.chkWeek6.Text = "星期六";
            this.chkWeek6.UseVisualStyleBackColor = true;
            // 
            // chkWeek7
            // 
            this.chkWeek7.AutoSize = true;
            this.chkWeek7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeek7.Checked = true;
            this.chkWeek7.Location = new System.Drawing.Point(358, 50);
            this.chkWeek7.Name = "chkWeek7";
            this.chkWeek7.Size = new System.Drawing.Size(50, 16);
            this.chkWeek7.TabIndex = 97;
            this.chkWeek7.Text = "星期日";
            this.chkWeek7.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 78);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 98;
            this.label24.Text = "时区一";
            // 
            // dtptimezoneStart1
            // 
            this.dtptimezoneStart1.CustomFormat = "HH:mm";
            this.dtptimezoneStart1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtptimezoneStart1.Location = new System.Drawing.Point(46, 74);
            this.dtptimezoneStart1.Name = "dtptimezoneStart1";
            this.dtptimezoneStart1.ShowUpDown = true;
            this.dtptimezoneStart1.Size = new System.Drawing.Size(50, 21);
            this.dtptimezoneStart1.TabIndex = 99;
            this.dtptimezoneStart1.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dtptimezoneEnd1
            // 
            this.dtptimezoneEnd1.CustomFormat = "HH:mm";
            this.dtptimezoneEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtptimezoneEnd1.Location = new System.Drawing.Point(98, 74);
            this.dtptimezoneEnd1.Name = "dtptimezoneEnd1";
            this.dtptimezoneEnd1.ShowUpDown = true;
            this.dtptimezoneEnd1.Size = new System.Drawing.Size(50, 21);
            this.dtptimezoneEnd1.TabIndex = 100;
            this.dtptimezoneEnd1.Value = new System.DateTime(2024, 1, 1, 23, 59, 0, 0);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(152, 78);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 12);
            this.label25.TabIndex = 101;
            this.label25.Text = "时区二";
            // 
            // dtptimezoneStart2
            // 
            this.dtptimezoneStart2.CustomFormat = "HH:mm";
            this.dtptimezoneStart2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtptimezoneStart2.Location = new System.Drawing.Point(188, 74);
            this.dtptimezoneStart2.Name = "dtptimezoneStart2";
            this.dtptimezoneStart2.ShowUpDown = true;
            this.dtptimezoneStart2.Size = new System.Drawing.Size(50, 21);
            this.dtptimezoneStart2.TabIndex = 102;
            this.dtptimezoneStart2.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dtptimezoneEnd2
            // 
            this.dtptimezoneEnd2.CustomFormat = "HH:mm";
            this.dtptimezoneEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtptimezoneEnd2.Location = new System.Drawing.Point(240, 74);
            this.dtptimezoneEnd2.Name = "dtptimezoneEnd2";
            this.dtptimezoneEnd2.ShowUpDown = true;
            this.dtptimezoneEnd2.Size = new System.Drawing.Size(50, 21);
            this.dtptimezoneEnd2.TabIndex = 103;
            this.dtptimezoneEnd2.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(294, 78);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 104;
            this.label26.Text = "时区三";
            // 
            // dtptimezoneStart3
            // 
            this.dtptimezoneStart3.CustomFormat = "HH:mm";
            this.dtptimezoneStart3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtptimezoneStart3.Location = new System.Drawing.Point(330, 74);
            this.dtptimezoneStart3.Name = "dtptimezoneStart3";
            this.dtptimezoneStart3.ShowUpDown = true;
            this.dtptimezoneStart3.Size = new System.Drawing.Size(50, 21);
            this.dtptimezoneStart3.TabIndex = 105;
            this.dtptimezoneStart3.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dtptimezoneEnd3
            // 
            this.dtptimezoneEnd3.CustomFormat = "HH:mm";
            this.dtptimezoneEnd3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtptimezoneEnd3.Location = new System.Drawing.Point(382, 74);
            this.dtptimezoneEnd3.Name = "dtptimezoneEnd3";
            this.dtptimezoneEnd3.ShowUpDown = true;
            this.dtptimezoneEnd3.Size = new System.Drawing.Size(50, 21);
            this.dtptimezoneEnd3.TabIndex = 106;
            this.dtptimezoneEnd3.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 106);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(89, 12);
            this.label27.TabIndex = 107;
            this.label27.Text = "下一个链接时段";
            // 
            // txtControlSegIDLinked
            // 
            this.txtControlSegIDLinked.Location = new System.Drawing.Point(106, 102);
            this.txtControlSegIDLinked.Name = "txtControlSegIDLinked";
            this.txtControlSegIDLinked.Size = new System.Drawing.Size(50, 21);
            this.txtControlSegIDLinked.TabIndex = 108;
            this.txtControlSegIDLinked.Text = "0";
            // 
            // btn上传全部有用时段
            // 
            this.btn上传全部有用时段.Location = new System.Drawing.Point(10, 130);
            this.btn上传全部有用时段.Name = "btn上传全部有用时段";
            this.btn上传全部有用时段.Size = new System.Drawing.Size(130, 23);
            this.btn上传全部有用时段.TabIndex = 109;
            this.btn上传全部有用时段.Text = "上传全部有用时段";
            this.btn上传全部有用时段.UseVisualStyleBackColor = true;
            this.btn上传全部有用时段.Click += new System.EventHandler(this.btn上传全部有用时段_Click);
            // 
            // btn时段清空
            // 
            this.btn时段清空.Location = new System.Drawing.Point(146, 130);
            this.btn时段清空.Name = "btn时段清空";
            this.btn时段清空.Size = new System.Drawing.Size(90, 23);
            this.btn时段清空.TabIndex = 110;
            this.btn时段清空.Text = "时段清空";
            this.btn时段清空.UseVisualStyleBackColor = true;
            this.btn时段清空.Click += new System.EventHandler(this.btn时段清空_Click);
            // 
            // btn提取时段
            // 
            this.btn提取时段.Location = new System.Drawing.Point(242, 130);
            this.btn提取时段.Name = "btn提取时段";
            this.btn提取时段.Size = new System.Drawing.Size(90, 23);
            this.btn提取时段.TabIndex = 111;
            this.btn提取时段.Text = "提取时段";
            this.btn提取时段.UseVisualStyleBackColor = true;
            this.btn提取时段.Click += new System.EventHandler(this.btn提取时段_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btn查询记录);
            this.groupBox7.Controls.Add(this.dtpQueryRecordEndTime);
            this.groupBox7.Controls.Add(this.dtpQueryRecordEndDate);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.Controls.Add(this.dtpQueryRecordStartTime);
            this.groupBox7.Controls.Add(this.dtpQueryRecordStartDate);
            this.groupBox7.Controls.Add(this.label28);
            this.groupBox7.Location = new System.Drawing.Point(878, 42);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(390, 80);
            this.groupBox7.TabIndex = 112;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "记录查询";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 24);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 12);
            this.label28.TabIndex = 113;
            this.label28.Text = "起始";
            // 
            // dtpQueryRecordStartDate
            // 
            this.dtpQueryRecordStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQueryRecordStartDate.Location = new System.Drawing.Point(44, 20);
            this.dtpQueryRecordStartDate.Name = "dtpQueryRecordStartDate";
            this.dtpQueryRecordStartDate.Size = new System.Drawing.Size(110, 21);
            this.dtpQueryRecordStartDate.TabIndex = 114;
            this.dtpQueryRecordStartDate.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dtpQueryRecordStartTime
            // 
            this.dtpQueryRecordStartTime.CustomFormat = "HH:mm:ss";
            this.dtpQueryRecordStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpQueryRecordStartTime.Location = new System.Drawing.Point(160, 20);
            this.dtpQueryRecordStartTime.Name = "dtpQueryRecordStartTime";
            this.dtpQueryRecordStartTime.ShowUpDown = true;
            this.dtpQueryRecordStartTime.Size = new System.Drawing.Size(80, 21);
            this.dtpQueryRecordStartTime.TabIndex = 115;
            this.dtpQueryRecordStartTime.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 52);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(29, 12);
            this.label29.TabIndex = 116;
            this.label29.Text = "截止";
            // 
            // dtpQueryRecordEndDate
            // 
            this.dtpQueryRecordEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQueryRecordEndDate.Location = new System.Drawing.Point(44, 48);
            this.dtpQueryRecordEndDate.Name = "dtpQueryRecordEndDate";
            this.dtpQueryRecordEndDate.Size = new System.Drawing.Size(110, 21);
            this.dtpQueryRecordEndDate.TabIndex = 117;
            this.dtpQueryRecordEndDate.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dtpQueryRecordEndTime
            // 
            this.dtpQueryRecordEndTime.CustomFormat = "HH:mm:ss";
            this.dtpQueryRecordEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpQueryRecordEndTime.Location = new System.Drawing.Point(160, 48);
            this.dtpQueryRecordEndTime.Name = "dtpQueryRecordEndTime";
            this.dtpQueryRecordEndTime.ShowUpDown = true;
            this.dtpQueryRecordEndTime.Size = new System.Drawing.Size(80, 21);
            this.dtpQueryRecordEndTime.TabIndex = 118;
            this.dtpQueryRecordEndTime.Value = new System.DateTime(2024, 1, 1, 23, 59, 59, 0);
            // 
            // btn查询记录
            // 
            this.btn查询记录.Location = new System.Drawing.Point(256, 20);
            this.btn查询记录.Name = "btn查询记录";
            this.btn查询记录.Size = new System.Drawing.Size(120, 51);
            this.btn查询记录.TabIndex = 119;
            this.btn查询记录.Text = "查询记录";
            this.btn查询记录.UseVisualStyleBackColor = true;
            this.btn查询记录.Click += new System.EventHandler(this.btn查询记录_Click);
            // 
            // Column9
            // 
            this.Column9.HeaderText = "索引位";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "卡号";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "时间";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "门号";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "进出";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "有效";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "描述";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // dgvSwipe
            // 
            this.dgvSwipe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15});
            this.dgvSwipe.AllowUserToAddRows = false;
            this.dgvSwipe.AllowUserToDeleteRows = false;
            this.dgvSwipe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSwipe.Location = new System.Drawing.Point(878, 128);
            this.dgvSwipe.Name = "dgvSwipe";
            this.dgvSwipe.ReadOnly = true;
            this.dgvSwipe.RowTemplate.Height = 23;
            this.dgvSwipe.Size = new System.Drawing.Size(390, 190);
            this.dgvSwipe.TabIndex = 120;
            // 
            // lblSend
            // 
            this.lblSend.AutoSize = true;
            this.lblSend.Location = new System.Drawing.Point(878, 326);
            this.lblSend.Name = "lblSend";
            this.lblSend.Size = new System.Drawing.Size(200, 12);
            this.lblSend.TabIndex = 121;
            this.lblSend.Text = "发送";
            // 
            // txtSend
            // 
            this.txtSend.Location = new System.Drawing.Point(878, 342);
            this.txtSend.Multiline = true;
            this.txtSend.Name = "txtSend";
            this.txtSend.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSend.Size = new System.Drawing.Size(390, 90);
            this.txtSend.TabIndex = 122;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(1178, 438);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(90, 23);
            this.btnSend.TabIndex = 123;
            this.btnSend.Text = "直接发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblReply
            // 
            this.lblReply.AutoSize = true;
            this.lblReply.Location = new System.Drawing.Point(878, 446);
            this.lblReply.Name = "lblReply";
            this.lblReply.Size = new System.Drawing.Size(200, 12);
            this.lblReply.TabIndex = 124;
            this.lblReply.Text = "返回";
            // 
            // txtReply
            // 
            this.txtReply.Location = new System.Drawing.Point(878, 462);
            this.txtReply.Multiline = true;
            this.txtReply.Name = "txtReply";
            this.txtReply.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReply.Size = new System.Drawing.Size(390, 160);
            this.txtReply.TabIndex = 125;
            // 
            // txtLogInfo
            // 
            this.txtLogInfo.Location = new System.Drawing.Point(12, 632);
            this.txtLogInfo.Multiline = true;
            this.txtLogInfo.Name = "txtLogInfo";
            this.txtLogInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLogInfo.Size = new System.Drawing.Size(1256, 120);
            this.txtLogInfo.TabIndex = 126;
            // 
            // Form1webapi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 764);
            this.Controls.Add(this.txtLogInfo);
            this.Controls.Add(this.txtReply);
            this.Controls.Add(this.lblReply);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtSend);
            this.Controls.Add(this.lblSend);
            this.Controls.Add(this.dgvSwipe);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.dgvPrivileges);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn开始实时监控);
            this.Controls.Add(this.txtDoorNO);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtControllerSN);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn采用外网测试服务器);
            this.Controls.Add(this.txtPortWeb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHostIP);
            this.Controls.Add(this.label1);
            this.Name = "Form1webapi";
            this.Text = "Form1webapi";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoorDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwipe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHostIP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPortWeb;
        private System.Windows.Forms.Button btn采用外网测试服务器;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn开始实时监控;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOpenDoor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt模拟进出;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt模拟卡号;
        private System.Windows.Forms.Button btn远程开门模拟卡号;
        private System.Windows.Forms.Button btn查询控制器状态;
        private System.Windows.Forms.TextBox txt控制器时间;
        private System.Windows.Forms.TextBox txt门磁状态;
        private System.Windows.Forms.Button btn提取记录;
        private System.Windows.Forms.Button btn恢复已提取记录;
        private System.Windows.Forms.Button btn设置日期时间;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btn设置门控制参数;
        private System.Windows.Forms.Button btn读取门控制参数;
        private System.Windows.Forms.Button btn设置常开;
        private System.Windows.Forms.Button btn设置常闭;
        private System.Windows.Forms.Button btn恢复在线;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Button btnCreateQRData生成二维码;
        private System.Windows.Forms.TextBox txtQRData;
        private System.Windows.Forms.Button btn二维码透传_启用;
        private System.Windows.Forms.Button btn二维码透传_禁用;
        private System.Windows.Forms.PictureBox pictureBoxQr;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txt6位临时密码;
        private System.Windows.Forms.CheckBox chk仅限当天;
        private System.Windows.Forms.CheckBox chk只许一次有效;
        private System.Windows.Forms.Button btn6位临时密码授权;
        private System.Windows.Forms.Button btn输入6位临时密码作卡号_启用;
        private System.Windows.Forms.Button btn输入6位临时密码作卡号_禁用;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btn权限添加或修改;
        private System.Windows.Forms.Button btn权限删除;
        private System.Windows.Forms.Button btn权限清空;
        private System.Windows.Forms.Button btn权限总数读取;
        private System.Windows.Forms.Button btn权限查询;
        private System.Windows.Forms.Button btn上传全部权限;
        private System.Windows.Forms.Button btn提取权限;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btn上传全部有用时段;
        private System.Windows.Forms.Button btn时段清空;
        private System.Windows.Forms.Button btn提取时段;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dtpQueryRecordStartDate;
        private System.Windows.Forms.DateTimePicker dtpQueryRecordStartTime;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DateTimePicker dtpQueryRecordEndDate;
        private System.Windows.Forms.DateTimePicker dtpQueryRecordEndTime;
        private System.Windows.Forms.Button btn查询记录;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridView dgvSwipe;
        private System.Windows.Forms.Label lblSend;
        private System.Windows.Forms.TextBox txtSend;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblReply;
        private System.Windows.Forms.TextBox txtLogInfo;
    }
}
