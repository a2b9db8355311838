/*
 * Builds JSON-RPC 2.0 requests whose method and parameter names are the Chinese strings shown,
 * sends them to a web service and shows the replies on the form. Most handlers pass the request
 * text and a timeout to PushToWebWithjson. btnSend_Click instead uses PushToWebWithjson2023, an
 * HTTP POST helper defined here. Each handler treats an empty reply as a communication failure,
 * passes the reply to showResult, and logs success or failure through successIsTrue and logInfo.
 * The record query repeats its request, feeding each reply's last index into the next request, and
 * the QR handler turns the returned content into an image with ZXing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Drawing;

using System.Data.OleDb;
using System.Data;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using WebSocketSharp;//引用websocket-sharp.dll

namespace WindowsFormsApp1webapi
{
    public partial class Form1webapi : Form
    {
        /// <summary>
        /// Pulls swipe records for the device between the chosen start and end times, in batches of
        /// up to queryCount, and appends each record as a row of dgvSwipe. Every batch reuses one
        /// request object whose index field is advanced after each full batch.
        /// </summary>
        private void btn查询记录_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here; int.Parse below still throws if the serial or door
            // text is not a whole number.
            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }

            txtReply.Text = "";

            this.logInfo("准备提取记录...");

            // Clearing the grid and pumping messages lets the empty grid repaint before the first
            // blocking request.
            dgvSwipe.Rows.Clear();
            Application.DoEvents();

            int deviceSN = int.Parse(txtControllerSN.Text);
            // doorno is parsed but the request only carries serial, batch size, index and the time
            // window.
            int doorno = int.Parse(txtDoorNO.Text);

            //查询刷卡记录的起始和截止时间
            String startTime = dtpQueryRecordStartDate.Value.ToString("yyyy-MM-dd ") + dtpQueryRecordStartTime.Value.ToString("HH:mm:ss");
            // Both bounds join a date picker and a time picker, giving the form "yyyy-MM-dd
            // HH:mm:ss".
            String endTime = dtpQueryRecordEndDate.Value.ToString("yyyy-MM-dd ") + dtpQueryRecordEndTime.Value.ToString("HH:mm:ss");


            // A reply with fewer than this many records is taken as the last batch; the same value
            // is sent as the per-request batch size.
            int queryCount = 1000;
            // Sent as the starting index on the first request only; later requests carry the last
            // index returned by the previous reply.
            int indexRecord = -1;


            // countVar starts at 1 and is post-incremented in the loop test, so at most 299
            // requests are sent (countVar values 1 to 299 pass "< 300").
            int maxQueryCountIf = 300;//最大查询次数，超过该值则退出执行更多次数，防止死循环

            int countVar = 1;


            // Built once; only the index field inside params[0] changes between iterations.
            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "提取记录"));
            o_json.Add(new JProperty("params",
                new JArray(
                    new JObject(
                            new JProperty("设备序列号", deviceSN),
                            new JProperty("每次提取记录数量", queryCount),
                            new JProperty("已取记录的最后记录索引", indexRecord),
                            new JProperty("起始日期时间", startTime),
                            new JProperty("截止日期时间", endTime)
                        )
                        )));
            // The fixed id 3001 is sent on every batch.
            o_json.Add(new JProperty("id", 3001));


            // allCount totals the records received across batches; lastRecordIndex keeps the index
            // from the latest non-empty batch for the next request and the final log line.
            int allCount = 0;
            int lastRecordIndex = 0;
            while (countVar++ < maxQueryCountIf)
            {

                // An empty string aborts the whole query, and rows already added from earlier
                // batches stay in the grid.
                String data = PushToWebWithjson(o_json.ToString(), 6000);
                if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }


                if (successIsTrue(data)) //一次提取
                {
                    JObject o_json_Reply = JObject.Parse(data);
                    // The int cast needs "提取记录数" present and numeric in result; a missing field
                    // makes the cast throw.
                    int count = (int)(o_json_Reply["result"]["提取记录数"]);

                    // A batch of zero records skips the index update, so lastRecordIndex keeps its
                    // earlier value (0 if nothing came back at all).
                    if (count > 0)
                    {
                        lastRecordIndex = (int)(o_json_Reply["result"]["最后记录索引"]);
                        allCount += count;

                        // The rows are built from the "记录信息" array, not from count, so the two are
                        // not checked against each other.
                        JArray o_recordInfo = (JArray)o_json_Reply["result"]["记录信息"];

                        for (int i = 0; i < o_recordInfo.Count; i++)
                        {
                            JObject xx = (JObject)o_recordInfo[i];
                            // The element order must match dgvSwipe's column order. The int and
                            // Int64 casts need their fields present, while the string casts give
                            // null for a missing field and leave that cell empty.
                            object[] ss = new object[]
                                    { 
                                        (int)xx["索引位"],
                                        (Int64)xx["卡号"],
                                        (string)xx["时间"],
                                        (int)xx["门号"],
                                        (string)xx["进出"],
                                        (string)xx["有效"],
                                        (string)xx["描述"]
                                    };
                            dgvSwipe.Rows.Add(ss);
                        }
                    }

                    // Example: batches of 1000, 1000 and 250 records give allCount 2250, and the
                    // loop stops after the third. If the last full batch is exactly 1000, one more
                    // request comes back with 0 and ends the loop the same way.
                    if (count < queryCount)
                    {
                        logInfo(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}",
                                    DateTime.Now.ToString("HH:mm:ss"), deviceSN, "提取记录 完成...", allCount, lastRecordIndex));
                        break;
                    }
                    else
                    {
                        // Writing into the existing JObject changes what the next ToString()
                        // sends; serial, batch size and time window stay as first built.
                        o_json["params"][0]["已取记录的最后记录索引"] = lastRecordIndex;//继续读下一批记录
                        // Lets the grid show the rows added so far before the next blocking
                        // request.
                        Application.DoEvents();
                    }
                }
                else
                {
                    // A reply that successIsTrue rejects ends paging, and rows from earlier
                    // batches are kept.
                    logInfo(string.Format("{0} {1}  {2}",
                                    DateTime.Now.ToString("HH:mm:ss"), deviceSN, "提取记录 失败..."));
                    break;
                }
            }

        }

        


        
        /// <summary>
        /// Sends "设置门控制参数" with control mode "常开" and a fixed 3-second open delay for the door
        /// number in txtDoorNO, after a Yes/No confirmation.
        /// </summary>
        private void btn设置常开_Click(object sender, EventArgs e)
        {
            // The button's own caption becomes the confirmation prompt, so renaming the button
            // changes the question the user sees.
            string tt = ((Button)sender).Text;

            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            // Answering No returns before any request is built or txtReply is cleared.
            if (MessageBox.Show(tt + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No) { return; }
            
            
            String info = "设置门控制参数";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            int doorno = int.Parse(txtDoorNO.Text);

            // Fixed at 3 seconds; the form offers no field for it.
            int delaySec = 3;//开门延时(秒)
            String controlMethod = "";
            controlMethod = "常开"; 
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "设置门控制参数"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),
                                          new JProperty("门号", doorno),
                                          new JProperty("控制方式", controlMethod),
                                          new JProperty("开门延时(秒)", delaySec)
                                          )
                                      )));
            // The same id 1004 is used by the other door-control and function-setting handlers
            // below.
            o_json.Add(new JProperty("id",
                              1004));

            // The door handlers use a 3000 ms timeout, half of the 6000 ms the record query allows
            // per batch.
            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            // The log line is the time, serial, operation name, then "成功." or "失败..." as decided
            // by successIsTrue.
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }
       
        /// <summary>
        /// Same request as the 常开 handler but with mode "常闭", and the door number comes from
        /// txtDoorNO2 rather than txtDoorNO.
        /// </summary>
        private void btn设置常闭_Click(object sender, EventArgs e)
        {
            string tt = ((Button)sender).Text;

            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            if (MessageBox.Show(tt + "?", "确认", MessageBoxButtons.YesNo) == DialogResult.No) { return; }
            
            
            

            String info = "设置门控制参数";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            // Reads the second door box, so the two door-mode buttons can target different doors.
            int doorno = int.Parse(txtDoorNO2.Text);

            int delaySec = 3;//开门延时(秒)
            String controlMethod = "";
            controlMethod = "常闭";
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "设置门控制参数"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),
                                          new JProperty("门号", doorno),
                                          new JProperty("控制方式", controlMethod),
                                          new JProperty("开门延时(秒)", delaySec)
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1004));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }
       
        /// <summary>
        /// Sends mode "在线" for the door in txtDoorNO; unlike the 常开 and 常闭 handlers it asks for no
        /// confirmation.
        /// </summary>
        private void btn恢复在线_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }

            
            
            String info = "设置门控制参数";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            int doorno = int.Parse(txtDoorNO.Text);

            int delaySec = 3;//开门延时(秒)
            String controlMethod = "";
            controlMethod = "在线";
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "设置门控制参数"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),
                                          new JProperty("门号", doorno),
                                          new JProperty("控制方式", controlMethod),
                                          new JProperty("开门延时(秒)", delaySec)
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1004));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }
       

        
        /// <summary>
        /// Requests "生成二维码信息" for the card number in textBox2, with a deadline that many minutes
        /// from now, then shows the returned content as text and as a QR image.
        /// </summary>
        private void btnCreateQRData生成二维码_Click(object sender, EventArgs e)
        {
            
            String info = "生成二维码信息";
            txtReply.Text = "";

            // No device serial is sent; the request carries only card number and deadline, and
            // both Parse calls throw on non-numeric text.
            long cardNO = Int64.Parse(textBox2.Text);
            // The deadline is the local clock plus textBox3 minutes, e.g. 30 gives a time 30
            // minutes from the moment of the click, in "yyyy-MM-dd HH:mm:ss" form.
            String deadlineDateTime = (DateTime.Now.AddMinutes(int.Parse(textBox3.Text))).ToString("yyyy-MM-dd HH:mm:ss");
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "生成二维码信息"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                        new JProperty("卡号", cardNO),
                                        new JProperty("截止日期时间", deadlineDateTime)
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              4006));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2}",
                DateTime.Now.ToString("HH:mm:ss"), info,  (successIsTrue(data) ? "成功." : "失败..."))); 


            // The reply is parsed even if successIsTrue rejected it, and indexing needs a "result"
            // object, since indexing a missing one throws.
            JObject o_json_Reply = JObject.Parse(data);
            // The key contains a trailing full-width colon, so it must match the reply exactly for
            // the reason to be logged.
            if (o_json_Reply["result"]["原因:"] != null)
            {
                logInfo("原因:" + (string)o_json_Reply["result"]["原因:"]);
            }
             
            //处理二维码
            if (o_json_Reply["result"]["二维码信息"] != null)
            {
                // The same string fills txtQRData and is encoded into the image, so what is shown
                // is what is drawn.
                String content = (string)o_json_Reply["result"]["二维码信息"];
                txtQRData.Text = content;

                //生成二维码图片
                ZXing.Common.EncodingOptions options = null;                
                // Width and Height come from the picture box, so the image is rendered at the
                // control's current size; a margin of 1 keeps the quiet zone narrow.
                options = new ZXing.QrCode.QrCodeEncodingOptions
                {

                    DisableECI = true,
                    CharacterSet = "UTF-8",//设置字符转码
                    Width = pictureBoxQr.Width,
                    Height = pictureBoxQr.Height,
                    Margin = 1//设置周边白区域大小
                };
                // ZXing's BarcodeWriter returns a System.Drawing.Bitmap, which is what
                // PictureBox.Image takes.
                var writer = new ZXing.BarcodeWriter();
                writer.Format = ZXing.BarcodeFormat.QR_CODE;//二维码

                writer.Options = options;

                System.Drawing.Bitmap map = writer.Write(content);
                // Mono's screen drawing shows the writer's 24-bit bitmap blank; a 32-bit copy shows.
                map = new System.Drawing.Bitmap(map);
                pictureBoxQr.Image = map;

                // The box is only made visible once an image exists, so a reply without "二维码信息"
                // leaves it as it was.
                pictureBoxQr.Visible = true;
            }  

            
        }


        
        /// <summary>
        /// Sends "功能设置" with only the serial and "二维码透传" set to "启用", so the request changes that
        /// one setting.
        /// </summary>
        private void btn二维码透传_启用_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            
            String info = "功能设置";
            txtReply.Text = "";

            // Int32.Parse limits the serial to values that fit in an int; a longer number throws
            // OverflowException.
            int deviceSN = Int32.Parse(txtControllerSN.Text);
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "功能设置"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),                                          
                                          new JProperty("二维码透传", "启用")
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1004));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }

        /// <summary>
        /// Same as the enable handler, with "二维码透传" set to "禁用".
        /// </summary>
        private void btn二维码透传_禁用_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            
            String info = "功能设置";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "功能设置"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),                                          
                                          new JProperty("二维码透传", "禁用")
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1004));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }


        /// <summary>
        /// Sends "功能设置" with "输入6位临时密码作卡号" set to "启用".
        /// </summary>
        private void btn输入6位临时密码作卡号_启用_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            
            String info = "功能设置";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "功能设置"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),                                          
                                          new JProperty("输入6位临时密码作卡号", "启用")
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1004));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }

        /// <summary>
        /// Sends "功能设置" with "输入6位临时密码作卡号" set to "禁用".
        /// </summary>
        private void btn输入6位临时密码作卡号_禁用_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            
            String info = "功能设置";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "功能设置"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),                                          
                                          new JProperty("输入6位临时密码作卡号", "禁用")
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1004));

            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }


        /// <summary>
        /// Adds or updates a permission on the device ("权限添加或修改") whose card number is the
        /// six-digit temporary password, optionally limited to today and to a single use.
        /// </summary>
        private void btn6位临时密码授权_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtControllerSN.Text)) { MessageBox.Show("请先输入9位数的设备序列号.."); return; }
            
            String info = "权限添加或修改";
            txtReply.Text = "";

            int deviceSN = Int32.Parse(txtControllerSN.Text);
            long cardNO=0;
            
            

            // TryParse with default integer styles allows surrounding spaces and a sign, so the
            // digit-count test below is what enforces the six-digit form.
            if (Int64.TryParse(txt6位临时密码.Text, out cardNO) == false)
            {
                MessageBox.Show("请先输入6位数字的临时密码..");
                return ;
            }
            // The length is taken after parsing: "123456" passes, "012345" becomes 12345 (5
            // digits) and fails, "-12345" is 6 characters but fails the sign test, and "+123456"
            // passes as 123456.
            if (cardNO.ToString().Length != 6 || cardNO < 0) { MessageBox.Show("请先输入6位数字的临时密码.."); return; }

            // Default validity window used when the today-only box is unchecked.
            String info_startDateTime = "2022-01-01 00:00;00";
            String info_endDateTime = "2099-12-31 23:59;59";
            

            // Today-only replaces both bounds with the current date and fixed start-of-day and
            // end-of-day times.
            if (chk仅限当天.Checked)
            {
                info_startDateTime = System.DateTime.Now.ToString("yyyy-MM-dd 00:00;00");
                info_endDateTime = System.DateTime.Now.ToString("yyyy-MM-dd 23:59;59");
            }

            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "权限添加或修改"));

            // The value 1 is sent for all four door time-slot fields, giving the password the same
            // setting on every door.
            int authControlValidity = 1;

            // The two branches build the same permission and differ only in the extra "只许一次有效":
            // "启用" property.
            if (chk只许一次有效.Checked)
            {
                o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),
                                          
                                          new JProperty("权限",
                                                new JArray(
                                                      new JObject(
                                                          new JProperty("卡号", new JArray(cardNO)),
                                                          new JProperty("起始日期时间", info_startDateTime),
                                                          new JProperty("截止日期时间", info_endDateTime),

                                                          new JProperty("1号门控制时段", authControlValidity),
                                                          new JProperty("2号门控制时段", authControlValidity),
                                                          new JProperty("3号门控制时段", authControlValidity),
                                                          new JProperty("4号门控制时段", authControlValidity),

                                                          new JProperty("只许一次有效", "启用")

                                                          )
                                                    )
                                                )

                                          )
                    )));
            }
            else
            {
                o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN),
                                          
                                          new JProperty("权限",
                                                new JArray(
                                                      new JObject(
                                                          new JProperty("卡号", new JArray(cardNO)),
                                                          new JProperty("起始日期时间", info_startDateTime),
                                                          new JProperty("截止日期时间", info_endDateTime),

                                                          new JProperty("1号门控制时段", authControlValidity),
                                                          new JProperty("2号门控制时段", authControlValidity),
                                                          new JProperty("3号门控制时段", authControlValidity),
                                                          new JProperty("4号门控制时段", authControlValidity)

                                                          )
                                                    )
                                                )

                                          )
                    )));
            }

            // Request id 4001 is shared by both branches.
            o_json.Add(new JProperty("id", 4001));


            String data = PushToWebWithjson(o_json.ToString(), 3000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));
        }

        
        /// <summary>
        /// Requests "读取门控制参数" for the serial; the reply is only displayed and logged, not parsed
        /// into the form's fields.
        /// </summary>
        private void btn读取门控制参数_Click(object sender, EventArgs e)
        {
            
                
            String info = "读取门控制参数";
            txtReply.Text = "";

            // There is no empty check here, so an empty or non-numeric serial makes Int32.Parse
            // throw.
            int deviceSN = Int32.Parse(txtControllerSN.Text);
            // doorno is read but not placed in the request, which carries only the serial.
            int doorno = int.Parse(txtDoorNO2.Text);


             
            JObject o_json = new JObject();
            o_json.Add(new JProperty("jsonrpc", "2.0"));
            o_json.Add(new JProperty("method", "读取门控制参数"));
            o_json.Add(new JProperty("params",
                                  new JArray(
                                      new JObject(
                                          new JProperty("设备序列号", deviceSN)
                                          )
                                      )));
            o_json.Add(new JProperty("id",
                              1002));

            String data = PushToWebWithjson(o_json.ToString(), 3000); 
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);     
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), deviceSN, info, (successIsTrue(data) ? "成功." : "失败...")));

            
        }
         
        /// <summary>
        /// Posts the given text as UTF-8 JSON and returns the response body, or "" when any
        /// exception occurs, so callers test Length == 0 to detect failure.
        /// </summary>
        public string PushToWebWithjson2023(string data, int TimeoutMs = 5000)
        {
            string returnData = "";
            try
            {
                // Normally the URL is host plus port from the form; the next line overrides that.
                String sURL = string.Format("http://{0}:{1}", txtHostIP.Text, txtPortWeb.Text);
                if (txtHostIP.Text.IndexOf("/") > 0) { sURL = string.Format("http://{0}", txtHostIP.Text); }


                // ContentLength below must be the UTF-8 byte count, not the character count: a
                // Chinese character such as "门" is one char but three bytes.
                byte[] byteArray = Encoding.UTF8.GetBytes(data);

                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(new Uri(sURL));
                // With chunking off, the body is sent with an explicit Content-Length, which is
                // why ContentLength is set before the request stream is opened.
                webRequest.SendChunked = false;
                // KeepAlive false makes every call open and close its own connection.
                webRequest.KeepAlive = false;
                // The timeout covers getting the request stream and the response; a timeout
                // surfaces as a WebException, which is caught below.
                webRequest.Timeout = TimeoutMs;
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";

                webRequest.ContentLength = byteArray.Length;

                using (Stream newStream = webRequest.GetRequestStream())
                {
                    // Send the data.
                    newStream.Write(byteArray, 0, byteArray.Length);   //写入参数
                }

                // GetResponse throws WebException for error status codes, so only successful
                // responses reach ReadToEnd.
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    returnData = sr.ReadToEnd(); //返回的网页内容保存在这个字符串里
                }

                return returnData;
            }
            catch (Exception ex)
            {
                // The exception goes only to the console; the caller sees just the empty string
                // and shows its own failure message.
                Console.WriteLine(ex.ToString());
            }
            // Reached only after an exception, returning the still-empty string.
            return returnData;

          
        }


        /// <summary>
        /// Sends whatever JSON the user typed in txtSend unchanged, using the HTTP POST helper
        /// above with a 5000 ms timeout.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string t = txtSend.Text;
            // An empty box does nothing, not even clearing the previous reply.
            if (String.IsNullOrEmpty(t)) { return; }
            txtReply.Text = "";

            // lblReply is cleared here but not by the other handlers.
            lblReply.Text = "";

            // The text is not validated before sending; an invalid request is left for the server
            // to reject.
            string data = PushToWebWithjson2023(t, 5000);
            if (data.Length == 0) { MessageBox.Show("通信失败!"); return; }
            showResult(data);
            // The serial column of the log line is left blank because the raw request's contents
            // are not parsed.
            logInfo(string.Format("{0} {1}  {2} {3}",
                DateTime.Now.ToString("HH:mm:ss"), "", "直接发送 ", (successIsTrue(data) ? "成功." : "失败...")));


        }


    }
}
