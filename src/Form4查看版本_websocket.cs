/*
 * Keeps a WebSocket link to a JSON-RPC server on a background thread and shows what the server
 * pushes: door states for each controller, and access records. backgroundWorker1_DoWork connects,
 * sends each command string that UI handlers put into CmdQueue, and puts each received message
 * into RecQueue. After a drop it waits 5 seconds and connects again. timer1_Tick runs on the UI
 * thread every 500 ms and drains RecQueue through showResult into dlgtdisplayNewestLogEntry. That
 * method tells status arrays (first element carries "刷新时间") apart from record arrays and updates
 * the grids, the door tiles and the log. Both queues are shared between threads and locked on
 * their SyncRoot, and bStop is the flag that lets the worker loop run or makes it end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WebSocketSharp;
using Newtonsoft.Json.Linq;

namespace WindowsFormsApp1webapi
{
    public partial class Form4查看版本_websocket : Form
    {
        /// <summary>
        /// Starts true so the worker loop does not run until btn开始实时监控 clears it. btnStop sets it
        /// again, and the worker leaves both of its loops at its next check.
        /// </summary>
        bool bStop = true;
        /// <summary>
        /// Serial numbers that already have tiles in lstDoors. Whether an SN is in this list
        /// decides if tiles are created or only updated.
        /// </summary>
        ArrayList arrSN = new ArrayList();
        /// <summary>
        /// Raw message texts from the WebSocket callback thread, consumed on the UI thread by
        /// timer1_Tick.
        /// </summary>
        Queue RecQueue = new Queue();
        /// <summary>
        /// JSON command strings queued by UI handlers and sent by the worker thread in first-in,
        /// first-out order.
        /// </summary>
        Queue CmdQueue = new Queue();

        public Form4查看版本_websocket()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing while the worker is busy, so a second click during monitoring has no
        /// effect. Tiles and arrSN are cleared so they are rebuilt from the first status push. The
        /// host and port are read here on the UI thread and passed as an object array, which DoWork
        /// unpacks in the same order.
        /// </summary>
        private void  btn开始实时监控_Click(object sender, EventArgs e)
        {
            if (!backgroundWorker1.IsBusy)
            {
                lstDoors.Clear();
                arrSN.Clear();

                lblMonitorStatus.Text = "正在实时监控中...";
                lblMonitorStatus.BackColor = Color.Yellow;

                bStop = false;

                // Reset so the status label shows red until the first message arrives on the new
                // connection.
                bWSServerConnected = false;

                backgroundWorker1.RunWorkerAsync(new object[] { txtHostIP.Text, int.Parse(txtWSPort.Text)
                });
            }
        }


        /// <summary>
        /// Appends a numbered entry to txtlogInfo and adds no line break, so callers that want one
        /// include "\r\n" themselves. When called from another thread it re-enters itself through
        /// Invoke, so seqid and the text box are only changed on the UI thread.
        /// </summary>
        private void logInfo(string info)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate { logInfo(info); }));   //处理跨线程访问
                return;
            }
            seqid++;
            txtlogInfo.AppendText(seqid.ToString() + ") ");
            txtlogInfo.AppendText(info);
        }

        private void Form4查看版本_websocket_Load(object sender, EventArgs e)
        {
            // Starts monitoring as soon as the form loads, using the host and port already in the
            // text boxes.
            btn开始实时监控.PerformClick();
            this.WindowState = FormWindowState.Maximized;

            btnHTTP.Visible = false;
        }

        /// <summary>
        /// Handles one received message on the UI thread. Only text that starts with "[" is parsed
        /// as a JSON array, and anything else is ignored. If the first element has "刷新时间", the
        /// whole array is treated as a status push and the method returns after handling it.
        /// Otherwise each element is checked as an access record or as pass-through reader data.
        /// </summary>
        private void dlgtdisplayNewestLogEntry(string strResult)
        {
            if(strResult.StartsWith("["))
            {
                JArray jsonVal = JArray.Parse(strResult);

                if(jsonVal.Count>0)
                {
                    if (jsonVal[0]["刷新时间"]!=null)
                    {
                        txt定时推送的信息.Text = jsonVal.ToString();
                        txtRefreshTime.Text = DateTime.Now.ToString("接收时间: HH:mm:ss");

                        for (int i = 0; i < jsonVal.Count; i++)
                        {
                            // Compares the controller's refresh time with the server time. When
                            // "服务器时间" is absent, the local clock stands in for it.
                            DateTime timeClient = DateTime.Parse((string)jsonVal[i]["刷新时间"]);
                            DateTime timeServer = DateTime.Now;

                            if (jsonVal[i]["服务器时间"]!=null)
                            {
                                timeServer = DateTime.Parse((string)jsonVal[i]["服务器时间"]);       
                            }

                            int Controller = (int)jsonVal[i]["SN"];

                            TimeSpan timeDiff = timeServer.Subtract(timeClient);

                            // A gap of more than 60 000 ms in either direction counts as lost
                            // communication. For example, a client time of 10:00:00 against a
                            // server time of 10:01:30 gives 90 000 ms, so it is logged and the
                            // doors show as disconnected.
                            if (Math.Abs(timeDiff.TotalMilliseconds) > 60000)
                            {
                                logInfo(DateTime.Now.ToString("HH:mm:ss ") + string.Format("控制器SN ={0} 通信异常????", Controller));
                                txtlogInfo.ScrollToCaret();
                            }
                            else
                            {
                                // The first controller found in sync fills an empty SN box, which
                                // gives the simulated-card button a target.
                                if (txtControllerSN.Text.IsNullOrEmpty())
                                    txtControllerSN.Text = Controller.ToString();
                            }

                            // A controller with SN 0 gets no grid rows and no tiles.
                            if (Controller == 0)
                                continue;

                            // Integer division by 100000000 keeps the leading digit of a
                            // nine-digit SN, and the loop runs that many times, reading the keys
                            // "1号门", "2号门" and so on. For SN 253118302 it runs for doors 1 and 2.
                            for (int did = 1; did <= Controller / 100000000; did++)
                            {
                                string state = Math.Abs(timeDiff.TotalMilliseconds) > 60000 ? "???    断开" : (string)jsonVal[i][did + "号门"];
                                // Grid rows are matched on SN and door (cells 1 and 2). An
                                // existing row only has its state cell changed, and 控制器数量 is
                                // written only when the row is first added.
                                DataGridViewRow row = dgvControllers.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (int)r.Cells[1].Value == Controller && (int)r.Cells[2].Value == did);
                                if (row == null)
                                    dgvControllers.Rows.Add(dgvControllers.Rows.Count + 1, Controller, did, state, jsonVal.Count);
                                else
                                    row.Cells[3].Value = state;
                            }

                            lstDoors.View = View.Tile;//设置显示样式

                            // For a new SN, one tile is created per door: image 0 for "开", 1 for
                            // any other state, and 2 when the controller is out of sync. For a
                            // known SN, the tile is found by its "SN-n号" text and only its image
                            // is changed.
                            if (arrSN.IndexOf(Controller) < 0)
                            {
                                arrSN.Add(Controller);
                                // The decimal division followed by Math.Floor gives the same door
                                // count as the integer division above for a positive SN.
                                for (int did = 1; did <= Math.Floor(Controller / 100000000m); did++)
                                {
                                    ListViewItem item1 = new ListViewItem();
                                    item1.Text = string.Format("{0}-{1}号", Controller, did);

                                    timeDiff = timeServer.Subtract(timeClient);

                                    if (Math.Abs(timeDiff.TotalMilliseconds) > 60000)
                                    {
                                        item1.ImageIndex = 2;
                                    }
                                    else
                                    {
                                        if (((string)jsonVal[i][string.Format("{0}号门",did)]).Equals("开"))
                                        {
                                            item1.ImageIndex = 0;
                                        }
                                        else
                                        {
                                            item1.ImageIndex = 1;
                                        }
                                    }
                                    lstDoors.Items.Add(item1);
                                }
                             }
                            else 
                            {
                                for (int did = 1; did <= Math.Floor(Controller / 100000000m); did++)
                                {
                                    string strItemName = string.Format("{0}-{1}号", Controller, did);

                                    foreach (ListViewItem item in lstDoors.Items)
                                    {
                                        if(strItemName == item.Text)
                                        {

                                            timeDiff = timeServer.Subtract(timeClient);
                                            if (Math.Abs(timeDiff.TotalMilliseconds) > 60000)
                                            {
                                                item.ImageIndex = 2;
                                                break;
                                            }
                                            else
                                            {


                                                if (((string)jsonVal[i][string.Format("{0}号门", did)]).Equals("开"))
                                                {
                                                    item.ImageIndex = 0;
                                                }
                                                else
                                                {
                                                    item.ImageIndex = 1;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Status arrays never reach the record handling below.
                        return;
                    }
                    
                    //
                    // 主动推送的 刷卡记录:
                    //

                    if (dgvSwipe.RowCount > 1000 && chk自动清空过多数据.Checked)
                    {
                        // With the limit checkbox on, a grid holding more than 1000 rows is
                        // emptied before new rows go in, so it starts over from zero.
                        dgvSwipe.Rows.Clear();
                    }

                    if (dgvSwipe.RowCount <= 1000 || chk自动清空过多数据.Checked == false)
                    {
                        // The raw JSON is appended under the same row-limit condition that governs
                        // grid inserts.
                        txtNewRecords.AppendText(jsonVal.ToString());
                        txtNewRecords.ScrollToCaret();
                    }
                    
                    for (int i = 0; i < jsonVal.Count; i++)
                    {
                        JObject item = (JObject)jsonVal[i];

                        // Elements with "记录类型" are access records and elements with "原始十六进制数据" are
                        // pass-through data. Any other element is skipped.
                        if (item["记录类型"]!=null)
                        {

                            if ((int)item["记录类型"] == 1)
                            {

                                // A type 1 record marked "禁止", with the checkbox on, produces a
                                // 远程开门 command that repeats the record's SN, door and card. "进门"
                                // maps to direction 1 and any other value to 2.
                                if (((string)item["有效"]).Equals("禁止") && chk非法卡远程开门.Checked)
                                {
                                    int SN = (int)item["SN"];
                                    Int64 swipeCard = (Int64)item["卡号"];
                                    int doorno = (int)item["门号"];
                                    string direction = (string)item["进出"];
                                    // 非法卡远程开门
                                    JObject JSonCmd = new JObject();
                                    JSonCmd.Add(new JProperty("jsonrpc", "2.0"));
                                    JSonCmd.Add(new JProperty("method", "远程开门"));
                                    JSonCmd.Add(new JProperty("params", new JArray(new JObject(new JProperty("设备序列号", SN), new JProperty("门号", doorno),
                                        new JProperty("模拟进出", direction.Equals("进门") ? 1 : 2), new JProperty("模拟卡号", swipeCard)))));
                                    JSonCmd.Add(new JProperty("id", 1001));

                                    // Locked because the worker dequeues at the same time. The
                                    // command goes out on the worker's next loop pass.
                                    lock (CmdQueue.SyncRoot)
                                    {
                                        CmdQueue.Enqueue(JSonCmd.ToString());
                                    }

                                    logInfo(DateTime.Now.ToString("HH:mm:ss ") + string.Format("==>发出针对无效卡的远程开门指令--SN={0}, 刷卡卡号={1}\r\n", SN, swipeCard));
                                    txtlogInfo.ScrollToCaret();

                                }
                            }
                            else  if ((int)item["记录类型"] == 2)
                            {
                                // Type 2 records whose description contains "远程开门" are logged as
                                // confirmations that a remote open took place.
                                if(((string)item["描述"]).IndexOf("远程开门") >= 0)
                                {
                                    int SN = (int)item["SN"];
                                    Int64 swipeCard = (Int64)item["卡号"];
                                    int doorno = (int)item["门号"];

                                    logInfo(string.Format("         <== 远程开门成功--卡号={0}, SN={1}, 门号={2}\r\n" , swipeCard, SN, doorno));
                                    txtlogInfo.ScrollToCaret();
                                }
                            }

                            if (dgvSwipe.RowCount <= 1000 || chk自动清空过多数据.Checked == false)
                            {
                                Object[] rowvalues = new Object[] { (int)item["SN"], (int)item["索引位"], (Int64)item["卡号"], (string)item["时间"], (int)item["门号"], (string)item["进出"], (string)item["有效"], (string)item["描述"] };
                                // Inserting at index 0 keeps the newest record at the top. Each
                                // cast throws if its field is missing or has the wrong type, and
                                // showResult then drops the rest of the message.
                                dgvSwipe.Rows.Insert(0, rowvalues);
                            }
                            // Counts every record element, including ones kept out of the grid by
                            // the limit. timer1_Tick shows the count in label2.
                            recordcount++;
                        }

                        else if (item["原始十六进制数据"]!=null)
                        {
                            string hexval = (string)item["原始十六进制数据"];
                            string strval = (string)item["转换为字符串"];

                            // With the checkbox on, any pass-through data opens the door that
                            // reported it, using the fixed card number below and the direction
                            // reported with the data.
                            if (chk透传二维码远程开门.Checked)
                            {
                                int SN = (int)item["SN"];
                                int doorno = (int)item["门号"];

                                //下面的指令只在 门禁版开发测试时 与 二维码读卡器组合测试远程开门时有用
                                Int64 swipeCard = 9001002001;
                                string direction = (string)item["进出"];

                                JObject JSonCmd = new JObject();
                                JSonCmd.Add(new JProperty("jsonrpc", "2.0"));
                                JSonCmd.Add(new JProperty("method", "远程开门"));
                                JSonCmd.Add(new JProperty("params", new JArray(new JObject(new JProperty("设备序列号", SN), new JProperty("门号", doorno),
                                    new JProperty("模拟进出", direction.Equals("进门") ? 1 : 2), new JProperty("模拟卡号", swipeCard)))));
                                JSonCmd.Add(new JProperty("id", 1001));

                                lock (CmdQueue.SyncRoot)
                                {
                                    CmdQueue.Enqueue(JSonCmd.ToString());
                                }

                                DateTime curTime = DateTime.Now;
                                // The log entry includes the converted string and the complete
                                // command text.
                                logInfo(curTime.ToString("HH:mm:ss ") + string.Format("==>发出针对二维码的远程开门指令--二维码信息= {0}, SN={1} 模拟卡号={2}, 门号={3}\r\n" +
                                    "==> 发送的指令: \r\n{4}\r\n", strval, SN, swipeCard, doorno, JSonCmd.ToString()));
                                txtlogInfo.ScrollToCaret();
                            }
                        }
                    }
                }
             }
        }

        /// <summary>
        /// Hands the message to the UI thread with Invoke and blocks until it has been handled. Any
        /// exception from parsing or display is caught and ignored, so a bad message is dropped and
        /// draining carries on.
        /// </summary>
        public void showResult(string strResult)
        {
            try
            {
                this.Invoke(new dlgtdisplayNewestLog(dlgtdisplayNewestLogEntry), new object[] { strResult });
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Each pass of the outer loop opens a new WebSocket and sends queued commands until bStop
        /// is set or the socket is found dead. It then waits 5 seconds before the next attempt;
        /// after an exception the wait is 100 ms longer.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string strHost = (string)((object[])e.Argument)[0];
            int    WSPort  = (int)((object[])e.Argument)[1];

            while (!bStop)
            {
                bWSServerConnected = false;

                try
                {
                    using (WebSocket ws = new WebSocket("ws://" + strHost + ":" + WSPort.ToString()))
                    {
                        // Requests a refresh on every open so the status views fill without
                        // waiting for the periodic push.
                        ws.OnOpen += (sender1, e1) =>
                        {
                            JObject JSonCmd = new JObject();
                            JSonCmd.Add(new JProperty("jsonrpc", "2.0"));
                            JSonCmd.Add(new JProperty("method", "手动刷新"));
                            JSonCmd.Add(new JProperty("id", 1001));

                            ws.Send(JSonCmd.ToString());
                        };

                        // Runs on the library's own thread and only enqueues, so UI controls are
                        // touched only from timer1_Tick. Any message, ping or not, marks the
                        // server as connected.
                        ws.OnMessage += (sender1, e1) => 
                            {
                                if (!e1.IsPing)
                                {
                                    string msg = e1.Data;
                                    
                                    lock (RecQueue.SyncRoot)
                                    {
                                        RecQueue.Enqueue(msg);
                                    }

                                }

                                bWSServerConnected = true;
                            };

                        ws.OnError += (sender1, e1) =>
                        {
                        };

                        ws.OnClose += (sender1, e1) =>
                        {
                        };

                        ws.Connect();

                        int cnt = 0;
                        DateTime pongTime = DateTime.Now; 

                        // Sends at most one command per pass. When the queue is empty it sleeps 10
                        // ms.
                        while (!bStop)
                        {
                            if (CmdQueue.Count > 0)
                            {
                                string msg = "";
                                lock (CmdQueue.SyncRoot)
                                {
                                    msg = (string)CmdQueue.Dequeue();
                                }

                                ws.Send(msg);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(10);
                                cnt++;
                                
                                // Every 15 seconds IsAlive is checked. If the socket is not alive,
                                // the inner loop breaks so the outer loop can reconnect.
                                if (DateTime.Now > pongTime)
                                {
                                    pongTime = DateTime.Now.AddSeconds(15);
                                    cnt = 0;
                                    if (ws.IsAlive == false)
                                    {
                                        // 终止就调用 break;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    System.Threading.Thread.Sleep(100);
                }
                System.Threading.Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Needs monitoring running and a controller SN. Commas are stripped first so that
        /// "253,118,302" parses; any other non-digit makes int.Parse throw. The direction value is
        /// sent exactly as typed.
        /// </summary>
        private void btn远程开门模拟卡号_Click(object sender, EventArgs e)
        {
            if(bStop)
            {
                MessageBox.Show("先 开始 实时监控");
                return;
            }

            txtControllerSN.Text = txtControllerSN.Text.Replace(",", "");
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }

            int SN = int.Parse(txtControllerSN.Text);
            int doorno = int.Parse(txtDoorNO.Text);
            Int64 swipecard = Int64.Parse(txt模拟卡号.Text);

            JObject JSonCmd = new JObject();
            JSonCmd.Add(new JProperty("jsonrpc", "2.0"));
            JSonCmd.Add(new JProperty("method", "远程开门"));
            JSonCmd.Add(new JProperty("params", new JArray(new JObject(new JProperty("设备序列号", SN), new JProperty("门号", doorno),
                new JProperty("模拟进出", int.Parse(txt模拟进出.Text)), new JProperty("模拟卡号", swipecard)))));
            JSonCmd.Add(new JProperty("id", 1001));

            lock (CmdQueue.SyncRoot)
            {
                CmdQueue.Enqueue(JSonCmd.ToString());
            }

            logInfo(DateTime.Now.ToString("HH:mm:ss ") + string.Format("==>按钮发出远程开门指令--SN={0}, 模拟卡号={1}\r\n", SN, swipecard));
        }

        /// <summary>
        /// Refused while the worker is busy, because the host and port are only read when
        /// monitoring starts. It fills preset host, port and SN values, clears the tiles, then
        /// starts monitoring through the start button.
        /// </summary>
        private void btn采用外网测试服务器_Click(object sender, EventArgs e)
        {
            if(backgroundWorker1.IsBusy)
            {
                MessageBox.Show("请先停止监控...");
                return;
            }
            this.txtHostIP.Text = "webapi.example";
            this.txtWSPort.Text = "61081";
            this.txtControllerSN.Text = "253118302";

            arrSN.Clear();
            lstDoors.Items.Clear();

            btn开始实时监控.PerformClick();
        }

        /// <summary>
        /// Only sets the flag. The worker exits at its next check of bStop, which can come after
        /// the 5-second reconnect wait, and until then IsBusy stays true, so the start button does
        /// nothing.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            bStop = true;
            lblMonitorStatus.Text = "监控 停止...";
            lblMonitorStatus.BackColor = this.BackColor;

        }

        /// <summary>
        /// Queues a refresh. If monitoring is stopped, the command stays in CmdQueue and is sent
        /// after the next connect.
        /// </summary>
        private void btn手动刷新_Click(object sender, EventArgs e)
        {
            JObject JSonCmd = new JObject();
            JSonCmd.Add(new JProperty("jsonrpc", "2.0"));
            JSonCmd.Add(new JProperty("method", "手动刷新"));
            JSonCmd.Add(new JProperty("id", 1001));

            lock (CmdQueue.SyncRoot)
            {
                CmdQueue.Enqueue(JSonCmd.ToString());
            }
        }

        /// <summary>
        /// Opens a separate form. The button is hidden when this form loads.
        /// </summary>
        private void btnHTTP_Click(object sender, EventArgs e)
        {
           // HTTP方式
            Form1webapi test = new Form1webapi();
            test.Show();
        }

        /// <summary>
        /// Runs on the UI thread every 500 ms. It updates the connection label from
        /// bWSServerConnected and drains RecQueue. Once more than 1000 messages have been handled
        /// in one tick, the rest are discarded and their count is logged, which keeps a burst from
        /// freezing the UI.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bWSServerConnected)
            {
                label7.Text = "ws服务器 已连接";
                label7.ForeColor = Color.White;
                label7.BackColor = this.BackColor;
                label7.BackColor = Color.Green;
            }
            else
            {
                label7.Text = "ws服务器 未连接???";
                label7.ForeColor = Color.White;
                label7.BackColor = Color.Red;
            }

            int cnt = 0;
            while (RecQueue.Count > 0)
            {
                string msg = "";
                lock (RecQueue.SyncRoot)
                {
                    msg = (string)RecQueue.Dequeue();
                }

                showResult(msg);
                cnt++;
                if (cnt > 1000)
                {
                    lock (RecQueue.SyncRoot)
                    {
                        cnt = RecQueue.Count;
                        RecQueue.Clear();
                    }

                    logInfo(DateTime.Now.ToString("HH:mm:ss ") + "记录太多 过滤了"+cnt.ToString()+"条");
                    break;
                } 
            }

            label2.Text = "1001主动推送的实时记录- " + recordcount.ToString();
        }

        /// <summary>
        /// Trims a text box to maxLines; a negative maxLines disables trimming.
        /// GetLineFromCharIndex(TextLength) gives the index of the last line, so for a last-line
        /// index of 119 and maxLines 100, lines is 19 and the first 19 lines are deleted. With the
        /// limit checkbox on, the box is cleared instead.
        /// </summary>
        void dealtextBox(TextBox myTextBox, int maxLines)
        {
            if (maxLines < 0)
            {
                return;
            }

            int lineCount = myTextBox.GetLineFromCharIndex(myTextBox.TextLength);

            int lines = lineCount - maxLines;
            if (lines > 0)
            {
                if (chk自动清空过多数据.Checked)
                {
                    myTextBox.Clear();
                    return;
                }
                myTextBox.Select(myTextBox.GetFirstCharIndexFromLine(0), myTextBox.GetFirstCharIndexFromLine(lines));
                myTextBox.SelectedText = "";
                myTextBox.Select(myTextBox.Text.Length, 0);
                myTextBox.ScrollToCaret();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtlogInfo.Text = "";
            txtNewRecords.Text = "";
            txt定时推送的信息.Text = "";
            // Resets numbering so the next log entry starts again at 1.
            seqid = 0;

            dgvSwipe.Rows.Clear();
        }

        /// <summary>
        /// When nothing is selected, every tile not shown as disconnected is selected first. The SN
        /// and door come from fixed positions in the tile text, so "253118302-2号" gives 253118302
        /// and 2. This assumes a nine-digit SN and a one-digit door.
        /// </summary>
        private void btn远程开选定门_Click(object sender, EventArgs e)
        {
            if (lstDoors.SelectedItems.Count == 0)
            {
                foreach (ListViewItem item in lstDoors.Items)
                {
                    if (item.ImageIndex != 2)
                    {
                        item.Selected = true;
                    }
                }

            }

            if (lstDoors.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lstDoors.SelectedItems)
                {
                    string strText = item.Text;
                    int SN = int.Parse(strText.Substring(0, 9));
                    int doorno = int.Parse(strText.Substring(10, 1));

                    // Tiles shown as disconnected (image 2) get no command, even when the user
                    // selected them.
                    if (item.ImageIndex != 2)
                    {
                        JObject JSonCmd = new JObject();
                        JSonCmd.Add(new JProperty("jsonrpc", "2.0"));
                        JSonCmd.Add(new JProperty("method", "远程开门"));
                        JSonCmd.Add(new JProperty("params", new JArray(new JObject(new JProperty("设备序列号", SN), new JProperty("门号", doorno)))));
                        JSonCmd.Add(new JProperty("id", 1001));

                        lock (CmdQueue.SyncRoot)
                        {
                            CmdQueue.Enqueue(JSonCmd.ToString());
                        }

                        logInfo(DateTime.Now.ToString("HH:mm:ss ") + string.Format("==> 远程开门--SN={0}, 门号={1}\r\n==> 发送的指令: \r\n{2}\r\n", SN, doorno,JSonCmd.ToString()));
                    }
                }
            }
        }
    }
}
