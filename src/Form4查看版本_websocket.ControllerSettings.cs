/*
 * Sends configuration and query commands to the access controllers selected in the controller
 * grid, and logs one line per controller. Each action walks the selected rows, skips repeated
 * serial numbers and rows marked disconnected, builds a WGPacketShort addressed by serial number,
 * and sends it to the host IP and UDP port typed on the form. Most actions go through callFunc,
 * which asks for confirmation on the UI thread and then runs the matching Real method on a new
 * thread. The bStop flag, shared with the rest of the form, ends a batch between controllers.
 * Actions that change network settings first read them with function 146, then write them back
 * with 144, changing only chosen bytes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Net;
using System.Diagnostics;   // Debug.WriteLine

using WGController32_CSharp;
using WebSocketSharp;

namespace WindowsFormsApp1webapi
{
    public partial class Form4查看版本_websocket : System.Windows.Forms.Form
    {

        // 双UDP服务器
        private void 配置双服务器1为TCP2为UDPToolStripMenuItem_ClickReal()
        {
            // Points each selected controller at two servers: the second-server IP becomes server
            // 1 and the host IP fills the UDP slot, both on the host port. It reads the settings
            // with 146, copies them into a 144 request, overwrites the address fields, and then
            // sends a 242 follow-up whose result is not checked.
            stopWatching5sec();

            // checkActiveExtern gates the whole batch; when it returns false, nothing is sent and
            // nothing is logged.
            if (!checkActiveExtern())
            {
                return;
            }

            // An empty second-server IP opens the edit dialog through its menu handler; the second
            // check below ends the batch if the value is still empty afterwards.
            if (secondServerIP.IsNullOrEmpty())
            {
                this.修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }

            // Holds the serial numbers already handled in this batch, so a controller selected in
            // more than one row gets only one set of packets.
            ArrayList snArray0 = new ArrayList();
            // With no selected rows the method does nothing and logs nothing.
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                // 61005 is only the fallback, used when the port field does not hold a number.
                int hostport = 61005;
                // int.TryParse sets hostport to 0 when it fails, so the fallback has to be
                // assigned again after the call.
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                // localhost is mapped to the loopback literal because IPAddress.Parse, used below,
                // accepts only numeric addresses.
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }

                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    // bStop is read once per row, so a stop request ends the batch after the
                    // current controller finishes; controllers not yet reached get no log line.
                    if (bStop)
                    {
                        return;
                    }

                    // Column 1 holds the serial number and column 2 the row number; both are cast
                    // straight to int, so these cells must contain boxed ints or the cast throws.
                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        // Only a status cell holding exactly this marker text is logged as
                        // disconnected and skipped without sending anything; any other status,
                        // null included, is attempted.
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        int ret = 1;
                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;

                        packetshort.Reset();
                        packetshort.functionID = 146;
                        // Function 146 goes out first, and its reply supplies the current settings
                        // that the 144 write echoes back. A return of 1 is the only value this
                        // method treats as success.
                        ret = packetshort.runCloud(hostip, hostport);

                        if (ret == 1)
                        {
                            // Reply bytes 8 to 11 are an IPv4 address in order, and bytes 12 and
                            // 13 a port, low byte first: recv[12]=0x4D and recv[13]=0xEE give
                            // 0xEE4D, which is 61005.
                            string str_HeartServerIP = string.Format("{0}.{1}.{2}.{3}",
                                packetshort.recv[8], packetshort.recv[9], packetshort.recv[10], packetshort.recv[11]);
                            int n_HeartServerPort = (packetshort.recv[12] << 0) + (packetshort.recv[13] << 8);
                            // Byte 14 is shown as the heartbeat period in seconds; it is the same
                            // field that the send-interval action overwrites through data[6].
                            int n_HeartTimer = packetshort.recv[14];

                            info += ";心跳周期: " + n_HeartTimer.ToString() + "秒";
                            info += ";UDP: " + str_HeartServerIP + ":" + n_HeartServerPort.ToString();


                            string str_UDP_Server_IP = string.Format("{0}.{1}.{2}.{3}",
                                packetshort.recv[24], packetshort.recv[25], packetshort.recv[26], packetshort.recv[27]);
                            int n_UDP_Server_Port = (packetshort.recv[28] << 0) + (packetshort.recv[29] << 8);
                            // backup keeps the 146 reply as the source of the 56 bytes copied into
                            // the next request after Reset.
                            byte[] backup = packetshort.recv;


                            // new UDP server
                            packetshort.Reset();
                            packetshort.functionID = 144;
                            // The 56 reply bytes from offset 8 become request bytes 0 to 55, so
                            // each data offset is the reply offset minus 8. Reply bytes 8–13 land
                            // in data[0..5] and reply bytes 24–29 in data[16..21]. Every setting
                            // not overwritten below is written back unchanged.
                            for (int j = 0; j < 56; j++)
                            {
                                packetshort.data[j] = backup[j + 8];
                            }

                            // data[0..5] receives the second-server IP and the host port.
                            // Array.Copy takes four bytes, which fits an IPv4 address. The port is
                            // split low byte first, so 61005 (0xEE4D) is stored as 0x4D, then
                            // 0xEE.
                            Array.Copy(IPAddress.Parse(this.secondServerIP).GetAddressBytes(), 0, packetshort.data, 0, 4); // IP address
                            packetshort.data[4] = (byte)((hostport >> 0) & 0xFF);
                            packetshort.data[5] = (byte)((hostport >> 8) & 0xFF);

                            // data[16..21], the slot read back from reply bytes 24 to 29, receives
                            // the host IP and the same host port.
                            Array.Copy(IPAddress.Parse(hostip).GetAddressBytes(), 0, packetshort.data, 16, 4); // IP address
                            packetshort.data[20] = (byte)((hostport >> 0) & 0xFF);
                            packetshort.data[21] = (byte)((hostport >> 8) & 0xFF);


                            // ret is overwritten here, so the log line reports the outcome of the
                            // 144 write rather than the 146 read.
                            ret = packetshort.runCloud(hostip, hostport);
                            if (ret == 1)
                            {
                                info = string.Format("控制器{0} 双服务器(1为TCP, 2为UDP) 设置成功.", sn);


                                // 更新首选服务: 服务器1为TCP (暂时UDP重启保护默认是0x0000, oxFFFF更改无效)                                
                                packetshort.Reset();
                                // This 242 follow-up is sent with runCloudNoTry, and its result is
                                // ignored: the controller is logged as set up once the 144 write
                                // succeeded, whether or not this packet arrives. The bytes 0x55
                                // 0xAA 0xAA 0x55 appear in every 242 and 244 request in this file.
                                packetshort.functionID = 242;
                                packetshort.data[0] = 0x55;
                                packetshort.data[1] = 0xAA;
                                packetshort.data[2] = 0xAA;
                                packetshort.data[3] = 0x55;
                                packetshort.data[4] = 0xFF;
                                packetshort.data[5] = 0xFF;
                                packetshort.data[6] = 0xFF;
                                packetshort.runCloudNoTry(hostip, hostport);
                            }
                        }

                        // Each controller gets one log line: info on success, otherwise a
                        // communication-failure line carrying the serial number.
                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        // close runs after either log line, for every controller that reached the
                        // point where a packet object was created.
                        packetshort.close();
                    }
                }
            }
        }
        /// <summary>
        /// Menu handler for the dual-UDP action. It repeats the second-server and host checks on
        /// the UI thread, where a message box can be shown, and then hands the work to the Real
        /// method through callFunc.
        /// </summary>
        private void 双UDP服务器设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            if (secondServerIP.IsNullOrEmpty())
            {
                this.修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }


            string hostip = this.txtHostIP.Text.Trim();
            int hostport = 61005;
            if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
            if (hostip.ToLower() == "localhost")
            {
                hostip = "127.0.0.1";
            }


            // The Real method writes the host IP into each controller as its first UDP server, so
            // a loopback host, whether typed or mapped from localhost, is refused. The message
            // shows the text as typed.
            if (hostip == "127.0.0.1")
            {
                MessageBox.Show(string.Format("输入有效的服务器IP (不能是{0})", this.txtHostIP.Text.Trim()));
                return;
            }


            // callFunc runs stopWatching5sec and checkActiveExtern again, asks for confirmation,
            // and starts the thread only when rows are selected.
            callFunc("确定要对 控制器增加第二个服务器?",
                new ThreadStart(双UDP服务器设置ToolStripMenuItem_ClickReal));


        }

        /// <summary>
        /// Gives each selected controller two UDP servers: the host IP first and the second-server
        /// IP second, both on the host port. A controller whose read-back settings already show
        /// both addresses is only reported. Otherwise its 146 settings are rewritten with 144,
        /// followed by a 242 packet.
        /// </summary>
        private void 双UDP服务器设置ToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            if (secondServerIP.IsNullOrEmpty())
            {
                this.修改第二个服务器的IPToolStripMenuItem_Click(null, null);
            }
            if (secondServerIP.IsNullOrEmpty())
            {
                return;
            }


            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }

                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    if (bStop)
                    {
                        return;
                    }

                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        int ret = 1;
                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;


                        // 查看心跳周期
                        packetshort.Reset();
                        packetshort.functionID = 146;
                        // The 146 reply both decides whether a write is needed and serves as the
                        // template for it; if the read fails, nothing is written and a failure is
                        // logged.
                        ret = packetshort.runCloud(hostip, hostport);


                        if (ret == 1)
                        {
                            string str_HeartServerIP = string.Format("{0}.{1}.{2}.{3}",
                                packetshort.recv[8], packetshort.recv[9], packetshort.recv[10], packetshort.recv[11]);
                            int n_HeartServerPort = (packetshort.recv[12] << 0) + (packetshort.recv[13] << 8);
                            int n_HeartTimer = packetshort.recv[14];

                            info += ";心跳周期: " + n_HeartTimer.ToString() + "秒";
                            info += ";UDP: " + str_HeartServerIP + ":" + n_HeartServerPort.ToString();

                            string str_UDP_Server_IP = string.Format("{0}.{1}.{2}.{3}",
                                packetshort.recv[24], packetshort.recv[25], packetshort.recv[26], packetshort.recv[27]);


                            // Reply bytes 44 to 47 and 48–49 hold the second server's address and
                            // port; they map to request bytes 36 to 41 in the write below.
                            int n_UDP_Server_Port2 = (packetshort.recv[48] << 0) + (packetshort.recv[49] << 8);
                            string str_UDP2_Server_IP = string.Format("{0}.{1}.{2}.{3}",
                                packetshort.recv[44], packetshort.recv[45], packetshort.recv[46], packetshort.recv[47]);

                            // Both the first address (reply 8–11) and the second (reply 44–47)
                            // must already match for the write to be skipped. Ports are not
                            // compared, so a controller with the right addresses on another port
                            // is left unchanged.
                            if (hostip == str_HeartServerIP && this.secondServerIP == str_UDP2_Server_IP)
                            {
                                // ret is still 1 from the read, so this already-configured line,
                                // with both addresses and ports, is what gets logged.
                                info = string.Format("控制器{0} 双UDP连接 已配置", sn);
                                info += "; UDP: " + str_HeartServerIP + ":" + n_HeartServerPort.ToString();
                                info += "; UDP2: " + str_UDP2_Server_IP + ":" + n_UDP_Server_Port2.ToString();
                            }
                            else
                            {
                                byte[] backup = packetshort.recv;


                                // new UDP server
                                packetshort.Reset();
                                packetshort.functionID = 144;
                                // Same 56-byte copy as in the TCP/UDP action, so data offsets
                                // equal reply offsets minus 8, and untouched settings are written
                                // back unchanged.
                                for (int j = 0; j < 56; j++)
                                {
                                    packetshort.data[j] = backup[j + 8];
                                }

                                // The host IP and port go into data[0..5], the slot read back from
                                // reply bytes 8 to 13.
                                Array.Copy(IPAddress.Parse(hostip).GetAddressBytes(), 0, packetshort.data, 0, 4); // IP address
                                packetshort.data[4] = (byte)((hostport >> 0) & 0xFF);
                                packetshort.data[5] = (byte)((hostport >> 8) & 0xFF);


                                // new 第2个UDP server的IP,port
                                for (int j = 0; j < 6; j ++)
                                {
                                    // Zeroing data[16..21] clears the address and port that the
                                    // TCP/UDP action stores in this slot, so only the two UDP
                                    // slots stay set.
                                    packetshort.data[16 + j] = 0x00; //原有UDP服务器IP和端口改为0
                                }
                                // The second-server IP and the host port go into data[36..41], the
                                // slot read back from reply bytes 44 to 49; the port is stored low
                                // byte first, as for the first server.
                                Array.Copy(IPAddress.Parse(this.secondServerIP).GetAddressBytes(), 0, packetshort.data, 36, 4); // IP address
                                packetshort.data[40] = (byte)((hostport >> 0) & 0xFF);
                                packetshort.data[41] = (byte)((hostport >> 8) & 0xFF);


                                // The log reports this write's result; on failure the success text
                                // is never built, and a failure line is logged instead.
                                ret = packetshort.runCloud(hostip, hostport);
                                if (ret == 1)
                                {
                                    info = string.Format("控制器{0} 双UDP服务器设置成功.", sn);



                                    // 第2个服务器服务器公司测试8 (同时设置两服务器为默认)
                                    packetshort.Reset();
                                    // As in the TCP/UDP action, this 242 packet is sent once, only
                                    // after the 144 write succeeded, and its result does not
                                    // change ret or the log line.
                                    packetshort.functionID = 242;
                                    packetshort.data[0] = 0x55;
                                    packetshort.data[1] = 0xAA;
                                    packetshort.data[2] = 0xAA;
                                    packetshort.data[3] = 0x55;
                                    packetshort.data[4] = 0xFF;
                                    packetshort.data[5] = 0xFF;
                                    packetshort.data[6] = 0xFF;
                                    packetshort.runCloudNoTry(hostip, hostport);
                                }
                            }
                        }

                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        packetshort.close();
                    }
                }
            }
        }

        /// <summary>
        /// Sets secondServerIP to a fixed address and shows it in label11; while the value is
        /// non-empty, the dual-server actions skip their edit dialog.
        /// </summary>
        private void 设置第二个服务器为公司测试8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            secondServerIP = "203.0.113.87";
            this.label11.Text = "第二个服务器IP: " + secondServerIP;
        }

        /// <summary>
        /// Changes request byte 6 (reply byte 14, shown elsewhere as the heartbeat period in
        /// seconds) on each selected controller. Unlike most actions, it does not go through
        /// callFunc: it runs on the calling thread, asks for its own confirmation, and does not
        /// call stopWatching5sec.
        /// </summary>
        private void 修改定时发送间隔ToolStripMenuItem_Click(object sender, EventArgs e)
        {
           

            if (!checkActiveExtern())
            {
                return;
            }

            

            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }


                // The confirmation appears only when rows are selected; answering No returns
                // before any packet is sent.
                if (MessageBox.Show(string.Format("确定要 定时发送间隔改为 {0} 秒?", 定时发送间隔toolStripComboBox1.Text),
                    "确认", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }


                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    if (bStop)
                    {
                        return;
                    }

                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        int ret = 1;
                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;


                        //查看网络参数
                        packetshort.Reset();
                        // Read step: its reply is the template for the write. If it fails, ret is
                        // not 1, no write is sent, and the controller is logged as a communication
                        // failure.
                        packetshort.functionID = 146;
                        ret = packetshort.runCloud(hostip, hostport);

                        if (ret == 1)
                        {
                            byte[] backup = packetshort.recv;

                            //设置网络参数
                            packetshort.Reset();
                            packetshort.functionID = 144;
                            // Same 56-byte copy as the server actions, so the write carries every
                            // current setting back to the controller.
                            for (int j = 0; j < 56; j++)
                            {
                                packetshort.data[j] = backup[j + 8];
                            }
                            // byte.Parse throws on text that is not a whole number from 0 to 255.
                            // Only data[6] differs from the settings read by 146; choosing 30, for
                            // example, puts 0x1E there.
                            packetshort.data[6] = byte.Parse(定时发送间隔toolStripComboBox1.Text);
                            ret = packetshort.runCloud(hostip, hostport);
                            if (ret == 1)
                            {
                                info = string.Format("控制器{0} 定时发送间隔改为 {1} 秒", sn, 定时发送间隔toolStripComboBox1.Text);
                            }
                        }
                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        packetshort.close();
                    }
                }
            }
        }


        // 门禁监控接口
        private void callFunc(String tips, ThreadStart funcname)
        {
            // Shared entry point for the confirmed actions. It runs on the UI thread, and funcname
            // is started on a new thread only when at least one row is selected and the user did
            // not answer No.
            stopWatching5sec();

            // An empty tips string marks a read-only query, which skips both checkActiveExtern and
            // the confirmation; the config-view menu uses this.
            if (!string.IsNullOrEmpty(tips) && !checkActiveExtern())
            {
                return;
            }

            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }



                if (!string.IsNullOrEmpty(tips) && MessageBox.Show(tips, "确认", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                // The thread is started and not joined, so the handler returns at once, while the
                // Real method reads the grid, the host fields and bStop on its own.
                Thread runthread = new Thread(funcname);
                runthread.Start();
            }
        }
        //启用门磁报警记录
        private void 启用门磁报警记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the enable action after confirmation; with no rows selected, callFunc does
            // nothing.
            callFunc("确定要 启用-记录门磁按钮报警事件?",
                new ThreadStart(启用门磁报警记录ToolStripMenuItem_ClickReal));
        }
        /// <summary>
        /// Sends function 142 with data[0] = 1 to each selected controller, and logs whether reply
        /// byte 8 came back as 1.
        /// </summary>
        private void 启用门磁报警记录ToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }



                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    if (bStop)
                    {
                        return;
                    }

                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;


                        packetshort.Reset();
                        packetshort.functionID = 142;
                        packetshort.data[0] = 0x01; //启用
                        int ret = packetshort.runCloud(hostip, hostport);
                        if (ret == 1)
                        {
                            int n_StartUpReport = packetshort.recv[8];
                        }
                        if (ret == 1)
                        {
                            // A delivered reply is always logged, with the failure text when byte
                            // 8 is not 1; only a failed exchange produces the
                            // communication-failure line.
                            if (packetshort.recv[8] == 0x01)
                            {

                                info += "启用-记录门磁按钮报警事件成功!!!";
                            }
                            else
                            {

                                info += "启用-记录门磁按钮报警事件失败???";
                            }
                        }

                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + string.Format("--SN={0}", sn) + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        packetshort.close();
                    }
                }
            }
        }
        //停用门磁报警记录
        private void 停用门磁报警记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            callFunc("确定要 停用-记录门磁按钮报警事件?", new ThreadStart(停用门磁报警记录ToolStripMenuItem_ClickReal));
        }
        /// <summary>
        /// Same flow as the enable action, but with data[0] = 0; success again requires reply byte
        /// 8 to equal 1.
        /// </summary>
        private void 停用门磁报警记录ToolStripMenuItem_ClickReal()
        {
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }


          
                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    if (bStop)
                    {
                        return;
                    }

                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;


                        packetshort.Reset();
                        packetshort.functionID = 142;
                        packetshort.data[0] = 0x00; //停用
                        int ret = packetshort.runCloud(hostip, hostport);
                        if (ret == 1)
                        {
                            int n_StartUpReport = packetshort.recv[8];
                        }
                        if (ret == 1)
                        {
                            if (packetshort.recv[8] == 0x01)
                            {

                                info += "停用-记录门磁按钮报警事件成功!!!";
                            }
                            else
                            {

                                info += "停用-记录门磁按钮报警事件失败???";
                            }
                        }

                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + string.Format("--SN={0}", sn) + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        packetshort.close();
                    }
                }
            }
        }

        

        //查看门磁记录 SN子菜单
        private void 查看门磁记录配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With empty tips, callFunc skips the active check and the confirmation and starts
            // queryControllerConfig if rows are selected. Here stopWatching5sec runs after that
            // thread starts, while the other actions call it first.
            callFunc("", queryControllerConfig);
            stopWatching5sec();
        }
        /// <summary>
        /// Reads door states, a set of device parameters and the four door passwords from each
        /// selected controller, and writes one summary line per controller. The stages run in
        /// order, each only while ret stays positive, so an earlier failure skips the later stages
        /// and logs a communication failure.
        /// </summary>
        private void queryControllerConfig()
        {
            ArrayList snArray0 = new ArrayList();
            string hostip = this.txtHostIP.Text.Trim();
            int hostport = 61005;
            if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
            // j numbers each distinct serial number in the batch, disconnected ones included, and
            // appears in every log line as -j-.
            int j = 0;
            foreach (DataGridViewRow d in this.dgvControllers.SelectedRows)
            {
                if (bStop)
                {
                    return;
                }

                int sn = (int)d.Cells[1].Value;
                int No = (int)d.Cells[2].Value;
                {
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {

                        j += 1;
                        snArray0.Add(sn);
                        if ((string)d.Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format(" -{0}-", j) + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        // ret starts at 1, so the door stage always runs for a connected
                        // controller.
                        int ret = 1;
                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;

                        packetshort.Reset();

                        if (ret > 0)
                        {
                            //读门1\2状态
                            packetshort.functionID = 130;
                            packetshort.data[0] = 0x01;
                            // n is the serial number divided by 100000000, used as the number of
                            // doors to query: an SN of 223000123 gives n = 2, so doors 1 and 2 are
                            // read, and n = 0 reads none.
                            int n = sn / 100000000;
                            int[] d_status = new int[4];
                            for (int door = 1; door <= n; door++)
                            {
                                packetshort.iDevSn = sn;
                                packetshort.Reset();
                                //读门1\2状态
                                packetshort.functionID = 130;
                                // Each pass rebuilds the request, so the function and data[0] set
                                // before the loop are replaced; data[0] carries the door number.
                                packetshort.data[0] = (byte)((door >> 0) & 0xFF);
                                ret = packetshort.runCloud(hostip, hostport);
                                // The reply must echo the door number in byte 8. A failed exchange
                                // or a mismatched echo stops the door loop, but only the failed
                                // exchange makes ret non-positive and skips the later stages.
                                if (ret <= 0 || packetshort.recv[8] != door)
                                {
                                    break;
                                }
                                string doorModeDesc = "异常";
                                // Byte 9 indexes doorControlStateDesc only when it is 0 to 3;
                                // larger values are shown as 异常. Byte 10 is printed as seconds.
                                if (packetshort.recv[9] <= 3)
                                {
                                    doorModeDesc = doorControlStateDesc[packetshort.recv[9]];
                                }
                                info += string.Format(" {2}号门-{3}({4}秒)", DateTime.Now.ToString("HH:mm:ss"),
                                    sn, door, doorModeDesc, packetshort.recv[10]);
                            }
                        }
                        if (ret > 0)
                        {
                            //读设置0x99参数
                            packetshort.Reset();
                            // After the four fixed bytes, this 244 request carries eight groups of
                            // three bytes in data[4..27]. The reply values used below sit three
                            // bytes apart, at recv[17], 20, 23, 26, 29, 32 and 35, matching that
                            // spacing.
                            packetshort.functionID = 244;
                            packetshort.data[0] = 0x55;
                            packetshort.data[1] = 0xAA;
                            packetshort.data[2] = 0xAA;
                            packetshort.data[3] = 0x55;
                            packetshort.data[4] = 0xf1;
                            packetshort.data[5] = 0x01; //  0x01-打开网络上传SOE记录 0x0-关闭网络上传SOE记录
                            packetshort.data[6] = 0x00; //
                            packetshort.data[7] = 0x9a;
                            packetshort.data[8] = 0x01;
                            packetshort.data[9] = 0x00;
                            packetshort.data[10] = 0xec;
                            packetshort.data[11] = 0x01;
                            packetshort.data[12] = 0x00;
                            packetshort.data[13] = 0xf9;
                            packetshort.data[14] = 0x01;
                            packetshort.data[15] = 0x00;
                            packetshort.data[16] = 0xef;
                            packetshort.data[17] = 0x01; // 01-开启192字节上传
                            packetshort.data[18] = 0x00;
                            packetshort.data[19] = 0x2d;
                            packetshort.data[20] = 0x00;
                            packetshort.data[21] = 0x00;
                            packetshort.data[22] = 0x46;
                            packetshort.data[23] = 0x00;
                            packetshort.data[24] = 0x00;
                            packetshort.data[25] = 0x47;
                            packetshort.data[26] = 0x00;
                            packetshort.data[27] = 0x00;
                            ret = packetshort.runCloud(hostip, hostport);
                            // Parameters are appended only when reply byte 8 is 1. A reply with
                            // another byte 8 still leaves ret positive, so the password stage runs
                            // anyway.
                            if (ret > 0 && packetshort.recv[8] == 1)
                            {
                                //packetshort.recv[17] 192的值
                                //packetshort.recv[20] 串口功能已启用:0x01  未启用:0x0
                                //packetshort.recv[23] 串口波特率：0x08-115200 0x00-9600
                                //packetshort.recv[26] modbus地址
                                //packetshort.recv[29] 0x01-已启用记录门磁事件 0x00-未启用记录门磁事件
                                //packetshort.recv[32,35] 重启心跳时间分钟

                                if (packetshort.recv[17] == 0xa5)
                                {
                                    // 0xA5 in byte 17 is the value the upload-192 action writes
                                    // after its 0x9A, 0x01 bytes, so this text shows whether that
                                    // setting is in place.
                                    info += string.Format(" {2} ", DateTime.Now.ToString("HH:mm:ss"),
                                    sn, "上传192字节(0x26)", packetshort.recv[17]);
                                }
                                // Baud rate and modbus address are printed only when the
                                // serial-port byte is non-zero. Bit 0x08 of byte 23 selects
                                // 115200, so 0x08 or 0x09 print 115200 and 0x00 prints 9600.
                                if (packetshort.recv[20] > 0)
                                {
                                    info += string.Format(" 串口:\t{2}-[0x{3:X2}]", DateTime.Now.ToString("HH:mm:ss"),
                                    sn, "已启用", packetshort.recv[20]);
                                    info += string.Format(" 串口波特率:\t{2}-[0x{3:X2}]", DateTime.Now.ToString("HH:mm:ss"),
                                    sn, (packetshort.recv[23] & 0x08) > 0 ? "115200" : "9600", packetshort.recv[23]);
                                    info += string.Format(" modbus地址:\t{2}-[0x{3:X2}]", DateTime.Now.ToString("HH:mm:ss"),
                                    sn, packetshort.recv[26], packetshort.recv[26]);
                                }
                                if (packetshort.recv[29] == 1)
                                {
                                    info += string.Format(" 已启用记录门磁事件", DateTime.Now.ToString("HH:mm:ss"),
                                    sn);
                                }
                                // Bytes 32 and 35 form one 16-bit value, with byte 35 high:
                                // recv[32]=5 and recv[35]=0 give 5 minutes. Both 0 and 0xFFFF are
                                // left out of the summary.
                                if ((packetshort.recv[32] + (packetshort.recv[35] << 8)) > 0 && (packetshort.recv[32] + (packetshort.recv[35] << 8)) < 65535)
                                {
                                    info += string.Format(" 重启心跳{0}分钟",
                                        packetshort.recv[32] + (packetshort.recv[35] << 8));
                                }
                            }

                        }
                        if (ret > 0)
                        {
                            //读密码
                            packetshort.Reset();
                            packetshort.functionID = 244;
                            // This 244 read uses the 1024-byte buffers: the four fixed bytes go at
                            // data1024[68..71], and runCloud1024 fills recv1024.
                            packetshort.data1024[68] = 0x55;
                            packetshort.data1024[69] = 0xAA;
                            packetshort.data1024[70] = 0xAA;
                            packetshort.data1024[71] = 0x55;

                            ret = packetshort.runCloud1024(hostip, hostport);
                            if (ret == 1)
                            {
                                // Each password is 24 bits. For group k from 0 to 3, the low two
                                // bytes come from recv1024[212 + 2k] and [213 + 2k], and the high
                                // byte from recv1024[212 + 0x93 + k]. Bytes 0x40, 0xE2 and 0x01
                                // give 0x01E240, which is 123456.
                                int n_Address = 0x93;
                                //开门密码1、2、3、4	4*3字节
                                int door1_1 = packetshort.recv1024[00 + 212] + (packetshort.recv1024[01 + 212] * 0x100) + (packetshort.recv1024[212 + n_Address] * 0x10000);
                                int door1_2 = packetshort.recv1024[02 + 212] + (packetshort.recv1024[03 + 212] * 0x100) + (packetshort.recv1024[212 + n_Address + 1] * 0x10000);
                                int door1_3 = packetshort.recv1024[04 + 212] + (packetshort.recv1024[05 + 212] * 0x100) + (packetshort.recv1024[212 + n_Address + 2] * 0x10000);
                                int door1_4 = packetshort.recv1024[06 + 212] + (packetshort.recv1024[07 + 212] * 0x100) + (packetshort.recv1024[212 + n_Address + 3] * 0x10000);
                                // A group whose three bytes are all 0xFF gives 0xFFFFFF, which is
                                // turned into 0, so, like a zero password, it is left out of the
                                // summary.
                                door1_1 = (door1_1 == 0xffffff) ? 0 : door1_1;
                                door1_2 = (door1_2 == 0xffffff) ? 0 : door1_2;
                                door1_3 = (door1_3 == 0xffffff) ? 0 : door1_3;
                                door1_4 = (door1_4 == 0xffffff) ? 0 : door1_4;
                                if (door1_1 > 0)
                                {
                                    info += string.Format(" 密码组1:{0}", door1_1.ToString());
                                }
                                if (door1_2 > 0)
                                {
                                    info += string.Format(" 密码组2:{0}", door1_2.ToString());
                                }
                                if (door1_3 > 0)
                                {
                                    info += string.Format(" 密码组3:{0}", door1_3.ToString());
                                }
                                if (door1_4 > 0)
                                {
                                    info += string.Format(" 密码组4:{0}", door1_4.ToString());
                                }
                            }

                        }
                        // Only ret == 1 from the last stage that ran gives the summary line; any
                        // other value logs a failure line with the batch number.
                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + string.Format(" -{0}-", j) +
                                string.Format("--SN={0}", sn) + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format(" -{0}-", j) +
                                string.Format("--SN={0}-- 通信失败\r\n", sn));
                        }
                        packetshort.close();
                    }
                }
            }
        }

        //启用192个字节上传
        private void 上传192字节ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the upload-192 action after confirmation; nothing runs if no rows are
            // selected or the answer is No.
            callFunc("确定要 设置上传192字节?", new ThreadStart(上传192字节ToolStripMenuItem_ClickReal));
        }
        //启用192个字节上传
        private void 上传192字节ToolStripMenuItem_ClickReal()
        {
            // Sends one 242 packet per selected controller: the four fixed bytes followed by 0x9A,
            // 0x01 and 0xA5. The config view reports this setting when reply byte 17 reads back
            // 0xA5.
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }

                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    if (bStop)
                    {
                        return;
                    }

                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;


                        packetshort.Reset();
                        packetshort.functionID = 242;
                        packetshort.data[0] = 0x55;
                        packetshort.data[1] = 0xAA;
                        packetshort.data[2] = 0xAA;
                        packetshort.data[3] = 0x55;
                        packetshort.data[4] = 0x9A;
                        packetshort.data[5] = 0x01; //启用
                        packetshort.data[6] = 0xA5;
                        // Success means only that the exchange returned 1; unlike the 142 actions,
                        // no reply byte is checked.
                        int ret = packetshort.runCloud(hostip, hostport);
                        if (ret == 1)
                        {
                            info += "启用-设置上传192字节成功!!!";
                        }

                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + string.Format("--SN={0}", sn) + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        packetshort.close();
                    }
                }
            }
        }


        //通信异常重启 5分钟
        private void 启用通信异常重启5分钟ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the restart-protection action after confirmation; nothing runs if no rows are
            // selected or the answer is No.
            callFunc("确定要 打开 控制器的通信异常重启保护?", new ThreadStart(启用通信异常重启5分钟ToolStripMenuItem_ClickReal));
        }
        private void 启用通信异常重启5分钟ToolStripMenuItem_ClickReal()
        {
            // Sends one 242 packet per selected controller with two three-byte groups, 0x46, 0x00,
            // 0x05 and 0x47, 0x00, 0x00, whose meanings the inline comments give. The config view
            // reads the resulting minutes back from reply bytes 32 and 35.
            stopWatching5sec();

            if (!checkActiveExtern())
            {
                return;
            }

            ArrayList snArray0 = new ArrayList();
            if (this.dgvControllers.SelectedRows.Count > 0)
            {
                string hostip = this.txtHostIP.Text.Trim();
                int hostport = 61005;
                if (!int.TryParse(this.txtHostUDPPort.Text, out hostport)) hostport = 61005;
                if (hostip.ToLower() == "localhost")
                {
                    hostip = "127.0.0.1";
                }

                for (int i = 0; i < this.dgvControllers.SelectedRows.Count; i++)
                {
                    if (bStop)
                    {
                        return;
                    }

                    int sn = (int)this.dgvControllers.SelectedRows[i].Cells[1].Value;
                    int No = (int)this.dgvControllers.SelectedRows[i].Cells[2].Value;
                    if (snArray0.IndexOf(sn) < 0)//防止SN重复
                    {
                        snArray0.Add(sn);
                        if ((string)this.dgvControllers.SelectedRows[i].Cells[3].Value == "???    断开")
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", sn));
                            continue;
                        }

                        int ret = 1;
                        string info = "";
                        WGPacketShort packetshort = new WGPacketShort();
                        packetshort.iDevSn = sn;


                        packetshort.Reset();
                        packetshort.functionID = 242;
                        packetshort.data[0] = 0x55;
                        packetshort.data[1] = 0xAA;
                        packetshort.data[2] = 0xAA;
                        packetshort.data[3] = 0x55;

                        packetshort.data[4] = 0x46;
                        packetshort.data[5] = 0x00;
                        packetshort.data[6] = 0x05; // 0x05-启用通信异常重启保护 单位分钟

                        packetshort.data[7] = 0x47;
                        packetshort.data[8] = 0x00; // 0x00-启用通信异常重启保护
                        packetshort.data[9] = 0x00; // 0x01-清除与PC的通信时间
                        // A return of 1 alone counts as success; no reply byte is examined before
                        // the success line is logged.
                        ret = packetshort.runCloud(hostip, hostport);
                        if (ret == 1)
                        {
                            info = string.Format("控制器{0} 通信异常重启保护打开成功.", sn);

                        }

                        if (ret == 1)
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + info + "\r\n");
                        }
                        else
                        {
                            this.logInfo(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", sn, No));
                        }
                        packetshort.close();
                    }
                }
            }
        }
    }
}
