#define TestBX
#define TestBX_1
#define TestMQTT
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Security.Cryptography;
using Newtonsoft.Json;
using WebSocketSharp;
using Newtonsoft.Json.Linq;
using WindowsFormsApp1webapi.Properties;
using System.Drawing.Imaging;
using ZXing.Common;
using ZXing;
using System.Runtime.CompilerServices;
using WG3000_COMM.Basic;
using System.Data.SqlClient;

namespace WindowsFormsApp1webapi
{
    public partial class Form4查看版本_websocket : System.Windows.Forms.Form
    {
        private bool bWSServerConnected = false;
        private System.Windows.Forms.Button btn采用外网测试服务器;
        int seqid = 0;
        int recordcount = 0;

        private System.Windows.Forms.Label label12;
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
        private System.Windows.Forms.Label lblMonitorStatus;
        private System.Windows.Forms.Button btn手动刷新;
        bool bActiveExtern = false;
        private System.Windows.Forms.TextBox txtDebugInfo;
        private System.Windows.Forms.TextBox txtlogInfo;
        private System.Windows.Forms.CheckBox chk非法卡远程开门;
        private System.Windows.Forms.CheckBox chk自动清空过多数据;
        private System.Windows.Forms.CheckBox chk透传二维码远程开门;
        private System.Windows.Forms.Button btnHTTP;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnClear;
        public System.Windows.Forms.ListView lstDoors;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btn远程开选定门;
        private System.Windows.Forms.DataGridView dgvSwipe;
        public System.Windows.Forms.TextBox txtControllerSN;
        private System.Windows.Forms.Button btnCheckVersion;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtHostUDPPort;
        private System.Windows.Forms.CheckBox chkDisplayNotConnected;
        private System.Windows.Forms.Button btnOpenLogfile;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 查看版本配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启用TCP连接ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 停用TCP连接ToolStripMenuItem;
        private System.Windows.Forms.Button btnSwipe;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPortWeb;
        private System.Windows.Forms.DataGridView dgvFoundControllers;
        private WG3000_COMM.Basic.dfrmFind dfrmFind1;
        private System.ComponentModel.IContainer components;
        private Button btn采用外网服务器39;
        private Button btnSwitchLocalhost;
        private ToolStripMenuItem 从UDP切换为TCP当前服务器ToolStripMenuItem;
        private ToolStripMenuItem 从TCP切换为UDP当前服务器ToolStripMenuItem;
        private ToolStripMenuItem 查看TCP连接配置ToolStripMenuItem;
        private ToolStripMenuItem 启用通信异常重启15分钟ToolStripMenuItem;
        private ToolStripMenuItem 获取控制器继电器状态ToolStripMenuItem;
        private DataGridView dgvControllers;
        private ToolStripMenuItem 测试MQTTToolStripMenuItem;
        private DataGridViewTextBoxColumn 序号;
        private DataGridViewTextBoxColumn SN;
        private DataGridViewTextBoxColumn 门号;
        private DataGridViewTextBoxColumn 状态;
        private DataGridViewTextBoxColumn 控制器数量;
        private Label lblControllerCnt;
        private Label lblDealt;
        private Label lblSwipes;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private Button btnSearch61005;
        private ToolStripMenuItem 服务器设置ToolStripMenuItem;
        private ToolStripMenuItem 配置第二个服务器ToolStripMenuItem;
        private ToolStripMenuItem 修改第二个服务器的IPToolStripMenuItem;
        private Label label11;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 调试ToolStripMenuItem;
        private ToolStripMenuItem 网络信息ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 启用门磁报警记录ToolStripMenuItem;
        private ToolStripMenuItem 停用门磁报警记录ToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ToolStripMenuItem 开始实时监控5秒周期ToolStripMenuItem;
        private ToolStripMenuItem 暂停实时监控5秒周期ToolStripMenuItem;
        private ToolStripComboBox 定时发送间隔toolStripComboBox1;
        private ToolStripMenuItem 修改定时发送间隔ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private Button button查看通信不上的;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator5;
        private NumericUpDown threadnumericUpDown1;
        private Label label13;
        private ToolStripMenuItem 双UDP服务器设置ToolStripMenuItem;
        private ToolStripMenuItem 设置第二个服务器为公司测试8ToolStripMenuItem;
        private ToolStripMenuItem webapiToolStripMenuItem;
        private Button btnFind;
        private ToolStripMenuItem 配置双服务器1为UDP2为TCPToolStripMenuItem;
        private ToolStripMenuItem 配置双服务器1为TCP2为UDPToolStripMenuItem;
        private ToolStripMenuItem 局域网内搜索ToolStripMenuItem;
        private ToolStripMenuItem 查看门磁记录配置ToolStripMenuItem;
        private ToolStripMenuItem 上传192字节ToolStripMenuItem;
        private ToolStripMenuItem 启用通信异常重启5分钟ToolStripMenuItem;
        private ToolStripMenuItem 停用通信异常重启ToolStripMenuItem;
        private Label lblSelectInfo;
        private ToolStripSeparator toolStripSeparator6;
        private Button btnChangeSize;
        private ToolStripMenuItem 提取问题时间段的门禁记录001ToolStripMenuItem;
        private Button btn采用外网服务器8;
        public DateTimePicker dtpQueryRecordStartTime;
        public DateTimePicker dtpQueryRecordEndTime;
        public DateTimePicker dtpQueryRecordEndDate;
        public DateTimePicker dtpQueryRecordStartDate;
        private Label label36;
        private Label label37;
        private Button btn查询记录;
        private GroupBox groupBox2;
        private ComboBox cboHostIP;
        private Button btnUpgrade;
        private bool bWatching5sec;
        private string gcloudip;
        private int seqid2025;
        private void 从UDP切换为TCP当前服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            // If parsing fails, TryParse sets port to 0 rather than keeping 61005. An empty or
            // invalid port box therefore produces port 0.
            int.TryParse(txtHostUDPPort.Text, out port);
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            // The relay address must be a real host IP, because the same endPoint is written into
            // the controller as its server. Loopback is rejected both as typed and after
            // "localhost" is mapped.
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            // The actual work runs in the ...Real method via callFunc after the confirmation
            // prompt.
            this.callFunc(string.Format("确定要 对控制器的从UDP切换为TCP连接?", new object[0]),
               new ThreadStart(this.从UDP切换为TCP当前服务器ToolStripMenuItem_ClickReal));
        }

        private void 从UDP切换为TCP当前服务器ToolStripMenuItem_ClickReal()
        {
            // Periodic monitoring is stopped first so its traffic does not interleave with the
            // read-modify-write sequence below.
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                int.TryParse(txtHostUDPPort.Text, out port);
                // The same localhost mapping is repeated here, because this method reads the text
                // boxes again rather than receiving values from the click handler.
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    // bStop is checked before each controller, so a stop request ends the run
                    // between controllers and never in the middle of a write.
                    if (bStop)
                    {
                        return;
                    }
                    // The casts assume cells 1 and 2 hold boxed ints. Any other type or a null
                    // throws here.
                    int doorID = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    // Several rows can share one controller SN, one per door. mylist makes sure
                    // each controller is read and written only once per run.
                    if (mylist.IndexOf(doorID) < 0)
                    {
                        mylist.Add(doorID);
                        int ret = 1;
                        string strInfo = "";


                        // Rows whose status text exactly matches this disconnected marker are only
                        // logged, with ret left at 1, and no packet is sent. Any other status text
                        // is treated as reachable.
                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", doorID));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = doorID;
                            myPacket.Reset();
                            myPacket.functionID = 0x92;
                            ret = myPacket.runCloud(endPoint, port);
                            if (ret == 1)
                            {
                                string strL = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[8], myPacket.recv[9], myPacket.recv[10], myPacket.recv[11]);
                                // recv[12..13] is a little-endian port. For example recv[12]=0x4D
                                // and recv[13]=0xEE give 0xEE4D = 61005.
                                int ipPort = myPacket.recv[12] + (myPacket.recv[13] << 8);
                                // The heartbeat is a single byte, so it ranges from 0 to 255
                                // seconds.
                                int heartbeat = myPacket.recv[14];
                                strInfo += ";心跳周期: " + heartbeat + "秒";
                                strInfo += ";UDP: " + strL + ":" + ipPort;

                                string strR = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[24], myPacket.recv[25], myPacket.recv[26], myPacket.recv[27]);
                                int ipPortR = myPacket.recv[28] + (myPacket.recv[29] << 8);
                                if (endPoint == strR && strL == "0.0.0.0")
                                {
                                    strInfo = "控制器" + doorID + " TCP连接 已配置";
                                    strInfo += ";TCP: " + strR + ":" + ipPortR;
                                }
                                else
                                {

                                    byte[] bufrecv = myPacket.recv;
                                    myPacket.Reset();
                                    myPacket.functionID = 0x90;
                                    //更改服务器IP地址
                                    {
                                        // The write payload starts as a copy of the 56 config
                                        // bytes from the read reply, recv[8..63] into data[0..55].
                                        // Fields not touched below keep the controller's current
                                        // values.
                                        for (int i = 0; i < 56; i++)
                                        {
                                            myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                        }
                                        {
                                            Byte[] bufIP = IPAddress.Parse(endPoint).GetAddressBytes();
                                            // Data offset 16 is recv[24], the second server IP
                                            // read as strR. Its port sits at data[20..21],
                                            // matching recv[28..29].
                                            Array.Copy(bufIP, 0, myPacket.data, 4 * 4, 4);
                                            int nPort = port;
                                            {
                                                // The port is stored low byte first, matching how
                                                // ipPort is read. For example 61005 = 0xEE4D gives
                                                // data[20]=0x4D and data[21]=0xEE.
                                                myPacket.data[8 * 2 + 4] = (byte)((nPort >> 0) & 0xFF);
                                                myPacket.data[8 * 2 + 5] = (byte)((nPort >> 8) & 0xFF);
                                            }
                                        }
                                        for (int i = 0; i < 6; i++)
                                        {
                                            myPacket.data[0 + i] = 0;
                                        }
                                        //清除之前可能存在的第二个TCP
                                        for (int i = 0; i < 6; i++)
                                        {
                                            // data[36..41] corresponds to recv[44..49]. These
                                            // bytes are zeroed so only the server written above
                                            // remains.
                                            myPacket.data[44 + i - 8] = 0;
                                        }
                                    }



                                    {
                                        // The write is sent to the same relay endpoint used for
                                        // the read. ret is overwritten, so a failed write is
                                        // logged as a communication failure even though the read
                                        // succeeded.
                                        ret = myPacket.runCloud(endPoint, port);
                                        if (ret == 1)
                                        {
                                            strInfo = string.Format("控制器{0} UDP切换为TCP连接成功.", doorID);

                                            myPacket.Reset();
                                            // The restart is sent only after a successful write,
                                            // so the new settings take effect. The payload bytes
                                            // are sent exactly as given.
                                            myPacket.functionID = 0xF2;

                                            myPacket.data[0] = 0x55;
                                            myPacket.data[1] = 0xAA;
                                            myPacket.data[2] = 0xAA;
                                            myPacket.data[3] = 0x55;
                                            myPacket.data[4] = 0xFF;
                                            myPacket.data[5] = 0xFF;
                                            myPacket.data[6] = 0xFF;

                                            // The restart uses runCloudNoTry, and its result is
                                            // not used. ret still reflects the write, so the
                                            // success message is logged whatever the restart
                                            // returns.
                                            int ret2 = myPacket.runCloudNoTry(endPoint, port);

                                        }
                                    }
                                }
                            }
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", doorID, nDoorNO));

                            }

                            // Each controller gets its own packet object, closed after its read,
                            // write and restart.
                            myPacket.close();
                        }
                    }

                }
            }
        }

        private void 从TCP切换为UDP当前服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            int.TryParse(txtHostUDPPort.Text, out port);
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            this.callFunc(string.Format("确定要 控制器从TCP切换为UDP连接?", new object[0]),
               new ThreadStart(this.从TCP切换为UDP当前服务器ToolStripMenuItem_ClickReal));
        }

        private void 从TCP切换为UDP当前服务器ToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                int.TryParse(txtHostUDPPort.Text, out port);
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    if (bStop)
                    {
                        return;
                    }
                    int doorID = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(doorID) < 0)
                    {
                        mylist.Add(doorID);
                        int ret = 1;
                        string strInfo = "";


                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", doorID));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = doorID;
                            myPacket.Reset();
                            myPacket.functionID = 0x92;
                            ret = myPacket.runCloud(endPoint, port);
                            if (ret == 1)
                            {
                                string strL = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[8], myPacket.recv[9], myPacket.recv[10], myPacket.recv[11]);
                                int ipPort = myPacket.recv[12] + (myPacket.recv[13] << 8);
                                int heartbeat = myPacket.recv[14];
                                strInfo += ";心跳周期: " + heartbeat + "秒";
                                strInfo += ";UDP: " + strL + ":" + ipPort;

                                string strR = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[24], myPacket.recv[25], myPacket.recv[26], myPacket.recv[27]);
                                int ipPortR = myPacket.recv[28] + (myPacket.recv[29] << 8);

                                {

                                    byte[] bufrecv = myPacket.recv;
                                    myPacket.Reset();
                                    myPacket.functionID = 0x90;
                                    //更改服务器IP地址
                                    {
                                        for (int i = 0; i < 56; i++)
                                        {
                                            myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                        }
                                        {
                                            Byte[] bufIP = IPAddress.Parse(endPoint).GetAddressBytes();
                                            // Offset 0 is recv[8], the first server IP read as
                                            // strL. Its port goes in data[4..5], low byte first.
                                            Array.Copy(bufIP, 0, myPacket.data, 0, 4);
                                            int nPort = port;
                                            {
                                                myPacket.data[8 * 0 + 4] = (byte)((nPort >> 0) & 0xFF);
                                                myPacket.data[8 * 0 + 5] = (byte)((nPort >> 8) & 0xFF);
                                            }
                                        }

                                        // Zeroing data[16..21] clears the second server IP and
                                        // port, leaving the first slot as the only server. This
                                        // runs after the copy, so it overrides any second server
                                        // that was read.
                                        for (int i = 0; i < 6; i++)
                                        {
                                            myPacket.data[8 * 2 + i] = 0;
                                        }

                                        for (int i = 0; i < 6; i++)
                                        {
                                            myPacket.data[44 + i - 8] = 0;
                                        }


                                    }



                                    {
                                        ret = myPacket.runCloud(endPoint, port);
                                        if (ret == 1)
                                        {
                                            strInfo = string.Format("控制器{0} TCP切换为UDP连接成功.", doorID);

                                            myPacket.Reset();
                                            myPacket.functionID = 0xF2;

                                            myPacket.data[0] = 0x55;
                                            myPacket.data[1] = 0xAA;
                                            myPacket.data[2] = 0xAA;
                                            myPacket.data[3] = 0x55;
                                            myPacket.data[4] = 0xFF;
                                            myPacket.data[5] = 0xFF;
                                            myPacket.data[6] = 0xFF;


                                            int ret2 = myPacket.runCloudNoTry(endPoint, port);

                                        }
                                    }

                                }
                            }
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", doorID, nDoorNO));

                            }

                            myPacket.close();
                        }
                    }

                }
            }
        }

        private void 修改第二个服务器的IPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every branch leaves the loop. OK with a valid IP breaks, Cancel breaks, and an
            // invalid IP shows a message and returns without asking again. On failure
            // secondServerIP is left unchanged.
            for (; ; )
            {
                using (WGController32_CSharp.dfrmInputNewName dfrminput = new WGController32_CSharp.dfrmInputNewName())
                {
                    dfrminput.Text = "请输入第二个服务器IP";
                    dfrminput.label1.Text = "IP值";
                    if (dfrminput.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {

                        try
                        {
                            string ipvalue = dfrminput.strNewName.Trim();
                            // Parse is used only for validation, and a failure throws into the
                            // catch. The trimmed text, not the parsed value, is stored.
                            IPAddress ipaddress = IPAddress.Parse(ipvalue);
                            secondServerIP = ipvalue; label11.Text = "第二个服务器IP: " + secondServerIP;
                            break;
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("请输入有效的IP");

                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        private void 配置第二个服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // If no second server is set, the user is prompted. The second check returns when the
            // prompt was cancelled or given an invalid IP.
            if (secondServerIP.IsNullOrEmpty())
            {
                修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            int.TryParse(txtHostUDPPort.Text, out port);
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            this.callFunc(string.Format("确定要对 控制器增加第二个服务器?", new object[0]),
               new ThreadStart(this.配置第二个服务器ToolStripMenuItem_ClickReal));
        }

        private void 配置第二个服务器ToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // The checks are repeated in the Real method, so it stays guarded when it runs, even
            // after the click handler has already asked.
            if (secondServerIP.IsNullOrEmpty())
            {
                修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }

            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                int.TryParse(txtHostUDPPort.Text, out port);
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    if (bStop)
                    {
                        return;
                    }
                    int doorID = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(doorID) < 0)
                    {
                        mylist.Add(doorID);
                        int ret = 1;
                        string strInfo = "";


                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", doorID));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = doorID;
                            myPacket.Reset();
                            myPacket.functionID = 0x92;
                            ret = myPacket.runCloud(endPoint, port);
                            if (ret == 1)
                            {
                                string strL = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[8], myPacket.recv[9], myPacket.recv[10], myPacket.recv[11]);
                                int ipPort = myPacket.recv[12] + (myPacket.recv[13] << 8);
                                int heartbeat = myPacket.recv[14];
                                strInfo += ";心跳周期: " + heartbeat + "秒";
                                strInfo += ";UDP: " + strL + ":" + ipPort;

                                string strR = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[24], myPacket.recv[25], myPacket.recv[26], myPacket.recv[27]);
                                int ipPortR = myPacket.recv[28] + (myPacket.recv[29] << 8);

                                //如果当前模式不是双IP的，则设置为1为UDP 2为TCP
                                if (!(strL == "0.0.0.0") && !(strR == "0.0.0.0"))
                                {
                                    logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 已配置了两个服务器\r\n", doorID));

                                    myPacket.close();
                                    continue;
                                }
                                else
                                {

                                    byte[] bufrecv = myPacket.recv;
                                    myPacket.Reset();
                                    myPacket.functionID = 0x90;
                                    //更改服务器IP地址
                                    {
                                        for (int i = 0; i < 56; i++)
                                        {
                                            myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                        }
                                        // Only the empty slot gets secondServerIP. An empty first
                                        // slot (offset 0, UDP) gets the second server there;
                                        // otherwise the second slot (offset 16, TCP) is filled.
                                        // The existing server stays in place either way.
                                        if (strL == "0.0.0.0")
                                        {
                                            Byte[] bufIP = IPAddress.Parse(secondServerIP).GetAddressBytes();
                                            // The port written for the second server is the same
                                            // port as the relay's UDP port from the text box.
                                            Array.Copy(bufIP, 0, myPacket.data, 0, 4);
                                            int nPort = port;
                                            {
                                                myPacket.data[8 * 0 + 4] = (byte)((nPort >> 0) & 0xFF);
                                                myPacket.data[8 * 0 + 5] = (byte)((nPort >> 8) & 0xFF);
                                            }
                                        }
                                        else
                                        {
                                            Byte[] bufIP = IPAddress.Parse(secondServerIP).GetAddressBytes();
                                            Array.Copy(bufIP, 0, myPacket.data, 4 * 4, 4);
                                            int nPort = port;
                                            {
                                                myPacket.data[8 * 2 + 4] = (byte)((nPort >> 0) & 0xFF);
                                                myPacket.data[8 * 2 + 5] = (byte)((nPort >> 8) & 0xFF);
                                            }
                                        }
                                    }



                                    {
                                        ret = myPacket.runCloud(endPoint, port);
                                        // On success the controller is restarted with the same
                                        // no-retry call as the other layouts.
                                        if (ret == 1)
                                        {
                                            strInfo = string.Format("控制器{0} 双服务器设置成功.", doorID);

                                            myPacket.Reset();
                                            myPacket.functionID = 0xF2;

                                            myPacket.data[0] = 0x55;
                                            myPacket.data[1] = 0xAA;
                                            myPacket.data[2] = 0xAA;
                                            myPacket.data[3] = 0x55;
                                            myPacket.data[4] = 0xFF;
                                            myPacket.data[5] = 0xFF;
                                            myPacket.data[6] = 0xFF;

                                            int ret2 = myPacket.runCloudNoTry(endPoint, port);

                                        }
                                    }
                                }
                            }
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", doorID, nDoorNO));

                            }

                            myPacket.close();
                        }
                    }

                }
            }
        }

        private void 配置双服务器1为UDP2为TCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            if (secondServerIP.IsNullOrEmpty())
            {
                修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            int.TryParse(txtHostUDPPort.Text, out port);
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            this.callFunc(string.Format("确定要对 控制器增加第二个服务器?", new object[0]),
               new ThreadStart(this.配置双服务器1为UDP2为TCPToolStripMenuItem_ClickReal));
        }

        private void 配置双服务器1为UDP2为TCPToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            if (secondServerIP.IsNullOrEmpty())
            {
                修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }

            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                int.TryParse(txtHostUDPPort.Text, out port);
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    if (bStop)
                    {
                        return;
                    }
                    int doorID = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(doorID) < 0)
                    {
                        mylist.Add(doorID);
                        int ret = 1;
                        string strInfo = "";


                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", doorID));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = doorID;
                            myPacket.Reset();
                            myPacket.functionID = 0x92;
                            ret = myPacket.runCloud(endPoint, port);
                            if (ret == 1)
                            {
                                string strL = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[8], myPacket.recv[9], myPacket.recv[10], myPacket.recv[11]);
                                int ipPort = myPacket.recv[12] + (myPacket.recv[13] << 8);
                                int heartbeat = myPacket.recv[14];
                                strInfo += ";心跳周期: " + heartbeat + "秒";
                                strInfo += ";UDP: " + strL + ":" + ipPort;

                                string strR = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[24], myPacket.recv[25], myPacket.recv[26], myPacket.recv[27]);
                                int ipPortR = myPacket.recv[28] + (myPacket.recv[29] << 8);

                                //如果当前模式不是双IP的，则设置为1为UDP 2为TCP


                                byte[] bufrecv = myPacket.recv;
                                myPacket.Reset();
                                myPacket.functionID = 0x90;
                                //更改服务器IP地址
                                {
                                    for (int i = 0; i < 56; i++)
                                    {
                                        myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                    }
                                    {
                                        Byte[] bufIP = IPAddress.Parse(endPoint).GetAddressBytes();
                                        // In this layout the current host always takes the first
                                        // slot (offset 0) and secondServerIP the second slot
                                        // (offset 16). Both use the same port, and both overwrite
                                        // whatever was read.
                                        Array.Copy(bufIP, 0, myPacket.data, 0, 4);
                                        int nPort = port;
                                        {
                                            myPacket.data[8 * 0 + 4] = (byte)((nPort >> 0) & 0xFF);
                                            myPacket.data[8 * 0 + 5] = (byte)((nPort >> 8) & 0xFF);
                                        }
                                    }
                                    {
                                        Byte[] bufIP = IPAddress.Parse(secondServerIP).GetAddressBytes();
                                        Array.Copy(bufIP, 0, myPacket.data, 4 * 4, 4);
                                        int nPort = port;
                                        {
                                            myPacket.data[8 * 2 + 4] = (byte)((nPort >> 0) & 0xFF);
                                            myPacket.data[8 * 2 + 5] = (byte)((nPort >> 8) & 0xFF);
                                        }
                                    }
                                }



                                {
                                    ret = myPacket.runCloud(endPoint, port);
                                    if (ret == 1)
                                    {
                                        strInfo = string.Format("控制器{0} 双服务器(1为UDP, 2为TCP) 设置成功.", doorID);

                                        myPacket.Reset();
                                        myPacket.functionID = 0xF2;

                                        myPacket.data[0] = 0x55;
                                        myPacket.data[1] = 0xAA;
                                        myPacket.data[2] = 0xAA;
                                        myPacket.data[3] = 0x55;
                                        myPacket.data[4] = 0xFF;
                                        myPacket.data[5] = 0xFF;
                                        myPacket.data[6] = 0xFF;

                                        int ret2 = myPacket.runCloudNoTry(endPoint, port);

                                    }
                                }
                            }
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", doorID, nDoorNO));

                            }

                            myPacket.close();
                        }
                    }

                }
            }
        }

        private void 配置双服务器1为TCP2为UDPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Monitoring is stopped and the second-server IP ensured before asking for
            // confirmation, as in the UDP/TCP layout handler.
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            if (secondServerIP.IsNullOrEmpty())
            {
                修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            int.TryParse(txtHostUDPPort.Text, out port);
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            this.callFunc(string.Format("确定要对 控制器增加第二个服务器?", new object[0]),
               new ThreadStart(this.配置双服务器1为TCP2为UDPToolStripMenuItem_ClickReal));
        }
    }
}
