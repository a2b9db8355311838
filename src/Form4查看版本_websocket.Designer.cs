namespace WindowsFormsApp1webapi
{
    partial class Form4查看版本_websocket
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form4查看版本_websocket));
            this.btn采用外网测试服务器 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtControllerSN = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtWSPort = new System.Windows.Forms.TextBox();
            this.txtHostIP = new System.Windows.Forms.TextBox();
            this.label197 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNewRecords = new System.Windows.Forms.TextBox();
            this.btn开始实时监控 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.txt定时推送的信息 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRefreshTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt模拟卡号 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txt模拟进出 = new System.Windows.Forms.TextBox();
            this.btn远程开门模拟卡号 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDoorNO = new System.Windows.Forms.TextBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblMonitorStatus = new System.Windows.Forms.Label();
            this.btn手动刷新 = new System.Windows.Forms.Button();
            this.txtlogInfo = new System.Windows.Forms.TextBox();
            this.chk非法卡远程开门 = new System.Windows.Forms.CheckBox();
            this.chk自动清空过多数据 = new System.Windows.Forms.CheckBox();
            this.chk透传二维码远程开门 = new System.Windows.Forms.CheckBox();
            this.btnHTTP = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnClear = new System.Windows.Forms.Button();
            this.lstDoors = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btn远程开选定门 = new System.Windows.Forms.Button();
            this.dgvSwipe = new System.Windows.Forms.DataGridView();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvControllers = new System.Windows.Forms.DataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.门号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.控制器数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtHostUDPPort = new System.Windows.Forms.TextBox();
            this.txtPortWeb = new System.Windows.Forms.TextBox();
            this.threadnumericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button查看通信不上的 = new System.Windows.Forms.Button();
            this.lblDealt = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.dtpQueryRecordStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpQueryRecordStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpQueryRecordEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpQueryRecordEndTime = new System.Windows.Forms.DateTimePicker();
            this.txtDebugInfo = new System.Windows.Forms.TextBox();
            this.从UDP切换为TCP当前服务器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.从TCP切换为UDP当前服务器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改第二个服务器的IPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.配置第二个服务器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.配置双服务器1为UDP2为TCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.配置双服务器1为TCP2为UDPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.双UDP服务器设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置第二个服务器为公司测试8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启用门磁报警记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.停用门磁报警记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看门磁记录配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上传192字节ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启用通信异常重启5分钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.网络信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.开始实时监控5秒周期ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暂停实时监控5秒周期ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.定时发送间隔toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.修改定时发送间隔ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.提取问题时间段的门禁记录001ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvControllers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.threadnumericUpDown1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwipe)).BeginInit();
            this.SuspendLayout();
            // 
            // btn采用外网测试服务器
            // 
            this.btn采用外网测试服务器.Location = new System.Drawing.Point(506, 16);
            this.btn采用外网测试服务器.Name = "btn采用外网测试服务器";
            this.btn采用外网测试服务器.Size = new System.Drawing.Size(206, 23);
            this.btn采用外网测试服务器.TabIndex = 139;
            this.btn采用外网测试服务器.Text = "切换到  微耕的139外网测试服务器";
            this.btn采用外网测试服务器.UseVisualStyleBackColor = true;
            this.btn采用外网测试服务器.Click += new System.EventHandler(this.btn采用外网测试服务器_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(727, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 12);
            this.label12.TabIndex = 137;
            this.label12.Text = "控制器 SN";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtControllerSN
            // 
            this.txtControllerSN.Location = new System.Drawing.Point(802, 39);
            this.txtControllerSN.Name = "txtControllerSN";
            this.txtControllerSN.Size = new System.Drawing.Size(115, 21);
            this.txtControllerSN.TabIndex = 138;
            this.txtControllerSN.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtWSPort);
            this.groupBox1.Controls.Add(this.txtHostIP);
            this.groupBox1.Controls.Add(this.label197);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(22, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(456, 62);
            this.groupBox1.TabIndex = 136;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "1001CloudServer配置信息";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(319, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 115;
            this.label8.Text = "ws Port:";
            // 
            // txtWSPort
            // 
            this.txtWSPort.ForeColor = System.Drawing.Color.Black;
            this.txtWSPort.Location = new System.Drawing.Point(378, 29);
            this.txtWSPort.Name = "txtWSPort";
            this.txtWSPort.Size = new System.Drawing.Size(66, 21);
            this.txtWSPort.TabIndex = 114;
            this.txtWSPort.Text = "61081";
            // 
            // txtHostIP
            // 
            this.txtHostIP.ForeColor = System.Drawing.Color.Black;
            this.txtHostIP.Location = new System.Drawing.Point(108, 28);
            this.txtHostIP.Name = "txtHostIP";
            this.txtHostIP.Size = new System.Drawing.Size(170, 21);
            this.txtHostIP.TabIndex = 110;
            this.txtHostIP.Text = "localhost";
            // 
            // label197
            // 
            this.label197.AutoSize = true;
            this.label197.ForeColor = System.Drawing.Color.Black;
            this.label197.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label197.Location = new System.Drawing.Point(7, 32);
            this.label197.Name = "label197";
            this.label197.Size = new System.Drawing.Size(95, 12);
            this.label197.TabIndex = 111;
            this.label197.Text = "服务器IP或域名:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(263, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 153;
            this.label7.Text = "ws服务器已连接";
            // 
            // txtNewRecords
            // 
            this.txtNewRecords.Location = new System.Drawing.Point(322, 292);
            this.txtNewRecords.MaxLength = 192;
            this.txtNewRecords.Multiline = true;
            this.txtNewRecords.Name = "txtNewRecords";
            this.txtNewRecords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNewRecords.Size = new System.Drawing.Size(388, 141);
            this.txtNewRecords.TabIndex = 140;
            // 
            // btn开始实时监控
            // 
            this.btn开始实时监控.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn开始实时监控.Location = new System.Drawing.Point(487, 222);
            this.btn开始实时监控.Name = "btn开始实时监控";
            this.btn开始实时监控.Size = new System.Drawing.Size(116, 47);
            this.btn开始实时监控.TabIndex = 141;
            this.btn开始实时监控.Text = "开始实时监控";
            this.btn开始实时监控.UseVisualStyleBackColor = true;
            this.btn开始实时监控.Click += new System.EventHandler(this.btn开始实时监控_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // txt定时推送的信息
            // 
            this.txt定时推送的信息.Location = new System.Drawing.Point(18, 283);
            this.txt定时推送的信息.MaxLength = 192;
            this.txt定时推送的信息.Multiline = true;
            this.txt定时推送的信息.Name = "txt定时推送的信息";
            this.txt定时推送的信息.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt定时推送的信息.Size = new System.Drawing.Size(285, 150);
            this.txt定时推送的信息.TabIndex = 142;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 241);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 12);
            this.label1.TabIndex = 143;
            this.label1.Text = "1001定时推送的信息(30 秒周期)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(526, 272);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 143;
            this.label2.Text = "1001主动推送的实时记录信息";
            // 
            // txtRefreshTime
            // 
            this.txtRefreshTime.ForeColor = System.Drawing.Color.Black;
            this.txtRefreshTime.Location = new System.Drawing.Point(102, 256);
            this.txtRefreshTime.Name = "txtRefreshTime";
            this.txtRefreshTime.Size = new System.Drawing.Size(159, 21);
            this.txtRefreshTime.TabIndex = 144;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(737, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 151;
            this.label4.Text = "模拟卡号";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt模拟卡号
            // 
            this.txt模拟卡号.Location = new System.Drawing.Point(802, 120);
            this.txt模拟卡号.Name = "txt模拟卡号";
            this.txt模拟卡号.Size = new System.Drawing.Size(115, 21);
            this.txt模拟卡号.TabIndex = 152;
            this.txt模拟卡号.TabStop = false;
            this.txt模拟卡号.Text = "9991";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(835, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 150;
            this.label3.Text = "(1-进,2-出)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(737, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 148;
            this.label5.Text = "模拟进出";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt模拟进出
            // 
            this.txt模拟进出.Location = new System.Drawing.Point(802, 93);
            this.txt模拟进出.Name = "txt模拟进出";
            this.txt模拟进出.Size = new System.Drawing.Size(27, 21);
            this.txt模拟进出.TabIndex = 149;
            this.txt模拟进出.TabStop = false;
            this.txt模拟进出.Text = "1";
            // 
            // btn远程开门模拟卡号
            // 
            this.btn远程开门模拟卡号.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn远程开门模拟卡号.Location = new System.Drawing.Point(854, 144);
            this.btn远程开门模拟卡号.Name = "btn远程开门模拟卡号";
            this.btn远程开门模拟卡号.Size = new System.Drawing.Size(73, 31);
            this.btn远程开门模拟卡号.TabIndex = 147;
            this.btn远程开门模拟卡号.Text = "远程开门\r\n(模拟卡号)";
            this.btn远程开门模拟卡号.UseVisualStyleBackColor = true;
            this.btn远程开门模拟卡号.Click += new System.EventHandler(this.btn远程开门模拟卡号_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(757, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 145;
            this.label6.Text = "门号";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDoorNO
            // 
            this.txtDoorNO.Location = new System.Drawing.Point(802, 66);
            this.txtDoorNO.Name = "txtDoorNO";
            this.txtDoorNO.Size = new System.Drawing.Size(115, 21);
            this.txtDoorNO.TabIndex = 146;
            this.txtDoorNO.TabStop = false;
            this.txtDoorNO.Text = "1";
            // 
            // btnStop
            // 
            this.btnStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnStop.Location = new System.Drawing.Point(609, 221);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(101, 48);
            this.btnStop.TabIndex = 141;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblMonitorStatus
            // 
            this.lblMonitorStatus.AutoSize = true;
            this.lblMonitorStatus.Location = new System.Drawing.Point(504, 50);
            this.lblMonitorStatus.Name = "lblMonitorStatus";
            this.lblMonitorStatus.Size = new System.Drawing.Size(65, 12);
            this.lblMonitorStatus.TabIndex = 153;
            this.lblMonitorStatus.Text = "监控状态: ";
            // 
            // btn手动刷新
            // 
            this.btn手动刷新.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn手动刷新.Location = new System.Drawing.Point(19, 254);
            this.btn手动刷新.Name = "btn手动刷新";
            this.btn手动刷新.Size = new System.Drawing.Size(77, 23);
            this.btn手动刷新.TabIndex = 154;
            this.btn手动刷新.Text = "手动刷新";
            this.btn手动刷新.UseVisualStyleBackColor = true;
            this.btn手动刷新.Click += new System.EventHandler(this.btn手动刷新_Click);
            // 
            // txtlogInfo
            // 
            this.txtlogInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtlogInfo.Location = new System.Drawing.Point(729, 222);
            this.txtlogInfo.MaxLength = 192;
            this.txtlogInfo.Multiline = true;
            this.txtlogInfo.Name = "txtlogInfo";
            this.txtlogInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtlogInfo.Size = new System.Drawing.Size(267, 503);
            this.txtlogInfo.TabIndex = 155;
            // 
            // chk非法卡远程开门
            // 
            this.chk非法卡远程开门.AutoSize = true;
            this.chk非法卡远程开门.BackColor = System.Drawing.Color.Yellow;
            this.chk非法卡远程开门.Location = new System.Drawing.Point(729, 176);
            this.chk非法卡远程开门.Name = "chk非法卡远程开门";
            this.chk非法卡远程开门.Size = new System.Drawing.Size(108, 16);
            this.chk非法卡远程开门.TabIndex = 156;
            this.chk非法卡远程开门.Text = "非法卡远程开门";
            this.chk非法卡远程开门.UseVisualStyleBackColor = false;
            // 
            // chk自动清空过多数据
            // 
            this.chk自动清空过多数据.AutoSize = true;
            this.chk自动清空过多数据.BackColor = System.Drawing.Color.Yellow;
            this.chk自动清空过多数据.Location = new System.Drawing.Point(629, 0);
            this.chk自动清空过多数据.Name = "chk自动清空过多数据";
            this.chk自动清空过多数据.Size = new System.Drawing.Size(120, 16);
            this.chk自动清空过多数据.TabIndex = 156;
            this.chk自动清空过多数据.Text = "只显示1000条记录";
            this.chk自动清空过多数据.UseVisualStyleBackColor = false;
            // 
            // chk透传二维码远程开门
            // 
            this.chk透传二维码远程开门.AutoSize = true;
            this.chk透传二维码远程开门.BackColor = System.Drawing.Color.Yellow;
            this.chk透传二维码远程开门.Location = new System.Drawing.Point(729, 191);
            this.chk透传二维码远程开门.Name = "chk透传二维码远程开门";
            this.chk透传二维码远程开门.Size = new System.Drawing.Size(132, 16);
            this.chk透传二维码远程开门.TabIndex = 156;
            this.chk透传二维码远程开门.Text = "透传二维码远程开门";
            this.chk透传二维码远程开门.UseVisualStyleBackColor = false;
            // 
            // btnHTTP
            // 
            this.btnHTTP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHTTP.Location = new System.Drawing.Point(786, 7);
            this.btnHTTP.Name = "btnHTTP";
            this.btnHTTP.Size = new System.Drawing.Size(131, 26);
            this.btnHTTP.TabIndex = 157;
            this.btnHTTP.Text = "HTTP操作";
            this.btnHTTP.UseVisualStyleBackColor = true;
            this.btnHTTP.Click += new System.EventHandler(this.btnHTTP_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnClear
            // 
            this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClear.Location = new System.Drawing.Point(860, 184);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(66, 23);
            this.btnClear.TabIndex = 158;
            this.btnClear.Text = "清空信息";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lstDoors
            // 
            this.lstDoors.BackColor = System.Drawing.SystemColors.Window;
            this.lstDoors.BackgroundImageTiled = true;
            this.lstDoors.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstDoors.HideSelection = false;
            this.lstDoors.LargeImageList = this.imageList1;
            this.lstDoors.Location = new System.Drawing.Point(24, 77);
            this.lstDoors.Name = "lstDoors";
            this.lstDoors.Size = new System.Drawing.Size(688, 139);
            this.lstDoors.SmallImageList = this.imageList1;
            this.lstDoors.TabIndex = 159;
            this.lstDoors.UseCompatibleStateImageBehavior = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Door_NormalOpen.png");
            this.imageList1.Images.SetKeyName(1, "Door_NormalClose.png");
            this.imageList1.Images.SetKeyName(2, "Door_NotConnected.png");
            // 
            // btn远程开选定门
            // 
            this.btn远程开选定门.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn远程开选定门.Location = new System.Drawing.Point(271, 222);
            this.btn远程开选定门.Name = "btn远程开选定门";
            this.btn远程开选定门.Size = new System.Drawing.Size(182, 55);
            this.btn远程开选定门.TabIndex = 160;
            this.btn远程开选定门.Text = "远程开门";
            this.btn远程开选定门.UseVisualStyleBackColor = true;
            this.btn远程开选定门.Click += new System.EventHandler(this.btn远程开选定门_Click);
            // 
            // dgvSwipe
            // 
            this.dgvSwipe.AllowUserToAddRows = false;
            this.dgvSwipe.AllowUserToDeleteRows = false;
            this.dgvSwipe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvSwipe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSwipe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column8,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
            this.dgvSwipe.Location = new System.Drawing.Point(11, 439);
            this.dgvSwipe.Name = "dgvSwipe";
            this.dgvSwipe.ReadOnly = true;
            this.dgvSwipe.RowTemplate.Height = 23;
            this.dgvSwipe.Size = new System.Drawing.Size(709, 286);
            this.dgvSwipe.TabIndex = 161;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "SN";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 80;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "索引";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "卡号或编号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "门号";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 40;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "进出";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 40;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "状态";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 40;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column7.HeaderText = "描述";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Yellow;
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(713, 140);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(136, 32);
            this.label9.TabIndex = 162;
            this.label9.Text = "测试时 可以勾选 \r\n如下远程开门选项";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.从UDP切换为TCP当前服务器ToolStripMenuItem,
            this.从TCP切换为UDP当前服务器ToolStripMenuItem,
            this.修改第二个服务器的IPToolStripMenuItem,
            this.配置第二个服务器ToolStripMenuItem,
            this.配置双服务器1为UDP2为TCPToolStripMenuItem,
            this.配置双服务器1为TCP2为UDPToolStripMenuItem,
            this.双UDP服务器设置ToolStripMenuItem,
            this.设置第二个服务器为公司测试8ToolStripMenuItem,
            this.启用门磁报警记录ToolStripMenuItem,
            this.停用门磁报警记录ToolStripMenuItem,
            this.查看门磁记录配置ToolStripMenuItem,
            this.上传192字节ToolStripMenuItem,
            this.启用通信异常重启5分钟ToolStripMenuItem,
            this.网络信息ToolStripMenuItem,
            this.开始实时监控5秒周期ToolStripMenuItem,
            this.暂停实时监控5秒周期ToolStripMenuItem,
            this.定时发送间隔toolStripComboBox1,
            this.修改定时发送间隔ToolStripMenuItem,
            this.提取问题时间段的门禁记录001ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(261, 440);
            // 
            // 从UDP切换为TCP当前服务器ToolStripMenuItem
            // 
            this.从UDP切换为TCP当前服务器ToolStripMenuItem.Name = "从UDP切换为TCP当前服务器ToolStripMenuItem";
            this.从UDP切换为TCP当前服务器ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.从UDP切换为TCP当前服务器ToolStripMenuItem.Text = "从UDP切换为TCP当前服务器";
            this.从UDP切换为TCP当前服务器ToolStripMenuItem.Click += new System.EventHandler(this.从UDP切换为TCP当前服务器ToolStripMenuItem_Click);
            // 
            // 从TCP切换为UDP当前服务器ToolStripMenuItem
            // 
            this.从TCP切换为UDP当前服务器ToolStripMenuItem.Name = "从TCP切换为UDP当前服务器ToolStripMenuItem";
            this.从TCP切换为UDP当前服务器ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.从TCP切换为UDP当前服务器ToolStripMenuItem.Text = "从TCP切换为UDP当前服务器";
            this.从TCP切换为UDP当前服务器ToolStripMenuItem.Click += new System.EventHandler(this.从TCP切换为UDP当前服务器ToolStripMenuItem_Click);
            // 
            // 修改第二个服务器的IPToolStripMenuItem
            // 
            this.修改第二个服务器的IPToolStripMenuItem.Name = "修改第二个服务器的IPToolStripMenuItem";
            this.修改第二个服务器的IPToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.修改第二个服务器的IPToolStripMenuItem.Text = "修改第二个服务器的IP";
            this.修改第二个服务器的IPToolStripMenuItem.Click += new System.EventHandler(this.修改第二个服务器的IPToolStripMenuItem_Click);
            // 
            // 配置第二个服务器ToolStripMenuItem
            // 
            this.配置第二个服务器ToolStripMenuItem.Name = "配置第二个服务器ToolStripMenuItem";
            this.配置第二个服务器ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.配置第二个服务器ToolStripMenuItem.Text = "配置第二个服务器";
            this.配置第二个服务器ToolStripMenuItem.Click += new System.EventHandler(this.配置第二个服务器ToolStripMenuItem_Click);
            // 
            // 配置双服务器1为UDP2为TCPToolStripMenuItem
            // 
            this.配置双服务器1为UDP2为TCPToolStripMenuItem.Name = "配置双服务器1为UDP2为TCPToolStripMenuItem";
            this.配置双服务器1为UDP2为TCPToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.配置双服务器1为UDP2为TCPToolStripMenuItem.Text = "配置双服务器1为UDP2为TCP";
            this.配置双服务器1为UDP2为TCPToolStripMenuItem.Click += new System.EventHandler(this.配置双服务器1为UDP2为TCPToolStripMenuItem_Click);
            // 
            // 配置双服务器1为TCP2为UDPToolStripMenuItem
            // 
            this.配置双服务器1为TCP2为UDPToolStripMenuItem.Name = "配置双服务器1为TCP2为UDPToolStripMenuItem";
            this.配置双服务器1为TCP2为UDPToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.配置双服务器1为TCP2为UDPToolStripMenuItem.Text = "配置双服务器1为TCP2为UDP";
            this.配置双服务器1为TCP2为UDPToolStripMenuItem.Click += new System.EventHandler(this.配置双服务器1为TCP2为UDPToolStripMenuItem_Click);
            // 
            // 双UDP服务器设置ToolStripMenuItem
            // 
            this.双UDP服务器设置ToolStripMenuItem.Name = "双UDP服务器设置ToolStripMenuItem";
            this.双UDP服务器设置ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.双UDP服务器设置ToolStripMenuItem.Text = "双UDP服务器设置";
            this.双UDP服务器设置ToolStripMenuItem.Click += new System.EventHandler(this.双UDP服务器设置ToolStripMenuItem_Click);
            // 
            // 设置第二个服务器为公司测试8ToolStripMenuItem
            // 
            this.设置第二个服务器为公司测试8ToolStripMenuItem.Name = "设置第二个服务器为公司测试8ToolStripMenuItem";
            this.设置第二个服务器为公司测试8ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.设置第二个服务器为公司测试8ToolStripMenuItem.Text = "设置第二个服务器为公司测试8";
            this.设置第二个服务器为公司测试8ToolStripMenuItem.Click += new System.EventHandler(this.设置第二个服务器为公司测试8ToolStripMenuItem_Click);
            // 
            // 启用门磁报警记录ToolStripMenuItem
            // 
            this.启用门磁报警记录ToolStripMenuItem.Name = "启用门磁报警记录ToolStripMenuItem";
            this.启用门磁报警记录ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.启用门磁报警记录ToolStripMenuItem.Text = "启用门磁报警记录";
            this.启用门磁报警记录ToolStripMenuItem.Click += new System.EventHandler(this.启用门磁报警记录ToolStripMenuItem_Click);
            // 
            // 停用门磁报警记录ToolStripMenuItem
            // 
            this.停用门磁报警记录ToolStripMenuItem.Name = "停用门磁报警记录ToolStripMenuItem";
            this.停用门磁报警记录ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.停用门磁报警记录ToolStripMenuItem.Text = "停用门磁报警记录";
            this.停用门磁报警记录ToolStripMenuItem.Click += new System.EventHandler(this.停用门磁报警记录ToolStripMenuItem_Click);
            // 
            // 查看门磁记录配置ToolStripMenuItem
            // 
            this.查看门磁记录配置ToolStripMenuItem.Name = "查看门磁记录配置ToolStripMenuItem";
            this.查看门磁记录配置ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.查看门磁记录配置ToolStripMenuItem.Text = "查看门磁记录配置";
            this.查看门磁记录配置ToolStripMenuItem.Click += new System.EventHandler(this.查看门磁记录配置ToolStripMenuItem_Click);
            // 
            // 上传192字节ToolStripMenuItem
            // 
            this.上传192字节ToolStripMenuItem.Name = "上传192字节ToolStripMenuItem";
            this.上传192字节ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.上传192字节ToolStripMenuItem.Text = "上传192字节";
            this.上传192字节ToolStripMenuItem.Click += new System.EventHandler(this.上传192字节ToolStripMenuItem_Click);
            // 
            // 启用通信异常重启5分钟ToolStripMenuItem
            // 
            this.启用通信异常重启5分钟ToolStripMenuItem.Name = "启用通信异常重启5分钟ToolStripMenuItem";
            this.启用通信异常重启5分钟ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.启用通信异常重启5分钟ToolStripMenuItem.Text = "启用通信异常重启5分钟";
            this.启用通信异常重启5分钟ToolStripMenuItem.Click += new System.EventHandler(this.启用通信异常重启5分钟ToolStripMenuItem_Click);
            // 
            // 网络信息ToolStripMenuItem
            // 
            this.网络信息ToolStripMenuItem.Name = "网络信息ToolStripMenuItem";
            this.网络信息ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.网络信息ToolStripMenuItem.Text = "网络信息";
            this.网络信息ToolStripMenuItem.Click += new System.EventHandler(this.网络信息ToolStripMenuItem_Click);
            // 
            // 开始实时监控5秒周期ToolStripMenuItem
            // 
            this.开始实时监控5秒周期ToolStripMenuItem.Name = "开始实时监控5秒周期ToolStripMenuItem";
            this.开始实时监控5秒周期ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.开始实时监控5秒周期ToolStripMenuItem.Text = "开始实时监控5秒周期";
            this.开始实时监控5秒周期ToolStripMenuItem.Click += new System.EventHandler(this.开始实时监控5秒周期ToolStripMenuItem_Click);
            // 
            // 暂停实时监控5秒周期ToolStripMenuItem
            // 
            this.暂停实时监控5秒周期ToolStripMenuItem.Name = "暂停实时监控5秒周期ToolStripMenuItem";
            this.暂停实时监控5秒周期ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.暂停实时监控5秒周期ToolStripMenuItem.Text = "暂停实时监控5秒周期";
            this.暂停实时监控5秒周期ToolStripMenuItem.Click += new System.EventHandler(this.暂停实时监控5秒周期ToolStripMenuItem_Click);
            // 
            // 定时发送间隔toolStripComboBox1
            // 
            this.定时发送间隔toolStripComboBox1.Items.AddRange(new object[] {
            "5",
            "10",
            "20",
            "30",
            "60"});
            this.定时发送间隔toolStripComboBox1.Name = "定时发送间隔toolStripComboBox1";
            this.定时发送间隔toolStripComboBox1.Size = new System.Drawing.Size(121, 25);
            this.定时发送间隔toolStripComboBox1.Text = "20";
            // 
            // 修改定时发送间隔ToolStripMenuItem
            // 
            this.修改定时发送间隔ToolStripMenuItem.Name = "修改定时发送间隔ToolStripMenuItem";
            this.修改定时发送间隔ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.修改定时发送间隔ToolStripMenuItem.Text = "修改定时发送间隔";
            this.修改定时发送间隔ToolStripMenuItem.Click += new System.EventHandler(this.修改定时发送间隔ToolStripMenuItem_Click);
            // 
            // 提取问题时间段的门禁记录001ToolStripMenuItem
            // 
            this.提取问题时间段的门禁记录001ToolStripMenuItem.Name = "提取问题时间段的门禁记录001ToolStripMenuItem";
            this.提取问题时间段的门禁记录001ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.提取问题时间段的门禁记录001ToolStripMenuItem.Text = "提取问题时间段的门禁记录001";
            this.提取问题时间段的门禁记录001ToolStripMenuItem.Click += new System.EventHandler(this.提取问题时间段的门禁记录001ToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.Location = new System.Drawing.Point(1004, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(490, 713);
            this.tabControl1.TabIndex = 163;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvControllers);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.dtpQueryRecordEndTime);
            this.tabPage1.Controls.Add(this.dtpQueryRecordEndDate);
            this.tabPage1.Controls.Add(this.dtpQueryRecordStartTime);
            this.tabPage1.Controls.Add(this.dtpQueryRecordStartDate);
            this.tabPage1.Controls.Add(this.lblDealt);
            this.tabPage1.Controls.Add(this.button查看通信不上的);
            this.tabPage1.Controls.Add(this.threadnumericUpDown1);
            this.tabPage1.Controls.Add(this.txtPortWeb);
            this.tabPage1.Controls.Add(this.txtHostUDPPort);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(482, 687);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "控制器";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtDebugInfo);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(482, 687);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "调试信息";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtHostUDPPort
            // 
            this.txtHostUDPPort.Location = new System.Drawing.Point(6, 6);
            this.txtHostUDPPort.Name = "txtHostUDPPort";
            this.txtHostUDPPort.Size = new System.Drawing.Size(60, 21);
            this.txtHostUDPPort.TabIndex = 0;
            this.txtHostUDPPort.Text = "61005";
            // 
            // txtPortWeb
            // 
            this.txtPortWeb.Location = new System.Drawing.Point(72, 6);
            this.txtPortWeb.Name = "txtPortWeb";
            this.txtPortWeb.Size = new System.Drawing.Size(60, 21);
            this.txtPortWeb.TabIndex = 1;
            this.txtPortWeb.Text = "61080";
            // 
            // threadnumericUpDown1
            // 
            this.threadnumericUpDown1.Location = new System.Drawing.Point(138, 6);
            this.threadnumericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.threadnumericUpDown1.Name = "threadnumericUpDown1";
            this.threadnumericUpDown1.Size = new System.Drawing.Size(50, 21);
            this.threadnumericUpDown1.TabIndex = 2;
            this.threadnumericUpDown1.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // button查看通信不上的
            // 
            this.button查看通信不上的.Location = new System.Drawing.Point(194, 5);
            this.button查看通信不上的.Name = "button查看通信不上的";
            this.button查看通信不上的.Size = new System.Drawing.Size(120, 23);
            this.button查看通信不上的.TabIndex = 3;
            this.button查看通信不上的.Text = "查看通信不上的";
            this.button查看通信不上的.UseVisualStyleBackColor = true;
            this.button查看通信不上的.Click += new System.EventHandler(this.button查看通信不上的_Click);
            // 
            // lblDealt
            // 
            this.lblDealt.AutoSize = true;
            this.lblDealt.Location = new System.Drawing.Point(324, 10);
            this.lblDealt.Name = "lblDealt";
            this.lblDealt.Size = new System.Drawing.Size(11, 12);
            this.lblDealt.TabIndex = 4;
            this.lblDealt.Text = "0";
            // 
            // dtpQueryRecordStartDate
            // 
            this.dtpQueryRecordStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQueryRecordStartDate.Location = new System.Drawing.Point(6, 34);
            this.dtpQueryRecordStartDate.Name = "dtpQueryRecordStartDate";
            this.dtpQueryRecordStartDate.Size = new System.Drawing.Size(100, 21);
            this.dtpQueryRecordStartDate.TabIndex = 5;
            // 
            // dtpQueryRecordStartTime
            // 
            this.dtpQueryRecordStartTime.CustomFormat = "HH:mm:ss";
            this.dtpQueryRecordStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpQueryRecordStartTime.Location = new System.Drawing.Point(112, 34);
            this.dtpQueryRecordStartTime.Name = "dtpQueryRecordStartTime";
            this.dtpQueryRecordStartTime.ShowUpDown = true;
            this.dtpQueryRecordStartTime.Size = new System.Drawing.Size(80, 21);
            this.dtpQueryRecordStartTime.TabIndex = 6;
            this.dtpQueryRecordStartTime.Value = new System.DateTime(2024, 1, 1, 0, 0, 0, 0);
            // 
            // dtpQueryRecordEndDate
            // 
            this.dtpQueryRecordEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQueryRecordEndDate.Location = new System.Drawing.Point(200, 34);
            this.dtpQueryRecordEndDate.Name = "dtpQueryRecordEndDate";
            this.dtpQueryRecordEndDate.Size = new System.Drawing.Size(100, 21);
            this.dtpQueryRecordEndDate.TabIndex = 7;
            // 
            // dtpQueryRecordEndTime
            // 
            this.dtpQueryRecordEndTime.CustomFormat = "HH:mm:ss";
            this.dtpQueryRecordEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpQueryRecordEndTime.Location = new System.Drawing.Point(306, 34);
            this.dtpQueryRecordEndTime.Name = "dtpQueryRecordEndTime";
            this.dtpQueryRecordEndTime.ShowUpDown = true;
            this.dtpQueryRecordEndTime.Size = new System.Drawing.Size(80, 21);
            this.dtpQueryRecordEndTime.TabIndex = 8;
            this.dtpQueryRecordEndTime.Value = new System.DateTime(2024, 1, 1, 23, 59, 59, 0);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "第二个服务器IP: ";
            // 
            // dgvControllers
            // 
            this.dgvControllers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.SN,
            this.门号,
            this.状态,
            this.控制器数量});
            this.dgvControllers.AllowUserToAddRows = false;
            this.dgvControllers.AllowUserToDeleteRows = false;
            this.dgvControllers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvControllers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvControllers.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvControllers.Location = new System.Drawing.Point(6, 84);
            this.dgvControllers.Name = "dgvControllers";
            this.dgvControllers.ReadOnly = true;
            this.dgvControllers.RowTemplate.Height = 23;
            this.dgvControllers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvControllers.Size = new System.Drawing.Size(470, 597);
            this.dgvControllers.TabIndex = 10;
            // 
            // 序号
            // 
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Width = 40;
            // 
            // SN
            // 
            this.SN.HeaderText = "SN";
            this.SN.Name = "SN";
            this.SN.ReadOnly = true;
            this.SN.Width = 80;
            // 
            // 门号
            // 
            this.门号.HeaderText = "门号";
            this.门号.Name = "门号";
            this.门号.ReadOnly = true;
            this.门号.Width = 40;
            // 
            // 状态
            // 
            this.状态.HeaderText = "状态";
            this.状态.Name = "状态";
            this.状态.ReadOnly = true;
            this.状态.Width = 80;
            // 
            // 控制器数量
            // 
            this.控制器数量.HeaderText = "控制器数量";
            this.控制器数量.Name = "控制器数量";
            this.控制器数量.ReadOnly = true;
            this.控制器数量.Width = 80;
            // 
            // txtDebugInfo
            // 
            this.txtDebugInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDebugInfo.Location = new System.Drawing.Point(3, 3);
            this.txtDebugInfo.Multiline = true;
            this.txtDebugInfo.Name = "txtDebugInfo";
            this.txtDebugInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDebugInfo.Size = new System.Drawing.Size(476, 681);
            this.txtDebugInfo.TabIndex = 0;
            // 
            // Form2实时监控_websocket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1500, 729);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dgvSwipe);
            this.Controls.Add(this.btn远程开选定门);
            this.Controls.Add(this.lstDoors);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnHTTP);
            this.Controls.Add(this.chk透传二维码远程开门);
            this.Controls.Add(this.chk非法卡远程开门);
            this.Controls.Add(this.chk自动清空过多数据);
            this.Controls.Add(this.txtlogInfo);
            this.Controls.Add(this.btn手动刷新);
            this.Controls.Add(this.lblMonitorStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt模拟卡号);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt模拟进出);
            this.Controls.Add(this.btn远程开门模拟卡号);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtDoorNO);
            this.Controls.Add(this.txtRefreshTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt定时推送的信息);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btn开始实时监控);
            this.Controls.Add(this.txtNewRecords);
            this.Controls.Add(this.btn采用外网测试服务器);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtControllerSN);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form2实时监控_websocket";
            this.Text = "Form2 实时监控_websocket";
            this.Load += new System.EventHandler(this.Form4查看版本_websocket_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvControllers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.threadnumericUpDown1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwipe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btn采用外网测试服务器;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox txtControllerSN;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtWSPort;
        private System.Windows.Forms.TextBox txtHostIP;
        private System.Windows.Forms.Label label197;
        private System.Windows.Forms.TextBox txtNewRecords;
        private System.Windows.Forms.Button btn开始实时监控;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox txt定时推送的信息;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRefreshTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt模拟卡号;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt模拟进出;
        private System.Windows.Forms.Button btn远程开门模拟卡号;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDoorNO;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblMonitorStatus;
        private System.Windows.Forms.Button btn手动刷新;
        private System.Windows.Forms.TextBox txtlogInfo;
        private System.Windows.Forms.CheckBox chk非法卡远程开门;
        private System.Windows.Forms.CheckBox chk自动清空过多数据;
        private System.Windows.Forms.CheckBox chk透传二维码远程开门;
        private System.Windows.Forms.Button btnHTTP;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnClear;
        public System.Windows.Forms.ListView lstDoors;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btn远程开选定门;
        private System.Windows.Forms.DataGridView dgvSwipe;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.Label label9;
    }
}
