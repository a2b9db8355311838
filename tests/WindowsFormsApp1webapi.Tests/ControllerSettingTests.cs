/*
 * Drives the monitor's controller-setting menu commands for rows selected in its grid, answering
 * their confirmation boxes through the shared App fixture. Each test checks the result in two
 * ways: text the command writes to the log box, and the controller's network block read back
 * directly with a WGPacketShort request. Because every test in the "app" collection shares one
 * running program, the constructor resets state first: it waits for the grid to fill, points host
 * IP and port at the server the packets go to, and clears the log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WGController32_CSharp;
using Xunit;

namespace WindowsFormsApp1webapi.Tests
{
    /// <summary>The monitor's controller-setting commands, over UDP through the stand-in.</summary>
    [Collection("app")]
    public class ControllerSettingTests
    {
        private readonly App app;
        private readonly Form monitor;

        public ControllerSettingTests(App app)
        {
            this.app = app;
            monitor = app.Monitor;
            // The grid fills only after the monitor has loaded the controller list, so selecting
            // rows before that would select nothing.
            App.WaitFor(() => app.UI(() => app.Control<DataGridView>(monitor, "dgvControllers").Rows.Count) > 0);
            app.Set(monitor, "txtHostIP", "127.0.0.2");
            app.Set(monitor, "txtHostUDPPort", "61005");
            app.Click(monitor, "btnClear");
        }

        private string Log => app.Text(monitor, "txtlogInfo");

        private void Select(params int[] sns)
        {
            app.UI(() =>
            {
                DataGridView grid = app.Control<DataGridView>(monitor, "dgvControllers");
                grid.ClearSelection();
                // Column 1 holds the serial as an int; ClearSelection runs first so rows selected
                // by an earlier test do not remain selected.
                foreach (DataGridViewRow row in grid.Rows) row.Selected = sns.Contains((int)row.Cells[1].Value);
            });
        }

        private System.Collections.Generic.List<string> Menu(string item, params string[] answers)
        {
            // Menu items are looked up by the name convention "<text>ToolStripMenuItem".
            return app.Click(monitor, item + "ToolStripMenuItem", answers);
        }

        private void WaitLog(params string[] parts)
        {
            // Waits up to 15 seconds until every part appears in the log at once.
            App.WaitFor(() => parts.All(p => Log.Contains(p)), 15000);
        }

        /// <summary>The controller's network block, read as the program reads it.</summary>
        private static byte[] Network(int sn)
        {
            WGPacketShort packet = new WGPacketShort();
            packet.iDevSn = sn;
            packet.functionID = 0x92;
            // runCloud must return 1; any other value fails the test before the reply is read.
            Assert.Equal(1, packet.runCloud("127.0.0.2", 61005));
            packet.close();
            // Skips the 8 header bytes of the reply and keeps the next 56.
            return packet.recv.Skip(8).Take(56).ToArray();
        }

        private static string Ip(byte[] block, int at)
        {
            return string.Join(".", block.Skip(at).Take(4)) + ":" + (block[at + 4] + (block[at + 5] << 8));
        }

        [Fact]
        public void SwitchingBetweenUdpAndTcpRewritesTheServersOfEachSelectedController()
        {
            int a = App.First + 21, b = App.First + 22;
            Select(a, b);
            Menu("从UDP切换为TCP当前服务器", "Yes", "Yes");
            WaitLog("控制器" + a + " UDP切换为TCP连接成功.", "控制器" + b + " UDP切换为TCP连接成功.");
            // After the switch slot 0 reads empty and the host sits in the slot at offset 16.
            Assert.Equal("0.0.0.0:0 127.0.0.2:61005", Ip(Network(a), 0) + " " + Ip(Network(a), 16));
            // Running the switch again leaves the controller unchanged and logs that TCP is
            // already configured.
            Menu("从UDP切换为TCP当前服务器", "Yes", "Yes");
            WaitLog("控制器" + b + " TCP连接 已配置;TCP: 127.0.0.2:61005");
            Menu("从TCP切换为UDP当前服务器", "Yes", "Yes");
            WaitLog("控制器" + a + " TCP切换为UDP连接成功.", "控制器" + b + " TCP切换为UDP连接成功.");
            Assert.Equal("127.0.0.2:61005 0.0.0.0:0", Ip(Network(b), 0) + " " + Ip(Network(b), 16));
        }

        [Fact]
        public void SecondServerIsAskedForThenWrittenIntoTheEmptySlot()
        {
            int a = App.First + 23, b = App.First + 24;
            // The invalid address is typed into the input dialog, then the rejection box is closed
            // with the default "OK", so two texts come back.
            Assert.Equal(new[] { "请输入第二个服务器IP", "请输入有效的IP" }, Menu("修改第二个服务器的IP", "999.1.1.1"));
            Menu("修改第二个服务器的IP", "127.0.0.9");
            // label11 shows the second server once a valid address is accepted.
            Assert.Equal("第二个服务器IP: 127.0.0.9", app.Text(monitor, "label11"));
            Select(a, b);
            Menu("配置第二个服务器", "Yes", "Yes");
            WaitLog("控制器" + a + " 双服务器设置成功.", "控制器" + b + " 双服务器设置成功.");
            Assert.Equal("127.0.0.2:61005 127.0.0.9:61005", Ip(Network(a), 0) + " " + Ip(Network(a), 16));
            Menu("配置第二个服务器", "Yes", "Yes");
            // A controller that already has two servers is reported rather than rewritten.
            WaitLog("--SN=" + b + " -- 已配置了两个服务器");
        }

        [Fact]
        public void DualServersArePlacedUdpFirstOrTcpFirst()
        {
            int a = App.First + 25, b = App.First + 26;
            Menu("修改第二个服务器的IP", "127.0.0.8");
            Select(a, b);
            Menu("配置双服务器1为UDP2为TCP", "Yes", "Yes");
            WaitLog("控制器" + a + " 双服务器(1为UDP, 2为TCP) 设置成功.", "控制器" + b + " 双服务器(1为UDP, 2为TCP) 设置成功.");
            Assert.Equal("127.0.0.2:61005 127.0.0.8:61005", Ip(Network(a), 0) + " " + Ip(Network(a), 16));
            Menu("配置双服务器1为TCP2为UDP", "Yes", "Yes");
            WaitLog("控制器" + a + " 双服务器(1为TCP, 2为UDP) 设置成功.", "控制器" + b + " 双服务器(1为TCP, 2为UDP) 设置成功.");
            // The TCP-first order swaps the two slots relative to the UDP-first order.
            Assert.Equal("127.0.0.8:61005 127.0.0.2:61005", Ip(Network(b), 0) + " " + Ip(Network(b), 16));
        }

        [Fact]
        public void DualUdpServersAreSetOnceAndThenReportedAsConfigured()
        {
            int a = App.First + 27, b = App.First + 28;
            Menu("设置第二个服务器为公司测试8");
            Assert.Equal("第二个服务器IP: 203.0.113.87", app.Text(monitor, "label11"));
            Select(a, b);
            Menu("双UDP服务器设置", "Yes", "Yes");
            WaitLog("控制器" + a + " 双UDP服务器设置成功.", "控制器" + b + " 双UDP服务器设置成功.");
            Menu("双UDP服务器设置", "Yes", "Yes");
            WaitLog("控制器" + b + " 双UDP连接 已配置; UDP: 127.0.0.2:61005; UDP2: 203.0.113.87:61005");
            // After the dual-UDP command the slot at offset 16 still reads empty.
            Assert.Equal("127.0.0.2:61005 0.0.0.0:0", Ip(Network(a), 0) + " " + Ip(Network(a), 16));
        }

        [Fact]
        public void SettingCommandsRefuseTheLoopbackHost()
        {
            Select(App.First + 21);
            app.Set(monitor, "txtHostIP", "localhost");
            // Only the rejection box appears, so the command stops before any confirmation or
            // packet.
            Assert.Equal(new[] { "输入有效的服务器IP (不能是localhost)" }, Menu("从UDP切换为TCP当前服务器"));
            app.Set(monitor, "txtHostIP", "127.0.0.1");
            Assert.Equal(new[] { "输入有效的服务器IP (不能是127.0.0.1)" }, Menu("从TCP切换为UDP当前服务器"));
        }

        [Fact]
        public void HeartbeatIntervalIsChangedOnEachSelectedController()
        {
            int a = App.First + 20, b = App.First + 29;
            Select(a, b);
            app.UI(() => { app.Control<ToolStripComboBox>(monitor, "定时发送间隔toolStripComboBox1").Text = "10"; });
            // Two Yes answers are queued; the returned list must contain the confirmation text
            // with the chosen interval.
            Assert.Contains("确定要 定时发送间隔改为 10 秒?", Menu("修改定时发送间隔", "Yes", "Yes"));
            Assert.Contains("控制器" + a + " 定时发送间隔改为 10 秒", Log);
            // Byte 6 of each selected controller's block must read 10.
            Assert.Equal(new byte[] { 10, 10 }, new[] { Network(a)[6], Network(b)[6] });
        }

        [Fact]
        public void SettingsCommandsAreOffUntilConfirmedAndTheConfigurationShowsWhatTheySet()
        {
            int a = App.FourDoors, b = App.First + 29;
            // Clearing bActiveExtern makes the next setting command first ask to enable the
            // setting commands; answering No ends it after that single box.
            app.UI(() => monitor.GetType().GetField("bActiveExtern", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(monitor, false));
            Select(a, b);
            Assert.Equal(new[] { "确定要启用 控制器设置命令?" }, Menu("上传192字节", "No"));
            // Changes door 2 of the four-door controller directly so the configuration query must
            // show a value the program itself did not set.
            App.Rpc("设置门控制参数", new JObject(new JProperty("设备序列号", a), new JProperty("门号", 2), new JProperty("控制方式", "常开"), new JProperty("开门延时(秒)", 9)));
            Menu("上传192字节", "Yes", "Yes");
            Menu("启用门磁报警记录", "Yes");
            Menu("启用通信异常重启5分钟", "Yes");
            WaitLog("--SN=" + a + "启用-设置上传192字节成功!!!", "--SN=" + b + "启用-记录门磁按钮报警事件成功!!!", "控制器" + b + " 通信异常重启保护打开成功.");
            Menu("查看门磁记录配置");
            // The expected line ends with CRLF, so a longer line for the same controller would not
            // match.
            WaitLog("--SN=" + a + " 1号门-在线(3秒) 2号门-常开(9秒) 3号门-在线(3秒) 4号门-在线(3秒) 上传192字节(0x26)  已启用记录门磁事件 重启心跳5分钟\r\n");
            Menu("停用门磁报警记录", "Yes");
            WaitLog("--SN=" + b + "停用-记录门磁按钮报警事件成功!!!");
            // Clearing the log keeps the earlier configuration line from satisfying the next wait.
            app.Click(monitor, "btnClear");
            Menu("查看门磁记录配置");
            // The two-door controller no longer lists door-alarm recording after it is disabled.
            WaitLog("--SN=" + b + " 1号门-在线(3秒) 2号门-在线(3秒) 上传192字节(0x26)  重启心跳5分钟\r\n");
        }

        [Fact]
        public void RepeatedConfigurationQueriesScrollTheLogAndTheWindowsKeepAnswering()
        {
            Select(App.First + 18, App.First + 19);
            for (int i = 1; i <= 15; i++)
            {
                Menu("查看门磁记录配置");
                // Each query adds one "---SN=" line per selected controller, so after round i
                // there must be 2*i; waiting each round keeps queries from overlapping.
                App.WaitFor(() => System.Text.RegularExpressions.Regex.Matches(Log, "---SN=").Count == 2 * i, 15000);
            }
            // Mono's scroll bar of the log box: appending from a worker thread froze once it moved
            FieldInfo vscroll = typeof(TextBoxBase).GetField("vscroll", BindingFlags.NonPublic | BindingFlags.Instance);
            // Reads the private vscroll field of TextBoxBase and requires a value above 0.
            Assert.True(app.UI(() => ((ScrollBar)vscroll.GetValue(app.Control<TextBox>(monitor, "txtlogInfo"))).Value) > 0, "the log box has not scrolled");
        }

        [Fact]
        public void NetworkInformationShowsTheCountersAndSkipsADisconnectedController()
        {
            int a = App.First + 20;
            Select(a, App.Offline);
            Menu("网络信息", "Yes");
            // The offline controller is reported and skipped while the online one prints its
            // counters.
            WaitLog("--SN=" + App.Offline + " -- 断开", "--SN=" + a + "\r\nT(秒): ", "\r\nip: 127.0.1.21\r\n");
            // The receive-interrupt counter must start with a non-zero digit.
            Assert.Matches("rxInts接收中断: [1-9]", Log);
        }

        [Fact]
        public void FiveSecondWatchListsTheControllersThatDoNotAnswer()
        {
            Select(App.First + 20, App.First + 28, App.Offline);
            Func<string> debug = () => app.Text(monitor, "txtDebugInfo");
            try
            {
                // The finally block pauses the watch even when an assertion fails, so the periodic
                // polling does not run on into other tests.
                Menu("开始实时监控5秒周期");
                App.WaitFor(() => debug().Contains("--SN=" + App.Offline + "-- 通信失败--1"), 15000);
                // Three controllers are selected, so the total reported is 3.
                Assert.Contains("开始实时监控5秒周期 测试 总控制器= 3", debug());
                app.UI(() => { app.Control<TabControl>(monitor, "tabControl1").SelectedIndex = 0; });
                app.Click(monitor, "button查看通信不上的");
                // Only Offline should be listed as not answering.
                Assert.Contains("通信不上的控制器数量=1\r\n" + App.Offline + ", \r\n", debug());
            }
            finally
            {
                Menu("暂停实时监控5秒周期");
            }
            Assert.Contains("暂停实时监控5秒周期, 连接失败的控制器= 1", debug());
        }

        [Fact]
        public void ProblemPeriodRecordsAreFetchedOverHttpForEachSelectedController()
        {
            int a = App.First + 17, b = App.First + 18;
            // Two remote openings on a and one on b give each controller records to fetch.
            foreach (int sn in new[] { a, a, b }) App.Rpc("远程开门", new JObject(new JProperty("设备序列号", sn), new JProperty("门号", 1)));
            app.UI(() =>
            {
                // The range of one day either side of today covers the records just made.
                app.Control<DateTimePicker>(monitor, "dtpQueryRecordStartDate").Value = DateTime.Today.AddDays(-1);
                app.Control<DateTimePicker>(monitor, "dtpQueryRecordEndDate").Value = DateTime.Today.AddDays(1);
            });
            Select(a, b);
            Menu("提取问题时间段的门禁记录001", "Yes", "Yes");
            WaitLog("提取记录 完成... 数量=2");
            // Fetching from index -1 with a wide date range gives a's total record count, which
            // the log line for a must repeat.
            int count = (int)App.Rpc("提取记录", new JObject(new JProperty("设备序列号", a), new JProperty("已取记录的最后记录索引", -1),
                new JProperty("起始日期时间", "2000-01-01 00:00:00"), new JProperty("截止日期时间", "2099-12-31 23:59:59")))["提取记录数"];
            Assert.Contains(a + "   记录数= " + count + ", 最后记录索引 = ", Log);
            Assert.Contains("--复位记录数=", Log);
        }
    }
}
