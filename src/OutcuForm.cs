/*
 * Runs a handheld outbound picking screen without an order: the user picks a customer, scans a
 * location, then scans product labels whose quantities are taken from that location's stock rows
 * and added to a session tally that is posted to the server. ScanHandler routes each barcode:
 * location codes set posCode, and product labels are parsed by the WmData object and resolved to
 * one product. When the stock list is empty, the rows for that product, lot, date and capacity are
 * downloaded through ErpService. addScan deducts from lvScanInfo, and adjustStats keeps lvScanStat
 * and the scn total in step; manual edits of a stock row go through adjustStats too. The customer
 * panel covers the form until setSel sets the customer id and scan rule on wd, which also supplies
 * the ids sent by upload_Click.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Threading;


namespace TalnoVan
{
    public partial class OutcuForm : ScanForm
    {
        #region Variable and Constant
        /// <summary>
        /// Form text without the customer-selection prefix; saved on the first initSel call and
        /// restored by setSel.
        /// </summary>
        private string title = string.Empty;
        /// <summary>
        /// Fore color given to stock rows at the currently scanned location.
        /// </summary>
        private Color markColor = Color.Blue;
        /// <summary>
        /// True while stock rows are being downloaded; ScanHandler turns product scans away until
        /// it is cleared.
        /// </summary>
        private bool locked = false;
        /// <summary>
        /// Running total of tallied quantity, including negative manual adjustments; btnNew asks
        /// for confirmation only when it is non-zero.
        /// </summary>
        private int scn = 0;

        private string posCode = string.Empty;    //扫描货位
        private string barCode = string.Empty;    //扫描条码
        private string pid = string.Empty;        //当前扫描产品号
        private string load = string.Empty;       //已下载库存的批次#日期#收容数

        /// <summary>
        /// Parses labels, looks up products and carries the customer id, serial and start time sent
        /// with the upload.
        /// </summary>
        private WmData wd = new WmData();         //条码对像
        /// <summary>
        /// Created for each request and set back to null afterwards.
        /// </summary>
        private ErpService es;
        #endregion

        #region Init
        public OutcuForm()
        {
            InitializeComponent();
            openScanner();

            // Remove SmallImage From ListView
            ImageList il = new ImageList();
            // A 1-pixel-wide, 20-high image list gives the rows a 20-pixel height with no visible
            // icon.
            il.ImageSize = new Size(1, 20);
            lvSel.SmallImageList = il;
            // Opens the customer panel at start-up; false keeps the empty-result notice quiet.
            initSel(false);
        }
       

        #endregion

        #region Function block
        /// <summary>
        /// Handles every scanned or typed barcode as either a location or a product label; a
        /// product label is tallied only once a location has been scanned.
        /// </summary>
        protected override void ScanHandler(string barText)
        {
            // Empty input is ignored.
            if (barText.Equals(string.Empty)) 
                return;
            
            //---------------收到的条码是货位
            if(TLocal.IsPos(barText))
            {
                    // A location scan only sets posCode and colors the matching rows; it does not
                    // touch the tally.
                    posCode = barText; lnkLocal.Text = posCode;
                    for (int i = 0; i < lvScanInfo.Items.Count; ++i)
                    {
                        if (lvScanInfo.Items[i].SubItems[0].Text.Equals(posCode))
                            lvScanInfo.Items[i].ForeColor = markColor;
                    }
                statusBar.Text = string.Format("扫描货位:{0}", barText);
                return;
            }

            // Checked after the location branch, so the location can still change while a download
            // runs.
            if (locked)
            { statusBar.Text = "请等待，目前网络较慢！";   return;}

            // A null parse result or a non-empty wd.Error stops the scan, and the error is shown
            // in both the status bar and a message box.
            Hashtable h = wd.ParseCode(barText);
            if (h == null)
            { MessageBox.Show(statusBar.Text = wd.Error, "提示"); return; }
            List<Hashtable> arr = wd.FetchPd(h);
            if (!string.IsNullOrEmpty(wd.Error))
            { MessageBox.Show(statusBar.Text = wd.Error, "提示"); return; }

            // Zero matches and several matches are both refused, because the stock lookup needs a
            // single pid.
            if (arr.Count != 1)
            {
                MessageBox.Show(statusBar.Text = string.Format("匹配到{0}条产品信息！", arr.Count), "提示"); return;
            }

            Hashtable p = arr[0];
            string curPid = (string)p["pid"];
            // Switching product drops the previous product's stock rows so they are downloaded
            // again; the tally in lvScanStat is kept.
            if (!pid.Equals(curPid))
            {
                pid = curPid;
                lvScanInfo.Items.Clear();
            }

            txtPdno.Text = (string)p["pdno"];
            txtName.Text = (string)p["name"];
            txtCode.Text = (string)p["code"];
            txtSpec.Text = (string)p["spec"];
           
            string lotno = h.Contains("lotno") ? (string)h["lotno"] : string.Empty;
            string mdate = h.Contains("mdate") ? (string)h["mdate"] : string.Empty;
            // A label without a count stands for one unit. A label without a capacity gives 0,
            // which is also the capacity text matched against stock rows.
            int mount = h.Contains("mount") ? TLocal.IntVal(h["mount"]) : 1;
            int capacity = h.Contains("capacity") ? TLocal.IntVal(h["capacity"]) : 0;
            // Quantity taken from stock: 2 packs of capacity 12 give 24, while capacity 0 with a
            // count of 3 gives 3.
            int xm = capacity > 0 ? mount * capacity : mount;

            // The stock rows are loaded for the label's lot, date and capacity, so a label of
            // another lot, date or capacity loads its own rows.
            string filter = string.Format("{0}#{1}#{2}", lotno, mdate, capacity);
            if (!filter.Equals(load))
            {
                load = filter;
                lvScanInfo.Items.Clear();
            }
            
            //load scan info
            if (lvScanInfo.Items.Count == 0)
            {
                // The list is empty after a product or filter change, after clearPd, or after a
                // failed download, so the rows are fetched again.
                locked = true;
                statusBar.Text = "正在下载库位信息……";
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("pid={0}", pid));
                sb.Append(string.IsNullOrEmpty(lotno) ? string.Empty : string.Format("&lotno={0}", TLocal.UrlEncode(lotno)));
                sb.Append(string.IsNullOrEmpty(mdate) ? string.Empty : string.Format("&mdate={0}", TLocal.UrlEncode(mdate)));
                // Empty lot and date and a zero capacity are left out of the query; for example, a
                // label with only a capacity of 12 sends pid=7&p=12.
                sb.Append(capacity>0? string.Format("&p={0}", capacity):string.Empty);
                
                es = new ErpService();
                try
                {
                    // Status "1" means data holds rows of six values in lvScanInfo's column order:
                    // location, available, scanned, lot, date, capacity.
                    JsonObject jo = new JsonObject(es.post("WmsOutcu/local", sb.ToString()));
                    if (jo["status"].Value.Equals("1"))
                    {
                        JsonProperty jp = jo["data"];
                        for (int i = 0; i < jp.Count; ++i)
                        {
                            ListViewItem li = lvScanInfo.Items.Add(new ListViewItem(
                                new string[]{jp[i][0].Value, jp[i][1].Value,jp[i][2].Value, jp[i][3].Value, jp[i][4].Value, jp[i][5].Value}));
                            if (posCode.Equals(li.SubItems[0].Text))
                                li.ForeColor = markColor;
                            // What is already tallied from this stock row is taken off again.
                            foreach (ListViewItem st in lvScanStat.Items)
                            {
                                ListViewItem.ListViewSubItemCollection sh = st.SubItems;
                                if (sh[0].Text.Equals(pid) && sh[1].Text.Equals(li.SubItems[0].Text) && sh[9].Text.Equals(li.SubItems[5].Text)
                                    && sh[7].Text.Equals(li.SubItems[3].Text) && sh[8].Text.Equals(li.SubItems[4].Text))
                                {
                                    // Reloaded rows would otherwise show full stock, so the
                                    // tallied amount is subtracted from available and shown as
                                    // scanned; 30 available with 24 tallied shows 6 and 24.
                                    li.SubItems[1].Text = Convert.ToString(TLocal.IntVal(li.SubItems[1].Text) - TLocal.IntVal(sh[2].Text));
                                    li.SubItems[2].Text = sh[2].Text;
                                }
                            }
                        }
                        
                        statusBar.Text = "请扫描货位";
                    }
                    // A non-empty info text replaces the status message whatever the status was.
                    if (!string.IsNullOrEmpty(jo["info"].Value))
                        statusBar.Text = jo["info"].Value;
                }
                catch (Exception er)
                { MessageBox.Show(string.Format("发生错误，详情：\n{0}", er.Message), "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1); }
                // Reached after success and after an exception, so the lock is always released;
                // after a failure the list stays empty and the next label tries again.
                es = null;
                locked = false;
            }

            // Without a location, the label only shows product details and loads stock rows;
            // nothing is tallied.
            if (!posCode.Equals(string.Empty))
            {
                // Capacity is passed as text, so it must equal the capacity column exactly as the
                // server sends it.
                if (addScan(posCode, capacity.ToString(), xm, lotno, mdate))
                {
                    ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
                    statusBar.Text = string.Format("扫描产品:{0}", barText);
                }
                else MessageBox.Show("扫描失败，可用库存不足！");
            }
            else statusBar.Text = "请先扫描库位！";
        }

        /// <summary>
        /// Takes the quantity from the first row at this location with the same capacity text whose
        /// available stock covers it in full; stock is never split across rows. An empty lot number
        /// or production date matches any row, and the tally takes the row's own lot and date.
        /// Returns false when no row can cover the quantity, and nothing is changed then.
        /// </summary>
        protected bool addScan(string spos, string scap, int smount,string slotno, string smdate)
        {
            for (int i = 0; i < lvScanInfo.Items.Count; ++i)
            {
                ListViewItem.ListViewSubItemCollection ish = lvScanInfo.Items[i].SubItems;
                if (ish[0].Text.Equals(spos) && ish[5].Text.Equals(scap))
                {
                    if (string.IsNullOrEmpty(slotno) || ish[3].Text.Equals(slotno))
                    {
                        if (string.IsNullOrEmpty(smdate) || ish[4].Text.Equals(smdate))
                        {
                            int mount = TLocal.IntVal(ish[1].Text);
                            // Example: at one location with capacity 12, rows of 10 and 30
                            // available and a scan of 24 skip the first row and leave the second
                            // at 6 available and 24 scanned.
                            if (mount >= smount)
                            {
                                ish[1].Text = Convert.ToString(mount - smount);
                                ish[2].Text = Convert.ToString(TLocal.IntVal(ish[2].Text) + smount);
                                adjustStats(spos, smount, scap, ish[3].Text, ish[4].Text);
                                smount = 0;
                                break;
                            }
                        }
                    }
                }
            }
            if (smount <= 0) return true;
            else return  false;
        }

        /// <summary>
        /// Adds smount, which may be negative, to the tally row keyed by pid, location, capacity,
        /// lot and date, and creates that row when none matches.
        /// </summary>
        protected void adjustStats(string spos, int smount, string scap,string slotno, string smdate)
        {
            bool mflag = false;
            for (int i = 0; i < lvScanStat.Items.Count; ++i)
            {
                ListViewItem.ListViewSubItemCollection ish = lvScanStat.Items[i].SubItems;
                if (ish[0].Text.Equals(pid) && ish[1].Text.Equals(spos)
                    && ish[9].Text.Equals(scap) && ish[7].Text.Equals(slotno) 
                    && ish[8].Text.Equals(smdate))
                {
                    int tc = TLocal.IntVal(ish[2].Text);
                    // A total of zero or less removes the tally row, so undoing scans by manual
                    // edit leaves no empty entry.
                    if (tc + smount <= 0) lvScanStat.Items.Remove(lvScanStat.Items[i]);
                    else ish[2].Text = Convert.ToString(tc + smount);
                    mflag = true;
                }
            }
            // New rows take product number, name, code and spec from the labels ScanHandler filled
            // for the current pid.
            if (!mflag)
                lvScanStat.Items.Add(new ListViewItem(
                    new string[] { pid, spos, smount.ToString(), txtPdno.Text, txtName.Text, txtCode.Text, txtSpec.Text, slotno, smdate, scap }));
            // scn follows every change and returns to zero when all scans are undone.
            scn += smount;
        }

        /// <summary>
        /// Clears the current product and its stock rows but keeps the tally in lvScanStat.
        /// </summary>
        protected void clearPd()
        {
            pid = string.Empty;
            txtPdno.Text = string.Empty;
            txtName.Text = string.Empty;
            txtCode.Text = string.Empty;
            txtSpec.Text = string.Empty;
            lnkLocal.Text = string.Empty;
            lvScanInfo.Items.Clear();
        }

        /// <summary>
        /// Resets the whole session, tally included, and reopens customer selection; load is left
        /// as it is, but the cleared stock list forces a download on the next label anyway.
        /// </summary>
        protected void initData()
        {
            clearPd();
            lvScanStat.Items.Clear();
            posCode = string.Empty;
            barCode = string.Empty;
            scn = 0;
            locked = false;
            initSel(false);
        }

        #endregion

        #region Event Handler
        private void OutcuForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Releases the scanner opened in the constructor.
            closeScanner();
            e.Cancel = false;
        }

        /// <summary>
        /// Posts the tally as a JSON array; each row becomes
        /// [pid,"location",quantity,capacity,"lot","date"], with only the text fields quoted.
        /// </summary>
        private void upload_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < lvScanStat.Items.Count; ++i)
                sb.Append(string.Format(",[{0},{1},{2},{3},{4},{5}]",
                    lvScanStat.Items[i].SubItems[0].Text,
                    TLocal.JsonString(lvScanStat.Items[i].SubItems[1].Text),
                    lvScanStat.Items[i].SubItems[2].Text,
                    lvScanStat.Items[i].SubItems[9].Text,
                    TLocal.JsonString(lvScanStat.Items[i].SubItems[7].Text),
                    TLocal.JsonString(lvScanStat.Items[i].SubItems[8].Text)
                    ));
            // With no tally rows nothing is sent.
            if (sb.Length == 0)
            { MessageBox.Show("没有数据要上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1); return; }

            try
            {
                
                frmWaittingHelp.Show("正在上传数据，请稍候...");
                statusBar.Text = "正在上传数据…";
                es = new ErpService();
                // Two rows ",[a],[b]" become "[[a],[b]]": the leading comma is dropped and the
                // list is wrapped in brackets.
                sb.Remove(0, 1).Insert(0, "[").Append("]");
                // Serial, customer id and start time come from wd; the array and the remark are
                // URL-encoded.
                string post = string.Format("sn={0}&cuid={1}&d={2}&mk={3}&stime={4}",
                    wd.Serial, wd.CUID, TLocal.UrlEncode(sb.ToString()), TLocal.UrlEncode(txtRemark.Text), wd.StartT);
                
                JsonObject jo = new JsonObject(es.post("WmsOutcu/save", post));
                frmWaittingHelp.Dispose();
                statusBar.Text = "数据上传成功";
                // Status 2 means the outbound was completed and the session is reset. Status 1
                // means the data was stored but not booked out, and the user decides whether to
                // reset.
                if (jo["status"].Value.Equals("2"))
                {
                          
                    MessageBox.Show("成功完成出库作业！\n扫描数据已清空！", "操作成功");
                    initData();
                }
                else if (jo["status"].Value.Equals("1"))
                {
                    if (DialogResult.Yes == MessageBox.Show(
                        "上传数据成功！\n但未自动出库！退出当前扫描任务？", "上传成功", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        initData();
                }
                else if (!jo["info"].Value.Equals(string.Empty))
                {
                    statusBar.Text = jo["info"].Value;
                    MessageBox.Show(jo["info"].Value, "提示");
                }
            }
            catch (Exception er)
            {  MessageBox.Show("发生错误，请情：\n" + er.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1); }
            finally
            {
                // The wait window is disposed here too, which covers the exception path.
                es = null; frmWaittingHelp.Dispose(); }
        }



        /// <summary>
        /// Lets the user set a stock row's scanned count directly when manual quantities are
        /// enabled.
        /// </summary>
        private void lvScanInfo_ItemActivate(object sender, EventArgs e)
        {
            if (!TLocal.S_General.IsManuMount) return;
            if (lvScanInfo.SelectedIndices.Count > 0)
            {
                int i = lvScanInfo.SelectedIndices[0];
                ListViewItem.ListViewSubItemCollection ish = lvScanInfo.Items[i].SubItems;
                // A row can hold at most its available plus its already scanned count.
                int mxc = TLocal.IntVal(ish[1].Text);
                int curc = TLocal.IntVal(ish[2].Text);
                InputWindow ib = new InputWindow(curc > 0 ? curc.ToString() : string.Empty);
                DialogResult dr = ib.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    int iv = TLocal.IntVal(TLocal.InputBar);
                    // Example: 10 available and 4 scanned allow 0 to 14. Entering 6 adds 2 to the
                    // tally and leaves 8 available; entering 0 subtracts 4 and can remove the
                    // tally row.
                    if (iv < 0)
                    {
                        MessageBox.Show("件数不能为负！"); return;
                    }
                    else if (iv > (mxc + curc))
                    {
                        MessageBox.Show(string.Format("最大件数不能超过{0}件！", mxc + curc)); return;
                    }
                    else if (iv != curc)
                    {
                        //adjust
                        adjustStats(ish[0].Text,iv-curc,ish[5].Text, ish[3].Text, ish[4].Text);
                        // Available is recomputed from the old total, so available plus scanned
                        // stays the same.
                        ish[1].Text = Convert.ToString(mxc - iv+curc);
                        ish[2].Text = iv.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Typed text goes through ScanHandler, so it may be a location or a product label.
        /// </summary>
        private void mInput_Click(object sender, EventArgs e)
        {
            InputWindow ib = new InputWindow();
            DialogResult dr = ib.ShowDialog();
            if (dr == DialogResult.OK)
                ScanHandler(TLocal.InputBar);
        }
        

        #endregion

        /// <summary>
        /// Shows the customer selection panel over the form and loads customers from the server.
        /// The form's own text is saved the first time so setSel can restore it.
        /// </summary>
        private void initSel(bool betip)
        {
            // The screen's own title is kept once, so a refresh does not prefix it again.
            if (string.IsNullOrEmpty(title)) title = this.Text;
            this.Text = string.Format("选择客户{0}", title);
            pnlSel.Visible = true;
            lvSel.Items.Clear();
            try
            {
                frmWaittingHelp.Show("正在加载客户信息，请稍后...");
                es = new ErpService();
                JsonObject jo = new JsonObject(es.post("WmsOutcu/custom", string.Empty));
                frmWaittingHelp.Dispose();
                // Each customer row holds id, name and scan rule; the rule sits in a zero-width
                // column that setSel reads.
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty jp = jo["data"];
                    for (int i = 0; i < jp.Count; ++i)
                        lvSel.Items.Add(new ListViewItem(new string[] { jp[i][0].Value, jp[i][1].Value, jp[i][2].Value }));
                }
                else if(!string.IsNullOrEmpty(jo["info"].Value)){
                    MessageBox.Show(jo["info"].Value, "提示");
                }
                else if (betip)
                {
                    // Shown only on a refresh when the server sent neither rows nor info, and it
                    // blocks the form for three seconds.
                    frmWaittingHelp.Show("查询结果为零！！");
                    Thread.Sleep(3000);
                    frmWaittingHelp.Dispose();
                }
            }
            catch (Exception er)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载客户信息失败：" + er.Message, "提示");
            }
            finally
            {
                es = null;
            }
            
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            initSel(true);
            
        }

        private void lvSel_ItemActivate(object sender, EventArgs e)
        {
            setSel();
        }
        private void setSel()
        {
            
            if (lvSel.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择客户！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1); return;
            }

            ListViewItem.ListViewSubItemCollection ish = lvSel.Items[lvSel.SelectedIndices[0]].SubItems;
            // wd is prepared with Init before the customer id and scan rule are set on it.
            wd.Init();
            wd.CUID = TLocal.IntVal(ish[0].Text);
            wd.SetScanRule(ish[2].Text);
            lblCu.Text = ish[1].Text;
            this.Text = title;
            pnlSel.Visible = false;
        }

        /// <summary>
        /// Clears the scanned location and uncolors every stock row; the product and the tally
        /// stay.
        /// </summary>
        private void lnkLocal_Click(object sender, EventArgs e)
        {
           posCode = string.Empty;
           lnkLocal.Text = string.Empty;
                    for (int i = 0; i < lvScanInfo.Items.Count; ++i) lvScanInfo.Items[i].ForeColor = Color.Black;
        }

        /// <summary>
        /// Clears the location and the product with its stock rows; the tally stays.
        /// </summary>
        private void btnPos_Click(object sender, EventArgs e)
        {
            posCode = string.Empty;
            lnkLocal.Text = string.Empty;
            clearPd();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
           // Confirmation is asked only when scn is non-zero.
           if (scn == 0 || DialogResult.Yes == MessageBox.Show("确认要重新开始？\n扫描数据会丢失！", "重新开始", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
               initData();
        }
    }
}
