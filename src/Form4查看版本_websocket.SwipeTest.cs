/*
 * Runs controller diagnostics from the grid's selected rows. A one-off action queries each
 * controller twice over UDP and logs its network counters. The start action splits the selected
 * serials into batches and gives each batch its own background thread, which polls its controllers
 * about every 5 seconds until bWatching5sec is cleared. Those threads share gSelectconFailed,
 * locking on its SyncRoot, and reach the form only through Invoke, mostly via
 * logInfo2025ByDelegate. A separate action pages access records for a date and time window through
 * JSON-RPC requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WGController32_CSharp;


namespace WindowsFormsApp1webapi
{
	public partial class Form4查看版本_websocket : Form
	{
		/// <summary>
		/// Sends two functionID 50 queries to each distinct selected controller and logs the
		/// counters parsed from the replies. The first query puts 169 in data[0] and the second
		/// puts 170.
		/// </summary>
		private void 网络信息ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			stopWatching5sec();
			if (!checkActiveExtern()) return;
			// arrInt records the serials already handled, so several selected rows that share a
			// serial produce a single query.
			ArrayList arrInt = new ArrayList();
			if (dgvControllers.SelectedRows.Count > 0)
			{
				string ip = txtHostIP.Text.Trim();
				int udpPort = 61005;
				// TryParse sets udpPort to 0 when it fails, so the fallback to 61005 has to be
				// assigned again.
				if (!int.TryParse(txtHostUDPPort.Text, out udpPort)) udpPort = 61005;
				if(ip.ToLower()== "localhost")
				{
					ip = "127.0.0.1";
				}

				foreach (DataGridViewRow row in dgvControllers.SelectedRows)
				{
					Int32 SN = (Int32)row.Cells[1].Value;
					Int32 doorNo = (Int32)row.Cells[2].Value;
					if (arrInt.IndexOf(SN)<0)
					{
						arrInt.Add(SN);

						// A row whose status cell holds this exact text is logged as disconnected
						// and is not queried.
						if((string)row.Cells[3].Value == "???    断开")
						{
							logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", SN));
						}
                        else
						{
                            int iret = 1;
							string  info = "";
							WGController32_CSharp.WGPacketShort wkt = new WGController32_CSharp.WGPacketShort();
							wkt.iDevSn = SN;
							wkt.Reset();
							wkt.functionID = 50;
							wkt.data[0] = 169;
							iret = wkt.runCloud(ip, udpPort);
							// A reply is accepted only when byte 16 echoes the sub-code that was
							// sent. The counters are then read with byteToLong as 4-byte fields
							// starting at offset 20.
							if (iret == 1 && wkt.recv[16] == 169)
							{
								info += "\r\nT(秒): " + byteToLong(wkt.recv, 20, 4).ToString();
								info += "\r\nLastRx最后接收: " + byteToLong(wkt.recv, 24, 4).ToString();
								info += "\r\nrxInts接收中断: " + byteToLong(wkt.recv, 28, 4).ToString();
								info += "\r\nfilterCnt 过滤了: " + byteToLong(wkt.recv, 32, 4).ToString();
								info += "\r\nFiltUdp  过滤UDP: " + byteToLong(wkt.recv, 36, 4).ToString();
								info += "\r\ndropPackets  丢包: " + byteToLong(wkt.recv, 44, 4).ToString();
								info += "\r\ntotal_ints 总中断: " + byteToLong(wkt.recv, 48, 4).ToString();
								info += "\r\nDelayUDP: " + byteToLong(wkt.recv, 52, 4).ToString();
								info += "\r\nrecIndex 记录索引: " + byteToLong(wkt.recv, 56, 4).ToString();
							}
							// This depends only on the first runCloud result. If it returned 1 but
							// byte 16 did not match, no counters are added, but the second query
							// still runs.
							if(iret == 1)
                            {
								wkt.Reset();
								wkt.functionID = 50;
								wkt.data[0] = 170;
								iret = wkt.runCloud(ip, udpPort);
								if (iret == 1 && wkt.recv[16] == 170)
								{
									info += "\r\ntxInts: " + byteToLong(wkt.recv, 20, 4).ToString();
									// The same value is also shown divided by 50. For example,
									// 1500 is shown as (30秒).
									info += "\r\ncommTimeLast最近一次通信时间点: " + byteToLong(wkt.recv, 24, 4).ToString() + string.Format("({0}秒)", (byteToLong(wkt.recv, 24, 4)/50).ToString());
									info += "\r\narpInvalidCntTotal: " + byteToLong(wkt.recv, 28, 4).ToString();
									info += "\r\nerrudp_alloc内存分配: " + byteToLong(wkt.recv, 32, 4).ToString();
									info += "\r\ngateayArpReplyCticks 网关(秒): " + byteToLong(wkt.recv, 36, 4).ToString();
									// Bytes 44 to 47 are formatted as a dotted four-part address.
									string ipAddr = string.Format("{0}.{1}.{2}.{3}", wkt.recv[44], wkt.recv[45], wkt.recv[46], wkt.recv[47]);
									info += "\r\nip: " + ipAddr;
									info += "\r\ncntTcpClientReceive tcpcli接收到: " + byteToLong(wkt.recv, 48, 4).ToString();

								}
								// Success is decided by the second exchange alone. If it returned
								// 1, any counters collected from the first reply are logged
								// together with its own.
								if (iret == 1)
								{
									logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + string.Format("--SN={0}", SN) + info + "\r\n");
								}
								else
								{
									logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", SN, doorNo));
								}
							}
							else
							{
								logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败\r\n", SN, doorNo));
							}
							// One packet object serves both queries for this controller and is
							// closed before moving to the next serial.
							wkt.close();
						}
					}

				}
			}
		}
		private void 开始实时监控5秒周期ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Does nothing while a watch is already running, so clicking again does not start
			// duplicate threads.
			if(!bWatching5sec)
			{
				// gSelectcon is rebuilt from the current selection and holds no duplicate serials.
				gSelectcon.Clear();
				tabPage2.Select();
				this.tabControl1.SelectedTab = this.tabPage2;
				foreach (DataGridViewRow row in dgvControllers.SelectedRows)
				{
					Int32 SN = (Int32)row.Cells[1].Value;
					Int32 doorNo = (Int32)row.Cells[2].Value;
					if (gSelectcon.IndexOf(SN) < 0)
					{
						gSelectcon.Add(SN);
					}

				}
				// The address and port are copied into fields so the worker threads never read the
				// text boxes.
				gcloudip = txtHostIP.Text.Trim();
				if (!int.TryParse(txtHostUDPPort.Text, out gcloudport)) gcloudport = 61005;

				// The flag must be set before any thread starts, because each thread checks it
				// once on entry and exits at once if it is false.
				bWatching5sec = true;
				logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("开始实时监控5秒周期 测试 总控制器= {0} \r\n", gSelectcon.Count));
				gSelectconOK = new ArrayList();
				gSelectconFailed = new ArrayList();
				ArrayList arrsnthread = new ArrayList();
				// This is integer division, and a thread count of 0 would throw. Example: 95
				// serials and 4 threads give 23, so four threads get 23 serials each and a fifth
				// thread gets the remaining 3. With 30 serials and 8 threads the threshold becomes
				// 10, so there are three batches and no leftover.
				int snCntPerThread = gSelectcon.Count / (int)threadnumericUpDown1.Value;

				foreach (int snVal in gSelectcon)
				{
					arrsnthread.Add(snVal);
					// A batch is handed to its thread once it reaches the larger of 10 and
					// snCntPerThread.
					if(arrsnthread.Count>=10 && arrsnthread.Count >= snCntPerThread)
                    {
						System.Threading.Thread thread3 = new Thread(new ParameterizedThreadStart(watch5secThreadWithArrSN));
						thread3.Start(arrsnthread);
						arrsnthread = new ArrayList();
					}
                }

				// Any partial batch left after the loop gets its own thread.
				if(arrsnthread.Count>0)
                {
					System.Threading.Thread thread3 = new Thread(new ParameterizedThreadStart(watch5secThreadWithArrSN));
					thread3.Start(arrsnthread);
				}

			}
		}
		/// <summary>
		/// Each pass polls the whole batch. The thread then sleeps for the rest of a 5-second
		/// window measured from the start of the pass. An exception is logged through wglog and
		/// does not end the loop.
		/// </summary>
		private void watch5secThreadWithArrSN(Object arr)
		{
			ArrayList arrsn = (ArrayList)arr;
			DateTime dt;
			if (bWatching5sec)
			{
				do
				{
					dt = DateTime.Now.AddSeconds(5);
					try
					{
						getRuninfoWithArrSN(arrsn);
					}
					catch(Exception ex)
					{
						wglog(ex.ToString());
					}
					if (DateTime.Now < dt)
					{
						// The remaining time is truncated to whole seconds, so 3.7 s left means a
						// 3000 ms sleep. If a pass takes more than 5 s, the next pass starts at
						// once.
						Thread.Sleep((int)((dt - DateTime.Now).TotalSeconds) * 1000);
					}
				}
				while (bWatching5sec);

			}
		}
		/// <summary>
		/// Polls each serial with functionID 32 and reuses one packet object for the whole batch.
		/// The success and failure counts are tallied locally.
		/// </summary>
		private void getRuninfoWithArrSN(ArrayList arrsn)
		{
			int iret = 1;
			int cntok = 0;
			int cntBad = 0;
			WGController32_CSharp.WGPacketShort wkt = new WGController32_CSharp.WGPacketShort();
			for (int i = 0; i < arrsn.Count; i++)
			{
				if (!bWatching5sec) break;
				int controllerSN = (int)arrsn[i];

				wkt.iDevSn = controllerSN;
				wkt.Reset();
				wkt.functionID = 32;
				iret = wkt.runCloud(gcloudip, gcloudport);
				// Only a negative result is retried, once, after 300 ms. A result of 0 or any
				// other value other than 1 counts as a failure straight away.
				if (iret < 0)
				{
					this.Invoke(new EventHandler(delegate
					{
								//处理跨线程访问的代码
								logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败1次 重试读取--{1}\r\n", controllerSN, gSelectconFailed.Count));
					}));
					Thread.Sleep(300);
					iret = wkt.runCloud(gcloudip, gcloudport);
				}
				if (iret == 1)
				{
					cntok += 1;

					this.Invoke(new EventHandler(delegate
					{
						// Every batch thread writes this label, so it shows whichever controller
						// answered most recently across all threads.
						lblDealt.Text = (controllerSN).ToString();
					}));

					// The lock is needed because all batch threads share gSelectconFailed. A
					// message is logged only when a controller moves between failed and answering,
					// so repeated failures are not logged again on every pass.
					lock (gSelectconFailed.SyncRoot)
					{
						if (gSelectconFailed.IndexOf(controllerSN) >= 0)
						{
							gSelectconFailed.Remove(controllerSN);
							logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 恢复通信了\r\n", controllerSN));
						}
					}


				}
				else
				{
					cntBad += 1;
					lock (gSelectconFailed.SyncRoot)
					{
						if (gSelectconFailed.IndexOf(controllerSN) < 0)
						{
							gSelectconFailed.Add(controllerSN);
							logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败--{1}\r\n", controllerSN, gSelectconFailed.Count));
						}
					}
				}
			}
			wkt.close();
		}

		/// <summary>
		/// A single-thread version of the watch. It resets the OK and failed lists and then polls
		/// the whole of gSelectcon on each 5-second pass.
		/// </summary>
		private void watch5secThread()
		{
			DateTime dt;
            if (bWatching5sec)
            {
				logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("开始实时监控5秒周期 测试 总控制器= {0} \r\n", gSelectcon.Count));
				gSelectconOK = new ArrayList();
				gSelectconFailed = new ArrayList();
				do
                {
					dt = DateTime.Now.AddSeconds(5);
					try
					{
						getRuninfo();
					}
					catch (Exception ex)
					{
						wglog(ex.ToString());
					}

					if (DateTime.Now < dt)
					{
						Thread.Sleep((int)((dt - DateTime.Now).TotalSeconds) * 1000);
					}
				}
				while (bWatching5sec);

			}
		}
		/// <summary>
		/// Must run on the UI thread. Each entry gets a sequence number padded to three digits, so
		/// 7 becomes "007) ". The entry is also written out through wglogWrite.
		/// </summary>
		private void logInfo2025(string info)
		{
			seqid2025++;
			txtDebugInfo.AppendText(string.Format("{0:D3}",seqid2025)+") ");
			txtDebugInfo.AppendText(info);
			// Once the text exceeds 2,000,000 characters, the first 1,999,000 are dropped, leaving
			// only the most recent tail.
			if (txtDebugInfo.Text.Length > 2000000)
			{
				txtDebugInfo.AppendText("信息过量了...");
				txtDebugInfo.Text = txtDebugInfo.Text.Substring(1999000);
			}
			wglogWrite(seqid2025.ToString() +") "+ info);
		}
		/// <summary>
		/// Invoke blocks the calling worker until the UI thread has appended the text, so log order
		/// matches call order within a thread.
		/// </summary>
		public void logInfo2025ByDelegate(string info)
		{
			this.Invoke(new EventHandler(delegate
			{
				//处理跨线程访问的代码
			logInfo2025(info);
			}));
		}

		/// <summary>
		/// Same as getRuninfoWithArrSN but over all of gSelectcon with no retry. The label shows
		/// the running success count instead of a serial.
		/// </summary>
		private void getRuninfo( )
		{
			int iret=1;
			int cntok = 0;
			int cntBad = 0;
			WGController32_CSharp.WGPacketShort wkt = new WGController32_CSharp.WGPacketShort();
			for (int i = 0; i < gSelectcon.Count; i++)
			{
				if (!bWatching5sec) break;
				int controllerSN = (int)gSelectcon[i];

				wkt.iDevSn = controllerSN;
				wkt.Reset();
				wkt.functionID = 32;
				iret = wkt.runCloud(gcloudip, gcloudport);
				if(iret == 1)
				{
					cntok += 1;
					
					this.Invoke(new EventHandler(delegate
					{
						//处理跨线程访问的代码
						lblDealt.Text = (cntok).ToString();
					}));

					lock (gSelectconFailed.SyncRoot)
					{
						if (gSelectconFailed.IndexOf(controllerSN) >= 0)
						{
							gSelectconFailed.Remove(controllerSN);
							logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 恢复通信了\r\n", controllerSN));
						}
					}
				
				
				}
				else
				{
					cntBad += 1;
					lock (gSelectconFailed.SyncRoot)
					{
						if (gSelectconFailed.IndexOf(controllerSN) < 0)
						{
							gSelectconFailed.Add(controllerSN);
							logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0}-- 通信失败--{1}\r\n", controllerSN, gSelectconFailed.Count));
						}
					}
				}
			}
			wkt.close();
		}

		private void 暂停实时监控5秒周期ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (bWatching5sec)
			{
				stopWatching5sec();
				logInfo2025ByDelegate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("暂停实时监控5秒周期, 连接失败的控制器= {0} \r\n", gSelectconFailed.Count));
				// Clearing the flag stops each polling loop between controllers, or after its
				// current sleep.
				bWatching5sec = false;
			}
		}

		/// <summary>
		/// Appends the failed list to the debug text box, one serial per line after a count header.
		/// </summary>
		private void button查看通信不上的_Click(object sender, EventArgs e)
		{
			string info = string.Format("通信不上的控制器数量={0}\r\n", gSelectconFailed.Count);
			if(gSelectconFailed.Count >0) {
				for (int i = 0; i < gSelectconFailed.Count; i++)
				{
					info += gSelectconFailed[i].ToString() + ", \r\n";
				}
			}
			txtDebugInfo.Text = txtDebugInfo.Text + info;
		}

		/// <summary>
		/// Takes each distinct selected controller that is not shown as disconnected and pages its
		/// records in the chosen window, 1000 per request. Paging for that controller stops on a
		/// short page, an empty reply, or a failed reply.
		/// </summary>
		private void 提取问题时间段的门禁记录001ToolStripMenuItem_ClickReal()
		{

			stopWatching5sec();
			if (!checkActiveExtern()) return;
			bStop = false;
			ArrayList arrInt = new ArrayList();
			if (dgvControllers.SelectedRows.Count > 0)
			{
				string ip = txtHostIP.Text.Trim();
				int udpPort = 61005;
				if (!int.TryParse(txtHostUDPPort.Text, out udpPort)) udpPort = 61005;

				ArrayList arrGoodVal = new ArrayList();
				// Walks every row in grid order and skips the unselected ones, so controllers are
				// processed in display order rather than selection order. bStop is only checked
				// between rows.
				foreach (DataGridViewRow row in dgvControllers.Rows)
				{
					if (dgvControllers.SelectedRows.Contains(row) == false) continue;//只有被选中的行才执行.主要用于屏蔽列头
					if (bStop) break;//用户要求停止
					Int32 SN = (Int32)row.Cells[1].Value;
					Int32 doorNo = (Int32)row.Cells[2].Value;
					if (arrInt.IndexOf(SN) < 0)
					{
						arrInt.Add(SN);

						if ((string)row.Cells[3].Value == "???    断开")
						{
							logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 断开\r\n", SN));
						}
						else
						{
							// Each bound joins the date from one picker with the time from a
							// second picker.
							string dtStart = dtpQueryRecordStartDate.Value.ToString("yyyy-MM-dd ") + dtpQueryRecordStartTime.Value.ToString("HH:mm:ss");
							string dtEnd = dtpQueryRecordEndDate.Value.ToString("yyyy-MM-dd ") + dtpQueryRecordEndTime.Value.ToString("HH:mm:ss");
							// Only when both bounds fall on the same date are the returned records
							// also collected into arrSpecialData for the summary log.
							bool dayIsSame = dtpQueryRecordStartDate.Value.ToString("yyyy-MM-dd ") == dtpQueryRecordEndDate.Value.ToString("yyyy-MM-dd ");


							ArrayList arrSpecialData = new ArrayList();
							int getCount = 300;//最多提取的次数
							int count = 1;
							JObject jsonData = new JObject();
							jsonData.Add(new JProperty("jsonrpc", "2.0"));
							jsonData.Add(new JProperty("method", "提取记录"));
							jsonData.Add(new JProperty("params", new JArray(
								new JObject(
									new JProperty("设备序列号", SN),
									new JProperty("每次提取记录数量", 1000),
									new JProperty("已取记录的最后记录索引", -1),
									new JProperty("起始日期时间", dtStart),
									new JProperty("截止日期时间", dtEnd)
								))
							));

							jsonData.Add(new JProperty("id", 3001));
							int cntValid = 0;
							int cntLastIdx = 0;
							int recordResetCnt = 0;
							// count starts at 1 and is incremented after the comparison, so at
							// most 299 requests are made per controller.
							while (count++ < getCount)
							{
								string _RecvJson = PushToWebWithjson(jsonData.ToString(), 6000);
								if (_RecvJson.Length == 0)
								{
									logInfo(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Format("--SN={0} -- 通信失败\r\n", SN));
									break;
								}
								if (successIsTrue(_RecvJson))
								{
									JObject jsonObject = JObject.Parse(_RecvJson);
									int records = (int)jsonObject["result"]["提取记录数"];
									if (records > 0)
									{
										cntLastIdx = (int)jsonObject["result"]["最后记录索引"];
										cntValid += records;
										JArray records2 = (JArray)(jsonObject["result"]["记录信息"]);
										for (int i2 = 0; i2 < records2.Count; i2++)
										{
											JObject item = (JObject)records2[i2];
											object[] pl = { (int)item["索引位"], (long)item["卡号"], (string)item["时间"], (int)item["门号"], (string)item["进出"], (string)item["有效"], (string)item["描述"] };
											wglogSwipe(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") +SN.ToString()+" "+ item.ToString().Replace("\r\n", "").Replace(",  ",", ").Replace("  ", ""));

											if(dayIsSame) arrSpecialData.Add(SN.ToString() + " " + item.ToString().Replace("\r\n", "").Replace(",  ", ", ").Replace("  ", ""));
											// A card number of 0 marks the record for
											// recordResetCnt.
											if ((long)item["卡号"] == 0) recordResetCnt++;// 无卡/密码
										}
									}
									if (records < 1000)
									{
										logInfo(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}...{5}\r\n", DateTime.Now.ToString("HH:mm:ss"), SN, "", cntValid, cntLastIdx, recordResetCnt > 0 ? string.Format("--复位记录数={0}", recordResetCnt) : ""));
										// Only controllers with at least one such record are added
										// to arrGoodVal, and only they have their same-day records
										// copied to the second log.
										if (recordResetCnt > 0)
										{
											arrGoodVal.Add(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}...{5}\r\n", DateTime.Now.ToString("HH:mm:ss"), SN, "", cntValid, cntLastIdx, recordResetCnt > 0 ? string.Format("--复位记录数={0}", recordResetCnt) : ""));
											logInfo2025ByDelegate(string.Format("{0} {1}  {2} 记录数= {3}, 最后记录索引 = {4}...{5}\r\n", DateTime.Now.ToString("HH:mm:ss"), SN, "", cntValid, cntLastIdx, recordResetCnt > 0 ? string.Format("--复位记录数={0}", recordResetCnt) : ""));
											//指定日期
											foreach (object obj in arrSpecialData)
											{
												logInfo2025ByDelegate(obj.ToString()+"\r\n");
											}
											logInfo2025ByDelegate("\r\n");
											break;
										}
										break;
									}
									// The next request asks for records after the last index
									// returned. The first request sends -1.
									jsonData["params"][0]["已取记录的最后记录索引"] = cntLastIdx;
									// DoEvents keeps the form responsive during this long
									// synchronous loop.
									System.Windows.Forms.Application.DoEvents();
								}
								else
								{
									logInfo(string.Format("{0} {1}  {2}", DateTime.Now.ToString("HH:mm:ss"), SN, "提取记录 失败...\r\n"));
									break;
								}
							}
						}
					}
				}

				// The count is arrInt.Count, which covers every distinct selected controller,
				// including those skipped as disconnected.
				logInfo(string.Format("{0} {1} 数量={2}\r\n", DateTime.Now.ToString("HH:mm:ss"), "提取记录 完成...", arrInt.Count));
				foreach (object obj in arrGoodVal)
                {
					logInfo(obj.ToString());
				}
				logInfo("\r\n");
			}

		}
		private void 提取问题时间段的门禁记录001ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Passes the confirmation prompt and the worker method to callFunc.
			callFunc("确定要 提取记录?", 提取问题时间段的门禁记录001ToolStripMenuItem_ClickReal);
		}
		private delegate void dlgtdisplayNewestLog(string strResult);
	}
}
