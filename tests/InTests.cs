/*
 * Runs InForm against the stub server in its default mode and in the modes checked by rdoWi and
 * rdoOd. Open picks the mode and a row of the selection list, Row reads a statistics row as
 * strings, and Stock finds the server's stock record for a location and product. The tests scan
 * items, boxes and locations, check the rows and messages on screen, and after upload compare the
 * server's stock.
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
    /// 入库作业 (InForm) against the stub server.
    /// </summary>
    [Collection("app")]
    public class InTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public InTests(Harness h)
        {
            this.h = h;
            h.Config(true);
        }

        private static InForm Open(string mode, int row)
        {
            InForm f = new InForm();
            f.Show();
            // With null, the mode selected when the form opens is kept.
            if (mode != null) Ui.Get<RadioButton>(f, mode).Checked = true;
            Ui.Activate(f, "lvSel", row);
            return f;
        }

        private static string[] Row(InForm f, int i)
        {
            return Ui.Row(Ui.Get<ListView>(f, "lvScanStat"), i);
        }

        private JObject Stock(string location, string pid)
        {
            // Returns null when no stock record matches the pair.
            return h.Server.Data["stock"].Cast<JObject>().FirstOrDefault(r => (string)r["location"] == location && (string)r["pid"] == pid);
        }

        [Fact]
        public void ByCustomerScansPlacesAndUploadsIntoStock()
        {
            InForm f = Open(null, 0);
            Ui.Scan(f, "6901234567892SN00000001");
            Ui.Scan(f, "6901234567892SN00000002");
            Ui.Scan(f, "L2026C");
            // Two serial scans count 2 units of 10 pieces. The lot code fills the eighth column,
            // while the location columns stay empty until a location is scanned.
            Assert.Equal(new[] { "1001", "", "", "2", "10", "蓝牙耳机", "HD-001", "L2026C" }, Row(f, 0).Take(8));
            Ui.Scan(f, "A01-01-03");
            Ui.Scan(f, "CAP6");
            // CAP6 leaves the pieces per unit at 10.
            Assert.Equal("10", Row(f, 0)[4]);
            Ui.Scan(f, "CS000002");
            Ui.Scan(f, "TP000001");
            // After CS000002 and TP000001, the second row carries TP000001 in its eleventh column.
            Assert.Equal("TP000001", Row(f, 1)[10]);
            Ui.Scan(f, "6901234567908");
            // All three are answered No or refused. Placing with an empty location box asks first,
            // upload is blocked while 6901234567908 has no location, and product choice is not
            // offered in this mode.
            Assert.Equal(new[] { "确认要使用空库位？", "当前有货物尚未上架，禁止上传！", "当前模式不支持产品选择！" },
                Ui.Run(() => { Ui.Click(f, "btnLocal"); Ui.Click(f, "upload"); Ui.Call(f, "lblName_Click", f, EventArgs.Empty); }, DialogResult.No));
            Ui.Get<TextBox>(f, "txtLocal").Text = "B02-01-02";
            Ui.Click(f, "btnLocal");
            // Typing a location and pressing btnLocal places the unplaced row: 1 unit at
            // B02-01-02.
            Assert.Equal(new[] { "1", "B02-01-02" }, Row(f, 2).Skip(1).Take(2));
            Assert.Equal(new[] { "成功执行入库操作！\n扫描数据已清空！" }, Ui.Run(() => Ui.Click(f, "upload")));
            // Two units of 10 give 20 pieces at A01-01-03, stored with the lot code. One scan of
            // 6901234567908 gives 20 pieces at B02-01-02.
            Assert.Equal(20, (int)Stock("A01-01-03", "1001")["qty"]);
            Assert.Equal("L2026C", (string)Stock("A01-01-03", "1001")["lotno"]);
            Assert.Equal(40, (int)Stock("TP000001", "1002")["qty"]);
            Assert.Equal(20, (int)Stock("B02-01-02", "1002")["qty"]);
            f.Close();
        }

        [Fact]
        public void ByReceiptChoosesEditsUnplacesAndDeletesRows()
        {
            // The typed quantity below relies on this static setting, which is reset before the
            // form closes.
            TLocal.S_General.IsManuMount = true;
            InForm f = Open("rdoWi", 0);
            // In this mode lblName_Click lists the receipt's two products in lvSpd, and activating
            // the second one adds 1002.
            Ui.Call(f, "lblName_Click", f, EventArgs.Empty);
            ListView spd = Ui.Get<ListView>(f, "lvSpd");
            Assert.Equal(2, spd.Items.Count);
            Ui.Activate(f, "lvSpd", 1);
            Assert.Equal("1002", Row(f, 0)[0]);
            ListView stat = Ui.Get<ListView>(f, "lvScanStat");
            Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
            // Activating the row and typing 4 sets its count.
            Ui.Run(() => Ui.Activate(f, "lvScanStat", 0), onDialog: Ui.Type("4"));
            Assert.Equal("4", Row(f, 0)[3]);
            Ui.Scan(f, "A01-01-04");
            // The first btnDel only takes the row off A01-01-04, leaving 0 placed and no location.
            // The second asks and, answered Yes, removes the row.
            Ui.Click(f, "btnDel");
            Assert.Equal(new[] { "0", "" }, Row(f, 0).Skip(1).Take(2));
            Ui.Run(() => Ui.Click(f, "btnDel"), DialogResult.Yes);
            Assert.Equal(0, stat.Items.Count);
            TLocal.S_General.IsManuMount = false;
            f.Close();
        }

        [Fact]
        public void LocationTipsShowWhereTheProductIsAndTheCacheClears()
        {
            TLocal.S_General.IsUsePosTip = true;
            InForm f = Open("rdoOd", 0);
            Ui.Scan(f, "6909876543210");
            // With location tips on, scanning 2001 shows where the server keeps it.
            Assert.Contains("B02-01-01", TipsTool.Instance.message);
            Ui.Scan(f, "B02-01-03");
            Ui.Scan(f, "6909876543210");
            // After the product is placed at B02-01-03, the next scan's tip also names that
            // location.
            Assert.Contains("B02-01-03", TipsTool.Instance.message);
            Assert.Equal(new[] { "货位提示缓存已清空！" }, Ui.Run(() => Ui.Click(f, "btnCache")));
            TLocal.S_General.IsUsePosTip = false;
            // Closing raises a question, which is answered Yes.
            Ui.Run(() => f.Close(), DialogResult.Yes);
        }
    }
}
