/*
 * Checks packing against the stub server: boxes are filled by scan, wrong scans are refused, and
 * after upload the server's packed records are compared. It also checks verification, where
 * product labels are paired with supplier labels and each row is coloured by whether the
 * quantities agree.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalnoVan;
using Xunit;

namespace TalnoVan.Tests
{
    /// <summary>
    /// 装箱扫描 (PackForm) and 标签校验 (VerifyForm) against the stub server.
    /// </summary>
    [Collection("app")]
    public class PackVerifyTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public PackVerifyTests(Harness h)
        {
            this.h = h;
            h.Config(true);
        }

        [Fact]
        public void PackingFillsBoxesAndRecordsThem()
        {
            PackForm f = new PackForm();
            f.Show();
            Ui.Activate(f, "lvSel", 0);
            Assert.Equal("装箱作业", f.Text);
            // Answered Yes; the order scan that follows must then be accepted.
            Ui.Run(() => Ui.Click(f, "button1"), DialogResult.Yes);
            Ui.Scan(f, "CK20261213003");
            Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
            // A product scanned before any box number is refused.
            Assert.Equal(new[] { "请先扫描箱号！" }, Ui.Run(() => Ui.Scan(f, "6901234567892L2026A")));
            Ui.Scan(f, "ZX000001");
            Ui.Scan(f, "6901234567892L2026A");
            Ui.Run(() => Ui.Click(f, "mInput"), onDialog: Ui.Type("6901234567908L2026B"));
            Ui.Scan(f, "ZX000002");
            Ui.Scan(f, "6901234567892L2026A");
            // Three scans into ZX000002, each refused in turn: over the packing quantity, wrong
            // lot, not a packing product.
            Assert.Equal(new[] { "当前装箱批次产品超过装箱数量！", "当前产品的批次号不匹配要求！", "扫描错误：扫描产品不是装箱产品！" },
                Ui.Run(() => { Ui.Scan(f, "6901234567892L2026A"); Ui.Scan(f, "6901234567908L2026C"); Ui.Scan(f, "6901234567922"); }));
            // The delete must leave exactly 2 rows, and no ZX000002 record reaches the server.
            Ui.Click(f, "delete");
            Assert.Equal(2, Ui.Get<ListView>(f, "lvScanInfo").Items.Count);
            Assert.Equal(new[] { "上传数据成功，退出当前扫描任务吗?" }, Ui.Run(() => Ui.Click(f, "upload"), DialogResult.No));
            // Records are sorted before comparing, so their order on the server does not matter.
            Assert.Equal(new[] { "ZX000001,1001,L2026A,10", "ZX000001,1002,L2026B,20" },
                h.Server.Data["packed"].Select(r => string.Join(",", r["box"], r["pid"], r["lotno"], r["qty"])).OrderBy(x => x));
            Ui.Run(() => f.Close(), DialogResult.Yes);
        }

        [Fact]
        public void VerificationMatchesSupplierLabels()
        {
            VerifyForm f = new VerifyForm();
            f.Show();
            Assert.Equal("CK20261213001", Ui.Row(Ui.Get<ListView>(f, "lvSel"), 0)[7]);
            // Invoked through reflection because the radio button never really gains focus; the
            // list then shows customers.
            Ui.Call(Ui.Get<RadioButton>(f, "rdoCu"), "OnGotFocus", EventArgs.Empty);
            ListView sel = Ui.Get<ListView>(f, "lvSel");
            Assert.Equal("华东电子", Ui.Row(sel, 0)[3]);
            Ui.Activate(f, "lvSel", 0);
            ListView info = Ui.Get<ListView>(f, "lvScanInfo");
            Ui.Scan(f, "6901234567892CAP10");
            Ui.Scan(f, "SP1001 QTY:10");
            // Label quantity 10 matches the product's CAP10, so the row is blue.
            Assert.Equal(Color.Blue, info.Items[0].ForeColor);
            Ui.Scan(f, "6901234567908CAP5");
            Ui.Scan(f, "SP1002 QTY:50");
            // CAP5 against QTY:50 disagrees, so the row is red.
            Assert.Equal(Color.Red, info.Items[1].ForeColor);
            Ui.Scan(f, "6901234567892");
            // A wrong manual supplier label is refused and adds no row.
            Assert.Equal(new[] { "当前厂商标签与产品标签不匹配！" }, Ui.Run(() => Ui.Click(f, "mInput"), onDialog: Ui.Type("SP9999")));
            Assert.Equal(2, info.Items.Count);
            // 10 plus 5 from the two product labels.
            Assert.Equal("15", Ui.Get<Label>(f, "lblMount").Text);
            // Yes clears the uploaded rows, so the list must end up empty.
            Assert.Equal(new[] { "上传数据成功，需要清空已上传的数据吗?" }, Ui.Run(() => Ui.Click(f, "upload"), DialogResult.Yes));
            Assert.Equal(new[] { "SP1001 QTY:10", "SP1002 QTY:50" }, h.Server.Data["verified"].Select(r => (string)r["label"]));
            Assert.Equal(0, info.Items.Count);
            f.Close();
        }
    }
}
