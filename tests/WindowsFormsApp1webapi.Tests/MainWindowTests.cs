/*
 * Drives the main window through the shared App fixture. Each test fills boxes with app.Set and
 * presses a button with app.Click. It then reads the window's log box, reply box or grids, and
 * often cross-checks the server directly with App.Rpc. The constructor points every test at
 * localhost port 61080 and door 1. Most tests use a controller serial of their own, an offset from
 * App.First; App.First + 14 is shared by two tests. Log, Reply and Rows read the form again on
 * each use, so a check sees the state left by the last click.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WindowsFormsApp1webapi.Tests
{
    /// <summary>The main window's buttons, each against the stand-in over HTTP.</summary>
    [Collection("app")]
    public class MainWindowTests
    {
        private readonly App app;
        private readonly Form main;

        /// <summary>
        /// xUnit builds a new instance for every test, but the form comes from the fixture and
        /// keeps its values, so these lines reset host, port and both door boxes that earlier tests
        /// may have changed.
        /// </summary>
        public MainWindowTests(App app)
        {
            this.app = app;
            main = app.Main;
            app.Set(main, "txtHostIP", "localhost");
            app.Set(main, "txtPortWeb", "61080");
            app.Set(main, "txtDoorNO", "1");
            app.Set(main, "txtDoorNO2", "1");
        }

        /// <summary>
        /// The serial box picks the controller the next button click talks to.
        /// </summary>
        private void Use(int sn)
        {
            app.Set(main, "txtControllerSN", sn.ToString());
        }

        private string Log => app.Text(main, "txtLogInfo");

        /// <summary>
        /// Parses txtReply on every read, so it throws if the box does not hold JSON at that
        /// moment.
        /// </summary>
        private JObject Reply => JObject.Parse(app.Text(main, "txtReply"));

        /// <summary>
        /// Returns a snapshot of cell values row by row, so r[0] or r[3] below means a grid column
        /// by position.
        /// </summary>
        private object[][] Rows(string grid)
        {
            return app.UI(() => app.Control<DataGridView>(main, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToArray());
        }

        /// <summary>
        /// Queries the server directly, not through the form: up to 1000 records after index -1,
        /// from 2000 to 2099. Tests read the record list, its last index or its record count from
        /// the answer.
        /// </summary>
        private static JObject Records(int sn)
        {
            return App.Rpc("提取记录", new JObject(new JProperty("设备序列号", sn), new JProperty("每次提取记录数量", 1000),
                new JProperty("已取记录的最后记录索引", -1), new JProperty("起始日期时间", "2000-01-01 00:00:00"), new JProperty("截止日期时间", "2099-12-31 23:59:59")));
        }

        [Fact]
        public void RemoteOpenTakesTheMonitorsControllerWhenTheBoxIsEmpty()
        {
            // The main window copies the monitor's serial when its own box is empty, so the test
            // waits until the monitor shows App.First before clearing the box.
            App.WaitFor(() => app.Text(app.Monitor, "txtControllerSN") == App.First.ToString());
            app.Set(main, "txtControllerSN", "");
            app.Click(main, "btnOpenDoor");
            Assert.Equal(App.First.ToString(), app.Text(main, "txtControllerSN"));
            Assert.Contains(App.First + "  远程开门 成功.", Log);
            // The newest record, last in the server's list, must be the remote open.
            Assert.Equal("网络远程开门", (string)Records(App.First)["记录信息"].Last()["描述"]);
        }

        [Fact]
        public void RemoteOpenWithSimulatedCardRecordsCardAndDirection()
        {
            Use(App.First + 1);
            app.Set(main, "txt模拟卡号", "5551");
            app.Set(main, "txt模拟进出", "2");
            app.Click(main, "btn远程开门模拟卡号");
            app.Set(main, "txt模拟卡号", "5552");
            app.Set(main, "txt模拟进出", "1");
            app.Click(main, "btn远程开门模拟卡号");
            app.Set(main, "txt模拟卡号", "3000000001");   // ten digits, above the 32-bit limit
            app.Click(main, "btn远程开门模拟卡号");
            // Reverse, take three, reverse keeps the last three records in click order rather than
            // newest first.
            JToken[] records = Records(App.First + 1)["记录信息"].Reverse().Take(3).Reverse().ToArray();
            // Direction 2 shows as 出门 and 1 as 进门; the third click keeps direction 1 from the
            // second.
            Assert.Equal(new[] { "5551 出门", "5552 进门", "3000000001 进门" }, records.Select(r => r["卡号"] + " " + r["进出"]));
        }

        [Fact]
        public void StatusShowsControllerTimeAndDoorStates()
        {
            Use(App.First + 2);
            // Only door 2 is opened, so the status lists door 1 closed and door 2 open.
            app.Set(main, "txtDoorNO", "2");
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btn查询控制器状态");
            Assert.Equal("关, 开", app.Text(main, "txt门磁状态"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", app.Text(main, "txt控制器时间"));
        }

        [Fact]
        public void ExtractRecordsAcknowledgesSoASecondRunBringsOnlyNewOnes()
        {
            Use(App.First + 3);
            // The first extraction clears whatever this controller already held, so the second one
            // sees just the two remote opens below.
            app.Click(main, "btn提取记录");
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btn提取记录");
            int last = (int)Records(App.First + 3)["最后记录索引"];
            // With the server's last index at, say, 12, the grid must hold indexes 11 and 12 in
            // column 0.
            Assert.Equal(new object[] { last - 1, last }, Rows("dgvSwipe").Select(r => r[0]));
            Assert.Contains("提取记录 确认已接收记录  成功.", Log);
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btn提取记录");
            // Because the second run was acknowledged, the third lists only the one record made
            // since, index last + 1.
            Assert.Equal(new object[] { last + 1 }, Rows("dgvSwipe").Select(r => r[0]));
        }

        [Fact]
        public void RestoringExtractedRecordsBringsThemAllBack()
        {
            Use(App.First + 4);
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btn提取记录");
            app.Click(main, "btn提取记录");
            // The second extraction is empty because the first acknowledged every record.
            Assert.Empty(Rows("dgvSwipe"));
            app.Click(main, "btn恢复已提取记录");
            app.Click(main, "btn提取记录");
            // After restoring, extraction must return as many rows as the server reports records
            // for this controller.
            Assert.Equal((int)Records(App.First + 4)["提取记录数"], Rows("dgvSwipe").Length);
        }

        [Fact]
        public void ExternalTestServerOnlyFillsTheBoxes()
        {
            app.Click(main, "btn采用外网测试服务器");
            // Reads host, port and serial joined as one string, so one check covers all three
            // boxes; the next test's constructor restores host and port.
            Assert.Equal("webapi.testserver.example:61080 253118302",
                app.Text(main, "txtHostIP") + ":" + app.Text(main, "txtPortWeb") + " " + app.Text(main, "txtControllerSN"));
        }

        [Fact]
        public void SetDateTimeSyncsTheControllerClockToTheComputers()
        {
            Use(App.First + 5);
            app.Click(main, "btn查询控制器状态");
            // The controller clock starts more than five minutes behind the computer, so the later
            // match shows the set took effect.
            Assert.True(DateTime.Now - DateTime.Parse(app.Text(main, "txt控制器时间")) > TimeSpan.FromMinutes(5));
            app.Click(main, "btn设置日期时间");
            app.Click(main, "btn查询控制器状态");
            // Duration makes the gap absolute, so the clock may be up to five seconds ahead or
            // behind.
            Assert.True((DateTime.Now - DateTime.Parse(app.Text(main, "txt控制器时间"))).Duration() < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void DoorControlParametersAreSetAndReadBack()
        {
            Use(App.First + 6);
            // Door 2 is the one configured; door 1 keeps its earlier settings.
            app.Set(main, "txtDoorNO2", "2");
            app.UI(() =>
            {
                app.Control<RadioButton>(main, "radioButtonDoorClosed").Checked = true;
                app.Control<NumericUpDown>(main, "numericUpDownDoorDelay").Value = 7;
            });
            app.Click(main, "btn设置门控制参数");
            // The radio is changed after setting, so a read-back that matches the set values came
            // from the controller rather than the form.
            app.UI(() => { app.Control<RadioButton>(main, "radioButtonDoorControlled").Checked = true; });
            app.Click(main, "btn读取门控制参数");
            // One entry per door in door order: door 1 online with delay 3, door 2 normally closed
            // with delay 7.
            Assert.Equal("在线 3, 常闭 7", string.Join(", ", Reply["result"]["门控制参数"].Select(d => d["控制方式"] + " " + d["开门延时(秒)"])));
        }

        [Fact]
        public void AlwaysOpenAlwaysClosedAndBackOnlineAfterConfirming()
        {
            Use(App.First + 7);
            app.Set(main, "txtDoorNO2", "2");
            // Answering No returns just the confirmation prompt and leaves both doors closed, as
            // the status check right after shows.
            Assert.Equal(new[] { "设置常开?" }, app.Click(main, "btn设置常开", "No"));
            app.Click(main, "btn查询控制器状态");
            Assert.Equal("关, 关", app.Text(main, "txt门磁状态"));
            app.Click(main, "btn设置常开", "Yes");
            app.Click(main, "btn设置常闭", "Yes");
            app.Click(main, "btn查询控制器状态");
            Assert.Equal("开, 关", app.Text(main, "txt门磁状态"));
            app.Click(main, "btn恢复在线");
            app.Click(main, "btn读取门控制参数");
            // Entries are per door in door order, door 1 then door 2.
            Assert.Equal("在线, 常闭", string.Join(", ", Reply["result"]["门控制参数"].Select(d => d["控制方式"])));
        }

        [Fact]
        public void PrivilegesAreAddedCountedQueriedAndDeleted()
        {
            Use(App.First + 8);
            app.Set(main, "txtUserPassword", "4321");
            // Both cards get the same password 4321, which the query below reads back.
            foreach (string card in new[] { "700001", "700002" })
            {
                app.Set(main, "txtCardNO", card);
                app.Click(main, "btn权限添加或修改");
            }
            app.Click(main, "btn权限总数读取");
            // EndsWith looks at the last log line, so the count comes from this click and not from
            // older lines.
            Assert.EndsWith("权限总数: 2\r\n", Log);
            app.Set(main, "txtCurrentCardNO", "700002");
            app.Click(main, "btn权限查询");
            Assert.Equal(4321, (int)Reply["result"]["用户密码"]);
            app.Click(main, "btn权限删除", "Yes");
            app.Click(main, "btn权限查询");
            // A query for a deleted card is logged as a failure with its reason.
            Assert.EndsWith("权限查询 失败...\r\n原因:无此卡号的权限\r\n", Log);
            app.Click(main, "btn权限总数读取");
            Assert.EndsWith("权限总数: 1\r\n", Log);
        }

        [Fact]
        public void ClearingPrivilegesEmptiesTheController()
        {
            Use(App.First + 9);
            app.Set(main, "txtCardNO", "710000");
            app.Set(main, "txt总共的卡号数n", "3");
            // Uploads three cards from 710000 so the clear has something to remove.
            app.Click(main, "btn上传全部权限", "Yes");
            Assert.Equal(new[] { "权限清空?" }, app.Click(main, "btn权限清空", "Yes"));
            Assert.EndsWith("权限清空 成功.\r\n", Log);
            app.Click(main, "btn权限总数读取");
            Assert.EndsWith("权限总数: 0\r\n", Log);
        }

        [Fact]
        public void UploadingAllPrivilegesReplacesThemAndExtractingListsThem()
        {
            Use(App.First + 10);
            app.Set(main, "txtCardNO", "800000");
            app.Set(main, "txt总共的卡号数n", "5");
            // Five cards from 800000 are uploaded first; the second upload of three must replace
            // them, not add to them.
            app.Click(main, "btn上传全部权限", "Yes");
            app.Set(main, "txtCardNO", "900000");
            app.Set(main, "txt总共的卡号数n", "3");
            app.Click(main, "btn上传全部权限", "Yes");
            app.Click(main, "btn提取权限");
            // Column 1 holds card numbers as long values, so the expected array boxes 900000L and
            // so on; n = 3 from 900000 gives 900000 to 900002.
            Assert.Equal(new object[] { 900000L, 900001L, 900002L }, Rows("dgvPrivileges").Select(r => r[1]));
            // Column 3 is the end date; uploaded cards carry 2099-12-31 23:59:59.
            Assert.Equal("2099-12-31 23:59:59", Rows("dgvPrivileges")[0][3]);
        }

        [Fact]
        public void TimeSegmentsAreUploadedExtractedAndCleared()
        {
            Use(App.First + 11);
            app.Click(main, "btn上传全部有用时段");
            app.Click(main, "btn提取时段");
            // The upload gives ten time segments, and clearing brings the count to zero.
            Assert.EndsWith("提取时段数: 10\r\n", Log);
            app.Click(main, "btn时段清空", "Yes");
            app.Click(main, "btn提取时段");
            Assert.EndsWith("提取时段数: 0\r\n", Log);
        }

        [Fact]
        public void RecordQueryListsTheRecordsInsideTheTimeWindow()
        {
            Use(App.First + 12);
            app.Click(main, "btnOpenDoor");
            app.Click(main, "btnOpenDoor");
            app.UI(() =>
            {
                // A window from yesterday to tomorrow covers the two remote opens made just above.
                app.Control<DateTimePicker>(main, "dtpQueryRecordStartDate").Value = DateTime.Today.AddDays(-1);
                app.Control<DateTimePicker>(main, "dtpQueryRecordEndDate").Value = DateTime.Today.AddDays(1);
            });
            app.Click(main, "btn查询记录");
            // The grid must match the server's record count, and that count includes at least the
            // two opens.
            Assert.Equal((int)Records(App.First + 12)["提取记录数"], Rows("dgvSwipe").Length);
            Assert.True(Rows("dgvSwipe").Length >= 2);
            // With both start and end set to yesterday, none of today's records fall inside, so
            // the grid is empty.
            app.UI(() => { app.Control<DateTimePicker>(main, "dtpQueryRecordEndDate").Value = DateTime.Today.AddDays(-1); });
            app.Click(main, "btn查询记录");
            Assert.Empty(Rows("dgvSwipe"));
        }

        [Fact]
        public void QrCodeIsGeneratedAndDrawn()
        {
            app.Set(main, "textBox2", "123456");
            app.Set(main, "textBox3", "30");
            app.Click(main, "btnCreateQRData生成二维码");
            // The data starts with the card padded to ten digits, 0000123456, then the date 30
            // minutes from now as yyyyMMdd.
            Assert.StartsWith("0000123456" + DateTime.Now.AddMinutes(30).ToString("yyyyMMdd"), app.Text(main, "txtQRData"));
            Assert.True(app.UI(() => app.Control<PictureBox>(main, "pictureBoxQr").Image != null));
            // Minus five minutes makes an end time already past, which is logged as a failure.
            app.Set(main, "textBox3", "-5");
            app.Click(main, "btnCreateQRData生成二维码");
            Assert.EndsWith("失败...\r\n原因:截止日期时间已过\r\n", Log);
        }

        [Fact]
        public void QrPassThroughIsSwitchedPerController()
        {
            Use(App.First + 13);
            JObject scan = new JObject(new JProperty("设备序列号", App.First + 13), new JProperty("门号", 1), new JProperty("二维码", "abc"));
            // The server's simulated scan fails while pass-through is off and succeeds once it is
            // on.
            app.Click(main, "btn二维码透传_禁用");
            Assert.False((bool)App.Rpc("模拟扫码", scan)["success"]);
            app.Click(main, "btn二维码透传_启用");
            Assert.True((bool)App.Rpc("模拟扫码", scan)["success"]);
            Assert.EndsWith("功能设置 成功.\r\n", Log);
        }

        [Fact]
        public void PinAsCardNumberIsSwitchedPerController()
        {
            Use(App.First + 15);
            app.Click(main, "btn输入6位临时密码作卡号_启用");
            // The reply after the click holds the controller's function settings, so each switch
            // is read back from there.
            Assert.Equal("启用", (string)Reply["result"]["功能"]["输入6位临时密码作卡号"]);
            app.Click(main, "btn输入6位临时密码作卡号_禁用");
            Assert.Equal("禁用", (string)Reply["result"]["功能"]["输入6位临时密码作卡号"]);
        }

        [Fact]
        public void TemporaryPinIsGrantedForAllTimeOrTodayAndOnce()
        {
            Use(App.First + 14);
            app.Set(main, "txt6位临时密码", "123457");
            // With both checkboxes clear, the first PIN is granted until 2099-12-31 23:59:59.
            app.Click(main, "btn6位临时密码授权");
            app.Set(main, "txt6位临时密码", "654321");
            app.UI(() =>
            {
                app.Control<CheckBox>(main, "chk仅限当天").Checked = true;
                app.Control<CheckBox>(main, "chk只许一次有效").Checked = true;
            });
            app.Click(main, "btn6位临时密码授权");
            // The boxes are unchecked again because the shared form would carry them into later
            // tests.
            app.UI(() =>
            {
                app.Control<CheckBox>(main, "chk仅限当天").Checked = false;
                app.Control<CheckBox>(main, "chk只许一次有效").Checked = false;
            });
            app.Click(main, "btn提取权限");
            // Privilege rows come in grant order: the open-ended PIN first, then today's PIN
            // ending at 23:59:59 today.
            Assert.Equal(new[] { "2099-12-31 23:59:59", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59" }, Rows("dgvPrivileges").Select(r => (string)r[3]));
            // Setting the controller clock first makes its today the computer's today, which the
            // today-only PIN depends on.
            app.Click(main, "btn设置日期时间");
            JObject swipe = new JObject(new JProperty("设备序列号", App.First + 14), new JProperty("门号", 1), new JProperty("卡号", 654321));
            // The two swipes run in array order; the once-only PIN is allowed the first time and
            // refused the second.
            Assert.Equal(new[] { "允许", "禁止" }, new[] { App.Rpc("模拟刷卡", swipe), App.Rpc("模拟刷卡", swipe) }.Select(r => (string)r["有效"]));
        }

        [Fact]
        public void APinThatIsNotSixDigitsIsRefused()
        {
            Use(App.First + 14);
            // Six characters with a leading zero are refused with the same prompt.
            app.Set(main, "txt6位临时密码", "012345");
            Assert.Equal(new[] { "请先输入6位数字的临时密码.." }, app.Click(main, "btn6位临时密码授权"));
        }

        [Fact]
        public void DirectSendPostsTheTextAsItIs()
        {
            // An empty send box leaves the reply untouched, which the marker text unchanged shows.
            app.Set(main, "txtSend", "");
            app.Set(main, "txtReply", "unchanged");
            app.Click(main, "btnSend");
            Assert.Equal("unchanged", app.Text(main, "txtReply"));
            // A raw JSON-RPC request with params as an array; controller App.First + 16 has no
            // privileges, so the count is 0.
            app.Set(main, "txtSend", "{\"jsonrpc\":\"2.0\",\"method\":\"权限总数读取\",\"params\":[{\"设备序列号\":" + (App.First + 16) + "}],\"id\":7}");
            app.Click(main, "btnSend");
            Assert.Equal(0, (int)Reply["result"]["权限总数"]);
            Assert.Contains("直接发送  成功.", Log);
        }

        [Fact]
        public void AnUnknownControllerIsLoggedAsFailed()
        {
            // Serial 323000000 is unknown to the server; the log line ends in failure and the
            // reply gives the reason 无此控制器.
            Use(323000000);
            app.Click(main, "btnOpenDoor");
            Assert.EndsWith("323000000  远程开门 失败...\r\n", Log);
            Assert.Equal("无此控制器", (string)Reply["result"]["原因:"]);
        }
    }
}
