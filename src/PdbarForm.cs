/*
 * A screen for giving barcodes to products that lack one. InitData runs from the constructor and
 * from the refresh button; it loads the list for cuid from the server into three columns. Each
 * scan or manual entry goes to ScanHandler, which needs a selected row. It posts that row's first
 * column with the URL-encoded code, and on success it beeps and removes the row. Every refusal or
 * failure is shown in a message box and leaves the list unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Barcode completion: lists the customer's products that have no barcode; the chosen
    /// product takes the next scanned (or typed) barcode, saved at the server.
    /// </summary>
    public class PdbarForm : ScanForm
    {
        private string cuid;
        private ListView lvPd;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button mInput;
        private Button btnRefresh;
        private StatusBar statusBar;

        public PdbarForm(string warehouse, string customer, string cuid)
        {
            InitializeComponent();
            this.cuid = cuid;
            this.Text = string.Format("条码补齐－{0}", customer);
            openScanner();
            InitData();
        }

        private void InitializeComponent()
        {
            this.lvPd = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.mInput = new Button();
            this.btnRefresh = new Button();
            this.statusBar = new StatusBar();
            this.SuspendLayout();
            this.lvPd.Columns.Add(this.columnHeader1);
            this.lvPd.Columns.Add(this.columnHeader2);
            this.lvPd.Columns.Add(this.columnHeader3);
            this.lvPd.FullRowSelect = true;
            this.lvPd.HideSelection = false;
            this.lvPd.MultiSelect = false;
            this.lvPd.Location = new Point(0, 0);
            this.lvPd.Name = "lvPd";
            this.lvPd.Size = new Size(238, 218);
            this.lvPd.View = View.Details;
            this.columnHeader1.Text = "产品号";
            this.columnHeader1.Width = 50;
            this.columnHeader2.Text = "货号";
            this.columnHeader2.Width = 70;
            this.columnHeader3.Text = "品名";
            this.columnHeader3.Width = 110;
            this.btnRefresh.Location = new Point(2, 220);
            this.btnRefresh.Size = new Size(66, 22);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.mInput.Location = new Point(170, 220);
            this.mInput.Size = new Size(66, 22);
            this.mInput.Text = "手工输入";
            this.mInput.Click += new EventHandler(this.mInput_Click);
            this.statusBar.Location = new Point(0, 245);
            this.statusBar.Size = new Size(238, 24);
            this.statusBar.Text = "请选择产品，再扫描条码";
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(238, 269);
            this.Controls.Add(this.lvPd);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.mInput);
            this.Controls.Add(this.statusBar);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PdbarForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PdbarForm_Closing);
            this.ResumeLayout(false);
        }

        private void InitData()
        {
            // The list is cleared before the request, so a failed refresh leaves it empty rather
            // than showing old rows.
            lvPd.Items.Clear();
            try
            {
                frmWaittingHelp.Show("正在加载产品列表，请稍后...");
                JsonObject jo = new JsonObject(new ErpService().post("Product/nobar", "cuid=" + cuid));
                frmWaittingHelp.Dispose();
                JsonProperty jp = jo["data"];
                for (int i = 0; i < jp.Count; i++)
                {
                    // Each data element is read by index as three values. The first goes in the
                    // first column and is later sent back as pid by ScanHandler.
                    lvPd.Items.Add(new ListViewItem(new string[] { jp[i][0].Value, jp[i][1].Value, jp[i][2].Value }));
                }
                // The count shown is the number of rows actually added.
                statusBar.Text = string.Format("缺条码产品{0}个", lvPd.Items.Count);
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载产品信息失败：" + ex.Message, "提示");
            }
        }

        protected override void ScanHandler(string barText)
        {
            if (barText.Equals(string.Empty)) return;
            // With no selection the code is dropped, not kept; the user must select a row and scan
            // again.
            if (lvPd.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请先选择产品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // MultiSelect is off, so index 0 is the only selected row.
            ListViewItem lvi = lvPd.Items[lvPd.SelectedIndices[0]];
            try
            {
                JsonObject jo = new JsonObject(new ErpService().post("Product/setbar",
                    string.Format("pid={0}&barcode={1}", lvi.SubItems[0].Text, TLocal.UrlEncode(barText))));
                // A refusal shows the server's info text and keeps the row, so another code can be
                // tried on it.
                if (!jo["status"].Value.Equals("1"))
                {
                    MessageBox.Show(jo["info"].Value, "提示");
                    return;
                }
                ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
                lvPd.Items.Remove(lvi);
                // The removed item still holds its subitems, so its name column can be shown
                // afterwards.
                statusBar.Text = string.Format("{0}：{1}", lvi.SubItems[2].Text, barText);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存条码失败：" + ex.Message, "提示");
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

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            InitData();
        }

        private void PdbarForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            closeScanner();
        }
    }
}
