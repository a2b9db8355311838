/*
 * Rewrites the server address table on the access controllers selected in dgvControllers, and adds
 * small logging and HTTP helpers. Each menu handler first checks the host text box, refusing
 * loopback, then passes a confirmation prompt and its worker method to callFunc. Each worker
 * clears the watch flag, passes the one-time checkActiveExtern gate and walks the selected rows,
 * handling each serial number only once. For each controller it reads the table with function
 * 0x92, edits the 56-byte block and writes it back with 0x90, sends 0xF2 after a successful write,
 * and logs the outcome. The handlers share bActiveExtern, bStop, bWatching5sec and secondServerIP,
 * and every log line passes through logInfo, or through the wglog helpers guarded by one static
 * lock.
 */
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
        int seqid = 0;
        int recordcount = 0;

        /// <summary>
        /// Starts false. checkActiveExtern sets it after the user answers Yes, and no code here
        /// clears it, so later setting commands run without asking again.
        /// </summary>
        bool bActiveExtern = false;
        private System.Windows.Forms.TextBox txtDebugInfo;
        private System.Windows.Forms.Button btnCheckVersion;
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
        private Button btn采用外网服务器39;
        private Button btnSwitchLocalhost;
        private ToolStripMenuItem 从UDP切换为TCP当前服务器ToolStripMenuItem;
        private ToolStripMenuItem 从TCP切换为UDP当前服务器ToolStripMenuItem;
        private ToolStripMenuItem 查看TCP连接配置ToolStripMenuItem;
        private ToolStripMenuItem 启用通信异常重启15分钟ToolStripMenuItem;
        private ToolStripMenuItem 获取控制器继电器状态ToolStripMenuItem;
        /// <summary>
        /// Each row is one door of a controller, so a serial number can appear on several rows. The
        /// setting workers read cell 1 as the serial number and cell 2 as the door number, both
        /// cast straight to int so they must hold boxed ints, and cell 3 as the status text.
        /// </summary>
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
        /// <summary>
        /// stopWatching5sec clears this before every controller setting command in this class.
        /// </summary>
        private bool bWatching5sec;
        private string gcloudip;
        private int seqid2025;
        /// <summary>
        /// Moves the selected controllers' current server from the first, UDP slot to the second,
        /// TCP slot, after confirmation.
        /// </summary>
        private void 从UDP切换为TCP当前服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            // An empty or invalid port box keeps 61005.
            if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            // callFunc receives the prompt text and the worker as a ThreadStart. The worker
            // rereads the text boxes itself and does not use these locals.
            this.callFunc("确定要 对控制器的从UDP切换为TCP连接?",
               new ThreadStart(this.从UDP切换为TCP当前服务器ToolStripMenuItem_ClickReal));
        }

        private void 从UDP切换为TCP当前服务器ToolStripMenuItem_ClickReal()
        {
            // The watch flag is cleared before any controller is contacted.
            stopWatching5sec();

            // Asks for the one-time permission if it is not yet given. A No answer leaves every
            // controller unchanged.
            if (!checkActiveExtern())
            {
                return;
            }

            // Holds the serial numbers already handled, so a controller selected through several
            // door rows is configured only once, from its first selected row.
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                // The address and port are read again here. They are both the route each packet
                // takes through runCloud and the value written into the controller.
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    // bStop is polled before each row. Returning here leaves controllers already
                    // handled in their new state and the rest untouched, and writes no log line
                    // for the stop.
                    if (bStop)
                    {
                        return;
                    }
                    int devSN = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(devSN) < 0)
                    {
                        mylist.Add(devSN);
                        int ret = 1;
                        string strInfo = "";


                        // Rows whose status cell equals the disconnected label are only logged and
                        // nothing is sent. ret stays 1 for them but is not used afterwards.
                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", devSN));
                        }
                        else
                        {
                            // ret starts at -1, so any step that fails below ends in the failure
                            // log line.
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = devSN;
                            myPacket.Reset();
                            // Function 0x92 reads the server table. A reply of 1 fills recv: bytes
                            // 8..11 are the first server's IPv4 address, 12..13 its port with the
                            // low byte first, 14 the heartbeat in seconds, and 24..29 the second
                            // server's address and port.
                            myPacket.functionID = 0x92;
                            ret = myPacket.runCloud(endPoint, port);
                            if (ret == 1)
                            {
                                string strL = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[8], myPacket.recv[9], myPacket.recv[10], myPacket.recv[11]);
                                // Low byte first. For example recv[12]=0x4D and recv[13]=0xEE give
                                // 0x4D + 0xEE00 = 61005.
                                int ipPort = myPacket.recv[12] + (myPacket.recv[13] << 8);
                                int heartbeat = myPacket.recv[14];
                                strInfo += ";心跳周期: " + heartbeat + "秒";
                                strInfo += ";UDP: " + strL + ":" + ipPort;

                                string strR = string.Format("{0}.{1}.{2}.{3}",
                                    myPacket.recv[24], myPacket.recv[25], myPacket.recv[26], myPacket.recv[27]);
                                int ipPortR = myPacket.recv[28] + (myPacket.recv[29] << 8);
                                // The table counts as already switched when the current server
                                // sits in the second slot and the first slot is empty. In that
                                // case no write is made and the success log reports the existing
                                // TCP entry.
                                if (endPoint == strR && strL == "0.0.0.0")
                                {
                                    strInfo = "控制器" + devSN + " TCP连接 已配置";
                                    strInfo += ";TCP: " + strR + ":" + ipPortR;
                                }
                                else
                                {

                                    byte[] bufrecv = myPacket.recv;
                                    myPacket.Reset();
                                    // Function 0x90 writes the table back. In data, bytes 0..5 are
                                    // the first slot (IP, then port) and bytes 16..21 the second
                                    // slot, matching reply offsets 8..13 and 24..29.
                                    myPacket.functionID = 0x90;
                                    //更改服务器IP地址
                                    {
                                        // The write starts from the controller's current table:
                                        // data[i] takes recv[8 + i] for i from 0 to 55, so every
                                        // data offset is the reply offset minus 8.
                                        for (int i = 0; i < 56; i++)
                                        {
                                            myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                        }
                                        {
                                            // IPAddress.Parse needs a literal address. For IPv4,
                                            // GetAddressBytes yields four bytes, which go to
                                            // data[16..19].
                                            Byte[] bufIP = IPAddress.Parse(endPoint).GetAddressBytes();
                                            Array.Copy(bufIP, 0, myPacket.data, 4 * 4, 4);
                                            int nPort = port;
                                            {
                                                // The port is stored low byte first: 61005 is
                                                // 0xEE4D, so data[20] = 0x4D and data[21] = 0xEE.
                                                myPacket.data[8 * 2 + 4] = (byte)((nPort >> 0) & 0xFF);
                                                myPacket.data[8 * 2 + 5] = (byte)((nPort >> 8) & 0xFF);
                                            }
                                        }
                                        // Zeroing data[0..5] empties the first slot. That leaves
                                        // the server only in the second slot, the state the check
                                        // above accepts as configured.
                                        for (int i = 0; i < 6; i++)
                                        {
                                            myPacket.data[0 + i] = 0;
                                        }
                                        //清除之前可能存在的第二个TCP
                                        for (int i = 0; i < 6; i++)
                                        {
                                            // 44 + i - 8 maps reply offsets 44..49 onto
                                            // data[36..41].
                                            myPacket.data[44 + i - 8] = 0;
                                        }
                                    }



                                    {
                                        // The write travels through the same server address and
                                        // port. Only a return value of 1 counts as success.
                                        ret = myPacket.runCloud(endPoint, port);
                                        if (ret == 1)
                                        {
                                            strInfo = string.Format("控制器{0} UDP切换为TCP连接成功.", devSN);

                                            myPacket.Reset();
                                            // After a successful write, function 0xF2 with a fixed
                                            // seven-byte pattern is sent once through
                                            // runCloudNoTry. The log line depends only on the 0x90
                                            // result.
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
                            // ret is 1 here after a successful write or in the already-configured
                            // case. Any other runCloud result takes the failure line, which prints
                            // only the serial number.
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", devSN, nDoorNO));

                            }

                            // The packet is closed after each contacted controller on both the
                            // success and the failure path.
                            myPacket.close();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Moves the selected controllers' current server back into the first, UDP slot and empties
        /// the second slot, after confirmation.
        /// </summary>
        private void 从TCP切换为UDP当前服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string endPoint = txtHostIP.Text.Trim();
            int port = 61005;
            if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            // The worker, not this handler, reads the host and port it uses.
            this.callFunc("确定要 控制器从TCP切换为UDP连接?",
               new ThreadStart(this.从TCP切换为UDP当前服务器ToolStripMenuItem_ClickReal));
        }

        /// <summary>
        /// Unlike the UDP to TCP worker, this one makes no decision on the current slots. It
        /// attempts the write for every reachable controller.
        /// </summary>
        private void 从TCP切换为UDP当前服务器ToolStripMenuItem_ClickReal()
        {
            // The periodic watch is turned off before the batch starts.
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // Tracks serial numbers so each controller is written once, however many of its door
            // rows are selected.
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    // A stop request ends the batch at once and leaves earlier controllers already
                    // switched.
                    if (bStop)
                    {
                        return;
                    }
                    int devSN = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(devSN) < 0)
                    {
                        mylist.Add(devSN);
                        int ret = 1;
                        string strInfo = "";


                        // Disconnected rows get a log line and no packet.
                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", devSN));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = devSN;
                            myPacket.Reset();
                            // Reads the current table. On success, recv offsets 8..13 and 24..29
                            // hold the two slots.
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
                                        // data[i] = recv[8 + i] for the 56-byte table, so all
                                        // other settings are written back unchanged.
                                        for (int i = 0; i < 56; i++)
                                        {
                                            myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                        }
                                        {
                                            Byte[] bufIP = IPAddress.Parse(endPoint).GetAddressBytes();
                                            // The current server's four IPv4 bytes go into
                                            // data[0..3], the first slot.
                                            Array.Copy(bufIP, 0, myPacket.data, 0, 4);
                                            int nPort = port;
                                            {
                                                // With 8 * 0 the offsets land in the first slot:
                                                // port low byte in data[4], high byte in data[5].
                                                myPacket.data[8 * 0 + 4] = (byte)((nPort >> 0) & 0xFF);
                                                myPacket.data[8 * 0 + 5] = (byte)((nPort >> 8) & 0xFF);
                                            }
                                        }

                                        // data[16..21] holds the second slot's IP and port.
                                        // Zeroing it leaves only the first slot set after the
                                        // write.
                                        for (int i = 0; i < 6; i++)
                                        {
                                            myPacket.data[8 * 2 + i] = 0;
                                        }

                                        for (int i = 0; i < 6; i++)
                                        {
                                            // data[36..41], reply offsets 44..49, are cleared as
                                            // well.
                                            myPacket.data[44 + i - 8] = 0;
                                        }


                                    }



                                    {
                                        // Only a return of 1 from the write counts as a switch.
                                        ret = myPacket.runCloud(endPoint, port);
                                        if (ret == 1)
                                        {
                                            strInfo = string.Format("控制器{0} TCP切换为UDP连接成功.", devSN);

                                            myPacket.Reset();
                                            // Sent once after a good write, and its result does
                                            // not change the log line.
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
                            // Logs the success text, or the failure line with the serial number
                            // only.
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", devSN, nDoorNO));

                            }

                            // Closed whether the read or the write failed or succeeded.
                            myPacket.close();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Asks for the second server address. Every path leaves the loop on its first pass: a
        /// valid entry is stored and breaks, an invalid one shows a message and returns, and Cancel
        /// breaks. secondServerIP changes only on a valid entry.
        /// </summary>
        private void 修改第二个服务器的IPToolStripMenuItem_Click(object sender, EventArgs e)
        {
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
                            // The trimmed text is stored as typed. IPAddress.Parse only validates
                            // it, and the parsed value is discarded.
                            string ipvalue = dfrminput.strNewName.Trim();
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

        /// <summary>
        /// Runs the watch stop and the permission gate before prompting. When the worker repeats
        /// them, bActiveExtern is already true and no second question appears.
        /// </summary>
        private void 配置第二个服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // With no second server stored, the address dialog opens. If it is cancelled or the
            // entry is rejected, secondServerIP stays empty and the next check ends the command.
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
            if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            // Loopback is refused because the worker routes every packet through this address.
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            // The worker is handed to callFunc only after a second server address is known.
            this.callFunc("确定要对 控制器增加第二个服务器?",
               new ThreadStart(this.配置第二个服务器ToolStripMenuItem_ClickReal));
        }

        /// <summary>
        /// Adds secondServerIP to the selected controllers in whichever slot is empty, and keeps
        /// the slot that already holds an address.
        /// </summary>
        private void 配置第二个服务器ToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // After the Click handler's checks, secondServerIP is already set, so the dialog does
            // not open again on that path.
            if (secondServerIP.IsNullOrEmpty())
            {
                修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }

            // Serial numbers seen so far, so each controller is handled once.
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    // Stopping returns at once. Controllers already handled keep the added server.
                    if (bStop)
                    {
                        return;
                    }
                    int devSN = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(devSN) < 0)
                    {
                        mylist.Add(devSN);
                        int ret = 1;
                        string strInfo = "";


                        // Rows marked disconnected are logged and skipped without any packet.
                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", devSN));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = devSN;
                            myPacket.Reset();
                            myPacket.functionID = 0x92;
                            // Reads the table so the worker can tell which slot is free.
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
                                    // Both slots already hold an address, so nothing is written.
                                    // The packet is closed here because continue skips the shared
                                    // log and close below.
                                    logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 已配置了两个服务器\r\n", devSN));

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
                                        // Copies the controller's 56-byte table so every byte
                                        // other than the chosen slot is written back unchanged.
                                        for (int i = 0; i < 56; i++)
                                        {
                                            myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                        }
                                        if (strL == "0.0.0.0")
                                        {
                                            Byte[] bufIP = IPAddress.Parse(secondServerIP).GetAddressBytes();
                                            Array.Copy(bufIP, 0, myPacket.data, 0, 4);
                                            // The second server gets the same port as the current
                                            // one, taken from txtHostUDPPort.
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
                                        // The write is still delivered through endPoint, not
                                        // through secondServerIP.
                                        ret = myPacket.runCloud(endPoint, port);
                                        if (ret == 1)
                                        {
                                            strInfo = string.Format("控制器{0} 双服务器设置成功.", devSN);

                                            myPacket.Reset();
                                            // Follows a successful write only, and is sent without
                                            // retry.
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
                            // Controllers skipped by the continue above never reach this log.
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", devSN, nDoorNO));

                            }

                            // Closes the packet for every controller that was contacted and not
                            // skipped.
                            myPacket.close();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Sets the current server as slot 1 and the second server as slot 2 on the selected
        /// controllers, after checking the watch, the permission and the second address.
        /// </summary>
        private void 配置双服务器1为UDP2为TCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // Offers the address dialog when no second server is stored, and ends the command if
            // none is given.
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
            if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            // Uses the same confirmation text as the command that adds a second server.
            this.callFunc("确定要对 控制器增加第二个服务器?",
               new ThreadStart(this.配置双服务器1为UDP2为TCPToolStripMenuItem_ClickReal));
        }

        /// <summary>
        /// Overwrites both slots on each reachable controller: endPoint goes into the first and
        /// secondServerIP into the second, both with the same port. The rest of the 56-byte table
        /// is copied back unchanged.
        /// </summary>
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

            // One entry per serial number, so a multi-door controller is written once.
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();

            if (dgvControllers.SelectedRows.Count > 0)
            {
                string endPoint = txtHostIP.Text.Trim();
                int port = 61005;
                if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
                if (endPoint.ToLower() == "localhost")
                {
                    endPoint = "127.0.0.1";
                }

                foreach (DataGridViewRow row in dgvControllers.SelectedRows)
                {
                    // A stop leaves earlier controllers already rewritten.
                    if (bStop)
                    {
                        return;
                    }
                    int devSN = (int)row.Cells[1].Value;
                    int nDoorNO = (int)row.Cells[2].Value;
                    if (mylist.IndexOf(devSN) < 0)
                    {
                        mylist.Add(devSN);
                        int ret = 1;
                        string strInfo = "";


                        // Disconnected rows are logged and skipped.
                        if ((string)row.Cells[3].Value == "???    断开")
                        {
                            logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", devSN));
                        }
                        else
                        {
                            ret = -1;
                            strInfo = "未知状态";

                            WGController32_CSharp.WGPacketShort myPacket = new WGController32_CSharp.WGPacketShort();
                            myPacket.iDevSn = devSN;
                            myPacket.Reset();
                            myPacket.functionID = 0x92;
                            // Reads the current table, which is then used as the base for the
                            // write.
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
                                // No test on strL or strR follows. Both slots are rewritten for
                                // every controller that answers.
                                int ipPortR = myPacket.recv[28] + (myPacket.recv[29] << 8);

                                //如果当前模式不是双IP的，则设置为1为UDP 2为TCP


                                byte[] bufrecv = myPacket.recv;
                                myPacket.Reset();
                                myPacket.functionID = 0x90;
                                //更改服务器IP地址
                                {
                                    // data[i] = recv[8 + i] for i from 0 to 55.
                                    for (int i = 0; i < 56; i++)
                                    {
                                        myPacket.data[0 + i] = bufrecv[8 + 0 + i];
                                    }
                                    {
                                        // Slot 1, data[0..5], receives the current server and its
                                        // port with the low byte first.
                                        Byte[] bufIP = IPAddress.Parse(endPoint).GetAddressBytes();
                                        Array.Copy(bufIP, 0, myPacket.data, 0, 4);
                                        int nPort = port;
                                        {
                                            myPacket.data[8 * 0 + 4] = (byte)((nPort >> 0) & 0xFF);
                                            myPacket.data[8 * 0 + 5] = (byte)((nPort >> 8) & 0xFF);
                                        }
                                    }
                                    {
                                        // Slot 2, data[16..21], receives secondServerIP with the
                                        // same port.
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
                                    // The write goes through the current server. Only 1 counts as
                                    // success.
                                    ret = myPacket.runCloud(endPoint, port);
                                    if (ret == 1)
                                    {
                                        strInfo = string.Format("控制器{0} 双服务器(1为UDP, 2为TCP) 设置成功.", devSN);

                                        myPacket.Reset();
                                        // Sent once after a good write. The log line depends only
                                        // on the write.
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
                            // Logs the success text, or the failure line with the serial number.
                            if (ret == 1)
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + strInfo + "\r\n");
                            }
                            else
                            {
                                logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", devSN, nDoorNO));

                            }

                            // Closed after both success and failure.
                            myPacket.close();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Performs the same watch, permission, second-address and loopback checks as the slot 1
        /// UDP handler, then hands 配置双服务器1为TCP2为UDPToolStripMenuItem_ClickReal to callFunc.
        /// </summary>
        private void 配置双服务器1为TCP2为UDPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            // If the dialog gives no valid address, the command ends at the next check.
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
            if (!int.TryParse(txtHostUDPPort.Text, out port)) port = 61005;
            if (endPoint.ToLower() == "localhost")
            {
                endPoint = "127.0.0.1";
            }
            if (endPoint == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", txtHostIP.Text.Trim()));
                return;
            }
            // The same confirmation text as the other dual-server commands.
            this.callFunc("确定要对 控制器增加第二个服务器?",
               new ThreadStart(this.配置双服务器1为TCP2为UDPToolStripMenuItem_ClickReal));
        }

        /// <summary>
        /// Empty until a valid address is entered through 修改第二个服务器的IPToolStripMenuItem_Click. The
        /// dual-server commands test it with IsNullOrEmpty both before and after offering that
        /// dialog.
        /// </summary>
        private string secondServerIP = "";
        private System.Collections.ArrayList gSelectcon = new System.Collections.ArrayList();
        private System.Collections.ArrayList gSelectconOK = new System.Collections.ArrayList();
        private System.Collections.ArrayList gSelectconFailed = new System.Collections.ArrayList();
        /// <summary>
        /// Same value as the fallback port the setting commands use when txtHostUDPPort does not
        /// parse.
        /// </summary>
        private int gcloudport = 61005;
        // Indexed by a controller's door-control byte.
        private string[] doorControlStateDesc = new string[] { "异常", "常开", "常闭", "在线" };
        /// <summary>
        /// Static, so appends from every instance and thread to all three log files are serialized
        /// by one lock.
        /// </summary>
        private static readonly object wglogLock = new object();

        /// <summary>
        /// Only clears the flag and does not wait for a watch already running.
        /// </summary>
        private void stopWatching5sec()
        {
            bWatching5sec = false;
        }

        /// <summary>
        /// The controller-setting commands stay off until they are confirmed once for the session.
        /// </summary>
        private bool checkActiveExtern()
        {
            if (!bActiveExtern && MessageBox.Show("确定要启用 控制器设置命令?", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bActiveExtern = true;
            }
            return bActiveExtern;
        }

        /// <summary>
        /// Reads len bytes at start as an unsigned little-endian number. Up to 8 bytes fit a long;
        /// with more, the earliest shifted bytes are pushed out.
        /// </summary>
        private long byteToLong(byte[] buf, int start, int len)
        {
            long val = 0;
            // Starts from the highest byte. For buf {0x4D, 0xEE}, start 0, len 2: i=1 gives 0xEE,
            // then i=0 gives 0xEE00 + 0x4D = 61005.
            for (int i = len - 1; i >= 0; i--)
            {
                val = (val << 8) + buf[start + i];
            }
            return val;
        }

        /// <summary>
        /// Appends to wglog.log with a timestamp.
        /// </summary>
        private void wglog(string info)
        {
            wglogToFile("wglog.log", info);
        }

        /// <summary>
        /// Appends to wglog2025.log with a timestamp.
        /// </summary>
        private void wglogWrite(string info)
        {
            wglogToFile("wglog2025.log", info);
        }

        /// <summary>
        /// Appends to wglogSwipe.log with a timestamp.
        /// </summary>
        private void wglogSwipe(string info)
        {
            wglogToFile("wglogSwipe.log", info);
        }

        /// <summary>
        /// Appends one line to fileName in the application's startup folder, prefixed with the
        /// local time and ended with CRLF.
        /// </summary>
        private void wglogToFile(string fileName, string info)
        {
            lock (wglogLock)
            {
                // Any I/O exception is not caught here and reaches the caller. The lock is
                // released in either case.
                System.IO.File.AppendAllText(System.IO.Path.Combine(Application.StartupPath, fileName),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + info + "\r\n");
            }
        }

        /// <summary>
        /// POSTs data as UTF-8 JSON to the root path of the host and web port in the text boxes,
        /// and returns the response body. Any exception gives "".
        /// </summary>
        public string PushToWebWithjson(string data, int TimeoutMs = 3000)
        {
            try
            {
                // The URI is built from raw text box values. A malformed host or port throws here
                // and also ends in "".
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(string.Format("http://{0}:{1}", txtHostIP.Text.Trim(), txtPortWeb.Text)));
                byte[] postdatabytes = System.Text.Encoding.UTF8.GetBytes(data);
                // Each request uses a new connection instead of keeping one alive between calls.
                request.KeepAlive = false;
                // The timeout, 3000 ms by default, covers GetRequestStream and GetResponse.
                request.Timeout = TimeoutMs;
                request.Method = "POST";
                request.ContentType = "application/json";
                request.ContentLength = postdatabytes.Length;
                using (System.IO.Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(postdatabytes, 0, postdatabytes.Length);
                }
                // HttpWebRequest.GetResponse throws WebException for error status codes, so those
                // also return "" rather than an error body.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return "";
        }

        /// <summary>
        /// True only when the text is a JSON object whose result.success value converts to true.
        /// </summary>
        public bool successIsTrue(string strResult)
        {
            try
            {
                // An empty string, such as the failure return of PushToWebWithjson, fails to
                // parse. A missing result key makes the second index run on null. Both land in the
                // catch and give false.
                return (bool)JObject.Parse(strResult)["result"]["success"];
            }
            catch
            {
                return false;
            }
        }
    }
}
