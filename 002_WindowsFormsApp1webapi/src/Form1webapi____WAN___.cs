using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using WebSocketSharp; //需要使用nuget控制台安装  Install-Package websocket-sharp -Pre

namespace WindowsFormsApp1webapi
{
    public partial class Form1webapi : Form
    {
       
        private void btn权限查询_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }

            string strMethodName = "权限查询";
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            int nDoorNO = int.Parse(this.txtDoorNO.Text);
            Int64 n起始卡号 = Int64.Parse(this.txtCurrentCardNO.Text);

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair
            joRequest.Add(new JProperty("params", new JArray(new JObject{
		                                                       new JProperty("设备序列号", n旧设备序列号),
		                                                       new JProperty("卡号", new JArray(n起始卡号)) }
                                                        )));
            joRequest.Add(new JProperty("id", 4003));  //keyvaluepair
                                                       // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(joRequest.ToString(),3000);
            // An empty reply string is treated as a communication failure. Whatever
            // PushToWebWithjson returns on error must be an empty string and not null, or this
            // check throws.
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));

            JObject joPush返回 = JObject.Parse(str返回json);
            // The key really contains a trailing colon, so it must be matched exactly. If the
            // reply has no "result" object, this indexing throws.
            if (joPush返回["result"]["原因:"] != null)
                this.logInfo("原因:" + (string)joPush返回["result"]["原因:"]);
        }

        private void btn上传全部权限_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            // These actions change data on the controller, so they ask for confirmation first. The
            // prompt reuses the button's own caption.
            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            string strMethodName = "上传全部权限";
            this.logInfo(string.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", strMethodName));
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            int nDoorNO = int.Parse(this.txtDoorNO.Text);

            Int64 n起始卡号 = Int64.Parse(this.txtCardNO.Text);
            int n总共的卡号数 = int.Parse(this.txt总共的卡号数n.Text);
        // The date and the time come from two separate pickers and are joined as "yyyy-MM-dd
        // HH:mm:ss". The trailing space in the first format string is the separator between them.
        string str起始日期时间 = this.dtpActivate.Value.ToString("yyyy-MM-dd ") + this.dateBeginHMS1.Value.ToString("HH:mm:ss");
            string str截止日期时间 = this.dtpDeactivate.Value.ToString("yyyy-MM-dd ") + this.dateEndHMS1.Value.ToString("HH:mm:ss"); ;

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair

            JArray ja权限个数 = new JArray();
            // Each entry takes the next consecutive card number after the start card, and every
            // entry gets the same validity window, the same door time segments and the same
            // password. With a start card of 100 and a count of 3, the cards are 100, 101 and 102.
            for (int i = 0; i < n总共的卡号数; i++)
            {
                
                // The text boxes are parsed again for every card, so a bad value throws partway
                // through building the list, before anything is sent.
                JObject joAdd = new JObject(new JProperty("卡号", new JArray(n起始卡号)),
                                                   new JProperty("起始日期时间", str起始日期时间),
                                                   new JProperty("截止日期时间", str截止日期时间),
                                                   new JProperty("1号门控制时段", int.Parse(this.txt1号门控制时段.Text)),
                                                   new JProperty("2号门控制时段", int.Parse(this.txt2号门控制时段.Text)),
                                                   new JProperty("3号门控制时段", int.Parse(this.txt3号门控制时段.Text)),
                                                   new JProperty("4号门控制时段", int.Parse(this.txt4号门控制时段.Text)),
                                                   new JProperty("用户密码", int.Parse(this.txtUserPassword.Text))
                                                   );

                ja权限个数.Add(joAdd);
                n起始卡号++;

            }


            joRequest.Add(new JProperty("params", new JArray(new JObject{
                                                       new JProperty("设备序列号", n旧设备序列号),
                                                       new JProperty("权限", ja权限个数)
                                                        })));
            joRequest.Add(new JProperty("id", 4004));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            int n超时毫秒 = 0;

            n超时毫秒 = 6000;
            // Below 1000 cards the timeout stays at a flat 6000 ms. From 1000 cards on, 4 ms per
            // card is added: 2000 cards gives 2000*4+6000 = 14000 ms.
            if (n总共的卡号数 >= 1000)
            {
                n超时毫秒 = n总共的卡号数 * 4 + n超时毫秒;
                // Both estimates use integer division, so they round down. With 1500 cards this
                // prints 6 seconds and 1 second.
                this.logInfo (string.Format ("         大约需要{0}秒左右, 如果只是卡号不同 时间只要{1}秒左右 ", n总共的卡号数*4/1000, n总共的卡号数 / 1000));

            }
    

            string str返回json = PushToWebWithjson(joRequest.ToString(),n超时毫秒);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));
        }


        /// <summary>
        /// This returns -1 when communication fails, when the reply is not a success, or when the
        /// reply has no total field. Otherwise it returns the total number of permissions reported
        /// by the service.
        /// </summary>
        private int getPrivilegeNUM(int controllerSN)
        {
            int count = -1;
            JObject jo = new JObject();
            jo.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            jo.Add(new JProperty("method", "权限总数读取"));  //keyvaluepair
            jo.Add(new JProperty("params", new JArray(new JObject(new JProperty("设备序列号", controllerSN)))));
            jo.Add(new JProperty("id", 4003));  //keyvaluepair
                                                       // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(jo.ToString(), 3000);
            if (str返回json.Length == 0)
            {
                // The failure message is shown here, so callers only need to check for a negative
                // result.
                MessageBox.Show("通信失败!"); return count;
            }
            if (this.successIsTrue(str返回json))
            {
                JObject joPush返回 = JObject.Parse(str返回json);
                if (joPush返回["result"]["权限总数"] != null)
                {
                    count = (int)joPush返回["result"]["权限总数"];
                }
            }
            return count;
        }


        private void btn提取权限_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }

            string strMethodName = "提取权限";
            this.dgvPrivileges.Rows.Clear();
            this.dgvPrivileges.Refresh();

            this.logInfo(string.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", strMethodName));
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            // The permission count is fetched first so that the download timeout can scale with
            // it. A negative result means communication failed, and that message was already
            // shown.
            int count权限总数 = this.getPrivilegeNUM(n旧设备序列号);
            if (count权限总数<0 )
            {
                return;
            }

            // A count of zero skips the download request completely.
            if(count权限总数 == 0)
            {
                this.logInfo("权限总数: 0");
                return;
            }
            this.logInfo("         权限总数: " + count权限总数.ToString());

            int nDoorNO = int.Parse(this.txtDoorNO.Text);

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair
            joRequest.Add(new JProperty("params", new JArray(new JObject{
                                                       new JProperty("设备序列号", n旧设备序列号)
                                                        })));
            joRequest.Add(new JProperty("id", 4005));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            int n超时毫秒 = 6000;


            // From 600 permissions on, 5 ms per permission is added to the 6000 ms base: 1000
            // permissions gives 11000 ms. Below 600 the base alone is used.
            if (count权限总数 >= 600)
            {
                n超时毫秒 = count权限总数 * 5 + n超时毫秒;
                this.logInfo(string.Format("         大约需要{0}秒左右 ", count权限总数 * 5 / 1000));
            }
            string str返回json = PushToWebWithjson(joRequest.ToString(), n超时毫秒);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));

            if (this.successIsTrue(str返回json))
            {
                //{"jsonrpc":"2.0","result":{"success":true,"提取权限数":2,"记录信息":[{"序号":1,"卡号":2,"起始日期时间":"2017-11-07 00:00:00","截止日期时间":"2017-12-07 00:00:00","1号门控制时段":1,"2号门控制时段":1,"3号门控制时段":1,"4号门控制时段":1},{"序号":2,"卡号":4294967294,"起始日期时间":"2017-11-07 00:00:00","截止日期时间":"2017-12-07 00:00:00","1号门控制时段":1,"2号门控制时段":1,"3号门控制时段":1,"4号门控制时段":1}]},"id":4005}

                JObject joPush返回 = JObject.Parse(str返回json);
                if (joPush返回["result"]["提取权限数"] != null)
                    this.logInfo("提取权限数: " + ((int)joPush返回["result"]["提取权限数"]).ToString());

                // This cast runs even when the null check above found no count field. A success
                // reply without "提取权限数" throws here.
                if ((int)joPush返回["result"]["提取权限数"] > 0)
                {
                    // Each returned record becomes one grid row. The field order must match the
                    // column order of dgvPrivileges.
                    JArray jaInfo = (JArray)joPush返回["result"]["记录信息"];
                    for (int i = 0; i < jaInfo.Count; i++)
                    {
                        JObject joInfo = (JObject)jaInfo[i];
                        object[] newRow = {
                                            (int)joInfo["序号"],
                                            (Int64)joInfo["卡号"],
                                            (string)joInfo["起始日期时间"],
                                            (string)joInfo["截止日期时间"],
                                            (int)joInfo["1号门控制时段"],
                                            (int)joInfo["2号门控制时段"],
                                            (int)joInfo["3号门控制时段"],
                                            (int)joInfo["4号门控制时段"]
                                          };
                        this.dgvPrivileges.Rows.Add(newRow);
                    }
                }

            }



        }


        private void btn开始实时监控_Click(object sender, EventArgs e)
        {

            // Each click opens a separate, independent monitoring window. Earlier windows are
            // neither reused nor closed.
            Form2实时监控_websocket frm = new Form2实时监控_websocket();
            frm.Show();

        }   
        private void btn上传全部有用时段_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }


            string strMethodName = "上传全部有用时段";
            // This clears the permission grid even though the segment upload puts nothing in it.
            this.dgvPrivileges.Rows.Clear();
            this.dgvPrivileges.Refresh();

            this.logInfo(string.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", strMethodName));
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            

            int n测试上传 = 10;
            this.logInfo("         测试上传: " + n测试上传.ToString());
            this.logInfo("         总共可以上传253个时段 (2-254): ");
            int nDoorNO = int.Parse(this.txtDoorNO.Text);

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair

            JArray ja时段 = new JArray();
            // Segment numbers start at 2. With the test count of 10, segments 2 to 11 are
            // uploaded, and all of them share the same dates, weekdays, time zones and linked
            // segment.
            for (int i = 2; i < n测试上传 + 2; i++)
            {
                JObject joAdd = new JObject(new JProperty("时段号", i),
                                                     new JProperty("起始日期", this.dtpBegin.Value.ToString("yyyy-MM-dd")), //参考日期格式  https://msdn.microsoft.com/en-us/library/8kb3ddd4(v=vs.110).aspx
                                                     new JProperty("截止日期", this.dtpEnd.Value.ToString("yyyy-MM-dd")),
                                                     new JProperty("星期一", (this.chkWeek1.Checked) ? 1 : 0),
                                                     new JProperty("星期二", (this.chkWeek2.Checked) ? 1 : 0),
                                                     new JProperty("星期三", (this.chkWeek3.Checked) ? 1 : 0),
                                                     new JProperty("星期四", (this.chkWeek4.Checked) ? 1 : 0),
                                                     new JProperty("星期五", (this.chkWeek5.Checked) ? 1 : 0),
                                                     new JProperty("星期六", (this.chkWeek6.Checked) ? 1 : 0),
                                                     new JProperty("星期日", (this.chkWeek7.Checked) ? 1 : 0),
                                                     new JProperty("时区一的起始时间", this.dtptimezoneStart1.Value.ToString("HH:mm")),
                                                     new JProperty("时区一的截止时间", this.dtptimezoneEnd1.Value.ToString("HH:mm")),
                                                     new JProperty("时区二的起始时间", this.dtptimezoneStart2.Value.ToString("HH:mm")),
                                                     new JProperty("时区二的截止时间", this.dtptimezoneEnd2.Value.ToString("HH:mm")),
                                                     new JProperty("时区三的起始时间", this.dtptimezoneStart3.Value.ToString("HH:mm")),
                                                     new JProperty("时区三的截止时间", this.dtptimezoneEnd3.Value.ToString("HH:mm")),
                                                     new JProperty("下一个链接时段", int.Parse(this.txtControlSegIDLinked.Text))); 
                ja时段.Add(joAdd);
            }

            joRequest.Add(new JProperty("params", new JArray(new JObject{
                                                       new JProperty("设备序列号", n旧设备序列号),
                                                       new JProperty("时段", ja时段)
                                                        })));
            joRequest.Add(new JProperty("id", 5001));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(joRequest.ToString(), (n测试上传* 200)+3000);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));

           

        }


        private void btn时段清空_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }


            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            string strMethodName = "时段清空";
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            int nDoorNO = int.Parse(this.txtDoorNO.Text);
            Int64 n起始卡号 = Int64.Parse(this.txtCurrentCardNO.Text);

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair
            joRequest.Add(new JProperty("params", new JArray(new JObject{
		                                                       new JProperty("设备序列号", n旧设备序列号) }
                                                        )));
            joRequest.Add(new JProperty("id", 4003));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(joRequest.ToString(), 3000);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));

           

        }

        private void btn提取时段_Click(object sender, EventArgs e)
        {


            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }

            string strMethodName = "提取时段";
            this.dgvPrivileges.Rows.Clear();
            this.dgvPrivileges.Refresh();

            this.logInfo(string.Format("{0} {1}  {2} ", DateTime.Now.ToString("HH:mm:ss"), "准备 ", strMethodName));
            this.txtReply.Text = "";


            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair
            joRequest.Add(new JProperty("params", new JArray(new JObject{
                                                        new JProperty("设备序列号", n旧设备序列号) }
                                                        )));
            joRequest.Add(new JProperty("id", 4005));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(joRequest.ToString(), 3000);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));


            if (this.successIsTrue(str返回json))
            {
                //{"jsonrpc":"2.0","result":{"success":true,"提取时段数":3},"id":4005}
                JObject joPush返回 = JObject.Parse(str返回json);
                if (joPush返回["result"]["提取时段数"] != null)
                    this.logInfo("提取时段数: " + ((int)joPush返回["result"]["提取时段数"]).ToString());
               
            }

        }



        private void btn查询记录_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }
            this.txtReply.Text = "";
            this.logInfo("准备提取记录...");
            this.dgvSwipe.Rows.Clear();
            // DoEvents lets the cleared grid and the log repaint before the blocking request loop
            // starts. It also lets other button clicks run while paging is in progress.
            Application.DoEvents();

            int 旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            int nDoorNO = int.Parse(this.txtDoorNO.Text);
            string str起始日期时间 = this.dtpQueryRecordStartDate.Value.ToString("yyyy-MM-dd ")+ this.dtpQueryRecordStartTime.Value.ToString("HH:mm:ss");
            string str截止日期时间 = this.dtpQueryRecordEndDate.Value.ToString("yyyy-MM-dd ") + this.dtpQueryRecordEndTime.Value.ToString("HH:mm:ss");
            int n共循环次数 = 300;  //够用了  每次1000 最多30w记录了      
            int nCount = 1;

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", "提取记录"));  //keyvaluepair
            // The cursor starts at -1 so that the first request returns records from the start of
            // the date range. Later pages overwrite this value in place.
            joRequest.Add(new JProperty("params", new JArray(new JObject{
                                                        new JProperty("设备序列号", 旧设备序列号),
                                                        new JProperty("每次提取记录数量", 1000),
                                                        new JProperty("已取记录的最后记录索引", -1),
                                                        new JProperty("起始日期时间", str起始日期时间),
                                                        new JProperty("截止日期时间", str截止日期时间)
                                                        }
                                                        )));
            joRequest.Add(new JProperty("id", 3001));  //keyvaluepair
            int n所有的记录信息 = 0;
            int n最后记录索引 = 0;
            // The loop sends at most 299 requests, because nCount starts at 1 and the comparison
            // runs before the increment. At 1000 records per page that caps one query at about
            // 299,000 records, and any records past that are silently left unread.
            while ((nCount++) < n共循环次数)
            {
                // 2. 推送和处理推送返回 send request and deal with answer
                string str返回json = PushToWebWithjson(joRequest.ToString(),  6000);
                if (str返回json.Length == 0)
                {
                    MessageBox.Show("通信失败!"); return;
                }


                if (this.successIsTrue(str返回json))
                {
                    JObject joPush返回 = JObject.Parse(str返回json);
                    // The record count is cast without a null check, so a success reply that lacks
                    // this field throws here.
                    int n提取记录数 = (int)joPush返回["result"]["提取记录数"];

                    if (n提取记录数 > 0)
                    {
                        // The last record index is read only when the page holds records. On an
                        // empty first page it stays 0, and 0 is what the completion log then
                        // prints.
                        n最后记录索引 = (int)joPush返回["result"]["最后记录索引"];
                        n所有的记录信息 = n所有的记录信息 + n提取记录数;
                        JArray jaInfo = (JArray)joPush返回["result"]["记录信息"];
                        for (int i = 0; i < jaInfo.Count; i++)
                        {
                            JObject joInfo = (JObject)jaInfo[i];
                            // The field order must match the column order of dgvSwipe.
                            object[] newRow = {
                                            (int)joInfo["索引位"],
                                            (Int64)joInfo["卡号"],
                                            (string)joInfo["时间"],
                                            (int)joInfo["门号"],
                                            (string)joInfo["进出"],
                                            (string)joInfo["有效"],
                                            (string)joInfo["描述"]
                                          };
                            this.dgvSwipe.Rows.Add(newRow);
                        }

                    }




                    // A page with fewer than 1000 records, including an empty one, is taken as the
                    // last page. Changing the 1000 page size in the request without changing this
                    // test would either stop paging early or keep asking for pages that are not
                    // there.
                    if (n提取记录数 < 1000)
                    {
                        this.logInfo(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}", DateTime.Now.ToString("HH:mm:ss"), 旧设备序列号, "提取记录 完成...", n所有的记录信息, n最后记录索引));
                        break; //提取为0时 或 不到1000时 说明取到了所有记录.
                    }
                    else
                    {
                        // The request object is reused, so only the cursor changes between pages.
                        // The next request asks for records after the last index returned, and the
                        // date range and page size stay the same.
                        joRequest["params"][0]["已取记录的最后记录索引"] = n最后记录索引;
                        // DoEvents between pages keeps the window responsive and shows the rows
                        // added so far. It also means other handlers can run in the middle of the
                        // loop.
                        Application.DoEvents();

                    }


                }
                else
                {
                    this.logInfo(string.Format("{0} {1}  {2}", DateTime.Now.ToString("HH:mm:ss"), 旧设备序列号, "提取记录 失败..."));
                    break;
                }


            }

        }
   


        private void btn设置常开_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }

            // The same door-control method sets normally open and normally closed. Only the mode
            // string and the door number box differ, and the open delay is fixed at 3 seconds.
            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            string strMethodName = "设置门控制参数";
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            int nDoorNO = int.Parse(this.txtDoorNO.Text);
            int n开门延时秒 = 3;
            string str控制方式 = "";
        
                        str控制方式 = "常开";
           

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair
            joRequest.Add(new JProperty("params", new JArray(new JObject{
		                                                       new JProperty("设备序列号", n旧设备序列号),
		                                                       new JProperty("门号", nDoorNO),
		                                                       new JProperty("控制方式", str控制方式),
		                                                       new JProperty("开门延时(秒)", n开门延时秒) }
                                                        )));
            joRequest.Add(new JProperty("id", 1004));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(joRequest.ToString(),3000);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));

           

        }

        private void btn设置常闭_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtControllerSN.Text))
            {
                MessageBox.Show("请先输入9位数的设备序列号..");
                return;
            }

            if (MessageBox.Show(((Button)sender).Text + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }



            string strMethodName = "设置门控制参数";
            this.txtReply.Text = "";

            int n旧设备序列号 = int.Parse(this.txtControllerSN.Text);
            // The normally closed setting reads its door number from txtDoorNO2, not txtDoorNO.
            int nDoorNO = int.Parse(this.txtDoorNO2.Text);
            int n开门延时秒 = 3;
            string str控制方式 = "";

            str控制方式 = "常闭";

            //---- 1. 拼接json字符串 json string
            JObject joRequest = new JObject();
            joRequest.Add(new JProperty("jsonrpc", "2.0"));  //keyvaluepair
            joRequest.Add(new JProperty("method", strMethodName));  //keyvaluepair
            joRequest.Add(new JProperty("params", new JArray(new JObject{
		                                                       new JProperty("设备序列号", n旧设备序列号),
		                                                       new JProperty("门号", nDoorNO),
		                                                       new JProperty("控制方式", str控制方式),
		                                                       new JProperty("开门延时(秒)", n开门延时秒) }
                                                        )));
            joRequest.Add(new JProperty("id", 1004));  //keyvaluepair

            // 2. 推送和处理推送返回 send request and deal with answer
            string str返回json = PushToWebWithjson(joRequest.ToString(), 3000);
            if (str返回json.Length == 0)
            {
                MessageBox.Show("通信失败!"); return;
            }

            this.showResult(str返回json);
            this.logInfo(string.Format("{0} {1}  {2} {3}", DateTime.Now.ToString("HH:mm:ss"), n旧设备序列号, strMethodName, this.successIsTrue(str返回json) ? "成功." : "失败..."));
        }



       
    }
}
