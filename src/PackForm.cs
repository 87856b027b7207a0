/*
 * Runs a packing scan screen. The operator first picks an outbound order, either from a list
 * fetched from the server or by scanning its number. That order's product lines then load into a
 * quantity table, and each later barcode is checked against product and lot before it is counted
 * into the current box. Every server call builds a fresh ErpService, posts to a WmsPack route and
 * reads a JSON reply with status, info and data fields. ScanHandler routes each barcode by screen
 * state, setProduct records it, delete_Click reverses it, and upload_Click sums the scans per box,
 * product and lot for the save call.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Drawing;

using System.Windows.Forms;


using System.ComponentModel;

using System.Text;

namespace TalnoVan
{
    public class PackForm : ScanForm
    {
        /// <summary>
        /// Box code from the most recent barcode that TLocal.IsBox accepts; it is stamped on every
        /// product scan that follows, and product scans are refused while it is empty.
        /// </summary>
        private string posCode = string.Empty;

        /// <summary>
        /// Running total of scanned units, in mount units after any capacity multiplication. A
        /// nonzero value makes closing the form ask for confirmation.
        /// </summary>
        private int scnCount;

        /// <summary>
        /// Created just before each server call and set back to null after it, so it holds a
        /// service only while a request is in flight.
        /// </summary>
        private ErpService es;

        /// <summary>
        /// Product id to the summed order quantity of all its lines, filled only by setSel and
        /// emptied by ClearData; setProduct rejects any product id missing from it.
        /// </summary>
        private Hashtable bufData = new Hashtable();

        /// <summary>
        /// Product id to an ArrayList of row positions in lvScanStat, one per order line of that
        /// product, so one product can span several lots.
        /// </summary>
        private Hashtable bufItem = new Hashtable();

        private Hashtable bufStat = new Hashtable();

        /// <summary>
        /// Assigned once and reset with Init rather than replaced; setSel, ScanHandler,
        /// delete_Click and upload_Click all read or update it for the current order.
        /// </summary>
        private WmData wd = new WmData();

        private IContainer components;

        private StatusBar statusBar;

        private TabPage tabPageScanStat;

        private ColumnHeader columnHeader6;

        private ColumnHeader columnHeader7;

        private TabPage tabPageScanInfo;

        private TabControl tabControl1;

        /// <summary>
        /// Order lines table. Column 2 is the required quantity, column 3 the scanned count and
        /// column 4 the lot; scan rows refer to its rows by position, so rows are only ever
        /// appended or cleared all at once.
        /// </summary>
        private ListView lvScanStat;

        private ColumnHeader columnHeader4;

        private ColumnHeader columnHeader5;

        private TabPage tabPageData;

        private Button button1;

        /// <summary>
        /// One row per accepted scan: stat row position, product id, serial, STP value, barcode,
        /// mount, box code and lot, in that column order.
        /// </summary>
        private ListView lvScanInfo;

        private ColumnHeader columnHeader1;

        private ColumnHeader columnHeader2;

        private Button delete;

        private Button mInput;

        private Button upload;

        private TextBox txtRemark;

        private Label label1;

        private Label lblPos;

        private Label label3;

        private Label label2;

        private Label lblRec;

        private Label lblNo;

        private ColumnHeader columnHeader9;

        /// <summary>
        /// Covers the tab control while visible. Its visibility is also the mode flag ScanHandler
        /// checks to treat a barcode as an order number.
        /// </summary>
        private Panel pnlSel;

        private Button btnRefresh;

        private ListView lvSel;

        private ColumnHeader columnHeader15;

        private ColumnHeader columnHeader17;

        private ColumnHeader columnHeader10;

        private ColumnHeader columnHeader11;

        private ColumnHeader columnHeader12;

        private ColumnHeader columnHeader13;

        private ColumnHeader columnHeader14;

        private Label lblCu;

        private Label label4;

        private ColumnHeader columnHeader3;

        private ColumnHeader columnHeader16;

        private ColumnHeader columnHeader18;

        private ColumnHeader columnHeader19;

        private ColumnHeader columnHeader20;

        private ColumnHeader columnHeader8;

        private ColumnHeader columnHeader21;

        private ColumnHeader columnHeader22;

        private ColumnHeader columnHeader23;

        private ColumnHeader columnHeader24;

        private ColumnHeader columnHeader25;

        /// <summary>
        /// The scanner is opened before the order list loads, so a barcode read while the list is
        /// showing already reaches ScanHandler as an order lookup.
        /// </summary>
        public PackForm()
        {
            InitializeComponent();
            openScanner();
            initSel(false);
        }

        /// <summary>
        /// Fetches the selectable orders and fills lvSel with seven columns per row, read by
        /// position. A failure reply shows its info text if any. With betip set, an empty reply
        /// flashes a notice for three seconds, and the Sleep blocks the UI thread for that time.
        /// </summary>
        private void initSel(bool betip)
        {
            this.Text = "装箱-选择出库单";
            this.pnlSel.Visible = true;
            this.lvSel.Items.Clear();
            this.tabControl1.SelectedIndex = 0;
            try
            {
                frmWaittingHelp.Show("正在加载数据，请稍后...");
                this.es = new ErpService();
                JsonObject jo = new JsonObject(this.es.post("WmsPack/sel", ""));
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty jp = jo["data"];
                    for (int i = 0; i < jp.Count; i++)
                    {
                        this.lvSel.Items.Add(new ListViewItem(new string[]
                        {
                            jp[i][0].Value,
                            jp[i][1].Value,
                            jp[i][2].Value,
                            jp[i][3].Value,
                            jp[i][4].Value,
                            jp[i][5].Value,
                            jp[i][6].Value
                        }));
                    }
                }
                else
                {
                    if (!jo["info"].Value.Equals(string.Empty))
                    {
                        MessageBox.Show(jo["info"].Value, "提示");
                    }
                    else
                    {
                        if (betip)
                        {
                            frmWaittingHelp.Show("查询结果为零！！");
                            System.Threading.Thread.Sleep(3000);
                            frmWaittingHelp.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载装箱任务失败：" + ex.Message, "提示");
            }
            finally
            {
                this.es = null;
            }
        }

        /// <summary>
        /// Activation needs two clicks. Columns 0 and 1 are zero-width and carry the numeric ids;
        /// column 6 is the order number shown on the data tab.
        /// </summary>
        private void lvSel_ItemActivate(object sender, EventArgs e)
        {
            if (this.lvSel.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择出库单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                ListViewItem.ListViewSubItemCollection textSubItems = this.lvSel.Items[this.lvSel.SelectedIndices[0]].SubItems;
                this.wd.Init();
                this.wd.WIID = TLocal.IntVal(textSubItems[0].Text);
                this.wd.CUID = TLocal.IntVal(textSubItems[1].Text);
                this.lblCu.Text = textSubItems[2].Text;
                this.lblRec.Text = textSubItems[3].Text;
                this.lblNo.Text = textSubItems[6].Text;
                this.setSel();
            }
        }

        /// <summary>
        /// Loads the chosen order's lines with id set to WIID. Each line adds its mount to the
        /// product's total in bufData and appends its future row position to bufItem before the row
        /// itself is added, so the recorded index equals the new row's position. Example: lines for
        /// product 7 with mounts 5 and 3 give bufData 8 and rows [0,1]. On any failure the method
        /// returns early, the selection panel stays visible and the title is not changed.
        /// </summary>
        private void setSel()
        {
            try
            {
                frmWaittingHelp.Show("加载装箱产品明细，请稍后...");
                this.es = new ErpService();
                JsonObject jo = new JsonObject(this.es.post("WmsPack/scan", "id=" + this.wd.WIID));
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty jp = jo["data"];
                    for (int i = 0; i < jp.Count; i++)
                    {
                        string pid = jp[i]["pid"].Value;
                        int mount = TLocal.IntVal(jp[i]["mount"].Value);
                        bool exists = this.bufData.Contains(pid);
                        ArrayList rows = exists ? ((ArrayList)this.bufItem[pid]) : new ArrayList();
                        // Count before Add is the position the row is about to get.
                        rows.Add(this.lvScanStat.Items.Count);
                        if (exists)
                        {
                            this.bufData[pid] = (int)this.bufData[pid] + mount;
                            this.bufItem[pid] = rows;
                        }
                        else
                        {
                            this.bufData.Add(pid, mount);
                            this.bufItem.Add(pid, rows);
                        }
                        this.lvScanStat.Items.Add(new ListViewItem(new string[]
                        {
                            pid,
                            string.IsNullOrEmpty(jp[i]["pdno"].Value) ? jp[i]["code"].Value : jp[i]["pdno"].Value,
                            jp[i]["mount"].Value,
                            "0",
                            jp[i]["lotno"].Value,
                            jp[i]["code"].Value,
                            jp[i]["name"].Value,
                            jp[i]["mdate"].Value
                        }));
                        this.wd.AddPd(jp[i]);
                    }
                    // The info field of a successful reply is passed as the scan rule, not shown
                    // to the user.
                    this.wd.SetScanRule(jo["info"].Value);
                }
                else
                {
                    MessageBox.Show("加载失败：" + jo["info"].Value, "提示");
                    return;
                }
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载扫描数据失败：" + ex.Message, "提示");
                return;
            }
            finally
            {
                this.es = null;
            }
            // Reached only on success; hiding the panel switches ScanHandler from order lookup to
            // box and product scanning.
            this.Text = "装箱作业";
            this.pnlSel.Visible = false;
        }

        /// <summary>
        /// Places one scan into the first row of this product whose lot matches exactly and that
        /// still has room for the whole mount. A scan is never split across rows. Each row of the
        /// product is tried in bufItem order, and a full row is skipped rather than ending the
        /// search.
        /// </summary>
        private void setProduct(string pid, string serial, string stp, string barText, string lotno, int mount)
        {
            if (!this.bufData.Contains(pid))
            {
                MessageBox.Show("扫描错误：扫描产品不是装箱产品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Only zero when the order lines for this product sum to zero, since nothing in
                // this form lowers bufData.
                if ((int)this.bufData[pid] == 0)
                {
                    MessageBox.Show("扫描产品已经达到装箱总数量！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    if (this.bufItem.Contains(pid))
                    {
                        ArrayList rows = (ArrayList)this.bufItem[pid];
                        bool full = false;
                        foreach (int row in rows)
                        {
                            ListViewItem statItem = this.lvScanStat.Items[row];
                            if (lotno.Equals(statItem.SubItems[4].Text))
                            {
                                int total = TLocal.IntVal(statItem.SubItems[2].Text);
                                int scanned = TLocal.IntVal(statItem.SubItems[3].Text) + mount;
                                // Example: a row with total 10 and 8 already scanned takes no scan
                                // of 3, because 11 exceeds 10; the next row of the same lot is
                                // tried, and nothing is recorded when none has room.
                                if (scanned > total)
                                {
                                    full = true;
                                    continue;
                                }
                                ListViewItem scanItem = this.lvScanInfo.Items.Add(new ListViewItem(new string[]
                                {
                                    Convert.ToString(row),
                                    pid,
                                    serial,
                                    stp,
                                    barText,
                                    mount.ToString(),
                                    this.posCode,
                                    lotno
                                }));
                                scanItem.Selected = true;
                                statItem.SubItems[3].Text = Convert.ToString(scanned);
                                // Blue marks a row scanned exactly to its required quantity.
                                if (total == scanned)
                                {
                                    statItem.ForeColor = Color.Blue;
                                }
                                this.scnCount += mount;
                                this.statusBar.Text = string.Format("合计{0}件,最后扫描:{1}", Convert.ToString(this.scnCount), barText);
                                this.wd.AddSerial();
                                // Zeroing mount marks the scan as placed, so the lot-mismatch check
                                // below stays quiet.
                                mount = 0;
                                ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
                                break;
                            }
                        }
                        // Overflow wins over a lot mismatch: if some row had the lot but lacked
                        // room, the overflow message shows even when no other row matched.
                        if (mount != 0 && full)
                        {
                            MessageBox.Show("当前装箱批次产品超过装箱数量！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        if (mount != 0)
                        {
                            MessageBox.Show("当前产品的批次号不匹配要求！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                        return;
                    }
                    // Reached when the product is in bufData but has no row list in bufItem.
                    MessageBox.Show("当前装箱产品不符要求，本次扫描无效！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Looks up an order by its scanned number, url-encoded as iono. Data items 0 to 3 are the
        /// two ids and the two label texts, and the scanned text itself becomes the displayed order
        /// number. A failure with empty info shows nothing.
        /// </summary>
        private void QueryWmno(string barText)
        {
            this.es = new ErpService();
            try
            {
                frmWaittingHelp.Show("正在查询出库单，请稍后...");
                JsonObject jo = new JsonObject(this.es.post("WmsPack/wmno", "iono=" + TLocal.UrlEncode(barText)));
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty jp = jo["data"];
                    this.wd.Init();
                    this.wd.WIID = TLocal.IntVal(jp[0].Value);
                    this.wd.CUID = TLocal.IntVal(jp[1].Value);
                    this.lblCu.Text = jp[2].Value;
                    this.lblRec.Text = jp[3].Value;
                    this.lblNo.Text = barText;
                    this.setSel();
                }
                else
                {
                    if (!jo["info"].Value.Equals(string.Empty))
                    {
                        MessageBox.Show(jo["info"].Value, "提示");
                    }
                }
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("查询出库单失败：" + ex.Message, "提示");
            }
            this.es = null;
        }

        /// <summary>
        /// The checks run in a fixed order: empty input, order selection mode, box code, box
        /// required, parse, fetch. So a box barcode is recognised before the box-required check and
        /// can always start a box.
        /// </summary>
        protected override void ScanHandler(string barText)
        {
            if (barText.Equals(string.Empty))
            {
                return;
            }
            if (this.pnlSel.Visible)
            {
                this.QueryWmno(barText);
                return;
            }
            if (TLocal.IsBox(barText))
            {
                this.posCode = barText;
                this.lblPos.Text = this.posCode;
                this.statusBar.Text = string.Format("扫描箱号：{0}", barText);
                return;
            }
            if (this.posCode.Equals(string.Empty))
            {
                MessageBox.Show("请先扫描箱号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            Hashtable ht = this.wd.ParseCode(barText);
            if (ht == null)
            {
                MessageBox.Show(this.wd.Error, "提示");
                return;
            }
            List<Hashtable> list = this.wd.FetchPd(ht);
            // A fetch error is shown, but any entries returned with it are still processed.
            if (!string.IsNullOrEmpty(this.wd.Error))
            {
                MessageBox.Show(this.wd.Error, "提示");
            }
            if (list.Count == 0)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                ht = list[i];
                string serial = ht.Contains("serial") ? (string)ht["serial"] : string.Empty;
                string lotno = ht.Contains("lotno") ? (string)ht["lotno"] : string.Empty;
                // Missing mount counts as one unit; a positive capacity multiplies it, so mount 2
                // with capacity 12 passes 24 to setProduct, while capacity 0 or absent passes 2.
                int mount = ht.Contains("mount") ? TLocal.IntVal(ht["mount"]) : 1;
                int capacity = ht.Contains("capacity") ? TLocal.IntVal(ht["capacity"]) : 0;
                // The pid entry must be present and a string, as the cast has no fallback.
                this.setProduct((string)ht["pid"], serial, this.wd.STP.ToString(), this.wd.SCB, lotno, (capacity > 0) ? (mount * capacity) : mount);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("确定要清空扫描数据吗?", "数据清零", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dialogResult == DialogResult.Yes)
            {
                this.ClearData();
                this.statusBar.Text = "扫描数据已清零";
            }
        }

        /// <summary>
        /// Clears the counters, tables, remark and box code, resets the order state, then returns
        /// to order selection, which fetches the list from the server again.
        /// </summary>
        protected void ClearData()
        {
            this.scnCount = 0;
            this.bufData.Clear();
            this.bufStat.Clear();
            this.bufItem.Clear();
            this.lvScanInfo.Items.Clear();
            this.lvScanStat.Items.Clear();
            this.txtRemark.Text = "";
            this.lblPos.Text = "";
            this.posCode = "";
            this.wd.Init();
            GC.Collect();
            this.initSel(false);
        }

        /// <summary>
        /// The prompt appears whenever scnCount is above zero, including after an upload the user
        /// chose not to clear. The scanner is closed only when the close goes ahead.
        /// </summary>
        private void PackForm_Closing(object sender, CancelEventArgs e)
        {
            if (this.scnCount > 0 && MessageBox.Show("当前有未上传的数据，确定要退出？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            this.closeScanner();
            e.Cancel = false;
        }

        /// <summary>
        /// Typed input is read from TLocal.InputBar after the dialog returns OK and takes the same
        /// route as a scanned barcode.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            InputWindow inputWindow = new InputWindow();
            DialogResult dialogResult = inputWindow.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                this.ScanHandler(TLocal.InputBar);
            }
        }

        /// <summary>
        /// Walks the selected rows from last to first so removing one does not shift the indices of
        /// those still to visit. Each row's mount is subtracted from its stat row, and a row that
        /// was exactly full before turns black again. Example: total 10, scanned 10, delete 4
        /// leaves 6; 6 plus 4 equals 10, so the color resets.
        /// </summary>
        private void delete_Click(object sender, EventArgs e)
        {
            int last = this.lvScanInfo.SelectedIndices.Count - 1;
            for (int i = last; i >= 0; i--)
            {
                int index = this.lvScanInfo.SelectedIndices[i];
                int statIndex = TLocal.IntVal(this.lvScanInfo.Items[index].SubItems[0].Text);
                int stp = TLocal.IntVal(this.lvScanInfo.Items[index].SubItems[3].Text);
                string barText = this.lvScanInfo.Items[index].SubItems[4].Text;
                int mount = TLocal.IntVal(this.lvScanInfo.Items[index].SubItems[5].Text);
                ListViewItem statItem = this.lvScanStat.Items[statIndex];
                int scanned = TLocal.IntVal(statItem.SubItems[3].Text) - mount;
                statItem.SubItems[3].Text = scanned.ToString();
                if (scanned + mount == TLocal.IntVal(statItem.SubItems[2].Text))
                {
                    statItem.ForeColor = Color.Black;
                }
                // The scan's serial and its STP value with the barcode are handed back to wd so
                // its own record matches the table.
                this.wd.DelSerial(this.lvScanInfo.Items[index].SubItems[2].Text);
                this.wd.DelPk(stp, barText);
                this.lvScanInfo.Items.Remove(this.lvScanInfo.Items[index]);
                this.scnCount -= mount;
                this.statusBar.Text = string.Format("合计{0}件,最后删除:{1}", Convert.ToString(this.scnCount), barText);
            }
        }

        /// <summary>
        /// Groups scan rows by box code, product id and lot and sums their mounts. Each group
        /// becomes one bracketed entry, and the entries are joined into a JSON array sent as d.
        /// Example: two scans of the same product, box and lot with mounts 3 and 2 give one entry
        /// ending in 5. Group order follows Hashtable enumeration, not scan order.
        /// </summary>
        private void upload_Click(object sender, EventArgs e)
        {
            if (this.lvScanInfo.Items.Count == 0)
            {
                MessageBox.Show("没有数据要上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                Hashtable groups = new Hashtable();
                for (int i = 0; i < this.lvScanInfo.Items.Count; i++)
                {
                    // Box code and lot go through TLocal.JsonString; the product id is inserted as
                    // it stands.
                    string key = string.Format("{0},{1},{2}", TLocal.JsonString(this.lvScanInfo.Items[i].SubItems[6].Text), this.lvScanInfo.Items[i].SubItems[1].Text, TLocal.JsonString(this.lvScanInfo.Items[i].SubItems[7].Text));
                    int mount = TLocal.IntVal(this.lvScanInfo.Items[i].SubItems[5].Text);
                    if (groups.Contains(key))
                    {
                        groups[key] = (int)groups[key] + mount;
                    }
                    else
                    {
                        groups.Add(key, mount);
                    }
                }

                foreach (string group in groups.Keys)
                {
                    sb.Append(string.Format(",[{0},{1}]", group, (int)groups[group]));
                }
                try
                {
                    frmWaittingHelp.Show("正在上传数据，请稍候...");
                    this.es = new ErpService();
                    // Drops the leading comma of the first entry and wraps the rest in brackets;
                    // at least one entry exists because the table was checked as non-empty.
                    sb.Remove(0, 1).Insert(0, "[").Append("]");
                    string args = string.Format("sn={0}&wiid={1}&cuid={2}&d={3}&mk={4}&stime={5}", new object[]
                    {
                        this.wd.Serial,
                        this.wd.WIID,
                        this.wd.CUID,
                        TLocal.UrlEncode(sb.ToString()),
                        TLocal.UrlEncode(this.txtRemark.Text),
                        this.wd.StartT
                    });
                    JsonObject jo = new JsonObject(this.es.post("WmsPack/save", args));
                    frmWaittingHelp.Dispose();
                    if (jo["status"].Value.Equals("1"))
                    {
                        DialogResult dialogResult = MessageBox.Show("上传数据成功，退出当前扫描任务吗?", "上传成功", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dialogResult == DialogResult.Yes)
                        {
                            this.ClearData();
                        }
                        this.statusBar.Text = "数据上传成功";
                        if (!jo["info"].Value.Equals(""))
                        {
                            this.statusBar.Text = jo["info"].Value;
                        }
                    }
                    // Runs for every reply, so a refused save surfaces only as status bar text,
                    // with no dialog.
                    if (!jo["info"].Value.Equals(""))
                    {
                        this.statusBar.Text = jo["info"].Value;
                    }
                }
                catch (Exception ex)
                {
                    // Scan rows are kept on any exception, so the upload can be retried.
                    MessageBox.Show("发生错误，请情：\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    this.es = null;
                    frmWaittingHelp.Dispose();
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.initSel(true);
        }

        /// <summary>
        /// components is disposed only when disposing from code and only if it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The order in which columns are added to each list fixes the
        /// SubItems indices the handlers read. Zero-width columns hold ids, the stat row index,
        /// serial and STP hidden from view. pnlSel is added to the form before the tab control,
        /// which puts it on top while visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusBar = new StatusBar();
            this.tabPageScanStat = new TabPage();
            this.lvScanStat = new ListView();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader9 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.tabPageScanInfo = new TabPage();
            this.lblPos = new Label();
            this.mInput = new Button();
            this.delete = new Button();
            this.lvScanInfo = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.tabControl1 = new TabControl();
            this.tabPageData = new TabPage();
            this.lblRec = new Label();
            this.lblCu = new Label();
            this.lblNo = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.txtRemark = new TextBox();
            this.label1 = new Label();
            this.upload = new Button();
            this.button1 = new Button();
            this.pnlSel = new Panel();
            this.btnRefresh = new Button();
            this.lvSel = new ListView();
            this.columnHeader15 = new ColumnHeader();
            this.columnHeader17 = new ColumnHeader();
            this.columnHeader10 = new ColumnHeader();
            this.columnHeader11 = new ColumnHeader();
            this.columnHeader12 = new ColumnHeader();
            this.columnHeader13 = new ColumnHeader();
            this.columnHeader14 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader16 = new ColumnHeader();
            this.columnHeader18 = new ColumnHeader();
            this.columnHeader19 = new ColumnHeader();
            this.columnHeader20 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader21 = new ColumnHeader();
            this.columnHeader22 = new ColumnHeader();
            this.columnHeader23 = new ColumnHeader();
            this.columnHeader24 = new ColumnHeader();
            this.columnHeader25 = new ColumnHeader();
            this.tabPageScanStat.SuspendLayout();
            this.tabPageScanInfo.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.pnlSel.SuspendLayout();
            base.SuspendLayout();
            this.statusBar.Location = new System.Drawing.Point(0, 245);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(238, 24);
            this.statusBar.Text = "请扫描条码";
            this.tabPageScanStat.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanStat.Controls.Add(this.lvScanStat);
            this.tabPageScanStat.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanStat.Name = "tabPageScanStat";
            this.tabPageScanStat.Size = new System.Drawing.Size(230, 218);
            this.tabPageScanStat.Text = "装箱产品";
            this.lvScanStat.Columns.Add(this.columnHeader5);
            this.lvScanStat.Columns.Add(this.columnHeader9);
            this.lvScanStat.Columns.Add(this.columnHeader4);
            this.lvScanStat.Columns.Add(this.columnHeader3);
            this.lvScanStat.Columns.Add(this.columnHeader16);
            this.lvScanStat.Columns.Add(this.columnHeader18);
            this.lvScanStat.Columns.Add(this.columnHeader19);
            this.lvScanStat.Columns.Add(this.columnHeader20);
            this.lvScanStat.FullRowSelect = true;
            this.lvScanStat.Location = new System.Drawing.Point(-4, 0);
            this.lvScanStat.Name = "lvScanStat";
            this.lvScanStat.Size = new System.Drawing.Size(235, 219);
            this.lvScanStat.TabIndex = 1;
            this.lvScanStat.View = View.Details;
            this.columnHeader5.Text = "PID";
            this.columnHeader5.TextAlign = HorizontalAlignment.Center;
            this.columnHeader5.Width = 0;
            this.columnHeader9.Text = "产品编码";
            this.columnHeader9.Width = 125;
            this.columnHeader4.Text = "数量";
            this.columnHeader4.TextAlign = HorizontalAlignment.Center;
            this.columnHeader4.Width = 42;
            this.columnHeader6.Text = "物料名称";
            this.columnHeader6.Width = 152;
            this.columnHeader7.Text = "盘点数量";
            this.columnHeader7.Width = 71;
            this.tabPageScanInfo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanInfo.Controls.Add(this.lblPos);
            this.tabPageScanInfo.Controls.Add(this.mInput);
            this.tabPageScanInfo.Controls.Add(this.delete);
            this.tabPageScanInfo.Controls.Add(this.lvScanInfo);
            this.tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanInfo.Name = "tabPageScanInfo";
            this.tabPageScanInfo.Size = new System.Drawing.Size(230, 218);
            this.tabPageScanInfo.Text = "扫描信息";
            this.lblPos.ForeColor = System.Drawing.Color.Green;
            this.lblPos.Location = new System.Drawing.Point(60, 199);
            this.lblPos.Name = "lblPos";
            this.lblPos.Size = new System.Drawing.Size(108, 19);
            this.lblPos.Text = "箱号";
            this.lblPos.TextAlign = ContentAlignment.TopCenter;
            this.mInput.Location = new System.Drawing.Point(170, 198);
            this.mInput.Name = "mInput";
            this.mInput.Size = new System.Drawing.Size(60, 20);
            this.mInput.TabIndex = 2;
            this.mInput.Text = "手输";
            this.mInput.Click += new EventHandler(this.button2_Click);
            this.delete.Location = new System.Drawing.Point(0, 198);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(60, 20);
            this.delete.TabIndex = 1;
            this.delete.Text = "删除";
            this.delete.Click += new EventHandler(this.delete_Click);
            this.lvScanInfo.Columns.Add(this.columnHeader8);
            this.lvScanInfo.Columns.Add(this.columnHeader21);
            this.lvScanInfo.Columns.Add(this.columnHeader24);
            this.lvScanInfo.Columns.Add(this.columnHeader25);
            this.lvScanInfo.Columns.Add(this.columnHeader1);
            this.lvScanInfo.Columns.Add(this.columnHeader22);
            this.lvScanInfo.Columns.Add(this.columnHeader2);
            this.lvScanInfo.Columns.Add(this.columnHeader23);
            this.lvScanInfo.FullRowSelect = true;
            this.lvScanInfo.MultiSelect = false;
            this.lvScanInfo.Location = new System.Drawing.Point(-1, 0);
            this.lvScanInfo.Name = "lvScanInfo";
            this.lvScanInfo.Size = new System.Drawing.Size(235, 197);
            this.lvScanInfo.TabIndex = 0;
            this.lvScanInfo.View = View.Details;
            this.columnHeader1.Text = "条码";
            this.columnHeader1.Width = 100;
            this.columnHeader2.Text = "箱号";
            this.columnHeader2.Width = 85;
            this.tabControl1.Controls.Add(this.tabPageScanStat);
            this.tabControl1.Controls.Add(this.tabPageScanInfo);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(238, 247);
            this.tabControl1.TabIndex = 0;
            this.tabPageData.Controls.Add(this.lblRec);
            this.tabPageData.Controls.Add(this.lblCu);
            this.tabPageData.Controls.Add(this.lblNo);
            this.tabPageData.Controls.Add(this.label3);
            this.tabPageData.Controls.Add(this.label4);
            this.tabPageData.Controls.Add(this.label2);
            this.tabPageData.Controls.Add(this.txtRemark);
            this.tabPageData.Controls.Add(this.label1);
            this.tabPageData.Controls.Add(this.upload);
            this.tabPageData.Controls.Add(this.button1);
            this.tabPageData.Location = new System.Drawing.Point(4, 25);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(230, 218);
            this.tabPageData.Text = "数据管理";
            this.lblRec.Location = new System.Drawing.Point(81, 57);
            this.lblRec.Name = "lblRec";
            this.lblRec.Size = new System.Drawing.Size(146, 23);
            this.lblCu.Location = new System.Drawing.Point(81, 11);
            this.lblCu.Name = "lblCu";
            this.lblCu.Size = new System.Drawing.Size(146, 23);
            this.lblNo.Location = new System.Drawing.Point(81, 34);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(146, 23);
            this.label3.Location = new System.Drawing.Point(6, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 23);
            this.label3.Text = "收货客户：";
            this.label4.Location = new System.Drawing.Point(6, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 23);
            this.label4.Text = "发货客户：";
            this.label2.Location = new System.Drawing.Point(6, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 23);
            this.label2.Text = "出库单号：";
            this.txtRemark.Location = new System.Drawing.Point(46, 138);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(178, 23);
            this.txtRemark.TabIndex = 3;
            this.label1.Location = new System.Drawing.Point(6, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 17);
            this.label1.Text = "备注:";
            this.upload.Dock = DockStyle.Bottom;
            this.upload.Location = new System.Drawing.Point(0, 193);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(230, 25);
            this.upload.TabIndex = 1;
            this.upload.Text = "上传数据";
            this.upload.Click += new EventHandler(this.upload_Click);
            this.button1.Location = new System.Drawing.Point(81, 94);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "重新开始";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.pnlSel.Controls.Add(this.btnRefresh);
            this.pnlSel.Controls.Add(this.lvSel);
            this.pnlSel.Location = new System.Drawing.Point(0, 0);
            this.pnlSel.Name = "pnlSel";
            this.pnlSel.Size = new System.Drawing.Size(238, 268);
            this.btnRefresh.Dock = DockStyle.Bottom;
            this.btnRefresh.Location = new System.Drawing.Point(0, 246);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(238, 22);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "刷    新";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.lvSel.Activation = ItemActivation.TwoClick;
            this.lvSel.Columns.Add(this.columnHeader15);
            this.lvSel.Columns.Add(this.columnHeader17);
            this.lvSel.Columns.Add(this.columnHeader10);
            this.lvSel.Columns.Add(this.columnHeader11);
            this.lvSel.Columns.Add(this.columnHeader12);
            this.lvSel.Columns.Add(this.columnHeader13);
            this.lvSel.Columns.Add(this.columnHeader14);
            this.lvSel.FullRowSelect = true;
            this.lvSel.Location = new System.Drawing.Point(0, 1);
            this.lvSel.Name = "lvSel";
            this.lvSel.Size = new System.Drawing.Size(238, 244);
            this.lvSel.TabIndex = 1;
            this.lvSel.View = View.Details;
            this.lvSel.ItemActivate += new EventHandler(this.lvSel_ItemActivate);
            this.columnHeader15.Text = "WIID";
            this.columnHeader15.Width = 0;
            this.columnHeader17.Text = "CUID";
            this.columnHeader17.Width = 0;
            this.columnHeader10.Text = "客户";
            this.columnHeader10.Width = 75;
            this.columnHeader11.Text = "收货单位";
            this.columnHeader11.Width = 98;
            this.columnHeader12.Text = "日期";
            this.columnHeader12.Width = 50;
            this.columnHeader13.Text = "件数";
            this.columnHeader13.Width = 60;
            this.columnHeader14.Text = "出库单号";
            this.columnHeader14.Width = 120;
            this.columnHeader3.Text = "扫描";
            this.columnHeader3.TextAlign = HorizontalAlignment.Center;
            this.columnHeader3.Width = 42;
            this.columnHeader16.Text = "批号";
            this.columnHeader16.Width = 90;
            this.columnHeader18.Text = "代码";
            this.columnHeader18.Width = 100;
            this.columnHeader19.Text = "品名";
            this.columnHeader19.Width = 100;
            this.columnHeader20.Text = "生产日期";
            this.columnHeader20.Width = 80;
            this.columnHeader8.Text = "IDX";
            this.columnHeader8.Width = 0;
            this.columnHeader21.Text = "PID";
            this.columnHeader21.Width = 0;
            this.columnHeader22.Text = "数量";
            this.columnHeader22.TextAlign = HorizontalAlignment.Center;
            this.columnHeader22.Width = 42;
            this.columnHeader23.Text = "批号";
            this.columnHeader23.Width = 90;
            this.columnHeader24.Text = "SERIAL";
            this.columnHeader24.Width = 0;
            this.columnHeader25.Text = "STP";
            this.columnHeader25.Width = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            base.ClientSize = new System.Drawing.Size(238, 269);
            base.Controls.Add(this.pnlSel);
            base.Controls.Add(this.statusBar);
            base.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "PackForm";
            this.Text = "装箱扫描";
            base.Closing += new CancelEventHandler(this.PackForm_Closing);
            this.tabPageScanStat.ResumeLayout(false);
            this.tabPageScanInfo.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.pnlSel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
