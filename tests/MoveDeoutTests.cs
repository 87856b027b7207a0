/*
 * Runs MoveForm and DeoutForm against the stub server. A move is scanned in two tabs: items are
 * taken off a location in the first and put on another in the second, and upload is refused until
 * every taken item has been put. Reverse outbound starts from an outbound order number and checks
 * each scan and quantity against that order's list. After each upload the tests compare the
 * server's stock at both ends.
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
    /// 移库扫描 (MoveForm) and 反出库 (DeoutForm) against the stub server.
    /// </summary>
    [Collection("app")]
    public class MoveDeoutTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public MoveDeoutTests(Harness h)
        {
            this.h = h;
            h.Config(true);
        }

        private static MoveForm OpenMove()
        {
            MoveForm f = new MoveForm();
            f.Show();
            // Row 0 of the selection list starts the move.
            Ui.Activate(f, "lvSel", 0);
            return f;
        }

        private static void Tab(Form f, string tabs, int i)
        {
            Ui.Get<TabControl>(f, tabs).SelectedIndex = i;
        }

        [Fact]
        public void MovePicksPutsAwayAndUploads()
        {
            MoveForm f = OpenMove();
            Tab(f, "tabScan", 0);
            Ui.Scan(f, "A01-01-02");
            // 6901234567922 is not held at A01-01-02, so taking it is refused.
            Assert.Equal(new[] { "当前产品不在下架库位上！" }, Ui.Run(() => Ui.Scan(f, "6901234567922")));
            Ui.Scan(f, "6901234567908");
            Ui.Scan(f, "6901234567908");
            Tab(f, "tabScan", 1);
            Ui.Scan(f, "B02-01-02");
            Ui.Scan(f, "6901234567908");
            // Two units were taken and only one put, so upload is refused.
            Assert.Equal(new[] { "货物还没有全部上架完，无法上传！" }, Ui.Run(() => Ui.Click(f, "upload")));
            ListView up = Ui.Get<ListView>(f, "lvScanUp");
            up.Items[0].Selected = true;
            // Deleting the only put row empties lvScanUp.
            Ui.Click(f, "btnUpDel");
            Assert.Equal(0, up.Items.Count);
            // Escape clears the current put location, so the next item needs a location scanned
            // first.
            Ui.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.Equal(new[] { "请先扫描货位！" }, Ui.Run(() => Ui.Scan(f, "6901234567908")));
            Ui.Scan(f, "B02-01-02");
            Ui.Scan(f, "6901234567908");
            Ui.Scan(f, "6901234567908");
            // Only two units were taken, so a third put is refused as over the allowed count.
            Assert.Equal(new[] { "上架货物件数超过允许范围！" }, Ui.Run(() => Ui.Scan(f, "6901234567908")));
            Ui.Click(f, "btnCache");
            Assert.Equal("货位提示缓存已清空", Ui.Get<StatusBar>(f, "statusBar").Text);
            Assert.Equal(new[] { "成功执行移库作业！\n扫描数据已清空！" }, Ui.Run(() => Ui.Click(f, "upload")));
            // The two units, 40 pieces in all, move from A01-01-02 to B02-01-02.
            Assert.Equal(0, h.Stock("A01-01-02", "1002"));
            Assert.Equal(40, h.Stock("B02-01-02", "1002"));
            Ui.Scan(f, "B02-01-02");
            // button1, answered Yes, clears the put location label.
            Ui.Run(() => Ui.Click(f, "button1"), DialogResult.Yes);
            Assert.Equal("", Ui.Get<Label>(f, "lblUpPos").Text);
            f.Close();
        }

        [Fact]
        public void MoveTakesABoxWithItsContentsAndThenANewBin()
        {
            MoveForm f = OpenMove();
            Tab(f, "tabScan", 1);
            Ui.Scan(f, "B02-01-03");
            Ui.Scan(f, "CS000001");
            // Scanning the box on the put side lists its content in lvScanUn, with 1001 coming
            // from A01-01-01.
            Assert.Equal(new[] { "1001", "A01-01-01" }, Ui.Row(Ui.Get<ListView>(f, "lvScanUn"), 0).Take(2));
            Tab(f, "tabScan", 0);
            Ui.Scan(f, "A01-01-01");
            // These takes raise no message.
            Assert.Empty(Ui.Run(() => Ui.Scan(f, "6901234567892")));
            Ui.Scan(f, "A01-01-02");
            Assert.Empty(Ui.Run(() => Ui.Scan(f, "6901234567908")));
            Tab(f, "tabScan", 1);
            Ui.Scan(f, "6901234567908");
            Ui.Scan(f, "6901234567892");
            Assert.Equal(new[] { "成功执行移库作业！\n扫描数据已清空！" }, Ui.Run(() => Ui.Click(f, "upload")));
            // Both products end with 20 pieces at B02-01-03, and the box record itself now names
            // that location.
            Assert.Equal(20, h.Stock("B02-01-03", "1001"));
            Assert.Equal(20, h.Stock("B02-01-03", "1002"));
            Assert.Equal("B02-01-03", (string)h.Server.Data["boxes"].First(b => (string)b["code"] == "CS000001")["location"]);
            f.Close();
        }

        [Fact]
        public void ReverseOutboundReturnsStockWithinTheOrder()
        {
            // The typed quantities below rely on this static setting, which is reset before the
            // form closes.
            TLocal.S_General.IsManuMount = true;
            DeoutForm f = new DeoutForm();
            f.Show();
            // A code that is not an outbound order number is refused while no order is loaded.
            Assert.Equal(new[] { "请扫描出库单！" }, Ui.Run(() => Ui.Scan(f, "ck-1")));
            Ui.Scan(f, "CK20261201009");
            Ui.Scan(f, "6901234567892");
            // btnInit, answered Yes, drops the order and its scan, so the order is scanned again
            // from the start.
            Ui.Run(() => Ui.Click(f, "btnInit"), DialogResult.Yes);
            Ui.Scan(f, "CK20261201009");
            Assert.Equal("CK20261201009", Ui.Get<Label>(f, "lblNo").Text);
            Tab(f, "tabControl1", 1);
            ((JArray)h.Server.Data["boxes"]).Add(JObject.Parse("{code:'CS000003',type:1,location:'',items:[{pid:'1001',mount:'1',capacity:'10'},{pid:'1004',mount:'1',capacity:'0'}]}"));
            // The added box also holds 1004, which is not on the order, so scanning the box raises
            // the not-on-the-list message.
            Assert.Equal(new[] { "当前产品未在出库清单中！" }, Ui.Run(() => Ui.Scan(f, "CS000003")));
            for (int i = 0; i < 3; i++) Ui.Scan(f, "6901234567892");
            // Three units of 10 reach the 30 pieces of 1001 on the order. A fourth would be 10
            // over and is refused, as is a product the order lacks.
            Assert.Equal(new[] { "当前产品未在出库清单中！", "产品扫描数量超过出库清单10件！" },
                Ui.Run(() => { Ui.Scan(f, "6901234567922"); Ui.Scan(f, "6901234567892"); }));
            Ui.Scan(f, "A01-01-05");
            Ui.Scan(f, "6901234567908");
            // An empty location box asks first, and upload is blocked while an item has no
            // location.
            Assert.Equal(new[] { "确认要使用空库位？", "当前有货物尚未上架，禁止上传！" }, Ui.Run(() => { Ui.Click(f, "btnLocal"); Ui.Click(f, "upload"); }, DialogResult.No));
            ListView stat = Ui.Get<ListView>(f, "lvScanStat");
            stat.Items[1].Selected = true;
            // Typing 2 for the second row would exceed the order by 20 pieces and is refused.
            Assert.Equal(new[] { "产品数量超过出库清单20件！" }, Ui.Run(() => Ui.Call(stat, "OnItemActivate", EventArgs.Empty), onDialog: Ui.Type("2")));
            stat.SelectedItems.Clear();
            stat.Items[0].Selected = true;
            // The first btnDel leaves the row with 0 in its second column; the second, answered
            // Yes, removes it.
            Ui.Click(f, "btnDel");
            Assert.Equal("0", Ui.Row(stat, 0)[1]);
            Ui.Run(() => Ui.Click(f, "btnDel"), DialogResult.Yes);
            Assert.Equal(1, stat.Items.Count);
            Ui.Get<TextBox>(f, "txtLocal").Text = "A01-01-06";
            Ui.Click(f, "btnLocal");
            for (int i = 0; i < 3; i++) Ui.Scan(f, "6901234567892");
            Ui.Tap(f, "lvScanStat", 1);
            Ui.Run(() => Ui.Activate(f, "lvScanStat"), onDialog: Ui.Type("2"));
            // After typing 2 the total reads 40 pieces, and one more scan of 1001 raises it to 50
            // without a message.
            Assert.Equal("40", Ui.Get<Label>(f, "lblMount").Text);
            Assert.Empty(Ui.Run(() => Ui.Scan(f, "6901234567892")));
            Assert.Equal("50", Ui.Get<Label>(f, "lblMount").Text);
            NumericUpDown mount = Ui.Get<NumericUpDown>(f, "nudMount");
            // Setting the spinner to 4 would exceed the order by 10 pieces. The message is shown
            // and the value goes back to 3.
            Assert.Equal(new[] { "产品扫描数量超过出库清单10件！" }, Ui.Run(() => mount.Value = 4));
            Assert.Equal(3, mount.Value);
            Ui.Scan(f, "TP000009");
            Assert.Equal(new[] { "货位提示缓存已清空！" }, Ui.Run(() => Ui.Click(f, "btnCache")));
            Assert.Equal(new[] { "成功执行反出库作业！\n扫描数据已清空！" }, Ui.Run(() => Ui.Click(f, "upload")));
            // The upload puts 20 pieces of 1002 at A01-01-06 and 30 of 1001, three units of 10, at
            // TP000009.
            Assert.Equal(20, h.Stock("A01-01-06", "1002"));
            Assert.Equal(30, h.Stock("TP000009", "1001"));
            TLocal.S_General.IsManuMount = false;
            f.Close();
        }
    }
}
