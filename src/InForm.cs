/*
 * Drives inbound stock scanning on a handheld form. At start and on each mode change, initSel
 * posts WmsIn/sel to list receipts, orders or customers. Activating one entry posts WmsIn/scan,
 * loads its products into wd and shows the scanning tabs. Each product scan in ScanHandler either
 * appends rows to lvScanStat or raises the count of the last row, keeping pid and lst on that last
 * row and gmount and gpallet as running totals. A location or pallet scan then marks every
 * unplaced row as placed, and upload_Click sends all rows to WmsIn/save only when every row is
 * placed. The sysup flag is set around programmatic field changes so change handlers do not call
 * updScan again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace TalnoVan
{
    /// <summary>
    /// 入库作业
    /// </summary>
    public class InForm : ScanForm
    {
        /// <summary>
        /// Subitem indexes into lvScanStat rows. They must match the order of the keys array in
        /// addScan (pid, sta, location, mount, capacity, name, pdno, lotno, mdate, pkbar, pabar,
        /// barcode). Changing one without the other makes every read and write hit the wrong
        /// column.
        /// </summary>
        private const int COL_PID = 0;
        private const int COL_STA = 1;
        private const int COL_LOCATION = 2;
        private const int COL_MOUNT = 3;
        private const int COL_CAPACITY = 4;
        private const int COL_LOTNO = 7;
        private const int COL_MDATE = 8;
        private const int COL_PKBAR = 9;
        private const int COL_PABAR = 10;
        private const int COL_BARCODE = 11;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Running totals shown on the data tab. gmount adds mount times capacity, or just mount
        /// when capacity is 0. gpallet adds mount only for rows with a positive capacity.
        /// </summary>
        private int gpallet = 0, gmount = 0;
        /// <summary>
        /// Set while code changes the fields itself, so nudMount, nudSubs and text LostFocus
        /// handlers return at once instead of calling updScan or ScanHandler.
        /// </summary>
        private bool sysup = false;
        private ErpService es = null;
        /// <summary>
        /// Indexed by otyp, which is 1 to 3, so index 0 is padding and is never used for the window
        /// title.
        /// </summary>
        private string[] ostr = new string[] { "", "入库单", "订单", "客户" };
        private string pid = string.Empty;//当前产品ID
        private Int32 otyp = 3;//1入库单，2订单，3客户
        private WmData wd = new WmData();
        /// <summary>
        /// The attribute table of the last row added, which is the row updScan edits. It is
        /// compared with each new scan to decide between a new row and a count increase.
        /// </summary>
        private Hashtable lst = new Hashtable();

        #region 主窗体事件
        public InForm()
        {
            InitializeComponent();
            openScanner();
            // Images 1 by 20 pixels give the two lists taller rows without showing any visible
            // icon.
            ImageList img1 = new ImageList();
            img1.ImageSize = new System.Drawing.Size(1, 20);
            lvSel.SmallImageList = img1;
            lvSpd.SmallImageList = img1;
            // Loads the task list at start-up without the blocking "no results" notice, which only
            // the mode radio buttons request.
            initSel(false);
            // Manual count and capacity editing follows the general setting. The same setting
            // gates row editing in lvScanStat_ItemActivate.
            nudMount.Enabled = TLocal.S_General.IsManuMount;
            nudSubs.Enabled = TLocal.S_General.IsManuMount;
            wd.ISI = 1;
        }

        /// <summary>
        /// Handles both scanner input and barcodes typed through lblBar. Empty input is ignored.
        /// </summary>
        protected override void ScanHandler(string barText)
        {
            if (string.IsNullOrEmpty(barText))
            {
                return;
            }
            // Moving focus fires LostFocus on a batch, date or case-code box being edited. Its
            // pending edit is therefore written to the last row by txtCtrl_Blur before the scan
            // changes anything.
            txtLocal.Focus();
            Boolean isPos = TLocal.IsPos(barText);
            // Location and pallet codes place the pending rows instead of adding a product. Only a
            // location code also records location tips.
            if (isPos || TLocal.IsPallet(barText))
            {
                txtLocal.Text = barText;
                setLocal(isPos);
                return;
            }
            TipsTool.Dispose();
            Hashtable kvscan = wd.ParseCode(barText);
            if (kvscan == null)
            {
                MessageBox.Show(wd.Error, "提示");
                return;
            }
            // FetchPd can return several product tables for one code, and wd.Error is checked
            // after the call rather than the return value.
            List<Hashtable> scan = wd.FetchPd(kvscan);
            if (!string.IsNullOrEmpty(wd.Error))
            {
                MessageBox.Show(wd.Error, "提示");
            }
            else if (scan.Count == 0)
            {
                // When no product matches, any batch, date or capacity the parser found is copied
                // into the fields. If a current product exists, that data is applied to the last
                // row.
                if (kvscan.Contains("lotno"))
                {
                    txtLotno.Text = (string)kvscan["lotno"];
                }
                if (kvscan.Contains("mdate"))
                {
                    txtMdate.Text = (string)kvscan["mdate"];
                }
                if (kvscan.Contains("capacity"))
                {
                    nudSubs.Value = TLocal.IntVal(kvscan["capacity"]);
                }
                if (!pid.Equals(string.Empty))
                {
                    updScan();
                    return;
                }
            }
            // This line is also reached after an error message. Processing goes on only if at
            // least one product came back.
            if (scan.Count == 0) return;

            kvscan = scan[0];
            string pidscan = (string)kvscan["pid"];
            //if pid != last.pid or (+capacity, +lotno, +mdate) != last.

            Boolean newpid = !(wd.STP == 0 && pidscan.Equals(pid));
            if (!newpid)
                foreach (string k in new string[] { "capacity", "lotno", "mdate" })
                {
                    var last = lst.Contains(k) ? (string)lst[k] : string.Empty;
                    var scanned = kvscan.Contains(k) ? (string)kvscan[k] : string.Empty;
                    newpid |= last != scanned;
                }
            // Keeps the nudMount change and the field refresh below from starting updScan through
            // ValueChanged. updScan is called explicitly where it is needed.
            sysup = true;
            if (newpid)
            {
                // Rows are added in reverse, so scan[0] is added last. It becomes the final row
                // and leaves lst and pid pointing at itself, matching the fields filled by
                // initPd(kvscan).
                for (int i = scan.Count - 1; i >= 0; i--)
                {
                    addScan(scan[i]);
                }
                initPd(kvscan);
            }
            else//count+=scan.mount
            {
                // Adds the scanned mount, or 1 if the code carries none, to the current count. For
                // example, 2 plus a scan of 3 gives 5, which updScan then writes to the last row
                // and the totals.
                nudMount.Value = nudMount.Value + (TLocal.IntVal(kvscan.Contains("mount") ? kvscan["mount"] : "1"));
                updScan();
            }
            sysup = false;
            // Called after every scan that yields at least one product, whether a row was added or
            // a count was raised.
            wd.AddSerial();
            //popup tips
            if (TLocal.S_General.IsUsePosTip)
            {
                TipsTool.Pid(pidscan);
                this.Focus();
            }
        }

        /// <summary>
        /// Marks every row whose status is not "1" as placed. The scanned text goes into the
        /// location column for a location, or the pallet barcode column for a pallet. A non-empty
        /// location also records a tip of pid, location and mount times capacity for each row. Then
        /// the current product is cleared so later field edits cannot change placed rows. Returns
        /// false and warns when no unplaced row exists.
        /// </summary>
        private Boolean setLocal(Boolean isPos)
        {
            string pos = txtLocal.Text.Trim();
            int statu = isPos ? COL_LOCATION : COL_PABAR;
            var exPos = isPos && !pos.Equals(String.Empty);
            Boolean haveData = false;
            TipsTool.Dispose();
            for (int i = 0; i < lvScanStat.Items.Count; i++)
            {
                if (!lvScanStat.Items[i].SubItems[COL_STA].Text.Equals("1"))
                {
                    ListViewItem.ListViewSubItemCollection scan = lvScanStat.Items[i].SubItems;
                    scan[COL_STA].Text = "1";
                    scan[statu].Text = pos;
                    // The tip quantity is mount times capacity as given. For example, 3 times 12
                    // records 36.
                    if (exPos) TipsTool.Add(scan[COL_PID].Text, pos, TLocal.IntVal(scan[COL_MOUNT].Text) * TLocal.IntVal(scan[COL_CAPACITY].Text));
                    haveData = true;
                }
            }
            if (!haveData)
            {
                MessageBox.Show("请先扫描产品！");
                return haveData;
            }
            initPd();
            return haveData;
        }

        private void initPd()
        {
            sysup = true;
            pid = string.Empty;
            lst = new Hashtable();
            initPd(lst);
            sysup = false;
        }

        /// <summary>
        /// Fills every scan-info control that has a non-empty Tag from the matching key in ht, or
        /// blanks it. The two NumericUpDowns have empty Tags, so they are set separately: capacity
        /// defaults to 0 and mount to 1, the lowest value nudMount allows. Barcode and case code
        /// come from wd, not from ht, whenever ht has a pid.
        /// </summary>
        private void initPd(Hashtable ht)
        {
            string keyv;
            foreach (Control ctrl in tabPageScanInfo.Controls)
            {
                keyv = (string)ctrl.Tag;
                if (!string.IsNullOrEmpty(keyv))
                {
                    ctrl.Text = ht.Contains(keyv) ? (string)ht[keyv] : string.Empty;
                }
            }
            this.txtBar.Text = ht.Contains("pid") ? this.wd.BAR : string.Empty;
            this.txtPkbar.Text = ht.Contains("pid") ? this.wd.PKB : string.Empty;
            this.nudSubs.Value = ht.Contains("capacity") ? TLocal.IntVal(ht["capacity"]) : 0;
            this.nudMount.Value = ht.Contains("mount") ? TLocal.IntVal(ht["mount"]) : 1;
            txtLocal.Text = string.Empty;
        }

        /// <summary>
        /// Writes missing mount ("1") and capacity ("0") into the passed table itself, then builds
        /// a row in COL_ order with blanks for absent keys. The table becomes lst and its pid
        /// becomes the current pid. For example, mount 3 and capacity 12 add 36 to gmount and 3 to
        /// gpallet, while mount 5 and capacity 0 add 5 and 0.
        /// </summary>
        private void addScan(Hashtable ht)
        {
            string[] keys = { "pid", "sta", "location", "mount", "capacity", "name", "pdno", "lotno", "mdate", "pkbar", "pabar", "barcode" };
            var tem = new List<string>();
            if (!ht.Contains("mount")) ht.Add("mount", "1");
            if (!ht.Contains("capacity")) ht.Add("capacity", "0");
            foreach (string k in keys)
            {
                tem.Add(ht.Contains(k) ? Convert.ToString(ht[k]) : string.Empty);
            }
            lvScanStat.Items.Add(new ListViewItem(tem.ToArray()));
            lst = ht;
            pid = (string)ht["pid"];
            int capacity = TLocal.IntVal(ht["capacity"]);
            int mount = TLocal.IntVal(ht["mount"]);
            gmount += mount * (capacity > 0 ? capacity : 1);
            gpallet += capacity > 0 ? mount : 0;
            lblPallet.Text = gpallet.ToString();
            lblMount.Text = gmount.ToString();
            ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
        }

        /// <summary>
        /// Writes the current count, capacity, batch and date into the last row and lst. Totals are
        /// adjusted by the difference from the row's old values.
        /// </summary>
        private void updScan()
        {
            // With no current product (the rows were placed) there is no row to edit.
            if (lvScanStat.Items.Count < 1 || pid.Equals(string.Empty)) return;
            var scan = lvScanStat.Items[lvScanStat.Items.Count - 1];
            int ca0 = TLocal.IntVal(scan.SubItems[COL_CAPACITY].Text), ma0 = TLocal.IntVal(scan.SubItems[COL_MOUNT].Text);
            int ca = (int)nudSubs.Value, ma = (int)nudMount.Value;
            // For example, a row at mount 2 and capacity 10 changed to mount 3 adds 30 minus 20 =
            // 10 to gmount and 3 minus 2 = 1 to gpallet. Capacity 0 counts each mount as one piece
            // and no pallets.
            gmount += ma * (ca > 0 ? ca : 1) - ma0 * (ca0 > 0 ? ca0 : 1);
            gpallet += (ca > 0 ? ma : 0) - (ca0 > 0 ? ma0 : 0);

            lst["mount"] = scan.SubItems[COL_MOUNT].Text = ma + string.Empty;
            lst["capacity"] = scan.SubItems[COL_CAPACITY].Text = ca + string.Empty;
            lst["lotno"] = scan.SubItems[COL_LOTNO].Text = txtLotno.Text;
            lst["mdate"] = scan.SubItems[COL_MDATE].Text = txtMdate.Text;
            lblPallet.Text = gpallet.ToString();
            lblMount.Text = gmount.ToString();
        }
        #endregion

        /// <summary>
        /// Handles LostFocus of the batch, date and case-code boxes. It updates the row only when
        /// the text, once trimmed, differs from lst and a current product exists. updScan stores
        /// batch and date only.
        /// </summary>
        private void txtCtrl_Blur(object sender, EventArgs e)
        {
            if (sysup) return;
            TextBox tb = (TextBox)sender;
            if (tb.Name == "txtBar")
            {
                ScanHandler(tb.Text);
                return;
            }
            if (tb.Tag == null) return;

            string keyv = tb.Tag.ToString();
            string valv = lst.Contains(keyv) ? Convert.ToString(lst[keyv]) : string.Empty;
            if (tb.Text.Trim().Equals(valv)) return;
            if (pid.Equals(string.Empty)) return;
            updScan();
        }

        //页面级事件
        #region 页面事件
        protected void initData()
        {
            gmount = 0;
            gpallet = 0;
            lblNo.Text = "无";
            lblOd.Text = "无订单";
            lblCu.Text = "";
            lblPallet.Text = "0";
            lblMount.Text = "0";
            txtRemark.Text = "";
            wd.Init();
            lvScanStat.Items.Clear();
            lvSpd.Items.Clear();
            initPd();
            TipsTool.Clear();
            GC.Collect();
        }

        private void InForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TipsTool.Dispose();
            // Closing is blocked only when rows exist and the user does not answer Yes. Tips are
            // dismissed in every case but cleared only when the form actually closes.
            if (lvScanStat.Items.Count > 0 &&
                MessageBox.Show("当前有未上传的数据，确定要退出？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            TipsTool.Clear();
            closeScanner();
            e.Cancel = false;
        }

        private void upload_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            StringBuilder data = new StringBuilder();
            Boolean notfull = false;
            for (int i = 0; i < lvScanStat.Items.Count; i++)
            {
                ListViewItem lvi = lvScanStat.Items[i];
                // Each row becomes
                // ",[pid,location,mount,capacity,lotno,mdate,barcode,pkbar,pabar]". Text fields go
                // through TLocal.JsonString, while pid, mount and capacity are written raw. This
                // field order differs from the column order.
                data.AppendFormat(",[{0},{1},{2},{3},{4},{5},{6},{7},{8}]",
                    lvi.SubItems[COL_PID].Text, TLocal.JsonString(lvi.SubItems[COL_LOCATION].Text),
                    lvi.SubItems[COL_MOUNT].Text, lvi.SubItems[COL_CAPACITY].Text,
                    TLocal.JsonString(lvi.SubItems[COL_LOTNO].Text), TLocal.JsonString(lvi.SubItems[COL_MDATE].Text), TLocal.JsonString(lvi.SubItems[COL_BARCODE].Text),
                    TLocal.JsonString(lvi.SubItems[COL_PKBAR].Text), TLocal.JsonString(lvi.SubItems[COL_PABAR].Text));
                if (!lvi.SubItems[COL_STA].Text.Equals("1"))
                {
                    notfull = true;
                }
            }
            // The placement check comes before the empty check. With no rows nothing is unplaced,
            // so the user sees "no data" instead.
            if (notfull)
            {
                MessageBox.Show("当前有货物尚未上架，禁止上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (data.Length == 0)
            {
                MessageBox.Show("没有数据要上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                frmWaittingHelp.Show("正在上传数据，请稍候...");
                this.es = new ErpService();
                // Drops the leading comma and wraps the rows in brackets. For example, ",[a],[b]"
                // becomes "[[a],[b]]".
                data.Remove(0, 1).Insert(0, "[").Append("]");
                string inputs = string.Format("sn={0}&wiid={1}&cuid={2}&oid={3}&d={4}&mk={5}&stime={6}",
                    wd.Serial, this.wd.WIID, this.wd.CUID, wd.OID,
                    TLocal.UrlEncode(data.ToString()), TLocal.UrlEncode(txtRemark.Text), wd.StartT);
                JsonObject rep = new JsonObject(es.post("WmsIn/save", inputs));
                frmWaittingHelp.Dispose();
                // Status "2" clears the job without asking. Status "1" asks first, and any other
                // status only shows the server's info text, if there is any.
                if (rep["status"].Value.Equals("2"))
                {
                    MessageBox.Show("成功执行入库操作！\n扫描数据已清空！", "操作成功");
                    initData();
                    initSel(false);
                }
                else if (rep["status"].Value.Equals("1"))
                {
                    string msg = string.Format("{0}\n需要清空已上传的数据吗？",
                        string.IsNullOrEmpty(rep["info"].Value) ? "上传数据成功" : rep["info"].Value);
                    DialogResult r = MessageBox.Show(msg, "上传成功", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (r == DialogResult.Yes)
                    {
                        initData();
                        initSel(false);
                    }
                }
                else if (!string.IsNullOrEmpty(rep["info"].Value))
                {
                    MessageBox.Show(rep["info"].Value, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("发生错误，请情：\n" + ee.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                this.es = null;
                frmWaittingHelp.Dispose();
            }
        }

        protected override void onKeyDown(KeyEventArgs e)
        {
            // Enter (key code 13) moves focus to the next control inside pnlMain, so fields can be
            // stepped through from the keypad.
            if (e.KeyValue == 13)
            {
                SelectNextControl(pnlMain, true, true, true, true);
            }
        }
        #endregion

        private void btnCache_Click(object sender, EventArgs e)
        {
            TipsTool.Clear();
            MessageBox.Show("货位提示缓存已清空！", "提示");
        }

        /// <summary>
        /// Lets the user type a new count for the selected row, between 1 and 99999. Only the row's
        /// mount cell is rewritten. gmount, gpallet and lst are not touched here.
        /// </summary>
        private void lvScanStat_ItemActivate(object sender, EventArgs e)
        {
            if (!TLocal.S_General.IsManuMount)
            {
                return;
            }
            TipsTool.Dispose();
            if (lvScanStat.SelectedIndices.Count > 0)
            {
                int rowi = lvScanStat.SelectedIndices[0];
                InputWindow dlg = new InputWindow();
                DialogResult ret = dlg.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    int mount = 0;
                    try
                    {
                        // Input that IntVal rejects is treated as 0 and so falls under the
                        // greater-than-zero message.
                        mount = TLocal.IntVal(TLocal.InputBar);
                    }
                    catch
                    {
                        mount = 0;
                    }
                    if (mount <= 0)
                    {
                        MessageBox.Show("数值必须大于零！");
                        return;
                    }
                    if (mount > 99999)
                    {
                        MessageBox.Show("不能超过99999！");
                        return;
                    }
                    lvScanStat.Items[rowi].SubItems[COL_MOUNT].Text = mount + string.Empty;
                }
            }
        }

        #region 加载入库任务
        /// <summary>
        /// Shows the selection panel and fills lvSel from WmsIn/sel for the current otyp, six
        /// columns per entry. betip adds a three-second blocking notice when the server returns
        /// neither data nor info.
        /// </summary>
        private void initSel(Boolean betip)
        {
            this.Text = "选择" + ostr[this.otyp];
            pnlSel.Visible = true;
            lvSel.Items.Clear();
            tabControl1.SelectedIndex = 0;
            try
            {
                frmWaittingHelp.Show("正在加载，请稍后...");
                es = new ErpService();
                JsonObject rep = new JsonObject(this.es.post("WmsIn/sel", "ot=" + this.otyp));
                frmWaittingHelp.Dispose();
                if (rep["status"].Value.Equals("1"))
                {
                    JsonProperty list = rep["data"];
                    for (int i = 0; i < list.Count; i++)
                    {
                        lvSel.Items.Add(new ListViewItem(new string[] { 
                                list[i][0].Value, list[i][1].Value, list[i][2].Value, list[i][3].Value, list[i][4].Value ,list[i][5].Value
                            }));
                    }
                }
                else if (!string.IsNullOrEmpty(rep["info"].Value))
                {
                    MessageBox.Show(rep["info"].Value, "提示");
                }
                else if (betip)
                {
                    frmWaittingHelp.Show("没有查询结果！！");
                    System.Threading.Thread.Sleep(3000);
                    frmWaittingHelp.Dispose();
                }
            }
            catch (Exception e)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载入库任务失败：" + e.Message, "提示");
            }
            finally
            {
                this.es = null;
            }
        }

        /// <summary>
        /// Loads the chosen entry's products with WmsIn/scan, using hidden column 0 as cuid and
        /// column 1 as bid. On success it resets wd, registers each product with wd and lists it in
        /// lvSpd, then applies the scan rule from info. Only otyp 1 fills WIID and otyp 2 fills
        /// OID. Any failure returns before the panel is hidden, so the selection list stays open.
        /// </summary>
        private void lvSel_ItemActivate(object sender, EventArgs e)
        {

            if (lvSel.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择项目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            ListViewItem.ListViewSubItemCollection lvi = lvSel.Items[lvSel.SelectedIndices[0]].SubItems;

            try
            {
                frmWaittingHelp.Show("正在加载扫描数据，请稍后...");
                es = new ErpService();
                JsonObject rep = new JsonObject(this.es.post("WmsIn/scan", "cuid=" + lvi[0].Text + "&bid=" + lvi[1].Text + "&ot=" + this.otyp));
                frmWaittingHelp.Dispose();
                if (rep["status"].Value.Equals("1"))
                {
                    wd.Init();
                    JsonProperty list = rep["data"];
                    for (int i = 0; i < list.Count; i++)
                    {
                        wd.AddPd(list[i]);
                        // Rows are appended here, and lvSpd is emptied only by initData.
                        lvSpd.Items.Add(new ListViewItem(new string[] { list[i]["pid"].Value, list[i]["name"].Value, list[i]["pdno"].Value, list[i]["code"].Value }));
                    }
                    wd.SetScanRule(rep["info"].Value);
                }
                else
                {
                    MessageBox.Show("加载失败：" + rep["info"].Value, "提示");
                    return;
                }
            }
            catch (Exception ee)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载扫描数据失败：" + ee.Message, "提示");
                return;
            }
            finally
            {
                this.es = null;
            }

            lblCu.Text = lvi[3].Text;
            lblSb.Text = lvi[5].Text;
            wd.CUID = TLocal.IntVal(lvi[0].Text);
            if (otyp == 1)
            {
                wd.WIID = TLocal.IntVal(lvi[1].Text);
                lblNo.Text = lvi[2].Text;
            }
            if (otyp == 2)
            {
                wd.OID = TLocal.IntVal(lvi[1].Text);
                lblOd.Text = lvi[2].Text;
            }
            this.Text = "入库作业";
            pnlSel.Visible = false;
        }

        /// <summary>
        /// Starts a row from a product picked in lvSpd, as a product scan would. initPd runs before
        /// addScan, so the fields show mount 1 and capacity 0 unless the product table already
        /// carries them.
        /// </summary>
        private void lvSpd_ItemActivate(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            if (lvSpd.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择项目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            Hashtable ht = wd.GetPd(lvSpd.Items[lvSpd.SelectedIndices[0]].SubItems[0].Text);
            if (ht != null)
            {
                this.pid = ht["pid"].ToString();
                sysup = true;
                initPd(ht);
                addScan(ht);
                sysup = false;
            }
            pnlSpd.Visible = false;
        }
        #endregion

        #region 控件事件
        private void btnInit_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            DialogResult r = MessageBox.Show("确认要放弃当前入库作业，重新开始？", "初始化", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (r == DialogResult.Yes)
            {
                initData();
                initSel(false);
            }
        }

        private void rdoWi_CheckedChanged(object sender, EventArgs e)
        {
            // Returns when otyp is already 1, so the task list reloads only on an actual mode
            // change.
            if (this.otyp == 1) return;
            this.otyp = 1;
            initSel(true);
        }

        private void rdoOd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.otyp == 2) return;
            otyp = 2;
            initSel(true);
        }

        private void rdoCu_CheckedChanged(object sender, EventArgs e)
        {
            if (this.otyp == 3) return;
            this.otyp = 3;
            initSel(true);
        }

        private void btnLocal_Click(object sender, EventArgs e)
        {
            // An empty location needs confirmation. setLocal then marks rows placed with a blank
            // location and records no tips.
            if (string.IsNullOrEmpty(txtLocal.Text))
            {
                TipsTool.Dispose();
                if (DialogResult.Yes != MessageBox.Show("确认要使用空库位？", "空库位警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }
            this.setLocal(true);
        }

        private void btnHspd_Click(object sender, EventArgs e)
        {
            this.pnlSpd.Visible = false;
        }

        private void lblName_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            // The product list applies only after a receipt or an order was loaded, that is, when
            // WIID or OID is nonzero.
            if (wd.WIID == 0 && wd.OID == 0)
            {
                MessageBox.Show("当前模式不支持产品选择！");
                return;
            }
            this.pnlSpd.Visible = true;
        }

        private void nudMount_ValueChanged(object sender, EventArgs e)
        {
            if (sysup)
            {
                return;
            }
            updScan();
        }

        private void nudSubs_ValueChanged(object sender, EventArgs e)
        {
            if (sysup)
            {
                return;
            }
            updScan();
        }

        /// <summary>
        /// A placed row is only returned to unplaced, with its location cleared. An unplaced row is
        /// deleted after confirmation, and its mount times capacity is taken off the totals. For
        /// example, mount 4 at capacity 6 subtracts 24 from gmount and 4 from gpallet.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            if (lvScanStat.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择要删除的项目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            int del = lvScanStat.SelectedIndices[0];

            if (lvScanStat.Items[del].SubItems[COL_STA].Text.Equals("1"))
            {
                lvScanStat.Items[del].SubItems[COL_STA].Text = "0";
                lvScanStat.Items[del].SubItems[COL_LOCATION].Text = "";
            }
            else if (DialogResult.Yes == MessageBox.Show("确认要删除选中项？", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                // Deleting the last row clears the current product first, so updScan cannot later
                // write into the row that becomes last.
                if (lvScanStat.SelectedIndices[0] == lvScanStat.Items.Count - 1)//删除的是上一个
                {
                    initPd();
                }
                int ca0 = TLocal.IntVal(lvScanStat.Items[del].SubItems[COL_CAPACITY].Text), ma0 = TLocal.IntVal(lvScanStat.Items[del].SubItems[COL_MOUNT].Text);
                gmount -= ma0 * (ca0 > 0 ? ca0 : 1);
                gpallet -= ca0 > 0 ? ma0 : 0;
                lblPallet.Text = gpallet.ToString();
                lblMount.Text = gmount.ToString();
                lvScanStat.Items.Remove(lvScanStat.Items[del]);
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TipsTool.Dispose();
        }

        private void lblBar_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            // Manual barcode entry goes through ScanHandler, the same path as the scanner.
            InputWindow dlg = new InputWindow();
            DialogResult ret = dlg.ShowDialog();
            if (ret == DialogResult.OK)
            {
                ScanHandler(TLocal.InputBar);
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            pnlMain = new Panel();
            tabControl1 = new TabControl();
            tabPageScanInfo = new TabPage();
            txtBar = new TextBox();
            txtSpec = new Label();
            txtPdno = new Label();
            txtUnit = new Label();
            txtSize = new Label();
            txtColor = new Label();
            txtCode = new Label();
            txtName = new Label();
            nudMount = new NumericUpDown();
            nudSubs = new NumericUpDown();
            lblBar = new LinkLabel();
            lblName = new LinkLabel();
            label7 = new Label();
            txtMdate = new TextBox();
            txtLocal = new TextBox();
            txtLotno = new TextBox();
            txtPkbar = new TextBox();
            label19 = new Label();
            lblLocal = new Label();
            label12 = new Label();
            label17 = new Label();
            label15 = new Label();
            label14 = new Label();
            label11 = new Label();
            label13 = new Label();
            label10 = new Label();
            lblCode = new Label();
            lblPdno = new Label();
            btnLocal = new Button();
            tabPageScanStat = new TabPage();
            btnDel = new Button();
            lvScanStat = new ListView();
            columnHeader14 = new ColumnHeader();
            columnHeader16 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader15 = new ColumnHeader();
            columnHeader12 = new ColumnHeader();
            columnHeader13 = new ColumnHeader();
            columnHeader18 = new ColumnHeader();
            columnHeader19 = new ColumnHeader();
            columnHeader17 = new ColumnHeader();
            columnHeader24 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            tabPageData = new TabPage();
            lblSb = new Label();
            label9 = new Label();
            lblOd = new Label();
            label5 = new Label();
            lblMount = new Label();
            label8 = new Label();
            lblPallet = new Label();
            label6 = new Label();
            lblCu = new Label();
            label3 = new Label();
            btnInit = new Button();
            btnCache = new Button();
            lblNo = new Label();
            label2 = new Label();
            txtRemark = new TextBox();
            label1 = new Label();
            upload = new Button();
            pnlSel = new Panel();
            rdoCu = new RadioButton();
            rdoOd = new RadioButton();
            rdoWi = new RadioButton();
            lvSel = new ListView();
            columnHeader10 = new ColumnHeader();
            columnHeader11 = new ColumnHeader();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader9 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            label4 = new Label();
            pnlSpd = new Panel();
            btnHspd = new Button();
            lvSpd = new ListView();
            columnHeader23 = new ColumnHeader();
            columnHeader20 = new ColumnHeader();
            columnHeader21 = new ColumnHeader();
            columnHeader22 = new ColumnHeader();
            pnlMain.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageScanInfo.SuspendLayout();
            tabPageScanStat.SuspendLayout();
            tabPageData.SuspendLayout();
            pnlSel.SuspendLayout();
            pnlSpd.SuspendLayout();
            SuspendLayout();
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "ColumnHeader";
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "ColumnHeader";
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(tabControl1);
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(238, 268);
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPageScanInfo);
            tabControl1.Controls.Add(tabPageScanStat);
            tabControl1.Controls.Add(tabPageData);
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(238, 269);
            tabControl1.TabIndex = 1;
            tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageScanInfo
            // 
            tabPageScanInfo.BackColor = SystemColors.ActiveCaptionText;
            tabPageScanInfo.Controls.Add(txtBar);
            tabPageScanInfo.Controls.Add(txtSpec);
            tabPageScanInfo.Controls.Add(txtPdno);
            tabPageScanInfo.Controls.Add(txtUnit);
            tabPageScanInfo.Controls.Add(txtSize);
            tabPageScanInfo.Controls.Add(txtColor);
            tabPageScanInfo.Controls.Add(txtCode);
            tabPageScanInfo.Controls.Add(txtName);
            tabPageScanInfo.Controls.Add(nudMount);
            tabPageScanInfo.Controls.Add(nudSubs);
            tabPageScanInfo.Controls.Add(lblBar);
            tabPageScanInfo.Controls.Add(lblName);
            tabPageScanInfo.Controls.Add(label7);
            tabPageScanInfo.Controls.Add(txtMdate);
            tabPageScanInfo.Controls.Add(txtLocal);
            tabPageScanInfo.Controls.Add(txtLotno);
            tabPageScanInfo.Controls.Add(txtPkbar);
            tabPageScanInfo.Controls.Add(label19);
            tabPageScanInfo.Controls.Add(lblLocal);
            tabPageScanInfo.Controls.Add(label12);
            tabPageScanInfo.Controls.Add(label17);
            tabPageScanInfo.Controls.Add(label15);
            tabPageScanInfo.Controls.Add(label14);
            tabPageScanInfo.Controls.Add(label11);
            tabPageScanInfo.Controls.Add(label13);
            tabPageScanInfo.Controls.Add(label10);
            tabPageScanInfo.Controls.Add(lblCode);
            tabPageScanInfo.Controls.Add(lblPdno);
            tabPageScanInfo.Controls.Add(btnLocal);
            tabPageScanInfo.Location = new Point(4, 25);
            tabPageScanInfo.Name = "tabPageScanInfo";
            tabPageScanInfo.Size = new Size(230, 240);
            tabPageScanInfo.Text = "扫描操作";
            // 
            // txtBar
            // 
            txtBar.Location = new Point(40, 2);
            txtBar.MaxLength = 50;
            txtBar.Name = "txtBar";
            txtBar.ReadOnly = true;
            txtBar.Size = new Size(185, 23);
            txtBar.TabIndex = 1;
            txtBar.Tag = "bar";
            // 
            // txtSpec
            // 
            txtSpec.ForeColor = SystemColors.WindowText;
            txtSpec.Location = new Point(40, 130);
            txtSpec.Name = "txtSpec";
            txtSpec.Size = new Size(103, 18);
            txtSpec.Tag = "spec";
            // 
            // txtPdno
            // 
            txtPdno.ForeColor = SystemColors.WindowText;
            txtPdno.Location = new Point(40, 105);
            txtPdno.Name = "txtPdno";
            txtPdno.Size = new Size(103, 18);
            txtPdno.Tag = "pdno";
            // 
            // txtUnit
            // 
            txtUnit.ForeColor = SystemColors.WindowText;
            txtUnit.Location = new Point(183, 130);
            txtUnit.Name = "txtUnit";
            txtUnit.Size = new Size(44, 18);
            txtUnit.Tag = "punit";
            // 
            // txtSize
            // 
            txtSize.ForeColor = SystemColors.WindowText;
            txtSize.Location = new Point(183, 105);
            txtSize.Name = "txtSize";
            txtSize.Size = new Size(44, 18);
            txtSize.Tag = "size";
            // 
            // txtColor
            // 
            txtColor.ForeColor = SystemColors.WindowText;
            txtColor.Location = new Point(183, 80);
            txtColor.Name = "txtColor";
            txtColor.Size = new Size(44, 18);
            txtColor.Tag = "color";
            // 
            // txtCode
            // 
            txtCode.ForeColor = SystemColors.WindowText;
            txtCode.Location = new Point(40, 80);
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(103, 18);
            txtCode.Tag = "code";
            // 
            // txtName
            // 
            txtName.ForeColor = SystemColors.WindowText;
            txtName.Location = new Point(40, 55);
            txtName.Name = "txtName";
            txtName.Size = new Size(185, 18);
            txtName.Tag = "name";
            // 
            // nudMount
            // 
            nudMount.Location = new Point(175, 181);
            nudMount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            nudMount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nudMount.Name = "nudMount";
            nudMount.Size = new Size(56, 24);
            nudMount.TabIndex = 122;
            nudMount.Tag = "";
            nudMount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nudMount.ValueChanged += new System.EventHandler(this.nudMount_ValueChanged);
            // 
            // nudSubs
            // 
            nudSubs.Location = new Point(175, 151);
            nudSubs.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            nudSubs.Name = "nudSubs";
            nudSubs.Size = new Size(56, 24);
            nudSubs.TabIndex = 121;
            nudSubs.Tag = "";
            nudSubs.ValueChanged += new System.EventHandler(this.nudSubs_ValueChanged);
            // 
            // lblBar
            // 
            lblBar.ForeColor = Color.DarkGreen;
            lblBar.Location = new Point(1, 5);
            lblBar.Name = "lblBar";
            lblBar.Size = new Size(50, 18);
            lblBar.TabIndex = 100;
            lblBar.Text = "条 码";
            lblBar.Click += new System.EventHandler(this.lblBar_Click);
            // 
            // lblName
            // 
            lblName.ForeColor = Color.DarkGreen;
            lblName.Location = new Point(1, 55);
            lblName.Name = "lblName";
            lblName.Size = new Size(50, 18);
            lblName.TabIndex = 100;
            lblName.Text = "品 名";
            lblName.Click += new System.EventHandler(this.lblName_Click);
            // 
            // label7
            // 
            label7.Location = new Point(143, 155);
            label7.Name = "label7";
            label7.Size = new Size(51, 18);
            label7.Text = "容数";
            // 
            // txtMdate
            // 
            txtMdate.Location = new Point(40, 182);
            txtMdate.MaxLength = 10;
            txtMdate.Name = "txtMdate";
            txtMdate.Size = new Size(103, 23);
            txtMdate.TabIndex = 4;
            txtMdate.Tag = "mdate";
            txtMdate.LostFocus += new System.EventHandler(this.txtCtrl_Blur);
            // 
            // txtLocal
            // 
            txtLocal.Location = new Point(40, 212);
            txtLocal.MaxLength = 25;
            txtLocal.Name = "txtLocal";
            txtLocal.Size = new Size(103, 23);
            txtLocal.TabIndex = 7;
            // 
            // txtLotno
            // 
            txtLotno.Location = new Point(40, 152);
            txtLotno.MaxLength = 30;
            txtLotno.Name = "txtLotno";
            txtLotno.Size = new Size(103, 23);
            txtLotno.TabIndex = 3;
            txtLotno.Tag = "lotno";
            txtLotno.LostFocus += new System.EventHandler(this.txtCtrl_Blur);
            // 
            // txtPkbar
            // 
            txtPkbar.Location = new Point(40, 27);
            txtPkbar.MaxLength = 100;
            txtPkbar.Name = "txtPkbar";
            txtPkbar.Size = new Size(185, 23);
            txtPkbar.TabIndex = 2;
            txtPkbar.Tag = "pkbar";
            txtPkbar.LostFocus += new System.EventHandler(this.txtCtrl_Blur);
            // 
            // label19
            // 
            label19.Location = new Point(143, 185);
            label19.Name = "label19";
            label19.Size = new Size(51, 18);
            label19.Text = "件数";
            // 
            // lblLocal
            // 
            lblLocal.Location = new Point(1, 213);
            lblLocal.Name = "lblLocal";
            lblLocal.Size = new Size(50, 18);
            lblLocal.Text = "库位：";
            // 
            // label12
            // 
            label12.Location = new Point(1, 185);
            label12.Name = "label12";
            label12.Size = new Size(50, 18);
            label12.Text = "产日：";
            // 
            // label17
            // 
            label17.Location = new Point(1, 30);
            label17.Name = "label17";
            label17.Size = new Size(50, 18);
            label17.Text = "箱码：";
            // 
            // label15
            // 
            label15.Location = new Point(1, 155);
            label15.Name = "label15";
            label15.Size = new Size(50, 18);
            label15.Text = "批号：";
            // 
            // label14
            // 
            label14.Location = new Point(144, 105);
            label14.Name = "label14";
            label14.Size = new Size(50, 18);
            label14.Text = "尺寸：";
            // 
            // label11
            // 
            label11.Location = new Point(144, 80);
            label11.Name = "label11";
            label11.Size = new Size(50, 18);
            label11.Text = "颜色：";
            // 
            // label13
            // 
            label13.Location = new Point(144, 130);
            label13.Name = "label13";
            label13.Size = new Size(50, 18);
            label13.Text = "单位：";
            // 
            // label10
            // 
            label10.Location = new Point(1, 130);
            label10.Name = "label10";
            label10.Size = new Size(50, 18);
            label10.Text = "规格：";
            // 
            // lblCode
            // 
            lblCode.ForeColor = SystemColors.WindowText;
            lblCode.Location = new Point(1, 80);
            lblCode.Name = "lblCode";
            lblCode.Size = new Size(50, 18);
            lblCode.Text = "代码：";
            // 
            // lblPdno
            // 
            lblPdno.ForeColor = SystemColors.WindowText;
            lblPdno.Location = new Point(1, 105);
            lblPdno.Name = "lblPdno";
            lblPdno.Size = new Size(50, 18);
            lblPdno.Text = "编码：";
            // 
            // btnLocal
            // 
            btnLocal.Location = new Point(151, 212);
            btnLocal.Name = "btnLocal";
            btnLocal.Size = new Size(71, 23);
            btnLocal.TabIndex = 99;
            btnLocal.Text = "确 定";
            btnLocal.Click += new System.EventHandler(this.btnLocal_Click);
            // 
            // tabPageScanStat
            // 
            tabPageScanStat.BackColor = SystemColors.ActiveCaptionText;
            tabPageScanStat.Controls.Add(btnDel);
            tabPageScanStat.Controls.Add(lvScanStat);
            tabPageScanStat.Location = new Point(4, 25);
            tabPageScanStat.Name = "tabPageScanStat";
            tabPageScanStat.Size = new Size(230, 240);
            tabPageScanStat.Text = "扫描数据";
            // 
            // btnDel
            // 
            btnDel.Dock = DockStyle.Bottom;
            btnDel.Location = new Point(0, 221);
            btnDel.Name = "btnDel";
            btnDel.Size = new Size(230, 19);
            btnDel.TabIndex = 2;
            btnDel.Text = "删除选中项";
            btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lvScanStat
            // 
            lvScanStat.Columns.Add(columnHeader14);
            lvScanStat.Columns.Add(columnHeader16);
            lvScanStat.Columns.Add(columnHeader3);
            lvScanStat.Columns.Add(columnHeader5);
            lvScanStat.Columns.Add(columnHeader15);
            lvScanStat.Columns.Add(columnHeader12);
            lvScanStat.Columns.Add(columnHeader13);
            lvScanStat.Columns.Add(columnHeader18);
            lvScanStat.Columns.Add(columnHeader19);
            lvScanStat.Columns.Add(columnHeader17);
            lvScanStat.Columns.Add(columnHeader24);
            lvScanStat.Columns.Add(columnHeader4);
            lvScanStat.FullRowSelect = true;
            lvScanStat.Location = new Point(-4, -1);
            lvScanStat.Name = "lvScanStat";
            lvScanStat.Size = new Size(235, 222);
            lvScanStat.TabIndex = 1;
            lvScanStat.View = View.Details;
            lvScanStat.ItemActivate += new System.EventHandler(this.lvScanStat_ItemActivate);
            // 
            // columnHeader14
            // 
            columnHeader14.Text = "PID";
            columnHeader14.Width = 0;
            // 
            // columnHeader16
            // 
            columnHeader16.Text = "STA";
            columnHeader16.Width = 0;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "货位";
            columnHeader3.Width = 75;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "件数";
            columnHeader5.TextAlign = HorizontalAlignment.Center;
            columnHeader5.Width = 38;
            // 
            // columnHeader15
            // 
            columnHeader15.Text = "容数";
            columnHeader15.TextAlign = HorizontalAlignment.Center;
            columnHeader15.Width = 42;
            // 
            // columnHeader12
            // 
            columnHeader12.Text = "产品名称";
            columnHeader12.Width = 100;
            // 
            // columnHeader13
            // 
            columnHeader13.Text = "编码代码";
            columnHeader13.Width = 88;
            // 
            // columnHeader18
            // 
            columnHeader18.Text = "批号";
            columnHeader18.Width = 70;
            // 
            // columnHeader19
            // 
            columnHeader19.Text = "生产日期";
            columnHeader19.Width = 80;
            // 
            // columnHeader17
            // 
            columnHeader17.Text = "箱码";
            columnHeader17.Width = 110;
            // 
            // columnHeader24
            // 
            columnHeader24.Text = "托盘条码";
            columnHeader24.Width = 80;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "产品条码";
            columnHeader4.Width = 99;
            // 
            // tabPageData
            // 
            tabPageData.Controls.Add(lblSb);
            tabPageData.Controls.Add(label9);
            tabPageData.Controls.Add(lblOd);
            tabPageData.Controls.Add(label5);
            tabPageData.Controls.Add(lblMount);
            tabPageData.Controls.Add(label8);
            tabPageData.Controls.Add(lblPallet);
            tabPageData.Controls.Add(label6);
            tabPageData.Controls.Add(lblCu);
            tabPageData.Controls.Add(label3);
            tabPageData.Controls.Add(btnInit);
            tabPageData.Controls.Add(btnCache);
            tabPageData.Controls.Add(lblNo);
            tabPageData.Controls.Add(label2);
            tabPageData.Controls.Add(txtRemark);
            tabPageData.Controls.Add(label1);
            tabPageData.Controls.Add(upload);
            tabPageData.Location = new Point(4, 25);
            tabPageData.Name = "tabPageData";
            tabPageData.Size = new Size(230, 240);
            tabPageData.Text = "数据管理";
            // 
            // lblSb
            // 
            lblSb.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblSb.Location = new Point(63, 75);
            lblSb.Name = "lblSb";
            lblSb.Size = new Size(153, 18);
            // 
            // label9
            // 
            label9.Location = new Point(6, 75);
            label9.Name = "label9";
            label9.Size = new Size(69, 18);
            label9.Text = "客单号：";
            // 
            // lblOd
            // 
            lblOd.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblOd.Location = new Point(63, 6);
            lblOd.Name = "lblOd";
            lblOd.Size = new Size(153, 18);
            lblOd.Text = "无订单";
            // 
            // label5
            // 
            label5.Location = new Point(6, 6);
            label5.Name = "label5";
            label5.Size = new Size(69, 18);
            label5.Text = "订单号：";
            // 
            // lblMount
            // 
            lblMount.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblMount.Location = new Point(63, 121);
            lblMount.Name = "lblMount";
            lblMount.Size = new Size(153, 18);
            // 
            // label8
            // 
            label8.Location = new Point(6, 121);
            label8.Name = "label8";
            label8.Size = new Size(69, 18);
            label8.Text = "扫描数：";
            // 
            // lblPallet
            // 
            lblPallet.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblPallet.Location = new Point(63, 98);
            lblPallet.Name = "lblPallet";
            lblPallet.Size = new Size(153, 18);
            // 
            // label6
            // 
            label6.Location = new Point(6, 98);
            label6.Name = "label6";
            label6.Size = new Size(69, 18);
            label6.Text = "箱托数：";
            // 
            // lblCu
            // 
            lblCu.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblCu.Location = new Point(63, 52);
            lblCu.Name = "lblCu";
            lblCu.Size = new Size(153, 18);
            // 
            // label3
            // 
            label3.Location = new Point(6, 52);
            label3.Name = "label3";
            label3.Size = new Size(69, 18);
            label3.Text = "客　户：";
            // 
            // btnInit
            // 
            btnInit.Location = new Point(16, 195);
            btnInit.Name = "btnInit";
            btnInit.Size = new Size(75, 23);
            btnInit.TabIndex = 12;
            btnInit.Text = "初始化";
            btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnCache
            // 
            btnCache.Location = new Point(77, 170);
            btnCache.Name = "btnCache";
            btnCache.Size = new Size(75, 22);
            btnCache.TabIndex = 13;
            btnCache.Text = "清空缓存";
            btnCache.Click += new System.EventHandler(this.btnCache_Click);
            // 
            // lblNo
            // 
            lblNo.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblNo.Location = new Point(63, 29);
            lblNo.Name = "lblNo";
            lblNo.Size = new Size(153, 18);
            lblNo.Text = "无";
            // 
            // label2
            // 
            label2.Location = new Point(6, 29);
            label2.Name = "label2";
            label2.Size = new Size(69, 18);
            label2.Text = "入库单：";
            // 
            // txtRemark
            // 
            txtRemark.Location = new Point(63, 145);
            txtRemark.Name = "txtRemark";
            txtRemark.Size = new Size(154, 23);
            txtRemark.TabIndex = 3;
            // 
            // label1
            // 
            label1.Location = new Point(6, 148);
            label1.Name = "label1";
            label1.Size = new Size(69, 18);
            label1.Text = "备　注：";
            // 
            // upload
            // 
            upload.Location = new Point(138, 195);
            upload.Name = "upload";
            upload.Size = new Size(75, 23);
            upload.TabIndex = 1;
            upload.Text = "上传数据";
            upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // pnlSel
            // 
            pnlSel.Controls.Add(rdoCu);
            pnlSel.Controls.Add(rdoOd);
            pnlSel.Controls.Add(rdoWi);
            pnlSel.Controls.Add(lvSel);
            pnlSel.Controls.Add(label4);
            pnlSel.Location = new Point(0, 0);
            pnlSel.Name = "pnlSel";
            pnlSel.Size = new Size(238, 269);
            // 
            // rdoCu
            // 
            rdoCu.Checked = true;
            rdoCu.Location = new Point(179, 247);
            rdoCu.Name = "rdoCu";
            rdoCu.Size = new Size(63, 20);
            rdoCu.TabIndex = 6;
            rdoCu.Text = "客户";
            rdoCu.CheckedChanged += new System.EventHandler(this.rdoCu_CheckedChanged);
            // 
            // rdoOd
            // 
            rdoOd.Location = new Point(125, 247);
            rdoOd.Name = "rdoOd";
            rdoOd.Size = new Size(77, 20);
            rdoOd.TabIndex = 7;
            rdoOd.TabStop = false;
            rdoOd.Text = "订单";
            rdoOd.CheckedChanged += new System.EventHandler(this.rdoOd_CheckedChanged);
            // 
            // rdoWi
            // 
            rdoWi.Location = new Point(56, 247);
            rdoWi.Name = "rdoWi";
            rdoWi.Size = new Size(77, 20);
            rdoWi.TabIndex = 5;
            rdoWi.TabStop = false;
            rdoWi.Text = "入库单";
            rdoWi.CheckedChanged += new System.EventHandler(this.rdoWi_CheckedChanged);
            // 
            // lvSel
            // 
            lvSel.Activation = ItemActivation.TwoClick;
            lvSel.Columns.Add(columnHeader10);
            lvSel.Columns.Add(columnHeader11);
            lvSel.Columns.Add(columnHeader1);
            lvSel.Columns.Add(columnHeader2);
            lvSel.Columns.Add(columnHeader9);
            lvSel.Columns.Add(columnHeader8);
            lvSel.FullRowSelect = true;
            lvSel.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvSel.Location = new Point(0, 1);
            lvSel.Name = "lvSel";
            lvSel.Size = new Size(238, 242);
            lvSel.TabIndex = 4;
            lvSel.TabStop = false;
            lvSel.View = View.Details;
            lvSel.ItemActivate += new System.EventHandler(this.lvSel_ItemActivate);
            // 
            // columnHeader10
            // 
            columnHeader10.Text = "CUID";
            columnHeader10.Width = 0;
            // 
            // columnHeader11
            // 
            columnHeader11.Text = "SID";
            columnHeader11.Width = 0;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "编号";
            columnHeader1.Width = 82;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "客户名称";
            columnHeader2.Width = 85;
            // 
            // columnHeader9
            // 
            columnHeader9.Text = "件数";
            columnHeader9.Width = 50;
            // 
            // columnHeader8
            // 
            columnHeader8.Text = "客户单号";
            columnHeader8.Width = 100;
            // 
            // label4
            // 
            label4.Location = new Point(2, 248);
            label4.Name = "label4";
            label4.Size = new Size(74, 18);
            label4.Text = "入库按：";
            // 
            // pnlSpd
            // 
            pnlSpd.Controls.Add(btnHspd);
            pnlSpd.Controls.Add(lvSpd);
            pnlSpd.Location = new Point(0, 0);
            pnlSpd.Name = "pnlSpd";
            pnlSpd.Size = new Size(238, 269);
            pnlSpd.Visible = false;
            // 
            // btnHspd
            // 
            btnHspd.Dock = DockStyle.Bottom;
            btnHspd.Location = new Point(0, 244);
            btnHspd.Name = "btnHspd";
            btnHspd.Size = new Size(238, 25);
            btnHspd.TabIndex = 1;
            btnHspd.Text = "取   消";
            btnHspd.Click += new System.EventHandler(this.btnHspd_Click);
            // 
            // lvSpd
            // 
            lvSpd.Activation = ItemActivation.TwoClick;
            lvSpd.Columns.Add(columnHeader23);
            lvSpd.Columns.Add(columnHeader20);
            lvSpd.Columns.Add(columnHeader21);
            lvSpd.Columns.Add(columnHeader22);
            lvSpd.FullRowSelect = true;
            lvSpd.Location = new Point(0, 0);
            lvSpd.Name = "lvSpd";
            lvSpd.Size = new Size(238, 243);
            lvSpd.TabIndex = 88;
            lvSpd.TabStop = false;
            lvSpd.View = View.Details;
            lvSpd.ItemActivate += new System.EventHandler(this.lvSpd_ItemActivate);
            // 
            // columnHeader23
            // 
            columnHeader23.Text = "PID";
            columnHeader23.Width = 0;
            // 
            // columnHeader20
            // 
            columnHeader20.Text = "品名";
            columnHeader20.Width = 110;
            // 
            // columnHeader21
            // 
            columnHeader21.Text = "代码";
            columnHeader21.Width = 120;
            // 
            // columnHeader22
            // 
            columnHeader22.Text = "编码";
            columnHeader22.Width = 90;
            // 
            // InForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SystemColors.ActiveCaptionText;
            ClientSize = new Size(238, 269);
            Controls.Add(pnlSel);
            Controls.Add(pnlSpd);
            Controls.Add(pnlMain);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InForm";
            Text = "入库作业";
            Closing += new System.ComponentModel.CancelEventHandler(this.InForm_Closing);
            pnlMain.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPageScanInfo.ResumeLayout(false);
            tabPageScanStat.ResumeLayout(false);
            tabPageData.ResumeLayout(false);
            pnlSel.ResumeLayout(false);
            pnlSpd.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private Panel pnlMain;
        private TabControl tabControl1;
        private TabPage tabPageScanInfo;
        private TextBox txtLotno;
        private TextBox txtPkbar;
        private TextBox txtBar;
        private Label label19;
        private Label lblLocal;
        private Label label12;
        private Label label17;
        private Label label15;
        private Label label14;
        private Label label11;
        private Label label13;
        private Label label10;
        private Label lblCode;
        private Label lblPdno;
        private Button btnLocal;
        private TabPage tabPageScanStat;
        /// <summary>
        /// Its twelve columns, the first two zero width, hold exactly the values indexed by the
        /// COL_ constants.
        /// </summary>
        private ListView lvScanStat;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private TabPage tabPageData;
        private Label lblOd;
        private Label label5;
        private Label lblMount;
        private Label label8;
        private Label lblPallet;
        private Label label6;
        private Label lblCu;
        private Label label3;
        private Button btnInit;
        private Button btnCache;
        private Label lblNo;
        private Label label2;
        private TextBox txtRemark;
        private Label label1;
        private Button upload;
        private Panel pnlSel;
        private Panel pnlSpd;
        private RadioButton rdoCu;
        private RadioButton rdoOd;
        private RadioButton rdoWi;
        /// <summary>
        /// Columns 0 and 1 are zero width and hold the ids that lvSel_ItemActivate sends to the
        /// server.
        /// </summary>
        private ListView lvSel;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Label label4;
        private Label txtSpec;
        private Label txtPdno;
        private Label txtColor;
        private Label txtCode;
        private Label txtName;
        private Label txtUnit;
        private Label txtSize;
        /// <summary>
        /// Has no Tag, so initPd clears it directly and txtCtrl_Blur never watches it.
        /// </summary>
        private TextBox txtLocal;
        private TextBox txtMdate;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private Label lblSb;
        private Label label9;
        private Label label7;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader17;
        private ListView lvSpd;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader23;
        private Button btnHspd;
        private LinkLabel lblName;
        private NumericUpDown nudSubs;
        /// <summary>
        /// Minimum 1, so initPd defaults mount to 1 and never to 0.
        /// </summary>
        private NumericUpDown nudMount;
        private Button btnDel;
        private LinkLabel lblBar;
        private ColumnHeader columnHeader24;
    }
}
