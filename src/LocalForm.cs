/*
 * A query screen driven by scans: each code reaching ScanHandler, from the scanner or the
 * manual-entry dialog, clears the list and is looked up. A location code is sent as a location
 * parameter with wd.STP set to 3, and the results are listed one row each. Any other code goes
 * through wd.ParseCode; the first match is shown field by field, and a second server call adds its
 * stored locations. The scanner is opened in the constructor and closed when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Information query: a scanned location lists the goods stored there; any other code shows
    /// the product and the locations that hold it.
    /// </summary>
    public class LocalForm : ScanForm
    {
        private WmData wd = new WmData();
        private ListView lvInfo;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button mInput;
        private StatusBar statusBar;

        public LocalForm()
        {
            InitializeComponent();
            wd.SetScanRule(string.Empty);
            openScanner();
        }

        private void InitializeComponent()
        {
            this.lvInfo = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.mInput = new Button();
            this.statusBar = new StatusBar();
            this.SuspendLayout();
            this.lvInfo.Columns.Add(this.columnHeader1);
            this.lvInfo.Columns.Add(this.columnHeader2);
            this.lvInfo.FullRowSelect = true;
            this.lvInfo.Location = new Point(0, 0);
            this.lvInfo.Name = "lvInfo";
            this.lvInfo.Size = new Size(238, 218);
            this.lvInfo.View = View.Details;
            this.columnHeader1.Text = "项目";
            this.columnHeader1.Width = 110;
            this.columnHeader2.Text = "内容";
            this.columnHeader2.Width = 120;
            this.mInput.Location = new Point(170, 220);
            this.mInput.Name = "mInput";
            this.mInput.Size = new Size(66, 22);
            this.mInput.Text = "手工输入";
            this.mInput.Click += new EventHandler(this.mInput_Click);
            this.statusBar.Location = new Point(0, 245);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new Size(238, 24);
            this.statusBar.Text = "请扫描库位或产品条码";
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(238, 269);
            this.Controls.Add(this.lvInfo);
            this.Controls.Add(this.mInput);
            this.Controls.Add(this.statusBar);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocalForm";
            this.Text = "信息查询";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LocalForm_Closing);
            this.ResumeLayout(false);
        }

        protected override void ScanHandler(string barText)
        {
            // Empty input, such as an all-blank manual entry, does nothing and keeps the previous
            // rows.
            if (barText.Equals(string.Empty)) return;
            lvInfo.Items.Clear();
            Hashtable param;
            if (TLocal.IsPos(barText))
            {
                // The goods stored at a location, as MoveForm's bin check asks for them.
                param = new Hashtable();
                param.Add("location", barText);
                wd.STP = 3;
            }
            else
            {
                param = wd.ParseCode(barText);
            }
            List<Hashtable> pds = wd.FetchPd(param);
            if (pds.Count == 0)
            {
                // With no match the list stays cleared, the status shows the code, and a message
                // box shows the text in wd.Error.
                statusBar.Text = barText;
                MessageBox.Show(wd.Error, "提示");
                return;
            }
            // The row layout is chosen by wd.STP as it stands after the fetch, not by the location
            // test above.
            if (wd.STP == 3)
            {
                foreach (Hashtable pd in pds)
                {
                    // Name first, then mount and lotno joined by a space; for example, 12 and L001
                    // give "12 L001".
                    AddRow((string)pd["name"], string.Format("{0} {1}", pd["mount"], pd["lotno"]));
                }
                statusBar.Text = "库位：" + barText;
                return;
            }
            Hashtable p = pds[0];
            AddRow("品名", (string)p["name"]);
            AddRow("货号", (string)p["pdno"]);
            AddRow("编码", (string)p["code"]);
            AddRow("条码", (string)p["barcode"]);
            AddRow("规格", (string)p["spec"]);
            AddRow("单位", (string)p["punit"]);
            try
            {
                JsonObject jo = new JsonObject(new ErpService().post("Product/Location", "pid=" + p["pid"]));
                JsonProperty data = jo["data"];
                // Each data element is read as a pair: element 0 is appended to the row label and
                // element 1 fills the content column. These rows are added whatever the status is.
                for (int i = 0; i < data.Count; i++)
                {
                    AddRow("库位 " + data[i][0].Value, data[i][1].Value);
                }
                // A failure status with non-empty info adds one more row with that text; empty
                // info adds nothing.
                if (!jo["status"].Value.Equals("1") && !jo["info"].Value.Equals(string.Empty))
                {
                    AddRow("库位", jo["info"].Value);
                }
            }
            catch (Exception ex)
            {
                // A network or parse failure here keeps the product rows already added and reports
                // the error in one row.
                AddRow("库位", "查找失败:" + ex.Message);
            }
            statusBar.Text = "条码：" + barText;
        }

        private void AddRow(string item, string text)
        {
            lvInfo.Items.Add(new ListViewItem(new string[] { item, text }));
        }

        private void mInput_Click(object sender, EventArgs e)
        {
            InputWindow iw = new InputWindow();
            if (iw.ShowDialog() == DialogResult.OK)
            {
                ScanHandler(TLocal.InputBar);
            }
        }

        private void LocalForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            closeScanner();
        }
    }
}
