/*
 * Drives picking by order and by customer through the Ui helpers, then checks lists, labels, the
 * box texts Ui.Run collects and the stub server's stock after upload. The tests change the static
 * TLocal.S_General settings mid-test, so they sit in the "app" collection, where xUnit runs no two
 * of them in parallel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TalnoVan;
using Xunit;

namespace TalnoVan.Tests
{
    /// <summary>
    /// 拣货出库 by order (OutboundForm) and by customer (OutcuForm) against the stub server.
    /// </summary>
    [Collection("app")]
    public class OutTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public OutTests(Harness h)
        {
            this.h = h;
            // xUnit makes a new instance for each test, so Config(true) runs before every test
            // here.
            h.Config(true);
        }

        [Fact]
        public void ByOrderRefusesWrongScansAndUploadsUnderEachCheckSetting()
        {
            // Static and seen by every other test, hence set back to false before the form closes.
            TLocal.S_General.IsManuMount = true;
            OutboundForm f = new OutboundForm();
            f.Show();
            Assert.Equal(2, Ui.Get<ListView>(f, "lvSel").Items.Count);
            Ui.Scan(f, "CK20261213001");
            Assert.Equal(2, Ui.Get<ListView>(f, "lvScanStat").Items.Count);
            Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
            // Six scans must raise exactly these four boxes in this order: a product not on the
            // order, a product not wanted here, a lot already at its quantity, and a lot number
            // that does not match.
            Assert.Equal(new[] { "扫描错误：扫描产品不是指定的出库产品！", "当前库位产品不符要求，本次扫描无效！", "当前库位批次产品已经达到出库数量！", "当前产品的批次号不匹配要求！" },
                Ui.Run(() =>
                {
                    Ui.Scan(f, "6901234567908L2026B");
                    Ui.Scan(f, "6901234567892L2026A");
                    Ui.Scan(f, "A01-01-02");
                    Ui.Scan(f, "6901234567892L2026A");
                    Ui.Scan(f, "A01-01-01");
                    Ui.Scan(f, "6901234567892L2026B");
                }));
            Ui.Scan(f, "6901234567892L2026A");
            // After the refusals, the total must read 10 pieces.
            Assert.StartsWith("合计10件", Ui.Get<StatusBar>(f, "statusBar").Text);
            Ui.Run(() => Ui.Click(f, "mInput"), onDialog: Ui.Type("6901234567892L2026A"));
            Ui.Click(f, "delete");
            ListView info = Ui.Get<ListView>(f, "lvScanInfo");
            Assert.Equal(1, info.Items.Count);
            Ui.Scan(f, "A01-01-02");
            Ui.Run(() => Ui.Activate(f, "lvScanInfo", 0), onDialog: Ui.Type("5"));
            // The 5 typed at A01-01-02 adds to the 10 already counted: 15 of 25.
            Assert.Equal("15/25件", Ui.Get<Label>(f, "lblScan").Text);
            Ui.Click(f, "btnPos");
            Assert.Equal("", Ui.Get<Label>(f, "lblPos").Text);
            // OutCheck 2 refuses an incomplete upload outright.
            TLocal.S_General.OutCheck = 2;
            Assert.Equal(new[] { "拣货未完成，禁止上传！" }, Ui.Run(() => Ui.Click(f, "upload")));
            TLocal.S_General.OutCheck = 1;
            // OutCheck 1 only asks; answering No must leave the server stock at 50.
            Assert.Equal(new[] { "拣货尚未完成，\n确定上传数据？" }, Ui.Run(() => Ui.Click(f, "upload"), DialogResult.No));
            Assert.Equal(50, h.Stock("A01-01-01", "1001"));
            TLocal.S_General.OutCheck = 0;
            // OutCheck 0 uploads without asking; answering No to the follow-up keeps the form on
            // the task.
            Assert.Equal(new[] { "上传数据成功！\n但未成功执行出库操作！退出当前扫描任务吗?" }, Ui.Run(() => Ui.Click(f, "upload"), DialogResult.No));
            // 50 less the 10 picked at this location.
            Assert.Equal(40, h.Stock("A01-01-01", "1001"));
            Assert.Equal(0, h.Stock("A01-01-02", "1001"));
            Ui.Run(() => Ui.Click(f, "button1"), DialogResult.Yes);
            Assert.True(Ui.Get<Panel>(f, "pnlSel").Visible);
            TLocal.S_General.IsManuMount = false;
            f.Close();
        }

        [Fact]
        public void ByOrderFillsTheNextRowOfTheSameLot()
        {
            ((JArray)h.Server.Data["outbound"][0]["lines"]).Add(JObject.Parse("{sid:'9',pid:'1001',location:'A01-01-01',mount:10,lotno:'L2026A',mdate:'2026-10-01',pallet:''}"));
            // The stub's first order gains a second line for pid 1001 at A01-01-01, lot L2026A, 10
            // pieces, so two rows share one lot.
            OutboundForm f = new OutboundForm();
            f.Show();
            Ui.Scan(f, "CK20261213001");
            Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
            Ui.Scan(f, "A01-01-01");
            Ui.Scan(f, "6901234567892L2026ACAP20");
            // A second scan of that lot must raise no box, and the third row's column 5 must then
            // show 10.
            Assert.Empty(Ui.Run(() => Ui.Scan(f, "6901234567892L2026ACAP10")));
            Assert.Equal("10", Ui.Row(Ui.Get<ListView>(f, "lvScanStat"), 2)[5]);
            Ui.Run(() => f.Close(), DialogResult.Yes);
        }

        [Fact]
        public void ByCustomerTakesAvailableStockAndUploads()
        {
            TLocal.S_General.IsManuMount = true;
            OutcuForm f = new OutcuForm();
            f.Show();
            // Emptied first, so the count below comes only from the refresh.
            Ui.Get<ListView>(f, "lvSel").Items.Clear();
            Ui.Click(f, "btnRefresh");
            Assert.Equal(2, Ui.Get<ListView>(f, "lvSel").Items.Count);
            Assert.Equal("选择客户拣货出库【无单模式】", f.Text);
            Ui.Activate(f, "lvSel", 0);
            Assert.Equal("拣货出库【无单模式】", f.Text);
            Ui.Scan(f, "A01-01-01");
            Ui.Scan(f, "6901234567892CAP10");
            Ui.Scan(f, "A01-01-02");
            Assert.Empty(Ui.Run(() => Ui.Scan(f, "6901234567892")));
            Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
            // Typing 6 is refused against a cap of 5; the retry with 5 is accepted.
            Assert.Equal(new[] { "最大件数不能超过5件！" }, Ui.Run(() => Ui.Activate(f, "lvScanInfo", 1), onDialog: Ui.Type("6")));
            Ui.Run(() => Ui.Activate(f, "lvScanInfo", 1), onDialog: Ui.Type("5"));
            Assert.Equal(2, Ui.Get<ListView>(f, "lvScanStat").Items.Count);
            Assert.Equal(new[] { "扫描失败，可用库存不足！", "扫描失败，可用库存不足！" }, Ui.Run(() => { Ui.Scan(f, "6901234567908"); Ui.Scan(f, "6901234567892"); }));
            Ui.Click(f, "btnPos");
            Assert.Equal(0, Ui.Get<ListView>(f, "lvScanInfo").Items.Count);
            // The upload completes the outbound and clears the scans, leaving 0 at A01-01-02 and
            // 40 at A01-01-01.
            Assert.Equal(new[] { "成功完成出库作业！\n扫描数据已清空！" }, Ui.Run(() => Ui.Click(f, "upload")));
            Assert.Equal(0, h.Stock("A01-01-02", "1001"));
            Assert.Equal(40, h.Stock("A01-01-01", "1001"));
            Ui.Activate(f, "lvSel", 0);
            Ui.Scan(f, "A01-01-01");
            Ui.Scan(f, "6901234567892CAP10");
            // Starting over with scans pending asks first; Yes must bring back the selection
            // panel.
            Assert.Equal(new[] { "确认要重新开始？\n扫描数据会丢失！" }, Ui.Run(() => Ui.Click(f, "btnNew"), DialogResult.Yes));
            Assert.True(Ui.Get<Panel>(f, "pnlSel").Visible);
            TLocal.S_General.IsManuMount = false;
            f.Close();
        }
    }
}
