/*
 * Collects case codes against a current product. ScanHandler tests each code against the case
 * pattern first, then the product pattern. A product code is resolved through wd and becomes
 * curPd; each later case code adds a row pairing it with curPd's barcode and name, and duplicates
 * are skipped. Delete removes the selected row. Upload builds a JSON array of case-code and
 * barcode pairs from all rows, posts it with wd.CUID, and clears the list only when the server
 * reports status 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Case-code collection: a product barcode (matching bcregx) chooses the product, then each
    /// case code (matching pkregx) is listed against it; 上传 sends the list to the server.
    /// </summary>
    public class PkbarForm : ScanForm
    {
        private string bcregx, pkregx;
        private WmData wd = new WmData();
        /// <summary>
        /// Null until a product code is matched, and case codes are refused while it is null.
        /// Upload does not reset it, so later cases still go to the same product.
        /// </summary>
        private Hashtable curPd = null;
        private ListView lvScan;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button btnDelete;
        private Button mInput;
        private Button btnUpload;
        private StatusBar statusBar;

        public PkbarForm(string bcregx, string pkregx, string customer, string cuid)
        {
            InitializeComponent();
            this.bcregx = bcregx;
            this.pkregx = pkregx;
            wd.CUID = TLocal.IntVal(cuid);
            wd.SetScanRule(string.Empty);
            this.Text = string.Format("箱码采集－{0}", customer);
            openScanner();
        }

        private void InitializeComponent()
        {
            this.lvScan = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.btnDelete = new Button();
            this.mInput = new Button();
            this.btnUpload = new Button();
            this.statusBar = new StatusBar();
            this.SuspendLayout();
            this.lvScan.Columns.Add(this.columnHeader1);
            this.lvScan.Columns.Add(this.columnHeader2);
            this.lvScan.Columns.Add(this.columnHeader3);
            this.lvScan.FullRowSelect = true;
            this.lvScan.HideSelection = false;
            this.lvScan.MultiSelect = false;
            this.lvScan.Location = new Point(0, 0);
            this.lvScan.Name = "lvScan";
            this.lvScan.Size = new Size(238, 218);
            this.lvScan.View = View.Details;
            this.columnHeader1.Text = "箱码";
            this.columnHeader1.Width = 80;
            this.columnHeader2.Text = "条码";
            this.columnHeader2.Width = 90;
            this.columnHeader3.Text = "品名";
            this.columnHeader3.Width = 70;
            this.btnDelete.Location = new Point(2, 220);
            this.btnDelete.Size = new Size(60, 22);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.mInput.Location = new Point(88, 220);
            this.mInput.Size = new Size(60, 22);
            this.mInput.Text = "手工输入";
            this.mInput.Click += new EventHandler(this.mInput_Click);
            this.btnUpload.Location = new Point(176, 220);
            this.btnUpload.Size = new Size(60, 22);
            this.btnUpload.Text = "上传";
            this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
            this.statusBar.Location = new Point(0, 245);
            this.statusBar.Size = new Size(238, 24);
            this.statusBar.Text = "请扫描产品条码";
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(238, 269);
            this.Controls.Add(this.lvScan);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.mInput);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.statusBar);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PkbarForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PkbarForm_Closing);
            this.ResumeLayout(false);
        }

        protected override void ScanHandler(string barText)
        {
            if (barText.Equals(string.Empty)) return;
            // The case pattern is tested first, so a code matching both patterns is always taken
            // as a case code.
            if (Regex.IsMatch(barText, pkregx))
            {
                if (curPd == null)
                {
                    MessageBox.Show("请先扫描产品条码！", "提示");
                    return;
                }
                // Duplicates are found by an exact, case-sensitive comparison with the first
                // column of every row.
                foreach (ListViewItem item in lvScan.Items)
                {
                    if (item.Text.Equals(barText))
                    {
                        MessageBox.Show("当前箱码已扫描！", "提示");
                        return;
                    }
                }
                lvScan.Items.Add(new ListViewItem(new string[] { barText, (string)curPd["barcode"], (string)curPd["name"] }));
                ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
                statusBar.Text = string.Format("已采集{0}箱，最后：{1}", lvScan.Items.Count, barText);
            }
            else if (!string.IsNullOrEmpty(bcregx) && Regex.IsMatch(barText, bcregx))
            {
                List<Hashtable> pds = wd.FetchPd(wd.ParseCode(barText));
                if (pds.Count == 0)
                {
                    MessageBox.Show(wd.Error, "提示");
                    return;
                }
                // Only the first match is used. A new product replaces curPd, but rows already
                // listed keep the earlier product's barcode and name.
                curPd = pds[0];
                statusBar.Text = string.Format("{0}，请扫描箱码", curPd["name"]);
            }
            else
            {
                MessageBox.Show("条码不符合当前客户的规则！", "提示");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvScan.SelectedIndices.Count > 0)
            {
                lvScan.Items.RemoveAt(lvScan.SelectedIndices[0]);
            }
        }

        private void mInput_Click(object sender, EventArgs e)
        {
            InputWindow iw = new InputWindow();
            if (iw.ShowDialog() == DialogResult.OK)
            {
                ScanHandler(TLocal.InputBar);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in lvScan.Items)
            {
                // Each row adds a leading comma and both values pass through TLocal.JsonString;
                // for example, two rows give ,[a,b],[c,d].
                sb.Append(string.Format(",[{0},{1}]", TLocal.JsonString(item.SubItems[0].Text), TLocal.JsonString(item.SubItems[1].Text)));
            }
            // The empty test uses the builder length, so it must come before the brackets are
            // added.
            if (sb.Length == 0)
            {
                MessageBox.Show("没有数据要上传！", "提示");
                return;
            }
            // Drops the first comma and wraps the rest, so ,[a,b],[c,d] becomes [[a,b],[c,d]].
            sb.Remove(0, 1).Insert(0, "[").Append("]");
            try
            {
                frmWaittingHelp.Show("正在上传数据，请稍候...");
                // The array is URL-encoded because it travels in a form body.
                JsonObject jo = new JsonObject(new ErpService().post("Pkbar/save",
                    string.Format("cuid={0}&d={1}", wd.CUID, TLocal.UrlEncode(sb.ToString()))));
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    // Rows are cleared only on status 1; a refusal or network failure keeps them
                    // for another upload.
                    lvScan.Items.Clear();
                    statusBar.Text = "上传成功";
                }
                else
                {
                    MessageBox.Show(jo["info"].Value, "提示");
                }
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("上传失败：" + ex.Message, "提示");
            }
        }

        private void PkbarForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            closeScanner();
        }
    }
}
