/*
 * A Windows Forms client that drives door controllers through a JSON-RPC 2.0 service over HTTP
 * POST. Each button handler reads the serial number and other inputs from text boxes, builds a
 * request with Newtonsoft JObject, and sends it through PushToWebWithjson, which returns an empty
 * string on any failure. A non-empty reply is shown pretty-printed, and a timestamped success or
 * failure line is written to the log box, judged by successIsTrue. Record extraction pages through
 * the controller's records and then confirms the last index it received with a follow-up request.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;

namespace WindowsFormsApp1webapi
{
	public partial class Form1webapi : Form
	{
	 /// <summary>
	 /// When not null, its txtControllerSN text fills an empty serial-number box before a remote
	 /// open in btnOpenDoor_Click.
	 /// </summary>
	 public Form4查看版本_websocket frm实时监控;
	 public Form1webapi()
	 {
	 InitializeComponent();
	 }
	 
	 public void logInfo(string info)
	 {
	 txtLogInfo.AppendText(info + "\r\n");
	 }
	 
	 public bool successIsTrue(string strResult)
	 {
	 // Any parse error or missing result.success key is swallowed, so a malformed or error reply
	 // reads as false rather than throwing.
	 bool success = false;
	 try
	 {
	 JObject jObject = JObject.Parse(strResult);
	 success = (bool)jObject["result"]["success"];
	 }
	 catch
	 {
	 }
	 return success;
	 }
	 
	 public void showResult(string strResult)
	 {
	 // JObject.Parse throws on text that is not a JSON object, so callers only pass replies they
	 // have already checked are non-empty.
	 txtReply.Text = JObject.Parse(strResult).ToString();
	 lblReply.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
	 }
	 public void showSend(string strSend)
	 {
	 txtSend.Text = JObject.Parse(strSend).ToString();
	 lblSend.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
	 }
	 /// <summary>
	 /// Every failure, including a bad URL, a timeout, a non-success HTTP status or data that is
	 /// not JSON, is caught and yields "", which callers treat as a communication failure.
	 /// </summary>
	 public string PushToWebWithjson(string data, int TimeoutMs = 3000)
	 {
	 string request_result = "";
	 try
	 {
	 // Runs inside the try, so an invalid JSON payload ends the call with an empty result before
	 // anything is sent.
	 showSend(data);
	 string url_str = string.Format("http://{0}:{1}", txtHostIP.Text, txtPortWeb.Text);
	 if (txtHostIP.Text.IndexOf("/") > 0)
	 {
	 url_str = string.Format("http://{0}", txtHostIP.Text);
	 }
	 byte[] postdatabytes = System.Text.Encoding.UTF8.GetBytes(data);
	 HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url_str));
	 request.SendChunked = false;
	 request.KeepAlive = false;
	 request.Timeout = TimeoutMs;
	 request.Method = "POST";
	 request.ContentType = "application/json";
	 // The payload is sent in one piece with an exact byte length, because chunked transfer is
	 // turned off.
	 request.ContentLength = postdatabytes.Length;
	 using (Stream requestStream = request.GetRequestStream())
	 {
	 requestStream.Write(postdatabytes, 0, postdatabytes.Length);
	 }
	 // The reader and the response are closed even when reading fails; an open response holds one
	 // of the host's few connections, and the next requests wait for it until they time out.
	 using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
	 using (StreamReader sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
	 {
	 request_result = sr.ReadToEnd();
	 }
	 }
	 catch (Exception e)
	 {
	 Console.WriteLine(e.ToString());
	 return request_result;
	 }
	 return request_result;
	 }
	 private void Form1_Load(object sender, System.EventArgs e)
	 {
	 // The start-monitoring button starts hidden, and the record end date defaults to the current
	 // time.
	 btn开始实时监控.Visible = false;
	 dtpQueryRecordEndDate.Value = System.DateTime.Now;
	 }
	 private void btnOpenDoor_Click(object sender, System.EventArgs e)
	 {
	 if (string.IsNullOrEmpty(txtControllerSN.Text) && frm实时监控 != null)
	 {
	 txtControllerSN.Text = frm实时监控.txtControllerSN.Text;
	 }
	 if (string.IsNullOrEmpty(txtControllerSN.Text))
	 {
	 System.Windows.Forms.MessageBox.Show("请先输入9位数的设备序列号..");
	 return;
	 }
	 string method_name = "远程开门";
	 txtReply.Text = "";
	 // int.Parse throws on empty or non-numeric input, so only the serial number is checked
	 // beforehand, and the door number must also be valid.
	 int snCode = int.Parse(txtControllerSN.Text );
	 int DoorNO = int.Parse(txtDoorNO.Text);
	 JObject jsonObject1 = new JObject();
	 jsonObject1.Add(new JProperty("jsonrpc", "2.0"));
	 jsonObject1.Add(new JProperty("method", "远程开门"));
	 jsonObject1.Add(new JProperty("params", 
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode),
	 new JProperty("门号", DoorNO)))));
	 jsonObject1.Add(new JProperty("id", 1001));
	 string RetJson = PushToWebWithjson(jsonObject1.ToString(), 3000);
	 if (RetJson.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 return;
	 }
	 showResult(RetJson);
	 logInfo(string.Format("{0} {1}  {2} {3}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, method_name, successIsTrue(RetJson) ? "成功." : "失败..."));
	 return;
	 }
	 private void btn远程开门模拟卡号_Click(object sender, System.EventArgs e)
	 {
	 if (string.IsNullOrEmpty(txtControllerSN.Text))
	 {
	 System.Windows.Forms.MessageBox.Show("请先输入9位数的设备序列号..");
	 return;
	 }
	 string method_name = "远程开门模拟卡号";
	 txtReply.Text = "";
	 int snCode = int.Parse(txtControllerSN.Text);
	 int DoorNO = int.Parse(txtDoorNO.Text);
	 JObject jsonObject1 = new JObject();
	 jsonObject1.Add(new JProperty("jsonrpc", "2.0"));
	 // Sends the same method name and id as btnOpenDoor_Click; only the extra 模拟进出 and 模拟卡号
	 // parameters set it apart, and the card number is parsed as Int64.
	 jsonObject1.Add(new JProperty("method", "远程开门"));
	 jsonObject1.Add(new JProperty("params", 
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode),
	 new JProperty("门号", DoorNO),
	 new JProperty("模拟进出", int.Parse(txt模拟进出.Text)),
	 new JProperty("模拟卡号", Int64.Parse(txt模拟卡号.Text))
	 ))));
	 jsonObject1.Add(new JProperty("id", 1001));
	 string RetJson = PushToWebWithjson(jsonObject1.ToString(), 3000);
	 if (RetJson.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 return;
	 }
	 showResult(RetJson);
	 logInfo(string.Format("{0} {1}  {2} {3}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, method_name, successIsTrue(RetJson) ? "成功." : "失败..."));
	 return;
	 }
	 private void btn查询控制器状态_Click(object sender, System.EventArgs e)
	 {
	 if (string.IsNullOrEmpty(txtControllerSN.Text))
	 {
	 System.Windows.Forms.MessageBox.Show("请先输入9位数的设备序列号..");
	 return;
	 }
	 string method_name = "查询控制器状态";
	 txtReply.Text = "";
	 int snCode = int.Parse(txtControllerSN.Text);
	 int DoorNO = int.Parse(txtDoorNO.Text);
	 JObject jsonObject1 = new JObject();
	 jsonObject1.Add(new JProperty("jsonrpc", "2.0"));
	 jsonObject1.Add(new JProperty("method", "查询控制器状态"));
	 jsonObject1.Add(new JProperty("params", 
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode)
	 ))));
	 jsonObject1.Add(new JProperty("id", 1002));
	 string RetJson = PushToWebWithjson(jsonObject1.ToString(), 3000);
	 if (RetJson.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 return;
	 }
	 showResult(RetJson);
	 logInfo(string.Format("{0} {1}  {2} {3}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, method_name, successIsTrue(RetJson) ? "成功." : "失败..."));
	 if (successIsTrue(RetJson))
	 {
	 JObject jObject = JObject.Parse(RetJson);
	 JObject tInfo = (JObject)jObject["result"]["控制器信息"];
	 txt控制器时间.Text = (string)tInfo["时间"];
	 {
	 JArray arrayDoorStatus = new JArray();
	 arrayDoorStatus.Add(new JObject(new JProperty("1号门", (string)tInfo["1号门"])));
	 // The number of doors is read from the serial number: above 200000000 adds door 2, and above
	 // 400000000 also adds doors 3 and 4. For example, 253118302 reports doors 1 and 2.
	 if (snCode > 200000000)
	 {
	 arrayDoorStatus.Add(new JObject(new JProperty("2号门", (string)tInfo["2号门"])));
	 }
	 if (snCode > 400000000)
	 {
	 arrayDoorStatus.Add(new JObject(new JProperty("3号门", (string)tInfo["3号门"])));
	 arrayDoorStatus.Add(new JObject(new JProperty("4号门", (string)tInfo["4号门"])));
	 }
	 // Builds a comma-separated list in door order, for example "A, B" for a two-door unit, that
	 // fills the door-status box.
	 string DoorStatus = (string)tInfo["1号门"];
	 {
	 if (snCode > 200000000)
	 {
	 DoorStatus = DoorStatus + ", " + (string)tInfo["2号门"];
	 }
	 if (snCode > 400000000)
	 {
	 DoorStatus = DoorStatus + ", " + (string)tInfo["3号门"];
	 DoorStatus = DoorStatus + ", " + (string)tInfo["4号门"];
	 }
	 txt门磁状态.Text = DoorStatus;
	 }
	 }
	 }
	 return;
	 }
	 private void btn提取记录_Click(object sender, System.EventArgs e)
	 {
	 if (string.IsNullOrEmpty(txtControllerSN.Text))
	 {
	 System.Windows.Forms.MessageBox.Show("请先输入9位数的设备序列号..");
	 return;
	 }
	 txtReply.Text = "";
	 dgvSwipe.Rows.Clear();
	 // Lets the cleared grid and log repaint before the first blocking request.
	 System.Windows.Forms.Application.DoEvents();
	 int snCode = int.Parse(txtControllerSN.Text);
	 int DoorNO = int.Parse(txtDoorNO.Text);
	 string ss = "{0} {1}  {2} {3}";
	 logInfo(string.Format(ss, DateTime.Now.ToString("HH:mm:ss"), snCode, "准备提取...", ""));
	 // Records are requested 1000 per page, and the parameter 已取记录的最后记录索引 acts as a cursor that
	 // starts at -1 and is advanced after every page.
	 int eachReadCount = 1000;
	 int maxCount = 300000 / eachReadCount;
	 int requestCount = 1;
	 JObject jsonObject1 = new JObject();
	 jsonObject1.Add(new JProperty("jsonrpc", "2.0"));
	 jsonObject1.Add(new JProperty("method", "提取记录"));
	 jsonObject1.Add(new JProperty("params",
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode),
	 new JProperty("每次提取记录数量", eachReadCount),
	 new JProperty("已取记录的最后记录索引", -1)
	 ))));
	 jsonObject1.Add(new JProperty("id", 3001));
	 int recordCount = 0;
	 bool done = false;
	 int newestIndex = 0;
	 // firstIndex keeps the 最后记录索引 of the first page and is used to spot a later page that reports
	 // nothing newer; lastIndex holds the 索引位 of the last row added to the grid.
	 int firstIndex = -1;
	 int lastIndex = -1;
	 // The loop allows at most 299 requests, because requestCount starts at 1 and the post-increment stops
	 // it at 300; at 1000 records per page that caps one run near 300,000 records.
	 while ((requestCount++) < maxCount) // 30万个记录
	 {
	 // Pages get a 6000 ms timeout instead of the 3000 ms used elsewhere.
	 string RetJson = PushToWebWithjson(jsonObject1.ToString(), 6000);
	 if (RetJson.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 break;
	 }
	 if (!(successIsTrue(RetJson)))
	 {
	 logInfo(string.Format("{0} {1}  {2}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, "提取记录 失败..."));
	 break;
	 }
	 JObject jObject = JObject.Parse(RetJson);
	 int pageRecordCount = (int)jObject["result"]["提取记录数"];
	 Int64 lastcard = 0;
	 if (pageRecordCount > 0)
	 {
	 newestIndex = (int)jObject["result"]["最后记录索引"];
	 // A page whose 最后记录索引 is not beyond the first page's ends the run without adding rows, and
	 // the confirmed index falls back to the last row already shown.
	 if (firstIndex >= newestIndex)
	 {
	 newestIndex = lastIndex;
	 logInfo(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}", DateTime.Now.ToString("HH:mm:ss"), snCode, "提取记录 完成...", recordCount, newestIndex));
	 done = true;
	 break;
	 }
	 recordCount = recordCount + pageRecordCount;
	 JArray recordJsonArray = (JArray)jObject["result"]["记录信息"];
	 for (int k = 0; k < recordJsonArray.Count; k++)
	 {
	 JObject recordJson = (JObject)recordJsonArray[k];
	 object[] aa = { 	(int)recordJson["索引位"],
	 (Int64)recordJson["卡号"], (string)recordJson["时间"], (int)recordJson["门号"],
	 (string)recordJson["进出"], (string)recordJson["有效"], (string)recordJson["描述"] };
	 lastcard = (Int64)recordJson["卡号"];
	 lastIndex = (int)recordJson["索引位"];
	 dgvSwipe.Rows.Add(aa);
	 }
	 }
	 // For example, a full page reporting index 1000 sets the cursor to 1000, a following page of
	 // 300 records reporting 1300 sets it to 1302, and a following empty page ends the run with
	 // newestIndex still 1300.
	 if (pageRecordCount < eachReadCount)
	 {
	 if (pageRecordCount > 0)
	 {
	 jsonObject1["params"][0]["已取记录的最后记录索引"] = newestIndex + 2;
	 System.Console.WriteLine("newestIndex = " + newestIndex.ToString() + ", lastcard= " + lastcard.ToString());
	 if (firstIndex == -1) firstIndex = newestIndex;
	 }
	 else
	 {
	 logInfo(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}", DateTime.Now.ToString("HH:mm:ss"), snCode, "提取记录 完成...", recordCount, newestIndex));
	 done = true;
	 break;
	 }
	 }
	 else
	 {
	 jsonObject1["params"][0]["已取记录的最后记录索引"] = newestIndex;
	 if (firstIndex == -1) firstIndex = newestIndex;
	 }
	 // Keeps the form responsive and the grid updating between pages; a page that fails to come
	 // back or reports failure ends the loop with done still false.
	 System.Windows.Forms.Application.DoEvents();
	 }
	 // Confirmation is sent only after a normal finish with a positive index, so failed, aborted
	 // or empty runs confirm nothing.
	 if (done && (newestIndex > 0))
	 {
	 JObject jsonObject2 = new JObject();
	 jsonObject2.Add(new JProperty("jsonrpc", "2.0"));
	 jsonObject2.Add(new JProperty("method", "确认已接收记录"));
	 jsonObject2.Add(new JProperty("params",
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode),
	 new JProperty("最后记录索引", newestIndex)
	 ))));
	 jsonObject2.Add(new JProperty("id", 3002));
	 string RetJson2 = PushToWebWithjson(jsonObject2.ToString(), 3000);
	 if (RetJson2.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 return;
	 }
	 showResult(RetJson2);
	 string method_name = "提取记录 确认已接收记录 ";
	 logInfo(string.Format("{0} {1}  {2} {3}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, method_name, successIsTrue(RetJson2) ? "成功." : "失败..."));
	 }
	 return;
	 }
	 private void btn恢复已提取记录_Click(object sender, System.EventArgs e)
	 {
	 if (string.IsNullOrEmpty(txtControllerSN.Text))
	 {
	 System.Windows.Forms.MessageBox.Show("请先输入9位数的设备序列号..");
	 return;
	 }
	 string method_name = "恢复已提取记录";
	 // Sends 确认已接收记录 with 最后记录索引 0. The extraction handler never sends 0 because it requires a
	 // positive index, so this handler is the only one that sends that value.
	 int snCode = int.Parse(txtControllerSN.Text);
	 JObject jsonObject2 = new JObject();
	 jsonObject2.Add(new JProperty("jsonrpc", "2.0"));
	 jsonObject2.Add(new JProperty("method", "确认已接收记录"));
	 jsonObject2.Add(new JProperty("params",
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode),
	 new JProperty("最后记录索引", 0)
	 ))));
	 jsonObject2.Add(new JProperty("id", 3002));
	 string RetJson2 = PushToWebWithjson(jsonObject2.ToString(), 3000);
	 if (RetJson2.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 return;
	 }
	 showResult(RetJson2);
	 logInfo(string.Format("{0} {1}  {2} {3}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, method_name, successIsTrue(RetJson2) ? "成功." : "失败..."));
	 }
	 private void btn采用外网测试服务器_Click(object sender, System.EventArgs e)
	 {
	 // Fills the host, port and serial boxes with fixed values; no request is sent.
	 txtHostIP.Text = "webapi.testserver.example";
	 txtPortWeb.Text = "61080";
	 txtControllerSN.Text = "253118302";
	 }
	 private void btn设置日期时间_Click(object sender, System.EventArgs e)
	 {
	 if (string.IsNullOrEmpty(txtControllerSN.Text))
	 {
	 System.Windows.Forms.MessageBox.Show("请先输入9位数的设备序列号..");
	 return;
	 }
	 string method_name = "设置日期时间(与电脑时间同步)";
	 txtReply.Text = "";
	 int snCode = int.Parse(txtControllerSN.Text);
	 int DoorNO = int.Parse(txtDoorNO.Text);
	 // The request carries only the serial number and no time value; DoorNO is parsed, so an
	 // invalid door number still throws here.
	 JObject jsonObject1 = new JObject();
	 jsonObject1.Add(new JProperty("jsonrpc", "2.0"));
	 jsonObject1.Add(new JProperty("method", "设置日期时间"));
	 jsonObject1.Add(new JProperty("params",
	 new JArray(
	 new JObject(
	 new JProperty("设备序列号", snCode)
	 ))));
	 jsonObject1.Add(new JProperty("id", 1003));
	 string RetJson = PushToWebWithjson(jsonObject1.ToString(), 3000);
	 if (RetJson.Length == 0)
	 {
	 System.Windows.Forms.MessageBox.Show("通信失败!");
	 return;
	 }
	 showResult(RetJson);
	 logInfo(string.Format("{0} {1}  {2} {3}", System.DateTime.Now.ToString("HH:mm:ss"), snCode, method_name, successIsTrue(RetJson) ? "成功." : "失败..."));
	 }
	}

}
