/*
 * Drives a handheld reverse-outbound job. While no order is loaded, a scan is taken as an order
 * number and the order is fetched from the ERP service. After that, product scans add rows to the
 * list, position or pallet scans mark pending rows as placed, and upload posts the rows back.
 * bufData holds the units the order still allows for each product id; adding, enlarging, shrinking
 * or deleting a row checks or moves it by mount × capacity (capacity 0 counts as 1), with gmount
 * and gpallet kept in step. Only the last row is live: pid and lst describe it, and the spinners
 * and the lot and date boxes write back to it through updScan, while sysup silences their events
 * when code sets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalnoVan
{
    public partial class DeoutForm : ScanForm
    {
        /// <summary>
        /// Sum of mount over rows whose capacity is above zero, shown in lblPallet.
        /// </summary>
        private int gpallet;
        /// <summary>
        /// Running total of units, mount × capacity with capacity 0 counted as 1, shown in
        /// lblMount.
        /// </summary>
        private int gmount;
        /// <summary>
        /// Raised while code sets spinners or fields itself, so the ValueChanged and LostFocus
        /// handlers return instead of calling updScan.
        /// </summary>
        private bool sysup;

        /// <summary>
        /// Product id of the last list row, the one the spinners edit; empty means no row is live.
        /// </summary>
        private string pid = string.Empty;
        /// <summary>
        /// Maps product id to the units the order still allows; getWmno fills it and it shrinks as
        /// rows are added or enlarged.
        /// </summary>
        private Hashtable bufData = new Hashtable();

        /// <summary>
        /// Field table of the live row; it is the same table addScan received, is updated by
        /// updScan and is compared against on later scans and blurs.
        /// </summary>
        private Hashtable lst = new Hashtable();
        private WmData wd = new WmData();

        /// <summary>
        /// Created for each request and set back to null in finally.
        /// </summary>
        private ErpService es;

        /// <summary>
        /// Opens the scanner and starts on the data tab (index 2), where the order appears; the
        /// spinners accept hand edits only when the manual mount setting is on.
        /// </summary>
        public DeoutForm()
        {
            InitializeComponent();
            openScanner();
            nudMount.Enabled = TLocal.S_General.IsManuMount;
            nudSubs.Enabled = TLocal.S_General.IsManuMount;
            this.tabControl1.SelectedIndex = 2;
        }

        /// <summary>
        /// Routes each scan: with no order loaded it is an order number, a position or pallet code
        /// marks pending rows, and anything else is parsed as a product that either becomes new
        /// rows or is merged into the last row.
        /// </summary>
        protected override void ScanHandler(string barText)
        {
            if (string.IsNullOrEmpty(barText))
            {
                return;
            }
            // WIID 0 means no order is loaded yet.
            if (wd.WIID == 0)
            {
                tabControl1.SelectedIndex = 2;
                getWmno(barText);
                return;
            }
            else if (this.tabControl1.SelectedIndex == 2)
            {
                this.tabControl1.SelectedIndex = 1;
            }
            this.txtLocal.Focus();
            // isPos decides whether setLocal writes the location column or the pallet column.
            bool isPos = TLocal.IsPos(barText);
            if (isPos || TLocal.IsPallet(barText))
            {
                this.txtLocal.Text = barText;
                setLocal(isPos);
                return;
            }

            TipsTool.Dispose();

            // A null result means the code could not be parsed; wd.Error holds the reason.
            Hashtable ht = wd.ParseCode(barText);
            if (ht == null)
            {
                MessageBox.Show(wd.Error, "提示");
                return;
            }
            List<Hashtable> lstProd = wd.FetchPd(ht);
            if (!string.IsNullOrEmpty(wd.Error))
            {
                MessageBox.Show(wd.Error, "提示");
            }
            else if (lstProd.Count == 0)
            {
                // No product matched, so the scan only carries lot, date or capacity; these are
                // copied into the fields and, while a row is live, saved onto it by updScan.
                if (ht.Contains("lotno"))
                {
                    this.txtLotno.Text = (string)ht["lotno"];
                }
                if (ht.Contains("mdate"))
                {
                    this.txtMdate.Text = (string)ht["mdate"];
                }
                if (ht.Contains("capacity"))
                {
                    this.nudSubs.Value = TLocal.IntVal(ht["capacity"]);
                }
                if (!pid.Equals(string.Empty))
                {
                    updScan();
                }
            }
            if (lstProd.Count == 0)
            {
                return;
            }
            string curPid = string.Empty;
            int mount = 1, ncn = 0;
            // Every product of the scan is checked, the units of one product summed over its
            // rows; the loop ends on lstProd[0], which the rest of the scan works with.
            Hashtable need = new Hashtable();
            for (int k = lstProd.Count - 1; k >= 0; k--)
            {
                ht = lstProd[k];
                curPid = (string)ht["pid"];
                mount = ht.Contains("mount") ? TLocal.IntVal(ht["mount"]) : 1;
                ncn = ht.Contains("capacity") ? TLocal.IntVal(ht["capacity"]) : 0;

                if (!this.bufData.Contains(curPid))
                {
                    MessageBox.Show("当前产品未在出库清单中！");
                    return;
                }
                // Example: two rows of one product, mount 2 at capacity 12 and then mount 1 at
                // capacity 0, need 24 and then 25 units, and each running total must fit in
                // bufData.
                need[curPid] = (need.Contains(curPid) ? (int)need[curPid] : 0) + mount * (ncn > 0 ? ncn : 1);
                if ((int)this.bufData[curPid] < (int)need[curPid])
                {
                    MessageBox.Show(string.Format("产品扫描数量超过出库清单{0}件！", (int)need[curPid] - (int)this.bufData[curPid]));
                    return;
                }
            }

            // initPd, which setLocal calls after marking rows, empties pid, so a product scan
            // after placing is compared against an empty pid.
            bool nf = (wd.STP != 0 || !curPid.Equals(this.pid)); //新扫描项（包装等指定类型） 

            if (!nf)
            {
                // Even for the same product, a differing capacity, lot or date makes a new row, so
                // rows with different lots or pack sizes stay apart.
                foreach (string fn in new string[] { "capacity", "lotno", "mdate" })
                {
                    string vc = lst.Contains(fn) ? (string)lst[fn] : string.Empty;
                    string vn = ht.Contains(fn) ? (string)ht[fn] : string.Empty;
                    nf = nf || !vc.Equals(vn);
                }
            }

            this.sysup = true; //mark start

            if (nf)
            {
                // Rows are added from the end, so lstProd[0] becomes the last row and the one pid,
                // lst and the fields describe; addScan also writes default mount and capacity into
                // each table.
                for (int i = lstProd.Count - 1; i >= 0; i--)
                {
                    this.addScan(lstProd[i]);
                }
                initPd(ht);
            }
            else
            {
                // sysup is raised, so the spinner change does not call updScan by itself; the
                // single call here checks the extra units against bufData.
                this.nudMount.Value += mount;
                this.updScan();
            }

            this.sysup = false; //mark end.
            wd.AddSerial();
            if (TLocal.S_General.IsUsePosTip)
            {
                TipsTool.Pid(curPid);
                this.Focus();
            }
        }

        /// <summary>
        /// On status "1" this resets wd and bufData, sums the requested mount per product so
        /// repeated pids add up (5 and 3 give 8), registers each row with wd, then reads the order
        /// header into wd and the labels.
        /// </summary>
        private void getWmno(string barText)
        {
            // Order numbers are 5 to 20 upper-case letters or digits; anything else is refused
            // without a request.
            if (!Regex.IsMatch(barText, @"^[A-Z0-9]{5,20}$"))
            {
                MessageBox.Show("请扫描出库单！");
                return;
            }
            try
            {
                frmWaittingHelp.Show("正在查询出库单，请稍后...");
                es = new ErpService();
                JsonObject jRoot = new JsonObject(es.post("WmsDeout/wmno", "iono=" + TLocal.UrlEncode(barText)));
                frmWaittingHelp.Dispose();

                if (jRoot["status"].Value.Equals("1"))
                {
                    wd.Init();
                    bufData.Clear();

                    JsonProperty jData = jRoot["data"];
                    for (int ndx = 0; ndx < jData.Count; ndx++)
                    {
                        string spid = jData[ndx]["pid"].Value;
                        int mnt = TLocal.IntVal(jData[ndx]["mount"].Value);
                        if (bufData.Contains(spid))
                        {
                            bufData[spid] = (int)bufData[spid] + mnt;
                        }
                        else
                        {
                            bufData.Add(spid, mnt);
                        }
                        wd.AddPd(jData[ndx]);
                    }

                    jData = jRoot["info"];
                    wd.WIID = TLocal.IntVal(jData["wiid"].Value);
                    wd.CUID = TLocal.IntVal(jData["cuid"].Value);
                    this.lblNo.Text = jData["iono"].Value;
                    this.lblCu.Text = jData["cunm"].Value;
                    this.lblSb.Text = jData["shno"].Value;
                    this.lblRec.Text = jData["recr"].Value;
                    wd.SetScanRule(jData["sopt"].Value);
                }
                else if (!jRoot["info"].Value.Equals(string.Empty))
                {
                    MessageBox.Show(jRoot["info"].Value, "提示");
                }
            }
            catch (Exception ex)
            {
                // Request and reply errors end here; the wait dialog is closed before the message
                // is shown.
                frmWaittingHelp.Dispose();
                MessageBox.Show("查询出库单失败：" + ex.Message, "提示");
            }
            finally
            {
                es = null;
            }
        }

        /// <summary>
        /// Every row whose column 1 is not "1" gets the code and is marked "1"; a position goes to
        /// the location column (2), a pallet code to the pallet column (10).
        /// </summary>
        private bool setLocal(bool isPos)
        {
            string loc = this.txtLocal.Text.Trim();
            int istat = isPos ? 2 : 10;
            // Tips are recorded only for a non-empty position, with the row's mount × capacity: 3
            // × 10 records 30, while capacity 0 records 0.
            int fet = (isPos && !loc.Equals(string.Empty)) ? 1 : 0;
            bool done = fet != 0;
            bool dof = false;
            TipsTool.Dispose();
            for (int i = 0; i < this.lvScanStat.Items.Count; i++)
            {
                if (!this.lvScanStat.Items[i].SubItems[1].Text.Equals("1"))
                {
                    ListViewItem.ListViewSubItemCollection si = this.lvScanStat.Items[i].SubItems;
                    si[1].Text = "1";
                    si[istat].Text = loc;
                    if (done)
                    {
                        TipsTool.Add(si[0].Text, loc, TLocal.IntVal(si[3].Text) * TLocal.IntVal(si[4].Text));
                    }
                    dof = true;
                }
            }
            // With no pending row nothing changes and the scan fields keep the last product.
            if (!dof)
            {
                MessageBox.Show("请先扫描产品！");
                return false;
            }
            // Ends the live row so later spinner edits no longer touch a placed row.
            initPd();
            return dof;
        }

        /// <summary>
        /// Blanks the scan fields with sysup raised, so putting the spinners back to 1 and 0 does
        /// not call updScan.
        /// </summary>
        private void initPd()
        {
            this.sysup = true;
            this.pid = string.Empty;
            lst = new Hashtable();
            initPd(lst);
            this.sysup = false;
        }

        /// <summary>
        /// Fills each tagged control on the scan tab from the table entry named by its Tag, then
        /// takes the barcode and box code from wd, the spinners from mount and capacity and clears
        /// the location box.
        /// </summary>
        private void initPd(Hashtable ht)
        {
            string sc;
            foreach (Control ctl in this.tabPageScanInfo.Controls)
            {
                sc = (string)ctl.Tag;
                if (!string.IsNullOrEmpty(sc))
                {
                    ctl.Text = ht.Contains(sc) ? (string)ht[sc] : string.Empty;
                }
            }

            this.txtBar.Text = ht.Contains("pid") ? wd.BAR : string.Empty;
            this.txtPkbar.Text = ht.Contains("pid") ? wd.PKB : string.Empty;
            this.nudSubs.Value = ht.Contains("capacity") ? TLocal.IntVal(ht["capacity"]) : 0;
            // Default 1 matches nudMount's minimum.
            this.nudMount.Value = ht.Contains("mount") ? TLocal.IntVal(ht["mount"]) : 1;
            this.txtLocal.Text = string.Empty;
        }

        /// <summary>
        /// Appends a list row whose column order follows fns, makes it the live row and charges its
        /// units to the totals.
        /// </summary>
        private void addScan(Hashtable ht)
        {
            string[] fns = new string[] { "pid", "sta", "location", "mount", "capacity", "name", "pdno", "lotno", "mdate", "pkbar", "pabar", "barcode" };
            List<string> li = new List<string>();
            // Missing mount and capacity are written as "1" and "0" into the caller's own table,
            // which also becomes lst.
            if (!ht.Contains("mount"))
            {
                ht.Add("mount", "1");
            }
            if (!ht.Contains("capacity"))
            {
                ht.Add("capacity", "0");
            }
            foreach (string fn in fns)
            {
                li.Add(ht.Contains(fn) ? Convert.ToString(ht[fn]) : string.Empty);
            }
            this.lvScanStat.Items.Add(new ListViewItem(li.ToArray()));
            this.lst = ht;
            this.pid = (string)ht["pid"];
            int ncn = TLocal.IntVal(ht["capacity"]);
            int nmt = TLocal.IntVal(ht["mount"]);
            // Example: mount 3 at capacity 10 gives 30 units and adds 3 to gpallet; capacity 0
            // gives 3 units and leaves gpallet unchanged.
            int nct = nmt * (ncn > 0 ? ncn : 1);
            this.gmount += nct;
            this.gpallet += ncn > 0 ? nmt : 0;
            this.lblPallet.Text = gpallet.ToString();
            this.lblMount.Text = gmount.ToString();
            // ScanHandler checked bufData before this call; here it is only reduced.
            this.bufData[pid] = (int)this.bufData[pid] - nct;
        }

        /// <summary>
        /// Writes the spinner, lot and date values onto the last row, charging only the change in
        /// units against bufData.
        /// </summary>
        private void updScan()
        {
            if (this.lvScanStat.Items.Count < 1 || this.pid.Equals(string.Empty))
            {
                return;
            }
            ListViewItem item = this.lvScanStat.Items[this.lvScanStat.Items.Count - 1];
            int pcn = TLocal.IntVal(item.SubItems[4].Text);
            int pmt = TLocal.IntVal(item.SubItems[3].Text);
            int ccn = (int)this.nudSubs.Value;
            int cmt = (int)this.nudMount.Value;
            // Example: the row holds 2 × 12 = 24 and the spinners show 3 × 12 = 36, so 12 more
            // units are needed.
            int cct = cmt * (ccn > 0 ? ccn : 1) - pmt * (pcn > 0 ? pcn : 1);
            int rcn = (int)this.bufData[pid];
            // Only an increase can fail here; the spinners are set back to the row's numbers, so
            // the row, lst, the spinners and the counters keep their old numbers.
            if (rcn < cct)
            {
                MessageBox.Show(string.Format("产品扫描数量超过出库清单{0}件！", cct - rcn));
                this.sysup = true;
                this.nudMount.Value = pmt;
                this.nudSubs.Value = pcn;
                this.sysup = false;
                return;
            }
            this.gmount += cct;
            // gpallet moves by packs with capacity before and after: capacity going from 0 to 12
            // at mount 3 adds 3.
            this.gpallet += (ccn > 0 ? cmt : 0) - (pcn > 0 ? pmt : 0);
            // Row and lst get the same values, so later blurs and scans compare against the new
            // state.
            this.lst["mount"] = item.SubItems[3].Text = cmt.ToString();
            this.lst["capacity"] = item.SubItems[4].Text = ccn.ToString();
            this.lst["lotno"] = item.SubItems[7].Text = this.txtLotno.Text;
            this.lst["mdate"] = item.SubItems[8].Text = this.txtMdate.Text;
            this.lblPallet.Text = gpallet.ToString();
            this.lblMount.Text = gmount.ToString();
            this.bufData[pid] = rcn - cct;
        }

        /// <summary>
        /// Wired to LostFocus of the lot, date and box code boxes; an edited value is saved onto
        /// the live row through updScan.
        /// </summary>
        private void txtCtrl_Blur(object sender, EventArgs e)
        {
            if (this.sysup)
            {
                return;
            }
            TextBox tb = (TextBox)sender;
            if (tb.Name == "txtBar")
            {
                ScanHandler(tb.Text);
                return;
            }
            if (tb.Tag == null)
            {
                return;
            }
            // Trimmed text is compared with the value in lst; unchanged text or no live row does
            // nothing.
            string ct = tb.Tag.ToString();
            string xt = lst.Contains(ct) ? Convert.ToString(lst[ct]) : string.Empty;
            if (tb.Text.Trim().Equals(xt))
            {
                return;
            }
            if (this.pid.Equals(string.Empty))
            {
                return;
            }
            this.updScan();
        }

        /// <summary>
        /// Clears the order labels, list, totals, remaining quantities, tips and wd, and blanks the
        /// scan fields.
        /// </summary>
        protected void initData()
        {
            this.gmount = 0;
            this.gpallet = 0;
            this.lblNo.Text = "请扫描出库单";
            this.lblCu.Text = "";
            this.lblSb.Text = "";
            this.lblRec.Text = "";
            this.lblPallet.Text = "0";
            this.lblMount.Text = "0";
            this.txtRemark.Text = "";
            this.lvScanStat.Items.Clear();
            this.bufData.Clear();
            wd.Init();
            this.initPd();
            TipsTool.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Rows exist only in memory, so closing with rows listed needs a Yes; then tips are
        /// cleared and the scanner is released.
        /// </summary>
        private void DeoutForm_Closing(object sender, CancelEventArgs e)
        {
            TipsTool.Dispose();
            if (this.lvScanStat.Items.Count > 0)
            {
                if (MessageBox.Show("当前有未上传的数据，确定要退出？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    e.Cancel = true; //必须此这里取消退出
                    return;
                }
            }
            TipsTool.Clear();
            this.closeScanner();
            e.Cancel = false; //执行默认退出。
        }

        /// <summary>
        /// Refuses while any row is unplaced or the list is empty; otherwise posts all rows with
        /// the order ids, serial, remark and start time.
        /// </summary>
        private void upload_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            StringBuilder dat = new StringBuilder();
            bool fx = false;
            

            for (int i = 0; i < this.lvScanStat.Items.Count; i++)
            {
                ListViewItem si = this.lvScanStat.Items[i];
                // Each row becomes ",[pid,loca,mount,subs,lotno,mdate,pkbar,pabar,bar]", with text
                // columns passed through JsonString and the numbers written as they stand.
                dat.Append(string.Format(",[{0},{1},{2},{3},{4},{5},{6},{7},{8}]"
                    , si.SubItems[0].Text //int pid,
                    , TLocal.JsonString(si.SubItems[2].Text) //string loca,

                    , si.SubItems[3].Text //int mount,
                    , si.SubItems[4].Text //int subs,
                    , TLocal.JsonString(si.SubItems[7].Text) //string lotno,
                    , TLocal.JsonString(si.SubItems[8].Text) //string mdate,
                    , TLocal.JsonString(si.SubItems[9].Text) //string pkbar,
                    , TLocal.JsonString(si.SubItems[10].Text) //string pabar,
                    , TLocal.JsonString(si.SubItems[11].Text))); //string bar
                if (!si.SubItems[1].Text.Equals("1"))
                {
                    fx = true;
                }
            }
            if (fx)
            {
                MessageBox.Show("当前有货物尚未上架，禁止上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (dat.Length == 0)
            {
                MessageBox.Show("没有数据要上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                frmWaittingHelp.Show("正在上传数据，请稍候...");
                es = new ErpService();
                // Drops the leading comma and wraps the rows: ",[a],[b]" becomes "[[a],[b]]".
                dat.Remove(0, 1).Insert(0, "[").Append("]");
                string xp = string.Format("sn={0}&wiid={1}&cuid={2}&d={3}&mk={4}&stime={5}"
                    , wd.Serial
                    , wd.WIID.ToString()
                    , wd.CUID.ToString()
                    , TLocal.UrlEncode(dat.ToString())
                    , TLocal.UrlEncode(txtRemark.Text)
                    , wd.StartT);
                JsonObject jRoot = new JsonObject(es.post("WmsDeout/save", xp));
                frmWaittingHelp.Dispose();
                // Status "2" clears the list at once; status "1" reports the data saved but the
                // operation not executed, and the user chooses whether to clear.
                if (jRoot["status"].Value.Equals("2"))
                {
                    initData();
                    MessageBox.Show("成功执行反出库作业！\n扫描数据已清空！", "操作成功");
                }
                else if (jRoot["status"].Value.Equals("1"))
                {
                    DialogResult dr = MessageBox.Show("成功上传数据！\n但未成功执行反出库操作！\n需要清空已上传的数据吗？", "数据清零", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.Yes)
                    {
                        initData();
                    }
                }
                // A non-empty info text from the server is shown after either status.
                if (!jRoot["info"].Value.Equals(""))
                {
                    MessageBox.Show(jRoot["info"].Value, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("发生错误，请情：\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                es = null;
                frmWaittingHelp.Dispose();
            }
        }

        protected override void onKeyDown(KeyEventArgs e)
        {
            // Enter (key 13) moves focus to the next tab-stop control, searching nested controls
            // and wrapping around.
            if (e.KeyValue == 13)
            {
                this.SelectNextControl(this.pnlMain, true, true, true, true);
            }
        }

        private void btnCache_Click(object sender, EventArgs e)
        {
            TipsTool.Clear();
            MessageBox.Show("货位提示缓存已清空！", "提示");
        }

        /// <summary>
        /// Lets the user retype a row's piece count when manual mount is on; the value must be 1 to
        /// 99999.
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
                int item = this.lvScanStat.SelectedIndices[0];
                //show input window.
                InputWindow i = new InputWindow();
                DialogResult dr = i.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    int n = TLocal.IntVal(TLocal.InputBar);
                    if (n <= 0)
                    {
                        MessageBox.Show("数值必须大于零！");
                        return;
                    }
                    else if (n > 99999)
                    {
                        MessageBox.Show("不能超过99999！");
                        return;
                    }
                    ListViewItem si = this.lvScanStat.Items[item];
                    string p = si.SubItems[0].Text;
                    int c = TLocal.IntVal(si.SubItems[4].Text);
                    int t = TLocal.IntVal(si.SubItems[3].Text);
                    // Only the change from the old piece count is charged against the order,
                    // scaled by capacity, and taken into the totals.
                    int m = (n - t) * (c > 0 ? c : 1);
                    // Example: mount 2 at capacity 6 changed to 5 needs 18 more units; a lower
                    // count makes m negative and gives units back.
                    int r = (int)this.bufData[p];
                    if (r < m)
                    {
                        MessageBox.Show(string.Format("产品数量超过出库清单{0}件！", m - r));
                        return;
                    }
                    this.lvScanStat.Items[item].SubItems[3].Text = n.ToString();
                    bufData[p] = r - m;
                    this.gmount += m;
                    this.gpallet += c > 0 ? n - t : 0;
                    this.lblPallet.Text = gpallet.ToString();
                    this.lblMount.Text = gmount.ToString();
                    // The last row is the one the spinners edit: they take the new count too.
                    if (item == this.lvScanStat.Items.Count - 1 && !this.pid.Equals(string.Empty))
                    {
                        // sysup keeps nudMount_ValueChanged from running updScan for this
                        // code-made change.
                        this.sysup = true;
                        this.lst["mount"] = n.ToString();
                        this.nudMount.Value = n;
                        this.sysup = false;
                    }
                }
            }
        }

        private void btnInit_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            DialogResult dr = MessageBox.Show("确认要放弃当前作业，重新开始？", "初始化", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Yes)
            {
                initData();
            }
        }

        /// <summary>
        /// An empty location needs a Yes; pending rows are then marked placed with an empty
        /// location and no tip.
        /// </summary>
        private void btnLocal_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtLocal.Text))
            {
                TipsTool.Dispose();
                if (DialogResult.Yes != MessageBox.Show("确认要使用空库位？", "空库位警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }
            setLocal(true);
        }

        /// <summary>
        /// Hand edits apply to the last row through updScan; code-made changes are skipped through
        /// sysup.
        /// </summary>
        private void nudMount_ValueChanged(object sender, EventArgs e)
        {
            if (this.sysup)
            {
                return;
            }
            this.updScan();
        }

        private void nudSubs_ValueChanged(object sender, EventArgs e)
        {
            if (this.sysup)
            {
                return;
            }
            this.updScan();
        }

        /// <summary>
        /// On a placed row the first press only undoes the placing; a pending row is removed after
        /// a Yes and its units go back to bufData.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            if (this.lvScanStat.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择要删除的项目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            int item = this.lvScanStat.SelectedIndices[0];
            if (this.lvScanStat.Items[item].SubItems[1].Text.Equals("1"))
            {
                this.lvScanStat.Items[item].SubItems[1].Text = "0";
                // Only the location column is cleared; a pallet code in column 10 stays.
                this.lvScanStat.Items[item].SubItems[2].Text = "";
                return;
            }
            if (DialogResult.Yes == MessageBox.Show("确认要删除选中项？", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                // Deleting the last row empties pid, so the spinners edit no row until the next
                // product scan.
                if (this.lvScanStat.SelectedIndices[0] == this.lvScanStat.Items.Count - 1)
                {
                    initPd();
                }
                ListViewItem si = this.lvScanStat.Items[item];
                string p = si.SubItems[0].Text;
                int c = TLocal.IntVal(si.SubItems[4].Text);
                int t = TLocal.IntVal(si.SubItems[3].Text);
                // Example: mount 4 at capacity 10 returns 40 units and lowers gpallet by 4.
                int m = t * (c > 0 ? c : 1);
                bufData[p] = (int)bufData[p] + m;
                this.gmount -= t * (c > 0 ? c : 1);
                this.gpallet -= c > 0 ? t : 0;
                this.lblPallet.Text = gpallet.ToString();
                this.lblMount.Text = gmount.ToString();
                this.lvScanStat.Items.Remove(si);
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any tab change closes an open tip.
            TipsTool.Dispose();
        }

        /// <summary>
        /// A typed code goes through ScanHandler exactly like a scan.
        /// </summary>
        private void lblBar_Click(object sender, EventArgs e)
        {
            TipsTool.Dispose();
            //show input window.
            InputWindow i = new InputWindow();
            DialogResult dr = i.ShowDialog();
            if (dr == DialogResult.OK)
            {
                ScanHandler(TLocal.InputBar);
            }
        }
    }
}
