/*
 * Runs the menu tools against the stub server: a query lists a location's or a product's stock,
 * and barcode completion and case-code collection each run in a modal dialog. Each test then reads
 * the saved code back through a fresh WmData, so the check goes through the server and not through
 * the form.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using TalnoVan;
using Xunit;

namespace TalnoVan.Tests
{
    /// <summary>
    /// The menu's tools: information query, barcode completion and case-code collection.
    /// </summary>
    [Collection("app")]
    public class ToolTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public ToolTests(Harness h)
        {
            this.h = h;
            h.Config(true);
        }

        [Fact]
        public void InfoQueryListsALocationAndAProduct()
        {
            LocalForm f = new LocalForm();
            f.Show();
            ListView lv = Ui.Get<ListView>(f, "lvInfo");
            Ui.Scan(f, "A01-01-02");
            // The first row for A01-01-02 must show the name and "40 L2026B"; the list has two
            // rows.
            Assert.Equal(new[] { "充电宝", "40 L2026B" }, Ui.Row(lv, 0));
            Assert.Equal(2, lv.Items.Count);
            Ui.Run(() => Ui.Click(f, "mInput"), onDialog: Ui.Type("6901234567892"));
            Assert.Equal(new[] { "品名", "蓝牙耳机" }, Ui.Row(lv, 0));
            // Some row must hold location A01-01-01 with 50 pieces.
            Assert.Contains(new[] { "库位 A01-01-01", "50" }, Enumerable.Range(0, lv.Items.Count).Select(i => Ui.Row(lv, i)));
            // An unknown barcode raises exactly one box.
            Assert.Single(Ui.Run(() => Ui.Scan(f, "6900000000000")));
            f.Dispose();
        }

        [Fact]
        public void BarcodeCompletionSavesTheBarcodeOfTheChosenProduct()
        {
            PdCustomForm cu = new PdCustomForm();
            cu.Show();
            Ui.Get<ListView>(cu, "lvCu").Items[0].Selected = true;
            // The dialog opens modally; the nested Ui.Run calls inside it answer their own boxes
            // through the depth counter.
            Ui.Run(() => Ui.Click(cu, "mItemScan"), onDialog: f =>
            {
                ListView lv = Ui.Get<ListView>(f, "lvPd");
                Assert.Equal(new[] { "1003", "HD-003", "数据线" }, Ui.Row(lv, 0));
                // A scan before any product is chosen is refused.
                Assert.Equal(new[] { "请先选择产品！" }, Ui.Run(() => Ui.Scan((Form)f, "6901234567915")));
                lv.Items[0].Selected = true;
                Ui.Scan((Form)f, "6901234567915");
                // Once its barcode is saved, the product leaves the list.
                Assert.Equal(0, lv.Items.Count);
                // Cancel closes the dialog and ends the outer Ui.Run.
                f.DialogResult = DialogResult.Cancel;
            });
            WmData wd = new WmData();
            wd.SetScanRule(string.Empty);
            // An empty scan rule is set first, then the new barcode must resolve to the chosen
            // product's name.
            Assert.Equal("数据线", (string)wd.FetchPd(wd.ParseCode("6901234567915"))[0]["name"]);
            cu.Dispose();
        }

        [Fact]
        public void CaseCodesAreCollectedUploadedAndThenFindTheirProduct()
        {
            PkCustomForm cu = new PkCustomForm();
            cu.Show();
            Ui.Get<ListView>(cu, "lvCu").Items[0].Selected = true;
            Ui.Run(() => Ui.Click(cu, "mItemScan"), onDialog: f =>
            {
                ListView lv = Ui.Get<ListView>(f, "lvScan");
                Assert.Equal(new[] { "请先扫描产品条码！" }, Ui.Run(() => Ui.Scan(f, "CS000777")));
                Ui.Scan(f, "6901234567908");
                Ui.Scan(f, "CS000777");
                // Repeating the same case code is refused, and so is a code that fails the
                // customer's rule.
                Assert.Equal(new[] { "当前箱码已扫描！", "条码不符合当前客户的规则！" }, Ui.Run(() => { Ui.Scan(f, "CS000777"); Ui.Scan(f, "XX1"); }));
                Assert.Equal(new[] { "CS000777", "6901234567908", "充电宝" }, Ui.Row(lv, 0));
                Ui.Click(f, "btnUpload");
                // After the upload the list must be empty.
                Assert.Equal(0, lv.Items.Count);
                f.DialogResult = DialogResult.Cancel;
            });
            WmData wd = new WmData();
            // The C# escaping yields JSON whose key decodes to the pattern ^CS\d{6}$, mapped to
            // pkbar.
            wd.SetScanRule("{\"^CS\\\\d{6}$\":\"pkbar\"}");
            Hashtable pd = wd.FetchPd(wd.ParseCode("CS000777"))[0];
            // The case code must resolve to pid 1002, the product scanned before it.
            Assert.Equal("1002", (string)pd["pid"]);
            cu.Dispose();
        }
    }
}
