/*
 * Drives CountForm and CheckForm through scripted scans, taps and button clicks, then checks the
 * lists, labels and status bar on screen and the records the stub server holds after each upload.
 * Each step that raises a message box goes through Ui.Run. The texts it returns are compared with
 * the expected messages in order, and the DialogResult passed in answers those boxes. The shared
 * Harness serves the data, and each test opens its own form and closes it at the end.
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
    /// 点数操作 (CountForm) and 库存盘点 (CheckForm) against the stub server.
    /// </summary>
    [Collection("app")]
    public class CountCheckTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public CountCheckTests(Harness h)
        {
            this.h = h;
            // xUnit builds a new instance for every test, so each test starts from the seed data
            // and with a saved login.
            h.Config(true);
        }

        [Fact]
        public void CountScansEditsDeletesUploadsAndClears()
        {
            // The row edits below answer a typed-number dialog under this setting. It is a static
            // setting shared with every other test class, so the test turns it off again before
            // closing.
            TLocal.S_General.IsManuMount = true;
            CountForm f = new CountForm();
            f.Show();
            Ui.Activate(f, "lvSel", 0);
            ListView info = Ui.Get<ListView>(f, "lvScanInfo");
            Ui.Scan(f, "6901234567892SN00000001");
            // A second scan of the same barcode-plus-serial code is refused with the
            // duplicate-scan message.
            Assert.Equal(new[] { "重复扫描，当前条码已扫描！" }, Ui.Run(() => Ui.Scan(f, "6901234567892SN00000001")));
            Ui.Scan(f, "CS000001");
            // After the item and the box code, the total label reads 20 pieces.
            Assert.Equal("20", Ui.Get<Label>(f, "lblMount").Text);
            // Delete with no row tapped removes one of the two rows, which takes the total from 20
            // to 10.
            Ui.Click(f, "delete");
            Assert.Equal(1, info.Items.Count);
            Assert.Equal("10", Ui.Get<Label>(f, "lblMount").Text);
            Ui.Tap(f, "lvScanInfo", 0);
            // Typing 0 into the edit dialog is refused with the must-be-greater-than-zero message.
            Assert.Equal(new[] { "数值必须大于零！" }, Ui.Run(() => Ui.Activate(f, "lvScanInfo"), onDialog: Ui.Type("0")));
            Ui.Run(() => Ui.Activate(f, "lvScanInfo"), onDialog: Ui.Type("3"));
            // Typing 3 puts 3 in the fifth column, and the total goes from 10 to 30.
            Assert.Equal("3", Ui.Row(info, 0)[4]);
            Assert.Equal("30", Ui.Get<Label>(f, "lblMount").Text);
            // Answering No to the clear question keeps the scans on screen. The server already has
            // 30 pieces of product 1001 recorded, matching the total.
            Assert.Equal(new[] { "上传数据成功，需要清空已上传的数据吗?" }, Ui.Run(() => Ui.Click(f, "upload"), DialogResult.No));
            Assert.Equal(30, h.Server.Data["counts"].Where(c => (string)c["pid"] == "1001").Sum(c => (int)c["pieces"]));
            // button1, answered Yes, empties the scan list and brings back the selection panel.
            Ui.Run(() => Ui.Click(f, "button1"), DialogResult.Yes);
            Assert.Equal(0, info.Items.Count);
            Assert.True(Ui.Get<Panel>(f, "pnlSel").Visible);
            TLocal.S_General.IsManuMount = false;
            Ui.Run(() => f.Close(), DialogResult.Yes);
        }

        [Fact]
        public void StockTakeBySheetRefusesOtherLocationsAndUpdatesTheStock()
        {
            CheckForm f = new CheckForm();
            f.Show();
            // The seed data lists two stock-take sheets.
            Assert.Equal(2, Ui.Get<ListView>(f, "lvSel").Items.Count);
            Ui.Get<RadioButton>(f, "rdoWi").Checked = true;
            h.Server.Data["checks"][0]["wiid"] = "9"; // the sheet listed no longer loads
            // Loading the changed sheet fails with a message that starts with the load-failed
            // text, and the selection panel stays up for another choice.
            Assert.StartsWith("加载盘点单失败", Ui.Run(() => Ui.Activate(f, "lvSel", 0)).Single());
            Assert.True(Ui.Get<Panel>(f, "pnlSel").Visible);
            Ui.Activate(f, "lvSel", 0);
            // B02-01-01 is not part of this sheet's task, so the scan is refused.
            Assert.Equal(new[] { "当前货位未在盘点任务中，系统拒绝接受！" }, Ui.Run(() => Ui.Scan(f, "B02-01-01")));
            Ui.Scan(f, "A01-01-01");
            Ui.Scan(f, "6901234567892");
            Ui.Scan(f, "6901234567892");
            // Two scans of one barcode give a single row: product, location, barcode, count 2, 10
            // pieces per unit and name.
            Assert.Equal(new[] { "1001", "A01-01-01", "6901234567892", "2", "10", "蓝牙耳机" }, Ui.Row(Ui.Get<ListView>(f, "lvScanStat"), 0));
            Assert.Equal(new[] { "成功上传盘点数据！\n扫描数据已清空！" }, Ui.Run(() => Ui.Click(f, "upload")));
            // The upload sets the stock to 2 × 10 = 20 pieces at A01-01-01. A01-01-02, which was
            // not scanned, ends at 40 pieces of 1002.
            Assert.Equal(20, h.Stock("A01-01-01", "1001"));
            Assert.Equal(40, h.Stock("A01-01-02", "1002"));
            f.Close();
        }

        [Fact]
        public void StockTakeByLocationDeletesARowAndKeepsCounting()
        {
            CheckForm f = new CheckForm();
            f.Show();
            // Counting by location needs no sheet: the radio button picks that mode and the second
            // tab takes the scans.
            Ui.Get<RadioButton>(f, "rdoLocal").Checked = true;
            Ui.Get<TabControl>(f, "tabScan").SelectedIndex = 1;
            Ui.Scan(f, "B02-01-01");
            Ui.Scan(f, "6901234567892");
            Ui.Scan(f, "6901234567908");
            Ui.Scan(f, "6909876543210");
            Ui.Scan(f, "A01-01-01");
            // A01-01-01 gets no product before B02-01-01 is scanned again, so counting resumes at
            // the earlier location.
            Ui.Scan(f, "B02-01-01");
            Ui.Tap(f, "lvScanInfo", 1);
            // Deleting row 1 removes a 20-piece scan: the remaining 10 pieces of 1001 and 24 of
            // 2001 give the 34 in the status bar.
            Ui.Click(f, "delete");
            Assert.Equal(2, Ui.Get<ListView>(f, "lvScanInfo").Items.Count);
            Assert.StartsWith("合计34件", Ui.Get<StatusBar>(f, "statusBar").Text);
            Ui.Scan(f, "6909876543210");
            ListView stat = Ui.Get<ListView>(f, "lvScanStat");
            // A second scan of 6909876543210 joins its existing row, which now holds 2 units of 24
            // pieces.
            Assert.Equal(new[] { "2001", "B02-01-01", "6909876543210", "2", "24", "矿泉水" }, Ui.Row(stat, 1));
            Ui.Scan(f, "A01-01-01");
            Ui.Scan(f, "6901234567892");
            // 1001 scanned at A01-01-01 opens a third row, separate from 1001 at B02-01-01.
            Assert.Equal(new[] { "1001", "A01-01-01" }, Ui.Row(stat, 2).Take(2));
            Ui.Run(() => Ui.Click(f, "upload"));
            Assert.Equal(10, h.Stock("B02-01-01", "1001"));
            // Stock after upload is count times pieces per unit: 2 × 24 = 48 of 2001 at B02-01-01,
            // and one unit of 10 of 1001 at each location.
            Assert.Equal(48, h.Stock("B02-01-01", "2001"));
            Assert.Equal(10, h.Stock("A01-01-01", "1001"));
            f.Close();
        }

        [Fact]
        public void StockTakeDeletesScansOfAnEarlierLocation()
        {
            CheckForm f = new CheckForm();
            f.Show();
            Ui.Get<RadioButton>(f, "rdoLocal").Checked = true;
            Ui.Get<TabControl>(f, "tabScan").SelectedIndex = 1;
            Ui.Scan(f, "A01-01-01");
            Ui.Scan(f, "6901234567892");
            Ui.Scan(f, "6901234567908");
            Ui.Scan(f, "B02-01-01");
            // Rows of A01-01-01 are deleted after B02-01-01 has become the current location, and
            // each deletion is followed by another scan there.
            Ui.Tap(f, "lvScanInfo", 1);
            Ui.Click(f, "delete");
            Ui.Scan(f, "6901234567892");
            Ui.Tap(f, "lvScanInfo", 0);
            Ui.Click(f, "delete");
            Ui.Scan(f, "6901234567892");
            ListView stat = Ui.Get<ListView>(f, "lvScanStat");
            // Two statistics rows remain. The second is 1001 at B02-01-01 with the two scans made
            // after the switch.
            Assert.Equal(2, stat.Items.Count);
            Assert.Equal(new[] { "1001", "B02-01-01", "6901234567892", "2" }, Ui.Row(stat, 1).Take(4));
            // Closing raises a question, which is answered Yes.
            Ui.Run(() => f.Close(), DialogResult.Yes);
        }
    }
}
