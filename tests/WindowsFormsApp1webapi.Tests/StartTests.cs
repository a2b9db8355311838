/*
 * Checks start-up through the shared App fixture. Both windows are open, the main window's frm实时监控
 * holds the very monitor form listed in Application.OpenForms, and the main window's own
 * start-monitoring button is hidden. A command with an empty serial box answers with the prompt
 * for a nine-digit serial.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp1webapi.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly App app;

        public StartTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void BothWindowsOpenAndTheMonitorIsHandedToTheMainWindow()
        {
            Assert.True(app.UI(() => app.Main.Visible && app.Monitor.Visible));
            Assert.Same(app.Monitor, app.Main.frm实时监控);
            Assert.True(app.UI(() => Application.OpenForms.Cast<Form>().Contains(app.Monitor)));
            Assert.False(app.UI(() => app.Control<Button>(app.Main, "btn开始实时监控").Visible));
        }

        [Fact]
        public void ACommandWithoutSerialNumberAsksForIt()
        {
            app.Set(app.Main, "txtControllerSN", "");
            Assert.Equal(new[] { "请先输入9位数的设备序列号.." }, app.Click(app.Main, "btn查询控制器状态"));
        }
    }
}
