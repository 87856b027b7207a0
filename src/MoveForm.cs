/*
 * Runs a handheld stock-move job. The operator first picks a customer from a list loaded from the
 * ERP service, then scans goods off a pick bin on the take-down tab and onto a target bin on the
 * put-up tab, and finally uploads both lists in one post. ScanHandler routes each barcode: bin
 * codes go to setLocal, while product, box or pallet codes are parsed and expanded by the WmData
 * instance and then recorded by addPd. The two ListViews hold the scanned rows, and bufCode,
 * bufData, locData and the counters mirror them, so addPd, delete_Click and ClearData must keep
 * all of them in step. Upload is allowed only when the put-up pieces equal the take-down pieces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace TalnoVan
{
    /// <summary>
    /// 仓库库位调整作业
    /// </summary>
    public class MoveForm : ScanForm
    {
        /// <summary>
        /// 扫描统计数量
        /// </summary>
        private int[] scnCount = new int[2] { 0, 0 };
        /// <summary>
        /// Per tab, the number of box or pallet units, counted only for products whose capacity is
        /// above zero. Index 0 is take-down and 1 is put-up, the same as in scnCount, which counts
        /// pieces.
        /// </summary>
        private int[] scnBoxes = new int[2] { 0, 0 };
         
        /// <summary>
        /// 货位对象
        /// </summary>
        private string[] posCode = { string.Empty, string.Empty };
        /// <summary>
        /// 操作的提示
        /// </summary>
        private string[] strTips = { "下架", "上架" };

        /// <summary>
        /// 缓存区，记录货位下货品代码列表
        /// </summary>
        private Hashtable[] bufCode = { new Hashtable(), new Hashtable() };

        /// <summary>
        /// Created for each request in upload_Click and initSel, and set back to null once the
        /// request ends.
        /// </summary>
        private ErpService es;
        
        /// <summary>
        /// 指定下架货物缓存
        /// </summary>
        private Hashtable bufData = new Hashtable();

        /// <summary>
        /// Products found at the current take-down bin, keyed by pid·capacity. A plain product scan
        /// on the take-down side is accepted only when its key is here. setLocal refills it for tab
        /// 0 and keeps the first entry when a key repeats.
        /// </summary>
        private Hashtable locData = new Hashtable();

        /// <summary>
        /// 内部SN码实际已扫描列表
        /// </summary>
        private Hashtable[] snBuff = new Hashtable[] { new Hashtable(), new Hashtable() };
        /// <summary>
        /// Customer id chosen in setSel, kept so that ClearData can hand it back to wd after
        /// wd.Init.
        /// </summary>
        private int cuid;
         
        /// <summary>
        /// Parses and expands barcodes. Its STP value is 0 for a plain scan and above 0 for a box
        /// or pallet scan, and many branches below read it.
        /// </summary>
        private WmData wd = new WmData();

        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;

        /// <summary>
        /// Stays true until addPd accepts a box or pallet scan. While it is false, delete_Click
        /// refuses to delete, and ClearData opens the put-up tab instead of the take-down tab.
        /// </summary>
        private bool bedel = true;

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TabControl tabScan;
        private System.Windows.Forms.TabPage tabPageScanInfo;
        private System.Windows.Forms.Label lblUnPos;
        private System.Windows.Forms.Button mInput;
        private System.Windows.Forms.Button btnUnDel;
        /// <summary>
        /// Both scan lists share one column layout: 0 PID (hidden, width 0), 1 bin, 2 barcode, 3
        /// unit count, 4 capacity, 5 lot number, 6 production date. All code below reads these
        /// columns by index.
        /// </summary>
        private System.Windows.Forms.ListView lvScanUn;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPageScanStat;
        private System.Windows.Forms.Label lblUpPos;
        private System.Windows.Forms.Button mInput2;
        private System.Windows.Forms.Button btnUpDel;
        private System.Windows.Forms.ListView lvScanUp;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.Button btnCache;
        private System.Windows.Forms.Label lblUp;
        private System.Windows.Forms.Label lblDn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button upload;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel pnlSel;
        private System.Windows.Forms.Button btnRefresh;
        /// <summary>
        /// Customer rows: id, name, and a hidden scan-rule column that setSel reads.
        /// </summary>
        private System.Windows.Forms.ListView lvSel;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.Label lblCu;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader8;

        /// <summary>
        /// pdFmt builds the locData key from pid and capacity. pkFmt adds lot and date, e.g. pid
        /// 15, capacity 12, lot L7 and an empty date give "15·12·L7·". The same product in two lots
        /// therefore gets separate rows and separate balances.
        /// </summary>
        private String pdFmt = "{0}·{1}";
        private String pkFmt = "{0}·{1}·{2}·{3}";
        /// <summary>
        /// Scan rule text of the selected customer, applied again to wd by ClearData.
        /// </summary>
        private String scRule = string.Empty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;

        /// <summary>
        /// Loads the customer list at once. The selection panel covers the scan tabs until setSel
        /// hides it.
        /// </summary>
        public MoveForm()
        {
            InitializeComponent();

            openScanner();
            
            // An image list with 20-pixel-high images sets the row height of lvSel, which shows no
            // icons itself.
            ImageList img = new ImageList();
            img.ImageSize = new System.Drawing.Size(1, 20);
            lvSel.SmallImageList = img;
            initSel(false);
        }

        /// <summary>
        /// Handles every barcode, from the scanner or typed by hand. Tab 0 is take-down, tab 1 is
        /// put-up, and tab 2, the data page, rejects scans.
        /// </summary>
        protected override void ScanHandler(string barText)
        {
            if (barText.Equals(string.Empty))
            {
                return;
            }

            TipsTool.Dispose();

            int tabIndex = tabScan.SelectedIndex;
            if (tabIndex >= 2)
            {
                statusBar.Text = "扫描无效，请切换至上架/下架状态";
                return;
            }

            //若为库位，则缓存，并返回
            if (TLocal.IsPos(barText))
            {
                // A scanned bin is a plain scan: the last box or pallet must not keep its list.
                wd.STP = 0;
                setLocal(tabIndex, barText);
                return;
            }
            // Each tab keeps its own scanned-SN table. wd.SN is pointed at the current tab's table
            // before parsing.
            if (!ReferenceEquals(snBuff[tabIndex], wd.SN))
                wd.SN = snBuff[tabIndex];

            Hashtable htPd = wd.ParseCode(barText);
            if (htPd == null)
            {
                MessageBox.Show(wd.Error, "提示");
                return;
            }
            // Box and pallet codes are taken only on the put-up tab, where addPd records the
            // take-down and the put-up together.
            if (wd.STP > 0 && tabIndex == 0)
            {
                MessageBox.Show("箱码或托码无需下架，\n请直接进行上架扫描即可");
                return;
            }

            // One code can yield several product entries, handled in turn. Any error text is shown
            // even when some entries came back.
            List<Hashtable> pds = wd.FetchPd(htPd);
            if (!string.IsNullOrEmpty(wd.Error))
                MessageBox.Show(wd.Error, "提示");
            if (pds.Count == 0)
                return;

            for (int i = 0; i < pds.Count; i++)
            {
                htPd = pds[i];
                String pid = (String)htPd["pid"];

                // For a box or pallet entry, its stored location becomes the take-down bin, so the
                // take-down row is filed under that bin.
                if (wd.STP > 0 && htPd.Contains("location"))
                {
                    String loc = Convert.ToString(htPd["location"]);
                    if (!string.IsNullOrEmpty(loc))
                        setLocal(0, loc);
                }
                // With no bin on this tab the loop stops. Entries already added earlier in this
                // loop stay recorded, but AddSerial and the stats update below are skipped.
                if (posCode[tabIndex].Equals(string.Empty))
                {
                    if (tabIndex == 1 && TLocal.S_General.IsUsePosTip)
                    {
                        TipsTool.Pid(pid);
                        this.Focus();
                    }
                    else
                        MessageBox.Show("请先扫描货位！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                    return;
                }

                // A refused entry stops the loop in the same way.
                if (!addPd(tabIndex, htPd))
                    return;
            }
            // Reached only when every entry was accepted.
            wd.AddSerial(posCode[tabIndex]);
            UpStats();
            statusBar.Text = string.Format("{0}{1}件,最后扫描:{2}", strTips[tabIndex], Convert.ToString(scnCount[tabIndex]), wd.SCB);
        }

        /// <summary>
        /// Records one product entry on tab tx, and returns false after a message when it is
        /// refused. A plain scan touches only its own tab's list. A box or pallet scan (STP &gt; 0,
        /// only on tab 1) runs both blocks: it adds to the take-down list and then takes the same
        /// amount off for put-up, so its balance returns to where it was.
        /// </summary>
        private bool addPd(int tx, Hashtable htPd)
        {
            // capacity is pieces per unit (0 means loose pieces). mount is the unit count of this
            // entry, 1 unless the entry gives more.
            int capacity = htPd.ContainsKey("capacity") ? TLocal.IntVal(htPd["capacity"]) : 0;
            int mount = htPd.ContainsKey("mount") ? TLocal.IntVal(htPd["mount"]) : 1;
            String lotNo = htPd.ContainsKey("lotno") ? (String)htPd["lotno"] : "",
                mDate = htPd.ContainsKey("mdate") ? (String)htPd["mdate"] : "";
            // For a plain scan the row shows the scanned barcode wd.SCB; otherwise it shows the
            // entry's own pdno.
            String pid = (String)htPd["pid"],
                pdno = wd.STP == 0 ? wd.SCB : (String)htPd["pdno"];

            String code = string.Format(pdFmt, pid, capacity);
            String pack = pkFmt;
            pack = string.Format(pack, pid, capacity, lotNo, mDate);

            if (tx == 0 || wd.STP > 0)
            {
                // A plain take-down scan must match a product that setLocal found at the current
                // pick bin.
                if (wd.STP == 0 && !locData.Contains(code))
                {
                    MessageBox.Show("当前产品不在下架库位上！");
                    return false;
                }

                // bufCode[0] holds row indexes only for rows at the current take-down bin, so the
                // same pack at another bin gets a new row.
                if (bufCode[0].Contains(pack))
                {
                    int lvID = (int)bufCode[0][pack];
                    lvScanUn.Items[lvID].SubItems[3].Text = Convert.ToString(TLocal.IntVal(lvScanUn.Items[lvID].SubItems[3].Text) + mount);
                    // A take-down row that was green, because it was fully put up, turns black
                    // again now that more units are pending.
                    if (wd.STP == 0)
                        lvScanUn.Items[lvID].ForeColor = Color.Black;
                }
                else
                {
                    bufCode[0].Add(pack, lvScanUn.Items.Count);
                    lvScanUn.Items.Add(new ListViewItem(new string[] { pid.ToString(), posCode[0],
                        pdno, mount.ToString(), capacity.ToString(), lotNo, mDate }));
                }

                // bufData counts, per pack, the units taken down and not yet put up.
                if (bufData.Contains(pack))
                {
                    bufData[pack] = (int)bufData[pack] + mount;
                }
                else
                {
                    bufData.Add(pack, mount);
                }
                // For example, capacity 12 and mount 2 add 24 pieces and 2 boxes; capacity 0 and
                // mount 3 add 3 pieces and 0 boxes.
                scnCount[0] += capacity > 0 ? (capacity * mount) : mount;
                scnBoxes[0] += capacity > 0 ? mount : 0;
            }

            if (tx == 1 && !bufData.Contains(pack))
            {
                MessageBox.Show("上架货物并未在允许范围内！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            if (tx == 1)
            {
                // For example, 5 units taken down and 2 already put up leave bufData at 3; putting
                // up 4 more would give -1, so it is refused.
                int mResult = (int)bufData[pack] - mount;
                if (mResult < 0)
                {
                    MessageBox.Show("上架货物件数超过允许范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }
                //更新货位下扫描明细
                if (bufCode[1].Contains(pack))
                {
                    int lvID = (int)bufCode[1][pack];
                    lvScanUp.Items[lvID].SubItems[3].Text =
                        Convert.ToString(TLocal.IntVal(lvScanUp.Items[lvID].SubItems[3].Text) + mount);
                }
                else
                {
                    bufCode[1].Add(pack, lvScanUp.Items.Count);
                    lvScanUp.Items.Add(new ListViewItem(new String[]{ pid,posCode[1],
                        pdno,mount.ToString(),capacity.ToString(),lotNo,mDate }));
                }

                //更新缓存，总量
                bufData[pack] = mResult;
                // At zero, every take-down row of this pack turns green to show it is fully put
                // up.
                if (mResult == 0)
                    ChangeColor(pack, true);
                scnCount[1] += capacity > 0 ? (capacity * mount) : mount;
                scnBoxes[1] += capacity > 0 ? mount : 0;
            }

            // Once any box or pallet scan is accepted, deletion stays off until ClearData.
            bedel &= wd.STP <= 0;

            ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
            return true;
        }

        /// <summary>
        /// 设定上架/下架货位
        /// </summary>
        /// <param name="tx"></param>
        /// <param name="barText"></param>
        private void setLocal(int tx, string barText)
        {
            // Scanning the current bin again changes nothing, and this also skips the product
            // reload below.
            if (barText.Equals(posCode[tx]))
            {
                return;
            }
            // bufCode[tx] is rebuilt to index only the rows already filed under the new bin, so
            // later scans add to those rows instead of making duplicates.
            ListView lv = tx == 0 ? lvScanUn : lvScanUp;
            bufCode[tx].Clear();
            posCode[tx] = barText;
            for (int i = 0; i < lv.Items.Count; i++)
            {
                if (lv.Items[i].SubItems[1].Text.Equals(barText))
                {
                    bufCode[tx].Add(string.Format(pkFmt, lv.Items[i].SubItems[0].Text, 
                        lv.Items[i].SubItems[4].Text, lv.Items[i].SubItems[5].Text, lv.Items[i].SubItems[6].Text), i);
                }
            }

            // A box or pallet moves the pick bin too, so its products are loaded as for a scanned
            // bin.
            if (tx == 0)
            {
                locData.Clear();
                Hashtable param = new Hashtable(); param.Add("location", barText);
                // wd.STP is set to 3 only for this lookup and then restored, so the caller's scan
                // type is unchanged.
                int tp = wd.STP; wd.STP = 3; List<Hashtable> pds = wd.FetchPd(param); wd.STP = tp;
                // When no products come back, posCode already holds the new bin, but locData stays
                // empty and the bin labels keep their old text. The message shows wd.Error for
                // three seconds.
                if (pds.Count == 0)
                {
                    frmWaittingHelp.Show(String.Format("库位上{1}\n", barText, wd.Error));
                    System.Threading.Thread.Sleep(3000);
                    frmWaittingHelp.Dispose();
                    return;
                }
                for (int i = 0; i < pds.Count; i++)
                {
                    // The locData key uses the same pid·capacity format that addPd checks.
                    String p = string.Format(pdFmt, pds[i]["pid"], pds[i]["capacity"]);
                    if (!locData.Contains(p))
                        locData.Add(p, pds[i]);
                }
            }

            if (tx == 0)            
                lblUnPos.Text = barText;            
            if (tx == 1)            
                lblUpPos.Text = barText;            
            statusBar.Text = string.Format("扫描{0}货位：{1}", strTips[tx], barText);
        }

        /// <summary>
        /// Clears all scan data only after the operator confirms.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("确定要清空扫描数据吗?", "数据清零", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                ClearData();
                statusBar.Text = "扫描数据已清零";
            }
        }

        /// <summary>
        /// 清除扫描记录
        /// </summary>
        protected void ClearData()
        {
            // Resets every counter, list, buffer and bin, and starts wd over. locData and the
            // chosen customer are kept.
            TipsTool.Dispose();
            scnCount[0] = 0;
            scnCount[1] = 0;

            scnBoxes[0] = 0;
            scnBoxes[1] = 0;

            snBuff[0].Clear();
            snBuff[1].Clear();

            lvScanUn.Items.Clear();
            lvScanUp.Items.Clear();

            txtRemark.Text = string.Empty;

            lblUnPos.Text = string.Empty;
            lblUpPos.Text = string.Empty;
            bufData.Clear();
            bufCode[0].Clear();
            bufCode[1].Clear();
            posCode[0] = string.Empty;
            posCode[1] = string.Empty;

            UpStats();

            // After wd.Init, the saved customer id and scan rule are applied again, so scanning
            // can go on for the same customer.
            wd.Init();
            wd.CUID = cuid;
            wd.SetScanRule(scRule);

            // After a job that used box or pallet scans, the put-up tab opens, since those scans
            // are only taken there.
            tabScan.SelectedIndex = bedel ? 0 : 1;
            bedel = true;
        }

        protected void UpStats()
        {
            // Shows pieces and box-or-pallet units for take-down (lblDn) and put-up (lblUp).
            lblDn.Text = scnCount[0].ToString() + "件\t" + scnBoxes[0].ToString() + "箱|托";
            lblUp.Text = scnCount[1].ToString() + "件\t" + scnBoxes[1].ToString() + "箱|托";
        }

        protected void ChangeColor(string pk, bool psta)
        {
            // Rebuilds each take-down row's pack key from its columns and colors matching rows
            // green when psta is true, black otherwise. Rows at every bin are checked, not only
            // the current one.
            for (int i = lvScanUn.Items.Count - 1; i >= 0; i--)
            {
                ListViewItem item = lvScanUn.Items[i];
                String p = String.Format(pkFmt, item.SubItems[0].Text, item.SubItems[4].Text, item.SubItems[5].Text, item.SubItems[6].Text);
                if (p.Equals(pk))
                {
                    lvScanUn.Items[i].ForeColor = psta ? Color.Green : Color.Black;
                }
            }
        }

        private void MoveForm_Closing(object sender, CancelEventArgs e)
        {
            TipsTool.Dispose();
            // Only unsent take-down pieces trigger the question; answering No keeps the form open.
            if (scnCount[0] > 0 && MessageBox.Show("当前有未上传的数据，确定要退出？", "提示", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            closeScanner();
            TipsTool.Clear();
            e.Cancel = false;
        }

        private void mInput_Click(object sender, System.EventArgs e)
        {
            TipsTool.Dispose();
            InputWindow iw = new InputWindow();
            DialogResult dr = iw.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Typed text takes the same path as a scanner read.
                this.ScanHandler(TLocal.InputBar);
            }

            return;
        }

        /// <summary>
        /// 删除列表选中项
        /// </summary>
        private void delete_Click(object sender, System.EventArgs e)
        {
            // Refused once a box or pallet scan has been accepted in this job.
            if (!bedel)
            {
                MessageBox.Show("当前移库有箱码或托码，\n不支持删除操作！");
                return;
            }
            int tx = tabScan.SelectedIndex;
            ListView lv = tx == 0 ? lvScanUn : lvScanUp;
            // Walks the selected rows from the highest index down, so removing a row does not
            // shift the indexes still to be read.
            int mCounts = lv.SelectedIndices.Count - 1;
            for (int i = mCounts; i >= 0; i--)
            {
                int iLvID = lv.SelectedIndices[i];
                ListViewItem item = lv.Items[iLvID];
                string strSn = item.SubItems[2].Text;
                string strPos = item.SubItems[1].Text;
                string pack = string.Format(pkFmt, item.SubItems[0].Text, item.SubItems[4].Text, item.SubItems[5].Text, item.SubItems[6].Text);
                int iPieces = TLocal.IntVal(item.SubItems[4].Text);
                // Each press removes one unit from each selected row.
                int iMount = TLocal.IntVal(item.SubItems[3].Text) - 1;
                // Deleting a put-up unit gives one unit of allowance back; deleting a take-down
                // unit takes one away. A result below zero means that unit was already put up, and
                // the loop stops there.
                int mResult = (int)bufData[pack] + (tx == 1 ? 1 : -1);
                if (mResult < 0)
                {
                    MessageBox.Show("货物已上架，不允许删除！", "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                bufData[pack] = mResult;
                // Pieces and boxes fall by one unit's worth, e.g. 12 pieces and 1 box for capacity
                // 12, or 1 piece and 0 boxes for capacity 0.
                scnCount[tx] -= iPieces > 0 ? iPieces : 1;
                scnBoxes[tx] -= iPieces > 0 ? 1 : 0;
                UpStats();
                // tx equals mResult in two cases. A take-down delete that leaves 0 turns the rows
                // green, since the pack is now balanced. A put-up delete that leaves 1 turns them
                // black, since it was balanced before.
                if (tx == mResult)
                    ChangeColor(pack, tx == 0);

                // The row goes away when its last unit is deleted.
                if (iMount == 0)
                {
                    lv.Items.Remove(item);
                    // bufCode only indexes rows at the current bin, so only such a row has a key
                    // to drop.
                    if (strPos.Equals(posCode[tx]))
                    {
                        bufCode[tx].Remove(pack);
                    }

                    //更新缓存中后续行索引
                    for (int k = iLvID; k < lv.Items.Count; k++)
                    {
                        if (lv.Items[k].SubItems[1].Text.Equals(posCode[tx]))
                        {
                            pack = string.Format(pkFmt, lv.Items[k].SubItems[0].Text, lv.Items[k].SubItems[4].Text,
                                lv.Items[k].SubItems[5].Text, lv.Items[k].SubItems[6].Text);
                            if (bufCode[tx].Contains(pack))
                                bufCode[tx][pack] = (int)bufCode[tx][pack] - 1;
                        }
                    }
                }
                else
                {
                    item.SubItems[3].Text = Convert.ToString(iMount);
                }
                statusBar.Text = string.Format("{0}{1}件,最后删除:{2}", strTips[tx], Convert.ToString(scnCount[tx]), strSn);
            }
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        private void upload_Click(object sender, System.EventArgs e)
        {
            // Pieces must balance first, e.g. 24 taken down and 20 put up blocks the upload.
            if (scnCount[1] != scnCount[0])
            {
                MessageBox.Show("货物还没有全部上架完，无法上传！", "提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            //先组织数据
            StringBuilder values = new StringBuilder();
            // Each row becomes [bin, pid, count, capacity, lot, date], with text values passed
            // through TLocal.JsonString. Take-down counts get a minus sign.
            for (int k = 0; k < lvScanUn.Items.Count; k++)
            {
                values.Append(string.Format(",[{0},{1},-{2},{3},{4},{5}]",
                    TLocal.JsonString(lvScanUn.Items[k].SubItems[1].Text),
                    lvScanUn.Items[k].SubItems[0].Text, lvScanUn.Items[k].SubItems[3].Text,
                    lvScanUn.Items[k].SubItems[4].Text, TLocal.JsonString(lvScanUn.Items[k].SubItems[5].Text),
                    TLocal.JsonString(lvScanUn.Items[k].SubItems[6].Text)));
            }
            for (int k = 0; k < lvScanUp.Items.Count; k++)
            {
                values.Append(string.Format(",[{0},{1},{2},{3},{4},{5}]",
                    TLocal.JsonString(lvScanUp.Items[k].SubItems[1].Text),
                    lvScanUp.Items[k].SubItems[0].Text, lvScanUp.Items[k].SubItems[3].Text,
                    lvScanUp.Items[k].SubItems[4].Text, TLocal.JsonString(lvScanUp.Items[k].SubItems[5].Text),
                    TLocal.JsonString(lvScanUp.Items[k].SubItems[6].Text)));
            }

            // Empty only when neither list has any rows.
            if (values.Length == 0)
            {
                MessageBox.Show("没有数据要上传！", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // Each row was written with a leading comma, so dropping the first one and wrapping
            // gives, e.g., ",[a],[b]" → "[[a],[b]]".
            values.Remove(0, 1).Insert(0, "[").Append("]");

            // Also sends wd's serial list, box and pallet encodings, start time and the
            // URL-encoded remark.
            String postParam = string.Format("sn={0}&cuid={1}&d={2}&pk={3}&pa={4}&mk={5}&stime={6}"
            , wd.Serial, wd.CUID, TLocal.UrlEncode(values.ToString()), wd.EncodeBox, wd.EncodePallet,
            TLocal.UrlEncode(txtRemark.Text), wd.StartT);

            try
            {
                frmWaittingHelp.Show("正在上传数据，请稍候...");
                es = new ErpService();
                JsonObject jb = new JsonObject(es.post("WmsMove", postParam));
                frmWaittingHelp.Dispose();
                // Status "2" means the move was done, so the data is cleared at once.
                if (jb["status"].Value.Equals("2"))
                {
                    MessageBox.Show("成功执行移库作业！\n扫描数据已清空！", "操作成功");
                    ClearData();
                }
                else if (jb["status"].Value.Equals("1"))
                {
                    // Status "1" means the data arrived but the move failed. The operator chooses
                    // whether to clear, and the reply text stays in the status bar.
                    string sinfo = string.IsNullOrEmpty(jb["info"].Value) ? "数据上传成功，但移库失败" : jb["info"].Value;
                    DialogResult dr = MessageBox.Show( sinfo + "\n是否清空数据？", "数据上传", MessageBoxButtons.YesNo,
                         MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.Yes)
                    {
                        ClearData();
                        sinfo += "，并已清空！";
                    }
                    statusBar.Text = sinfo;
                    GC.Collect();
                }
                else
                {
                    if( !string.IsNullOrEmpty(jb["info"].Value))
                        MessageBox.Show(jb["info"].Value, "提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("发生错误，请情：\n" + ex.Message, "错误", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs on every path, so the wait display is closed and es is released even after
                // an error.
                es = null;
                frmWaittingHelp.Dispose();
            }
        }

        protected override void onKeyDown(KeyEventArgs e)
        {
            // Esc (27) or Enter (13) clears only the put-up bin, so the next product on that tab
            // asks for a bin again. On other tabs these keys do nothing here.
            if (e.KeyValue == 27 || e.KeyValue == 13)
            {
                int tabIndex = tabScan.SelectedIndex;
                if (tabIndex == 1)
                {
                    lblUpPos.Text = "";
                    posCode[tabIndex] = "";
                    statusBar.Text = "已清除上架货位";
                }
            }
        }

        private void btnCache_Click(object sender, System.EventArgs e)
        {
            // Clears TipsTool's stored bin tips, not the scan data.
            TipsTool.Clear();
            statusBar.Text = "货位提示缓存已清空";
        }

        /// <summary>
        /// Shows the customer panel and refills it from the WmsMove/custom call; status "1" gives
        /// rows of id, name and scan rule. betip is true only from the refresh button, so an empty
        /// result with no info text shows the wait message only there.
        /// </summary>
        private void initSel(bool betip)
        {
            this.Text = "移库—选择客户";
            pnlSel.Visible = true;
            lvSel.Items.Clear();
            try
            {
                frmWaittingHelp.Show("正在加载客户信息，请稍后...");
                es = new ErpService();
                JsonObject jdx = new JsonObject(es.post("WmsMove/custom", ""));
                frmWaittingHelp.Dispose();
                if (jdx["status"].Value.Equals("1"))
                {
                    JsonProperty jp = jdx["data"];
                    for (int i = 0; i < jp.Count; i++)
                    {
                        lvSel.Items.Add(new ListViewItem(new string[] { jp[i][0].Value, jp[i][1].Value, jp[i][2].Value }));
                    }
                }
                else if (!string.IsNullOrEmpty(jdx["info"].Value))
                    MessageBox.Show(jdx["info"].Value, "提示");
                else if (betip)
                {
                    frmWaittingHelp.Show("查询结果为零！！");
                    System.Threading.Thread.Sleep(3000);
                    frmWaittingHelp.Dispose();
                }
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载客户信息失败：" + ex.Message, "提示");
            }
            // Reached after both success and failure, since the catch block does not return.
            es = null;
        }

        private void setSel()
        {
            // Needs a selected customer; with none, the panel stays up.
            if (lvSel.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择客户！", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            var sis = lvSel.Items[lvSel.SelectedIndices[0]].SubItems;
            wd.Init();
            // cuid and scRule are saved so that ClearData can apply them again after a reset.
            wd.CUID = cuid = TLocal.IntVal(sis[0].Text);
            lblCu.Text = sis[1].Text;
            try
            {
                // If the rule cannot be set, the panel stays up, while the customer id already
                // given to wd remains.
                wd.SetScanRule(scRule = sis[2].Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始货扫码规则失败：" + ex.Message, "提示");
                return;
            }

            this.Text = "移库作业";
            pnlSel.Visible = false;
        }

        private void lvSel_ItemActivate(object sender, System.EventArgs e)
        {
            setSel();
        }

        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            initSel(true);
        }

        protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here before the base class runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tabScan = new System.Windows.Forms.TabControl();
            this.tabPageScanInfo = new System.Windows.Forms.TabPage();
            this.lblUnPos = new System.Windows.Forms.Label();
            this.mInput = new System.Windows.Forms.Button();
            this.btnUnDel = new System.Windows.Forms.Button();
            this.lvScanUn = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.tabPageScanStat = new System.Windows.Forms.TabPage();
            this.lblUpPos = new System.Windows.Forms.Label();
            this.mInput2 = new System.Windows.Forms.Button();
            this.btnUpDel = new System.Windows.Forms.Button();
            this.lvScanUp = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.lblCu = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCache = new System.Windows.Forms.Button();
            this.lblUp = new System.Windows.Forms.Label();
            this.lblDn = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.upload = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlSel = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lvSel = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.pnlMain.SuspendLayout();
            this.tabScan.SuspendLayout();
            this.tabPageScanInfo.SuspendLayout();
            this.tabPageScanStat.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.pnlSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "ColumnHeader";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "ColumnHeader";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.statusBar);
            this.pnlMain.Controls.Add(this.tabScan);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(238, 268);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 244);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(238, 24);
            this.statusBar.Text = "请扫描条码";
            // 
            // tabScan
            // 
            this.tabScan.Controls.Add(this.tabPageScanInfo);
            this.tabScan.Controls.Add(this.tabPageScanStat);
            this.tabScan.Controls.Add(this.tabPageData);
            this.tabScan.Location = new System.Drawing.Point(0, 0);
            this.tabScan.Name = "tabScan";
            this.tabScan.SelectedIndex = 0;
            this.tabScan.Size = new System.Drawing.Size(238, 245);
            this.tabScan.TabIndex = 1;
            // 
            // tabPageScanInfo
            // 
            this.tabPageScanInfo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanInfo.Controls.Add(this.lblUnPos);
            this.tabPageScanInfo.Controls.Add(this.mInput);
            this.tabPageScanInfo.Controls.Add(this.btnUnDel);
            this.tabPageScanInfo.Controls.Add(this.lvScanUn);
            this.tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanInfo.Name = "tabPageScanInfo";
            this.tabPageScanInfo.Size = new System.Drawing.Size(230, 216);
            this.tabPageScanInfo.Text = "下架扫描";
            // 
            // lblUnPos
            // 
            this.lblUnPos.ForeColor = System.Drawing.Color.Green;
            this.lblUnPos.Location = new System.Drawing.Point(60, 199);
            this.lblUnPos.Name = "lblUnPos";
            this.lblUnPos.Size = new System.Drawing.Size(108, 19);
            this.lblUnPos.Text = "货位";
            this.lblUnPos.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mInput
            // 
            this.mInput.Location = new System.Drawing.Point(170, 198);
            this.mInput.Name = "mInput";
            this.mInput.Size = new System.Drawing.Size(60, 20);
            this.mInput.TabIndex = 2;
            this.mInput.Text = "手输";
            this.mInput.Click += new System.EventHandler(this.mInput_Click);
            // 
            // btnUnDel
            // 
            this.btnUnDel.Location = new System.Drawing.Point(0, 198);
            this.btnUnDel.Name = "btnUnDel";
            this.btnUnDel.Size = new System.Drawing.Size(60, 20);
            this.btnUnDel.TabIndex = 1;
            this.btnUnDel.Text = "删除";
            this.btnUnDel.Click += new System.EventHandler(this.delete_Click);
            // 
            // lvScanUn
            // 
            this.lvScanUn.Columns.Add(this.columnHeader13);
            this.lvScanUn.Columns.Add(this.columnHeader1);
            this.lvScanUn.Columns.Add(this.columnHeader2);
            this.lvScanUn.Columns.Add(this.columnHeader8);
            this.lvScanUn.Columns.Add(this.columnHeader9);
            this.lvScanUn.Columns.Add(this.columnHeader16);
            this.lvScanUn.Columns.Add(this.columnHeader17);
            this.lvScanUn.FullRowSelect = true;
            this.lvScanUn.Location = new System.Drawing.Point(-1, 0);
            this.lvScanUn.Name = "lvScanUn";
            this.lvScanUn.Size = new System.Drawing.Size(235, 197);
            this.lvScanUn.TabIndex = 0;
            this.lvScanUn.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "PID";
            this.columnHeader13.Width = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "货位";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "条码";
            this.columnHeader2.Width = 105;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "件数";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 38;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "容数";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 50;
            // 
            // tabPageScanStat
            // 
            this.tabPageScanStat.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanStat.Controls.Add(this.lblUpPos);
            this.tabPageScanStat.Controls.Add(this.mInput2);
            this.tabPageScanStat.Controls.Add(this.btnUpDel);
            this.tabPageScanStat.Controls.Add(this.lvScanUp);
            this.tabPageScanStat.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanStat.Name = "tabPageScanStat";
            this.tabPageScanStat.Size = new System.Drawing.Size(230, 216);
            this.tabPageScanStat.Text = "上架扫描";
            // 
            // lblUpPos
            // 
            this.lblUpPos.ForeColor = System.Drawing.Color.Green;
            this.lblUpPos.Location = new System.Drawing.Point(60, 199);
            this.lblUpPos.Name = "lblUpPos";
            this.lblUpPos.Size = new System.Drawing.Size(108, 19);
            this.lblUpPos.Text = "货位";
            this.lblUpPos.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mInput2
            // 
            this.mInput2.Location = new System.Drawing.Point(170, 198);
            this.mInput2.Name = "mInput2";
            this.mInput2.Size = new System.Drawing.Size(60, 20);
            this.mInput2.TabIndex = 8;
            this.mInput2.Text = "手输";
            this.mInput2.Click += new System.EventHandler(this.mInput_Click);
            // 
            // btnUpDel
            // 
            this.btnUpDel.Location = new System.Drawing.Point(0, 198);
            this.btnUpDel.Name = "btnUpDel";
            this.btnUpDel.Size = new System.Drawing.Size(60, 20);
            this.btnUpDel.TabIndex = 7;
            this.btnUpDel.Text = "删除";
            this.btnUpDel.Click += new System.EventHandler(this.delete_Click);
            // 
            // lvScanUp
            // 
            this.lvScanUp.Columns.Add(this.columnHeader14);
            this.lvScanUp.Columns.Add(this.columnHeader3);
            this.lvScanUp.Columns.Add(this.columnHeader4);
            this.lvScanUp.Columns.Add(this.columnHeader5);
            this.lvScanUp.Columns.Add(this.columnHeader10);
            this.lvScanUp.Columns.Add(this.columnHeader18);
            this.lvScanUp.Columns.Add(this.columnHeader19);
            this.lvScanUp.FullRowSelect = true;
            this.lvScanUp.Location = new System.Drawing.Point(-1, 0);
            this.lvScanUp.Name = "lvScanUp";
            this.lvScanUp.Size = new System.Drawing.Size(235, 197);
            this.lvScanUp.TabIndex = 1;
            this.lvScanUp.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "PID";
            this.columnHeader14.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "货位";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "条码";
            this.columnHeader4.Width = 105;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "件数";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 38;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "容数";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader10.Width = 50;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.lblCu);
            this.tabPageData.Controls.Add(this.label4);
            this.tabPageData.Controls.Add(this.btnCache);
            this.tabPageData.Controls.Add(this.lblUp);
            this.tabPageData.Controls.Add(this.lblDn);
            this.tabPageData.Controls.Add(this.label3);
            this.tabPageData.Controls.Add(this.label2);
            this.tabPageData.Controls.Add(this.txtRemark);
            this.tabPageData.Controls.Add(this.label1);
            this.tabPageData.Controls.Add(this.upload);
            this.tabPageData.Controls.Add(this.button1);
            this.tabPageData.Location = new System.Drawing.Point(4, 25);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(230, 216);
            this.tabPageData.Text = "数据管理";
            // 
            // lblCu
            // 
            this.lblCu.Location = new System.Drawing.Point(41, 50);
            this.lblCu.Name = "lblCu";
            this.lblCu.Size = new System.Drawing.Size(182, 17);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 17);
            this.label4.Text = "客户：";
            // 
            // btnCache
            // 
            this.btnCache.Location = new System.Drawing.Point(26, 15);
            this.btnCache.Name = "btnCache";
            this.btnCache.Size = new System.Drawing.Size(75, 22);
            this.btnCache.TabIndex = 11;
            this.btnCache.Text = "清空缓存";
            this.btnCache.Click += new System.EventHandler(this.btnCache_Click);
            // 
            // lblUp
            // 
            this.lblUp.ForeColor = System.Drawing.Color.Green;
            this.lblUp.Location = new System.Drawing.Point(41, 110);
            this.lblUp.Name = "lblUp";
            this.lblUp.Size = new System.Drawing.Size(182, 16);
            // 
            // lblDn
            // 
            this.lblDn.ForeColor = System.Drawing.Color.Green;
            this.lblDn.Location = new System.Drawing.Point(41, 80);
            this.lblDn.Name = "lblDn";
            this.lblDn.Size = new System.Drawing.Size(182, 16);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(2, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 17);
            this.label3.Text = "上架：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 17);
            this.label2.Text = "下架：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(42, 141);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(181, 23);
            this.txtRemark.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 17);
            this.label1.Text = "备注：";
            // 
            // upload
            // 
            this.upload.Location = new System.Drawing.Point(78, 181);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(75, 22);
            this.upload.TabIndex = 1;
            this.upload.Text = "上传数据";
            this.upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(130, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 22);
            this.button1.TabIndex = 0;
            this.button1.Text = "数据清零";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pnlSel
            // 
            this.pnlSel.Controls.Add(this.btnRefresh);
            this.pnlSel.Controls.Add(this.lvSel);
            this.pnlSel.Location = new System.Drawing.Point(0, 0);
            this.pnlSel.Name = "pnlSel";
            this.pnlSel.Size = new System.Drawing.Size(238, 268);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnRefresh.Location = new System.Drawing.Point(0, 246);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(238, 22);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "刷　　　新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lvSel
            // 
            this.lvSel.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvSel.Columns.Add(this.columnHeader15);
            this.lvSel.Columns.Add(this.columnHeader11);
            this.lvSel.Columns.Add(this.columnHeader12);
            this.lvSel.FullRowSelect = true;
            this.lvSel.Location = new System.Drawing.Point(0, 1);
            this.lvSel.Name = "lvSel";
            this.lvSel.Size = new System.Drawing.Size(238, 244);
            this.lvSel.TabIndex = 1;
            this.lvSel.View = System.Windows.Forms.View.Details;
            this.lvSel.ItemActivate += new System.EventHandler(this.lvSel_ItemActivate);
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "客户号";
            this.columnHeader15.Width = 60;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "客户名称";
            this.columnHeader11.Width = 155;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "PDREG";
            this.columnHeader12.Width = 0;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "批号";
            this.columnHeader16.Width = 70;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "生产日期";
            this.columnHeader17.Width = 80;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "批号";
            this.columnHeader18.Width = 70;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "生产日期";
            this.columnHeader19.Width = 80;
            // 
            // MoveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(238, 269);
            this.Controls.Add(this.pnlSel);
            this.Controls.Add(this.pnlMain);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoveForm";
            this.Text = "移库扫描";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MoveForm_Closing);
            this.pnlMain.ResumeLayout(false);
            this.tabScan.ResumeLayout(false);
            this.tabPageScanInfo.ResumeLayout(false);
            this.tabPageScanStat.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.pnlSel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
