/*
 * Button handlers that send JSON-RPC 2.0 requests, built with Newtonsoft JObject, to the
 * controller whose serial number is typed into txtControllerSN, and report each reply. Every
 * handler follows the same path. It refuses an empty serial, may ask for confirmation, clears
 * txtReply, parses its inputs with int.Parse or long.Parse, and builds an object with "jsonrpc",
 * "method", "params" (an array holding one object) and "id". It then calls PushToWebWithjson with
 * a timeout in milliseconds and treats an empty reply as a communication failure; otherwise it
 * passes the reply to showResult and logs a timestamped line judged by successIsTrue. The handlers
 * cover door parameters, privileges and time segments. The privilege download first calls
 * getPrivilegeNUM to decide whether to go on and how long to wait.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WindowsFormsApp1webapi
{
    public partial class Form1webapi : Form
    {
        private System.Windows.Forms.TextBox txtDoorNO;
        private System.Windows.Forms.TextBox txtReply;
        private System.Windows.Forms.RadioButton radioButtonDoorControlled;
        private System.Windows.Forms.RadioButton radioButtonDoorOpen;
        private System.Windows.Forms.RadioButton radioButtonDoorClosed;
        private System.Windows.Forms.NumericUpDown numericUpDownDoorDelay;
        private System.Windows.Forms.TextBox txtDoorNO2;
        private System.Windows.Forms.TextBox txtUserPassword;
        /// <summary>
        /// The four per-door segment boxes are parsed with int.Parse into every privilege record
        /// that is added or bulk-uploaded, so each must hold an integer.
        /// </summary>
        private System.Windows.Forms.TextBox txt4号门控制时段;
        private System.Windows.Forms.TextBox txt3号门控制时段;
        private System.Windows.Forms.TextBox txt2号门控制时段;
        private System.Windows.Forms.TextBox txt1号门控制时段;
        /// <summary>
        /// Only the time of day is read from this picker; it is appended to the date taken from
        /// dtpActivate to form the validity start.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dateBeginHMS1;
        private System.Windows.Forms.TextBox txtCurrentCardNO;
        private System.Windows.Forms.TextBox txtCardNO;
        /// <summary>
        /// Supplies the time of day for the validity end; the date part comes from dtpDeactivate.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dateEndHMS1;
        public System.Windows.Forms.DateTimePicker dtpDeactivate;
        public System.Windows.Forms.DateTimePicker dtpActivate;
        /// <summary>
        /// Number of consecutive card numbers the bulk upload generates, starting from txtCardNO.
        /// </summary>
        private System.Windows.Forms.TextBox txt总共的卡号数n;
        /// <summary>
        /// Filled only by the privilege download, one row per record, with columns in the same
        /// order as the object array built there; several handlers clear it before sending.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvPrivileges;
        private System.Windows.Forms.DateTimePicker dtpBegin;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtptimezoneStart3;
        private System.Windows.Forms.DateTimePicker dtptimezoneEnd3;
        private System.Windows.Forms.DateTimePicker dtptimezoneStart2;
        private System.Windows.Forms.DateTimePicker dtptimezoneEnd2;
        private System.Windows.Forms.DateTimePicker dtptimezoneEnd1;
        private System.Windows.Forms.DateTimePicker dtptimezoneStart1;
        private System.Windows.Forms.CheckBox chkWeek1;
        private System.Windows.Forms.CheckBox chkWeek7;
        private System.Windows.Forms.CheckBox chkWeek2;
        private System.Windows.Forms.CheckBox chkWeek6;
        private System.Windows.Forms.CheckBox chkWeek3;
        private System.Windows.Forms.CheckBox chkWeek5;
        private System.Windows.Forms.CheckBox chkWeek4;
        /// <summary>
        /// Its integer value is written into every uploaded time segment as the next linked
        /// segment.
        /// </summary>
        private System.Windows.Forms.TextBox txtControlSegIDLinked;
        /// <summary>
        /// Only emptiness is checked before use; any non-numeric text makes int.Parse throw
        /// FormatException out of the handler, because none of them catch it.
        /// </summary>
        public System.Windows.Forms.TextBox txtControllerSN;

        /// <summary>
        /// Sends the door number, control mode and open delay for one door, then shows and logs the
        /// reply.
        /// </summary>
        private void btn设置门控制参数_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "设置门控制参数";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);           

            int doorNO = int.Parse(txtDoorNO2.Text);
            // The mode starts as "在线", so a request always carries a mode even when no radio
            // button is checked. The checks that follow run in order, and the last checked button
            // wins.
            string controlType = "在线";//控制方式:在线、常开、常闭
            if (radioButtonDoorControlled.Checked)            {
                controlType = "在线";
            }
            if (radioButtonDoorOpen.Checked)            {
                controlType = "常开";
            }
            if (radioButtonDoorClosed.Checked)            {
                controlType = "常闭";
            }
            // NumericUpDown.Value is a decimal. The cast drops any fraction, and the mask keeps
            // only the low 8 bits, so 300 is sent as 44 while 0 to 255 pass unchanged.
            int controDelay = (int)(numericUpDownDoorDelay.Value) & 0xFF;
            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "设置门控制参数"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                     new JProperty("门号", doorNO),
                                     new JProperty("控制方式", controlType),
                                     new JProperty("开门延时(秒)", controDelay), 
                                 }))));
            jo.Add(new JProperty("id", 1004));
            // 3000 ms is enough here because the request carries a single small object.
            String message = PushToWebWithjson(jo.ToString(),3000);
           
            // An empty reply is the failure signal. Returning here skips showResult, so txtReply
            // stays blank after being cleared above.
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }            
            showResult(message);
            // The log line is time, serial, description and a success or failure word, for example
            // "14:03:09 223000123  设置门控制参数 成功.".
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));
        }

        /// <summary>
        /// Adds or replaces the privilege of a single card from txtCardNO, using the validity
        /// window, four door segments and password from the form.
        /// </summary>
        private void btn权限添加或修改_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "权限添加或修改";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);
            int doorNO = int.Parse(txtDoorNO.Text);

            long cardNO = long.Parse(txtCardNO.Text);
            // The trailing space in the date format separates date and time, giving a "yyyy-MM-dd
            // HH:mm:ss" string built from two different pickers.
            string activateDateTime = dtpActivate.Value.ToString("yyyy-MM-dd ") + dateBeginHMS1.Value.ToString("HH:mm:ss");//有效期开始
            string deactivateDateTime = dtpDeactivate.Value.ToString("yyyy-MM-dd ") + dateEndHMS1.Value.ToString("HH:mm:ss");//有效期结束
            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "权限添加或修改"));
            // "权限" is an array of privilege objects, and each object's "卡号" is itself an array. A
            // single card is still wrapped this way, which is the same shape the bulk upload
            // sends.
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                     new JProperty("权限", new JArray(
                                         new JObject(
                                             new JProperty[] 
                                             { 
                                                 new JProperty("卡号", new JArray(cardNO)),
                                                 new JProperty("起始日期时间",activateDateTime ),
                                                 new JProperty("截止日期时间", deactivateDateTime ), 
                                                 new JProperty("1号门控制时段", int.Parse(txt1号门控制时段.Text)),
                                                 new JProperty("2号门控制时段", int.Parse(txt2号门控制时段.Text)),
                                                 new JProperty("3号门控制时段", int.Parse(txt3号门控制时段.Text)),
                                                 new JProperty("4号门控制时段", int.Parse(txt4号门控制时段.Text)),
                                                 new JProperty("用户密码", int.Parse(txtUserPassword.Text)),

                                             }))),
                                 }))));
            jo.Add(new JProperty("id", 4001));
            String message = PushToWebWithjson(jo.ToString(), 3000);
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

        }

        /// <summary>
        /// Deletes the privilege of the card in txtCurrentCardNO, not txtCardNO, after a
        /// confirmation.
        /// </summary>
        private void btn权限删除_Click(object sender, EventArgs e)
        {
            // The prompt is the clicked button's caption plus "?". Casting sender to Button means
            // this handler expects to be wired to a Button. Here confirmation comes before the
            // serial check, so the user is asked even when the serial is empty.
            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "权限删除";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);
            int doorNO = int.Parse(txtDoorNO.Text);

            long cardNO = long.Parse(txtCurrentCardNO.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "权限删除"));
            // Deletion only needs the card number, so each privilege object carries nothing but a
            // one-element "卡号" array.
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                     new JProperty("权限", new JArray(
                                         new JObject(
                                             new JProperty[] 
                                             {                                          
                                                 new JProperty("卡号", new JArray(cardNO)),                           
                                             })))
                                 }))));
            jo.Add(new JProperty("id", 4002));
            
            String message = PushToWebWithjson(jo.ToString(), 3000);
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

        }

        /// <summary>
        /// Clears every privilege on the controller. Unlike the delete handler, it checks the
        /// serial first and only then asks for confirmation.
        /// </summary>
        private void btn权限清空_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            String desc = "权限清空";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "权限清空"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                 }))));
            jo.Add(new JProperty("id", 4003));

            String message = PushToWebWithjson(jo.ToString(), 3000);

            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }

            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));
        }

        /// <summary>
        /// Requests the number of privileges stored on the controller and logs it as a second line
        /// after the usual result line.
        /// </summary>
        private void btn权限总数读取_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "权限总数读取";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);
            int doorNO = int.Parse(txtDoorNO.Text);

            long cardNO = long.Parse(txtCurrentCardNO.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "权限总数读取"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                 }))));
            jo.Add(new JProperty("id", 4003));
            
            String message = PushToWebWithjson(jo.ToString(), 3000);
           
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }
            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

            // The reply is parsed again only on success. The count is read only when "result"
            // contains "权限总数", and it is cast to int for the log.
            if (successIsTrue(message))
            {
                JObject parsedJson = JObject.Parse(message);
                if (parsedJson["result"]["权限总数"] != null)
                {
                    logInfo("权限总数: " + ((int)parsedJson["result"]["权限总数"]).ToString());
                }
            }
        }

        /// <summary>
        /// Looks up the privilege of the card in txtCurrentCardNO, sending the card inside a
        /// one-element array.
        /// </summary>
        private void btn权限查询_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "权限查询";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);
            int doorNO = int.Parse(txtDoorNO.Text);

            long cardNO = long.Parse(txtCurrentCardNO.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "权限查询"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                     new JProperty("卡号", new JArray(cardNO)),                        
                                 }))));
            jo.Add(new JProperty("id", 4003));
            
            String message = PushToWebWithjson(jo.ToString(), 3000);
           
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }
            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));
            {
                JObject parsedJson = JObject.Parse(message);
                if (parsedJson["result"]["原因:"] != null)
                {
                    logInfo("原因:" + (String)parsedJson["result"]["原因:"]);
                }
            }

        }

        /// <summary>
        /// Bulk upload of generated privileges. It builds totalcardNO records with consecutive card
        /// numbers and identical validity, segments and password, and sends them in one request.
        /// </summary>
        private void btn上传全部权限_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            String desc = "上传全部权限";
            // The "准备" line is logged before anything is parsed or sent, so it appears even if a
            // later parse throws.
            logInfo(String.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", desc));
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);
            int doorNO = int.Parse(txtDoorNO.Text);

            long cardNO = long.Parse(txtCardNO.Text);
            int totalcardNO = int.Parse(txt总共的卡号数n.Text);
            string activateDateTime = dtpActivate.Value.ToString("yyyy-MM-dd ") + dateBeginHMS1.Value.ToString("HH:mm:ss");//有效期开始
            string deactivateDateTime = dtpDeactivate.Value.ToString("yyyy-MM-dd ") + dateEndHMS1.Value.ToString("HH:mm:ss");//有效期结束

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "上传全部权限"));
            JArray jsonArray = new JArray();
            int timeoutMs;
            String message;

            // Each pass builds one record and then increments the card number. For a start of 1000
            // and n = 3, the cards are 1000, 1001 and 1002. When n is 0 or negative, the loop does
            // not run and an empty "权限" array is sent.
            for (int i = 0; i < totalcardNO; i++)
            {
                // The text boxes are parsed again on every pass, but their values do not change
                // during the loop, so all records get the same segments and password.
                JObject ja = new JObject(new JProperty("卡号", new JArray(cardNO)),
                                                 new JProperty("起始日期时间", activateDateTime),
                                                 new JProperty("截止日期时间", deactivateDateTime),
                                                 new JProperty("1号门控制时段", int.Parse(txt1号门控制时段.Text)),
                                                 new JProperty("2号门控制时段", int.Parse(txt2号门控制时段.Text)),
                                                 new JProperty("3号门控制时段", int.Parse(txt3号门控制时段.Text)),
                                                 new JProperty("4号门控制时段", int.Parse(txt4号门控制时段.Text)),
                                                 new JProperty("用户密码", int.Parse(txtUserPassword.Text)));
                jsonArray.Add(ja);
                cardNO = cardNO + 1;
            }
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                     new JProperty("权限", jsonArray),
                                 }))));
            jo.Add(new JProperty("id", 4004));
          // The base wait is 6000 ms. From 1000 cards upward, 4 ms per card is added, so 5000
          // cards give 5000*4+6000 = 26000 ms.
          timeoutMs = 6000;
          if (totalcardNO >= 1000)
          {
               timeoutMs = totalcardNO * 4 + timeoutMs;
               // The estimates use integer division. For 5000 cards the log says 20 seconds, and 5
               // seconds when only card numbers differ; below 1000 cards nothing is logged.
               logInfo($"         大约需要{totalcardNO* 4/1000}秒左右, 如果只是卡号不同 时间只要{ totalcardNO / 1000}秒左右 ");
          }
          message = PushToWebWithjson(jo.ToString(), timeoutMs);
           
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }
            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

        }

        /// <summary>
        /// Returns the controller's privilege count, or -1 when there is no reply, the reply is not
        /// a success, or it lacks "权限总数". On an empty reply it also shows the failure message box
        /// itself.
        /// </summary>
        private int getPrivilegeNUM(int controllerSN)
        {
            // -1 is the failure value, which keeps it apart from a real count of 0 that callers
            // handle separately.
            int cardTotalnum = -1;

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "权限总数读取"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                 }))));
            jo.Add(new JProperty("id", 4003));

            String message = PushToWebWithjson(jo.ToString(),3000);
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return -1;
            }
            if (successIsTrue(message))
            {
                JObject parsedJson = JObject.Parse(message);
                if (parsedJson["result"]["权限总数"] != null)
                {
                     cardTotalnum = (int)parsedJson["result"]["权限总数"];
                }
            }
            return cardTotalnum;
        }

        /// <summary>
        /// Downloads all privileges and lists them in dgvPrivileges. It first asks for the count so
        /// it can stop early and size the timeout.
        /// </summary>
        private void btn提取权限_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "提取权限";
            // The grid is emptied before any request, so an aborted or failed download leaves it
            // empty rather than showing older rows.
            dgvPrivileges.Rows.Clear();
            dgvPrivileges.Refresh();
            logInfo(String.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", desc));
            txtReply.Text = "";
            int controllerSN =int.Parse(txtControllerSN.Text);
            int controllerPrivilegeTotal = getPrivilegeNUM(controllerSN);
            // A negative count means getPrivilegeNUM failed; any message box has already been
            // shown there, so this returns silently.
            if (controllerPrivilegeTotal < 0)
            {
                return;
            }
            // With no privileges stored, the download request is never sent and only a zero count
            // is logged.
            if (controllerPrivilegeTotal == 0)
            {
                logInfo("权限总数: " + "0");
                return;
            }
            logInfo("         权限总数: " + controllerPrivilegeTotal.ToString());           

            int doorNO = int.Parse(txtDoorNO.Text);

             JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "提取权限"));
            {
                jo.Add(new JProperty("params", new JArray( new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),

                                 }))));
            }
            jo.Add(new JProperty("id", 4005));
            // 6000 ms base. From 600 records upward, 5 ms per record is added, so 2000 records
            // give 16000 ms and a logged estimate of 2000*5/1000 = 10 seconds.
            int timeoutMs = 6000;
            if (controllerPrivilegeTotal >= 600)
            {
                timeoutMs = controllerPrivilegeTotal * 5 + timeoutMs;
                logInfo($"         大约需要{controllerPrivilegeTotal*5/1000}秒左右 ");
            }
            String message = PushToWebWithjson(jo.ToString(), timeoutMs);

            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }
            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

            if (successIsTrue(message))
            {
                JObject parsedJson = JObject.Parse(message);
                if (parsedJson["result"]["提取权限数"] != null)
                {
                    logInfo("提取权限数: " + ((int)parsedJson["result"]["提取权限数"]).ToString());
                }
                // Rows are added only when the reply reports at least one extracted record; the
                // records themselves are read from the "记录信息" array.
                if ((int)parsedJson["result"]["提取权限数"]>0)
                {
                    var jsonPrivilege = (JArray)parsedJson["result"]["记录信息"];
                    for (var i = 0; i < jsonPrivilege.Count; i++)
                    {
                        var jsonP = (JObject)jsonPrivilege[i];
                        // Eight values in the order 序号, 卡号, start, end and the four door segments.
                        // This order has to match the grid's column order, and the user password
                        // is not shown.
                        object[] objArr = {
                            (int)jsonP["序号"],                         
                            (Int64)jsonP["卡号"],
                            (String)jsonP["起始日期时间"],
                            (String)jsonP["截止日期时间"],
                            (int)jsonP["1号门控制时段"],
                            (int)jsonP["2号门控制时段"],
                            (int)jsonP["3号门控制时段"],
                            (int)jsonP["4号门控制时段"]
                          };

                        dgvPrivileges.Rows.Add(objArr);
                    }
                }

            }
        }



        /// <summary>
        /// Uploads a fixed batch of test time segments, all filled from the same form values, and
        /// clears the privilege grid first.
        /// </summary>
        private void btn上传全部有用时段_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "上传全部有用时段";
            dgvPrivileges.Rows.Clear();
            dgvPrivileges.Refresh();
            logInfo(String.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", desc));
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);

        
            // The batch size is fixed at 10 in code rather than read from the form. The log below
            // states that segments 2 to 254 are available.
            int timeTotal = 10;//时段个数
            logInfo("         测试上传: " + timeTotal.ToString());
            logInfo("         总共可以上传253个时段 (2-254): ");
            int doorNO = int.Parse(txtDoorNO.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "上传全部有用时段"));
            {
                JArray jsonArray = new JArray();
                // Segment numbers start at 2, so with timeTotal = 10 the loop produces segments 2
                // through 11.
                for (var i = 2; i < timeTotal+2 ; i++)
                {
                    // Each weekday checkbox becomes 1 or 0. The three zones are sent as "HH:mm"
                    // strings and the date range as "yyyy-MM-dd".
                    JObject ja = new JObject(new JProperty[] 
                                     { 
                                     new JProperty("时段号", i),
                                     new JProperty("起始日期", dtpBegin.Value.ToString("yyyy-MM-dd")),
                                     new JProperty("截止日期", dtpEnd.Value.ToString("yyyy-MM-dd")),
                                     new JProperty("星期一", chkWeek1.Checked ? 1 : 0),
                                     new JProperty("星期二", chkWeek2.Checked ? 1 : 0),
                                     new JProperty("星期三", chkWeek3.Checked ? 1 : 0),
                                     new JProperty("星期四", chkWeek4.Checked ? 1 : 0),
                                     new JProperty("星期五", chkWeek5.Checked ? 1 : 0),
                                     new JProperty("星期六", chkWeek6.Checked ? 1 : 0),
                                     new JProperty("星期日", chkWeek7.Checked ? 1 : 0),
                                     new JProperty("时区一的起始时间", dtptimezoneStart1.Value.ToString("HH:mm")),
                                     new JProperty("时区一的截止时间", dtptimezoneEnd1.Value.ToString("HH:mm")),
                                     new JProperty("时区二的起始时间", dtptimezoneStart2.Value.ToString("HH:mm")),
                                     new JProperty("时区二的截止时间", dtptimezoneEnd2.Value.ToString("HH:mm")),
                                     new JProperty("时区三的起始时间", dtptimezoneStart3.Value.ToString("HH:mm")),
                                     new JProperty("时区三的截止时间", dtptimezoneEnd3.Value.ToString("HH:mm")),
                                     new JProperty("下一个链接时段", int.Parse(txtControlSegIDLinked.Text)),                                     
                                     });
                  jsonArray.Add(ja);
                }
                jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                     new JProperty("时段", jsonArray),

                                 }))));
            }
            jo.Add(new JProperty("id", 5001));
            // The timeout scales with the batch: 200 ms per segment plus 3000 ms, so 10 segments
            // give 5000 ms.
            String message = PushToWebWithjson(jo.ToString(), timeTotal*200+3000);

            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }
            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

        }

   

        /// <summary>
        /// Removes the time segments on the controller after the serial check and a confirmation
        /// prompt built from the button caption.
        /// </summary>
        private void btn时段清空_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            String desc = "时段清空";
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);
            int doorNO = int.Parse(txtDoorNO.Text);

            long cardNO = long.Parse(txtCurrentCardNO.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "时段清空"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                 }))));
            jo.Add(new JProperty("id", 4003));
            
            String message = PushToWebWithjson(jo.ToString(), 3000);
           
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }
            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

        }

        /// <summary>
        /// Requests the controller's time segments. The grid is cleared at the start, but no rows
        /// are added; only the count from "提取时段数" is logged.
        /// </summary>
        private void btn提取时段_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            String desc = "提取时段";
            dgvPrivileges.Rows.Clear();
            dgvPrivileges.Refresh();
            logInfo(String.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", desc));
            txtReply.Text = "";
            int controllerSN = int.Parse(txtControllerSN.Text);

            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));
            jo.Add(new JProperty("method", "提取时段"));
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty[] 
                                 { 
                                     new JProperty("设备序列号", controllerSN),
                                 }))));
            jo.Add(new JProperty("id", 4005));
            String message = PushToWebWithjson(jo.ToString(), 3000);
            if (message.Length == 0)
            {
                MessageBox.Show("通信失败!");
                return;
            }            
            showResult(message);
            logInfo(String.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), controllerSN, desc, successIsTrue(message) ? "成功." : "失败..."));

            // Parsing happens only on success, and the count line is skipped when the key is
            // absent from "result".
            if (successIsTrue(message))
            {
                JObject parsedJson = JObject.Parse(message);
                if (parsedJson["result"]["提取时段数"] != null)
                {
                    logInfo("提取时段数: " + ((int)parsedJson["result"]["提取时段数"]).ToString());
                }
            }

        }
    }
}
