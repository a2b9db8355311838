/*
 * Drives the monitor form, which gets pushes over a WebSocket on port 61081 and fills door tiles,
 * a controller grid, a swipe grid and a log. The constructor waits until the form is connected and
 * lists at least one controller. A test that stops monitoring calls Start before it ends. Events
 * are raised on the server with App.Rpc as simulated swipes and scans, and results arrive later,
 * so checks poll with App.WaitFor rather than asserting right after a click. Checkboxes a test
 * turns on are turned off again, because every test shares the one form.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WindowsFormsApp1webapi.Tests
{
    /// <summary>The monitor against the stand-in's WebSocket push channel.</summary>
    [Collection("app")]
    public class MonitorTests
    {
        private readonly App app;
        private readonly Form monitor;

        public MonitorTests(App app)
        {
            this.app = app;
            monitor = app.Monitor;
            App.WaitFor(() => app.Text(monitor, "label7") == "ws服务器 已连接" && app.UI(() => app.Control<DataGridView>(monitor, "dgvControllers").Rows.Count) > 0);
        }

        private string Log => app.Text(monitor, "txtlogInfo");

        /// <summary>
        /// A snapshot of the tiles taken when read; call it again after a refresh to see new image
        /// indexes.
        /// </summary>
        private ListViewItem[] Tiles => app.UI(() => app.Control<ListView>(monitor, "lstDoors").Items.Cast<ListViewItem>().ToArray());

        private void Check(string box, bool value)
        {
            app.UI(() => { app.Control<CheckBox>(monitor, box).Checked = value; });
        }

        /// <summary>
        /// Waits up to 15 s for the background worker to finish, because a BackgroundWorker that is
        /// still busy cannot be started again.
        /// </summary>
        private void Start(string host)
        {
            app.Click(monitor, "btnStop");
            App.WaitFor(() => !app.UI(() => app.Control<BackgroundWorker>(monitor, "backgroundWorker1").IsBusy), 15000);
            // Clearing first makes the push box empty, so the wait below only passes on data from
            // the new connection.
            app.Click(monitor, "btnClear");
            app.Set(monitor, "txtHostIP", host);
            app.Set(monitor, "txtWSPort", "61081");
            app.Click(monitor, "btn开始实时监控");
            // connected again once the controller list it asks for has come
            App.WaitFor(() => app.Text(monitor, "txt定时推送的信息") != "", 15000);
        }

        /// <summary>
        /// Simulates a swipe on door 1 with direction 1 and returns the server's answer, whose 有效
        /// field tests check.
        /// </summary>
        private static JObject Swipe(int sn, long card)
        {
            return App.Rpc("模拟刷卡", new JObject(new JProperty("设备序列号", sn), new JProperty("门号", 1), new JProperty("卡号", card), new JProperty("进出", 1)));
        }

        [Fact]
        public void MonitoringOnLoadShowsTilesTheControllerListAndTheFirstController()
        {
            Assert.Equal(App.First.ToString(), app.Text(monitor, "txtControllerSN"));
            Assert.StartsWith("接收时间: ", app.Text(monitor, "txtRefreshTime"));
            Assert.Contains("\"刷新时间\"", app.Text(monitor, "txt定时推送的信息"));
            ListViewItem[] tiles = Tiles;
            // 30 * 2 + 4 + 2 = 66 tiles are expected; the two tiles of App.Offline are the only
            // ones with image index 2.
            Assert.Equal(30 * 2 + 4 + 2, tiles.Length);
            Assert.Equal(new[] { App.Offline + "-1号", App.Offline + "-2号" }, tiles.Where(t => t.ImageIndex == 2).Select(t => t.Text));
            object[][] rows = app.UI(() => app.Control<DataGridView>(monitor, "dgvControllers").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToArray());
            // First controller row: columns 0 to 2 are 1, App.First and 1, and column 4 is 32.
            Assert.Equal(new object[] { 1, App.First, 1 }, rows[0].Take(3));
            Assert.Equal(32, rows[0][4]);
            // The last row is the offline controller, with 2 and ???    断开 in the columns after
            // the first.
            Assert.Equal(new object[] { App.Offline, 2, "???    断开" }, rows.Last().Skip(1).Take(3));
        }

        [Fact]
        public void ManualRefreshBringsTheControllerListAgainAndClearEmptiesTheBoxes()
        {
            app.Click(monitor, "btnClear");
            // Concatenating the three boxes checks with one assertion that all of them are empty.
            Assert.Equal("", app.Text(monitor, "txt定时推送的信息") + app.Text(monitor, "txtlogInfo") + app.Text(monitor, "txtNewRecords"));
            app.Click(monitor, "btn手动刷新");
            App.WaitFor(() => app.Text(monitor, "txt定时推送的信息").Contains(App.FourDoors.ToString()));
        }

        [Fact]
        public void RemoteOpenWithSimulatedCardOverTheSocketLogsTheRemoteOpenRecord()
        {
            // The serial is set back to App.First at the end because
            // MonitoringOnLoadShowsTilesTheControllerListAndTheFirstController expects that value.
            app.Set(monitor, "txtControllerSN", (App.First + 17).ToString());
            app.Set(monitor, "txt模拟卡号", "4242");
            app.Click(monitor, "btn远程开门模拟卡号");
            App.WaitFor(() => Log.Contains("<== 远程开门成功--卡号=4242, SN=" + (App.First + 17) + ", 门号=1"));
            // Column 0 of the swipe grid holds the serial and column 2 the card number.
            Assert.Contains(App.First + 17 + " 4242", app.UI(() => app.Control<DataGridView>(monitor, "dgvSwipe").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[0].Value + " " + r.Cells[2].Value)));
            app.Set(monitor, "txt模拟卡号", "3000000001");   // ten digits, above the 32-bit limit
            app.Click(monitor, "btn远程开门模拟卡号");
            App.WaitFor(() => Log.Contains("<== 远程开门成功--卡号=3000000001, SN=" + (App.First + 17) + ", 门号=1"));
            app.Set(monitor, "txtControllerSN", App.First.ToString());
        }

        [Fact]
        public void RemoteOpenOpensTheSelectedDoorsOrElseAllConnectedOnes()
        {
            app.UI(() =>
            {
                // Only tile 3 of App.FourDoors is selected, so only that door may open.
                foreach (ListViewItem t in app.Control<ListView>(monitor, "lstDoors").Items) t.Selected = t.Text == App.FourDoors + "-3号";
            });
            app.Click(monitor, "btn远程开选定门");
            App.WaitFor(() => Log.Contains("<== 远程开门成功--卡号=0, SN=" + App.FourDoors + ", 门号=3"));
            app.Click(monitor, "btn手动刷新");
            // After a refresh, the opened door's tile shows image 0 while door 1 keeps image 1.
            App.WaitFor(() => Tiles.Single(t => t.Text == App.FourDoors + "-3号").ImageIndex == 0);
            Assert.Equal(1, Tiles.Single(t => t.Text == App.FourDoors + "-1号").ImageIndex);
            Assert.DoesNotContain("SN=" + App.FourDoors + ", 门号=2", Log);
            app.UI(() =>
            {
                // With no tile selected, the button opens every connected door instead, so door 2
                // opens and the offline controller gets no request.
                foreach (ListViewItem t in app.Control<ListView>(monitor, "lstDoors").Items) t.Selected = false;
            });
            app.Click(monitor, "btn远程开选定门");
            App.WaitFor(() => Log.Contains("<== 远程开门成功--卡号=0, SN=" + App.FourDoors + ", 门号=2"));
            Assert.DoesNotContain("==> 远程开门--SN=" + App.Offline, Log);
            Thread.Sleep(3500);   // the opened doors close again before other tests look at them
        }

        [Fact]
        public void StopEndsMonitoringAndRemoteOpenThenAsksToStartFirst()
        {
            app.Click(monitor, "btnStop");
            Assert.Equal("监控 停止...", app.Text(monitor, "lblMonitorStatus"));
            // Once stopped, the button only returns the prompt to start monitoring first.
            Assert.Equal(new[] { "先 开始 实时监控" }, app.Click(monitor, "btn远程开门模拟卡号"));
            Start("localhost");
            Assert.Equal("正在实时监控中...", app.Text(monitor, "lblMonitorStatus"));
        }

        [Fact]
        public void ExternalTestServerIsRefusedWhileMonitoringAndShowsNotConnectedWithoutNetwork()
        {
            // While monitoring, switching servers is refused with a prompt.
            Assert.Equal(new[] { "请先停止监控..." }, app.Click(monitor, "btn采用外网测试服务器"));
            app.Click(monitor, "btnStop");
            App.WaitFor(() => !app.UI(() => app.Control<BackgroundWorker>(monitor, "backgroundWorker1").IsBusy), 15000);
            app.Click(monitor, "btn采用外网测试服务器");
            Assert.Equal("webapi.example", app.Text(monitor, "txtHostIP"));
            // After 1.5 s the label must report no connection for the external host; then
            // localhost is restored for later tests.
            Thread.Sleep(1500);
            Assert.Equal("ws服务器 未连接???", app.Text(monitor, "label7"));
            Start("localhost");
            app.Set(monitor, "txtControllerSN", App.First.ToString());
        }

        [Fact]
        public void AnInvalidCardSwipeMakesTheFormOpenTheDoorWhenAsked()
        {
            int sn = App.First + 18;
            // With the option off, card 31001 is refused and only shows up in the new-records box,
            // and no open command is sent for it.
            Check("chk非法卡远程开门", false);
            Assert.Equal("禁止", (string)Swipe(sn, 31001)["有效"]);
            App.WaitFor(() => app.Text(monitor, "txtNewRecords").Contains("31001"));
            Check("chk非法卡远程开门", true);
            Swipe(sn, 31002);
            App.WaitFor(() => Log.Contains("<== 远程开门成功--卡号=31002, SN=" + sn));
            Check("chk非法卡远程开门", false);
            // The outgoing command for the invalid card is logged before the reply line checked
            // above.
            Assert.Contains("==>发出针对无效卡的远程开门指令--SN=" + sn + ", 刷卡卡号=31002", Log);
            Assert.DoesNotContain("刷卡卡号=31001", Log);
        }

        [Fact]
        public void AScannedQrCodeOpensTheDoorWhenAsked()
        {
            int sn = App.First + 19;
            Check("chk透传二维码远程开门", true);
            // A scan on door 2 with pass-through opening on makes the form open that door; the
            // logged open carries card 9001002001.
            App.Rpc("模拟扫码", new JObject(new JProperty("设备序列号", sn), new JProperty("门号", 2), new JProperty("二维码", "QR-77"), new JProperty("进出", 2)));
            App.WaitFor(() => Log.Contains("<== 远程开门成功--卡号=9001002001, SN=" + sn + ", 门号=2"));
            Check("chk透传二维码远程开门", false);
            Assert.Contains("二维码信息= QR-77, SN=" + sn, Log);
        }

        [Fact]
        public void TooManyRecordsAreClearedWhenAsked()
        {
            app.UI(() =>
            {
                // 1001 filler rows are added inside app.UI so the grid starts above the count the
                // clear option acts on.
                DataGridView grid = app.Control<DataGridView>(monitor, "dgvSwipe");
                grid.Rows.Clear();
                for (int i = 0; i < 1001; i++) grid.Rows.Add(0, i, 0L, "", 1, "", "", "");
            });
            Check("chk自动清空过多数据", false);
            Swipe(App.First + 20, 32002);
            // With the option off, the new swipe is added as row 0 and the grid grows to 1002
            // rows.
            App.WaitFor(() => app.UI(() => app.Control<DataGridView>(monitor, "dgvSwipe").RowCount) == 1002);
            Assert.Equal(32002L, app.UI(() => app.Control<DataGridView>(monitor, "dgvSwipe").Rows[0].Cells[2].Value));
            Check("chk自动清空过多数据", true);
            // label2 changes when the next record arrives, so it marks when the swipe has been
            // handled.
            string received = app.Text(monitor, "label2");
            Swipe(App.First + 20, 32001);
            App.WaitFor(() => app.Text(monitor, "label2") != received);
            Check("chk自动清空过多数据", false);
            // the grid is emptied and shows the new record
            Assert.Equal(new object[] { 32001L }, app.UI(() => app.Control<DataGridView>(monitor, "dgvSwipe").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value).ToArray()));
            Assert.Contains("32001", app.Text(monitor, "txtNewRecords"));
            // Clears the boxes so later tests start without these records.
            app.Click(monitor, "btnClear");
        }
    }
}
