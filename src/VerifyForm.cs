/*
 * A handheld scanner screen that checks each product label against the manufacturer label scanned
 * after it. The user first picks a customer or an outbound order from a list loaded from the ERP
 * service, and that pick sets the ids and the scan rule on the shared WmData. Scans then alternate
 * through opType: a product label adds a row to lvScanInfo, and the next scan must contain that
 * row's manufacturer code or the row is removed again. Rows whose check passed are uploaded as a
 * JSON array with the remark, while the data tab shows running totals.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using System.Windows.Forms;

namespace TalnoVan
{
	public class VerifyForm : ScanForm
	{
		#region 自动生成代码
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TabPage tabPageScanInfo;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageData;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView lvScanInfo;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlSel;
		private System.Windows.Forms.ListView lvSel;
		private System.Windows.Forms.ColumnHeader columnCuname;
		private System.Windows.Forms.ColumnHeader columnReceiver;
		private System.Windows.Forms.ColumnHeader columnCUID;
		private System.Windows.Forms.Label lblCu;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.Label lblItems;
		private System.Windows.Forms.Label lblMount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button mInput;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnWIID;
		private System.Windows.Forms.ColumnHeader columnPDREG;
		private System.Windows.Forms.ColumnHeader columnWdate;
		private System.Windows.Forms.ColumnHeader columnMount;
		private System.Windows.Forms.ColumnHeader columnIono;
		private System.Windows.Forms.RadioButton rdoCu;
		private System.Windows.Forms.RadioButton rdoWi;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblIono;
		private System.Windows.Forms.Label lblRec;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ColumnHeader columnHeader4;


		/// <summary>
		///  仅用于标签对比
		/// </summary>
		private int cuid;
		private int wiid;


        //出库统计
        int scnCount;
        int scnItems;
        /// <summary>
        /// When 0 the next scan is treated as a product label, and when 1 it goes to CheckSpno as
        /// the manufacturer label.
        /// </summary>
        int opType;  //扫描类型  0.产品标签  1.厂商标签
		/// <summary>
		/// 0 lists customers and 1 lists outbound orders; sent as tp to WmsVer/sel.
		/// </summary>
		private int lsMode = 1;
		WmData wd = new WmData();
		ErpService es;
		/// <summary>
		/// Kept after setSel so ClearData can apply the same rule again after wd.Init without a new
		/// selection.
		/// </summary>
		string scRule = string.Empty;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			statusBar = new System.Windows.Forms.StatusBar();
			columnHeader6 = new System.Windows.Forms.ColumnHeader();
			columnHeader7 = new System.Windows.Forms.ColumnHeader();
			tabPageScanInfo = new System.Windows.Forms.TabPage();
			lvScanInfo = new System.Windows.Forms.ListView();
			columnHeader18 = new System.Windows.Forms.ColumnHeader();
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader3 = new System.Windows.Forms.ColumnHeader();
			columnHeader19 = new System.Windows.Forms.ColumnHeader();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader8 = new System.Windows.Forms.ColumnHeader();
			columnHeader9 = new System.Windows.Forms.ColumnHeader();
			columnHeader10 = new System.Windows.Forms.ColumnHeader();
			columnHeader13 = new System.Windows.Forms.ColumnHeader();
			columnHeader4 = new System.Windows.Forms.ColumnHeader();
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPageData = new System.Windows.Forms.TabPage();
			mInput = new System.Windows.Forms.Button();
			lblItems = new System.Windows.Forms.Label();
			lblMount = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			txtRemark = new System.Windows.Forms.TextBox();
			lblIono = new System.Windows.Forms.Label();
			lblRec = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			lblCu = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			upload = new System.Windows.Forms.Button();
			button1 = new System.Windows.Forms.Button();
			pnlSel = new System.Windows.Forms.Panel();
			rdoCu = new System.Windows.Forms.RadioButton();
			rdoWi = new System.Windows.Forms.RadioButton();
			label5 = new System.Windows.Forms.Label();
			lvSel = new System.Windows.Forms.ListView();
			columnCUID = new System.Windows.Forms.ColumnHeader();
			columnWIID = new System.Windows.Forms.ColumnHeader();
			columnPDREG = new System.Windows.Forms.ColumnHeader();
			columnCuname = new System.Windows.Forms.ColumnHeader();
			columnReceiver = new System.Windows.Forms.ColumnHeader();
			columnWdate = new System.Windows.Forms.ColumnHeader();
			columnMount = new System.Windows.Forms.ColumnHeader();
			columnIono = new System.Windows.Forms.ColumnHeader();
			tabPageScanInfo.SuspendLayout();
			tabControl1.SuspendLayout();
			tabPageData.SuspendLayout();
			pnlSel.SuspendLayout();
			SuspendLayout();
			// 
			// statusBar
			// 
			statusBar.Location = new System.Drawing.Point(0, 245);
			statusBar.Name = "statusBar";
			statusBar.Size = new System.Drawing.Size(238, 24);
			statusBar.Text = "请扫描条码";
			// 
			// columnHeader6
			// 
			columnHeader6.Text = "ColumnHeader";
			// 
			// columnHeader7
			// 
			columnHeader7.Text = "ColumnHeader";
			// 
			// tabPageScanInfo
			// 
			tabPageScanInfo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			tabPageScanInfo.Controls.Add(lvScanInfo);
			tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
			tabPageScanInfo.Name = "tabPageScanInfo";
			tabPageScanInfo.Size = new System.Drawing.Size(230, 218);
			tabPageScanInfo.Text = "扫描信息";
			// 
			// lvScanInfo
			// 
			lvScanInfo.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			lvScanInfo.Columns.Add(columnHeader18);
			lvScanInfo.Columns.Add(columnHeader2);
			lvScanInfo.Columns.Add(columnHeader3);
			lvScanInfo.Columns.Add(columnHeader19);
			lvScanInfo.Columns.Add(columnHeader1);
			lvScanInfo.Columns.Add(columnHeader8);
			lvScanInfo.Columns.Add(columnHeader9);
			lvScanInfo.Columns.Add(columnHeader10);
			lvScanInfo.Columns.Add(columnHeader13);
			lvScanInfo.Columns.Add(columnHeader4);
			lvScanInfo.FullRowSelect = true;
			lvScanInfo.Location = new System.Drawing.Point(-1, 0);
			lvScanInfo.Name = "lvScanInfo";
			lvScanInfo.Size = new System.Drawing.Size(235, 219);
			lvScanInfo.TabIndex = 0;
			lvScanInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader18
			// 
			columnHeader18.Text = "PID";
			columnHeader18.Width = 0;
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "序号";
			columnHeader2.Width = 0;
			// 
			// columnHeader3
			// 
			columnHeader3.Text = "厂商条码";
			columnHeader3.Width = 0;
			// 
			// columnHeader19
			// 
			columnHeader19.Text = "箱码";
			columnHeader19.Width = 0;
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "条码";
			columnHeader1.Width = 130;
			// 
			// columnHeader8
			// 
			columnHeader8.Text = "数量";
			columnHeader8.Width = 38;
			// 
			// columnHeader9
			// 
			columnHeader9.Text = "厂商编码";
			columnHeader9.Width = 130;
			// 
			// columnHeader10
			// 
			columnHeader10.Text = "产品代码";
			columnHeader10.Width = 120;
			// 
			// columnHeader13
			// 
			columnHeader13.Text = "品名";
			columnHeader13.Width = 120;
			// 
			// columnHeader4
			// 
			columnHeader4.Text = "SPCODE";
			columnHeader4.Width = 0;
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPageScanInfo);
			tabControl1.Controls.Add(tabPageData);
			tabControl1.Location = new System.Drawing.Point(0, 0);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(238, 247);
			tabControl1.TabIndex = 0;
			// 
			// tabPageData
			// 
			tabPageData.Controls.Add(mInput);
			tabPageData.Controls.Add(lblItems);
			tabPageData.Controls.Add(lblMount);
			tabPageData.Controls.Add(label3);
			tabPageData.Controls.Add(label4);
			tabPageData.Controls.Add(txtRemark);
			tabPageData.Controls.Add(lblIono);
			tabPageData.Controls.Add(lblRec);
			tabPageData.Controls.Add(label7);
			tabPageData.Controls.Add(label6);
			tabPageData.Controls.Add(lblCu);
			tabPageData.Controls.Add(label2);
			tabPageData.Controls.Add(label1);
			tabPageData.Controls.Add(upload);
			tabPageData.Controls.Add(button1);
			tabPageData.Location = new System.Drawing.Point(4, 25);
			tabPageData.Name = "tabPageData";
			tabPageData.Size = new System.Drawing.Size(230, 218);
			tabPageData.Text = "数据管理";
			// 
			// mInput
			// 
			mInput.Location = new System.Drawing.Point(140, 108);
			mInput.Name = "mInput";
			mInput.Size = new System.Drawing.Size(80, 23);
			mInput.TabIndex = 7;
			mInput.Text = "手工输入";
			mInput.Click += mInput_Click;
			// 
			// lblItems
			// 
			lblItems.ForeColor = System.Drawing.Color.Green;
			lblItems.Location = new System.Drawing.Point(167, 69);
			lblItems.Name = "lblItems";
			lblItems.Size = new System.Drawing.Size(65, 16);
			lblItems.Text = "0";
			// 
			// lblMount
			// 
			lblMount.ForeColor = System.Drawing.Color.Green;
			lblMount.Location = new System.Drawing.Point(40, 69);
			lblMount.Name = "lblMount";
			lblMount.Size = new System.Drawing.Size(75, 16);
			lblMount.Text = "0";
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(102, 69);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(68, 17);
			label3.Text = "标签数：";
			label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(0, 69);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(50, 17);
			label4.Text = "数量：";
			// 
			// txtRemark
			// 
			txtRemark.Location = new System.Drawing.Point(39, 155);
			txtRemark.Name = "txtRemark";
			txtRemark.Size = new System.Drawing.Size(186, 23);
			txtRemark.TabIndex = 3;
			// 
			// lblIono
			// 
			lblIono.Location = new System.Drawing.Point(39, 45);
			lblIono.Name = "lblIono";
			lblIono.Size = new System.Drawing.Size(182, 17);
			// 
			// lblRec
			// 
			lblRec.Location = new System.Drawing.Point(39, 25);
			lblRec.Name = "lblRec";
			lblRec.Size = new System.Drawing.Size(182, 17);
			// 
			// label7
			// 
			label7.Location = new System.Drawing.Point(0, 45);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(50, 17);
			label7.Text = "库单：";
			// 
			// label6
			// 
			label6.Location = new System.Drawing.Point(0, 25);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(50, 17);
			label6.Text = "收货：";
			// 
			// lblCu
			// 
			lblCu.Location = new System.Drawing.Point(39, 5);
			lblCu.Name = "lblCu";
			lblCu.Size = new System.Drawing.Size(182, 17);
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(0, 5);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(50, 17);
			label2.Text = "客户：";
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(0, 159);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(50, 17);
			label1.Text = "备注：";
			// 
			// upload
			// 
			upload.Dock = System.Windows.Forms.DockStyle.Bottom;
			upload.Location = new System.Drawing.Point(0, 193);
			upload.Name = "upload";
			upload.Size = new System.Drawing.Size(230, 25);
			upload.TabIndex = 1;
			upload.Text = "上传数据";
			upload.Click += upload_Click;
			// 
			// button1
			// 
			button1.Location = new System.Drawing.Point(9, 108);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(80, 23);
			button1.TabIndex = 0;
			button1.Text = "数据清零";
			button1.Click += button1_Click;
			// 
			// pnlSel
			// 
			pnlSel.Controls.Add(rdoCu);
			pnlSel.Controls.Add(rdoWi);
			pnlSel.Controls.Add(label5);
			pnlSel.Controls.Add(lvSel);
			pnlSel.Location = new System.Drawing.Point(0, 0);
			pnlSel.Name = "pnlSel";
			pnlSel.Size = new System.Drawing.Size(238, 268);
			// 
			// rdoCu
			// 
			rdoCu.Checked = true;
			rdoCu.Location = new System.Drawing.Point(171, 247);
			rdoCu.Name = "rdoCu";
			rdoCu.Size = new System.Drawing.Size(63, 20);
			rdoCu.TabIndex = 9;
			rdoCu.Tag = "0";
			rdoCu.Text = "客户";
			rdoCu.GotFocus += rdo_CheckedChanged;
			// 
			// rdoWi
			// 
			rdoWi.Location = new System.Drawing.Point(83, 247);
			rdoWi.Name = "rdoWi";
			rdoWi.Size = new System.Drawing.Size(77, 20);
			rdoWi.TabIndex = 8;
			rdoWi.TabStop = false;
			rdoWi.Tag = "1";
			rdoWi.Text = "出库单";
			rdoWi.GotFocus += rdo_CheckedChanged;
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(1, 249);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(102, 18);
			label5.Text = "标签校验按：";
			// 
			// lvSel
			// 
			lvSel.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			lvSel.Columns.Add(columnCUID);
			lvSel.Columns.Add(columnWIID);
			lvSel.Columns.Add(columnPDREG);
			lvSel.Columns.Add(columnCuname);
			lvSel.Columns.Add(columnReceiver);
			lvSel.Columns.Add(columnWdate);
			lvSel.Columns.Add(columnMount);
			lvSel.Columns.Add(columnIono);
			lvSel.FullRowSelect = true;
			lvSel.Location = new System.Drawing.Point(0, 1);
			lvSel.Name = "lvSel";
			lvSel.Size = new System.Drawing.Size(238, 244);
			lvSel.TabIndex = 1;
			lvSel.View = System.Windows.Forms.View.Details;
			lvSel.ItemActivate += lvSel_ItemActivate;
			// 
			// columnCUID
			// 
			columnCUID.Text = "CUID";
			columnCUID.Width = 0;
			// 
			// columnWIID
			// 
			columnWIID.Text = "WIID";
			columnWIID.Width = 0;
			// 
			// columnPDREG
			// 
			columnPDREG.Text = "PDREG";
			columnPDREG.Width = 0;
			// 
			// columnCuname
			// 
			columnCuname.Text = "客户";
			columnCuname.Width = 75;
			// 
			// columnReceiver
			// 
			columnReceiver.Text = "收货单位";
			columnReceiver.Width = 98;
			// 
			// columnWdate
			// 
			columnWdate.Text = "日期";
			columnWdate.Width = 50;
			// 
			// columnMount
			// 
			columnMount.Text = "件数";
			columnMount.Width = 60;
			// 
			// columnIono
			// 
			columnIono.Text = "出库单号";
			columnIono.Width = 120;
			// 
			// VerifyForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			ClientSize = new System.Drawing.Size(238, 269);
			Controls.Add(pnlSel);
			Controls.Add(tabControl1);
			Controls.Add(statusBar);
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "VerifyForm";
			Text = "标签校验";
			Closing += VerifyForm_Closing;
			tabPageScanInfo.ResumeLayout(false);
			tabControl1.ResumeLayout(false);
			tabPageData.ResumeLayout(false);
			pnlSel.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion


		public VerifyForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			openScanner();
			// No images are added; the 1x20 image size only sets the row height of lvSel.
			ImageList imgeList = new ImageList();
			imgeList.ImageSize = new Size(1,20);
			lvSel.SmallImageList = imgeList;
			// The radio buttons are set to match lsMode before initSel loads that list; betip is
			// false, so an empty result shows no notice at startup.
			rdoWi.Checked = lsMode == 1;
			rdoCu.Checked = lsMode == 0;
			initSel(false);
		}

		protected override void ScanHandler(string barText)
		{
			if(barText.Equals(string.Empty))return;
            // A pending product row routes this scan to the manufacturer check instead of parsing
            // it as a product.
            if (opType == 1)
            {
                CheckSpno(barText);
                return;
            }
			Hashtable ht = wd.ParseCode(barText);
			if(ht == null)
			{
				MessageBox.Show(wd.Error,"条码分析提示");
				return;
			}
			// STP values above 1 are rejected, as the message says pallet and location codes are
			// not supported here.
			if(wd.STP > 1)
			{
				MessageBox.Show("不支持对托码、库位的扫描，当前扫描无效！");
				return;
			}
			List<Hashtable> list = wd.FetchPd(ht);
			// The comparison needs exactly one product: none and several both stop the scan.
			if(list.Count == 0)
			{
				MessageBox.Show(wd.Error, "提示");
				return;
			}
			else if(list.Count > 1)
			{
				MessageBox.Show("找到多个产品资料，无法进行标签对比！", "提示");
				return;
			}
			Hashtable h = list[0];
			string pid = (string)h["pid"];
			// A manufacturer code parsed from the barcode takes precedence over the one on the
			// product record.
			string spno = Convert.ToString(ht.ContainsKey("spno")? ht["spno"] : h["spno"]);
			if(string.IsNullOrEmpty(spno)) //厂商编码为空
			{
				wd.DelPd(pid);//需要删除
				MessageBox.Show("当前产品的厂商编码为空，无法对比，请修改产品资料");
				return;
			}
			// With mount "3" and capacity "10", qty is 30; with no mount and capacity 0 it stays
			// 1.
			int qty = ht.ContainsKey("mount")?TLocal.IntVal((string)ht["mount"]) : 1;
			int bg = ht.ContainsKey("capacity")? TLocal.IntVal((string)ht["capacity"]) : 0;
			qty = bg > 0 ? bg*qty : qty;
			ListView.ListViewItemCollection items = lvScanInfo.Items;
			// Column order is PID, serial, manufacturer barcode (blank until checked), pkbar,
			// scanned code, qty, manufacturer code, product code, name, spcode. CheckSpno and
			// upload_Click read these by index.
			items.Add( new ListViewItem(new string[]{
						  pid,ht.Contains("serial")?(string)ht["serial"]:"",
									"",ht.Contains("pkbar")?(string)ht["pkbar"]:"",
									wd.SCB,qty.ToString(),spno,h["code"].ToString(),h["name"].ToString(),""}));

            opType = 1;
            lvScanInfo.EnsureVisible(lvScanInfo.Items.Count - 1);
			scnCount += qty;
			scnItems++;
            UpStats();

			statusBar.Text = string.Format("已扫{0}件,最后扫描:{1}", scnItems, wd.SCB);
		}

        /// <summary>
        /// Only the last row of lvScanInfo is checked, and only while opType is 1.
        /// </summary>
        protected void CheckSpno(string barText)
        {
            int index = lvScanInfo.Items.Count -1;
            if (index < 0 || opType == 0)
            {
                MessageBox.Show("操作失败，请先扫描产品！");
                opType = 0;
                return;
            }
            ListViewItem item = lvScanInfo.Items[index];
            string spno = item.SubItems[6].Text;
            string mount = item.SubItems[5].Text;
            // Plain substring test: code "AB12" matches the barcode "X-AB12-9".
            if (barText.IndexOf(spno) < 0)
            {
                statusBar.Text = string.Format("{0}标签不正确", item.SubItems[4].Text);
                Device.ScanError();
                MessageBox.Show("当前厂商标签与产品标签不匹配！");
                opType = 0;
                // The counts added by ScanHandler are reversed and the row is dropped, so only
                // checked rows remain.
                scnItems--;
                scnCount -= TLocal.IntVal(mount);
                UpStats();
                lvScanInfo.Items.Remove(item);
                statusBar.Text = "对比标签失败！";
                return;
            }

            wd.AddSerial();
            string msg = "对比成功，请扫描新产品标签";
            if (TLocal.IntVal(mount) > 1)
            {
                // For quantities above 1 the quantity must stand alone as a number: with 12,
                // "QTY:12" matches but "QTY:120" and "312" do not. A red row still gets its
                // barcode and is still uploaded.
                string ptn = string.Format("([^0-9]+|^){0}([^0-9]+|$)", mount);
                if (Regex.IsMatch(barText, ptn))
                {
                    item.ForeColor = Color.Blue;
                }
                else
                {
                    item.ForeColor = Color.Red;
                    Device.ScanError();
                    msg = "对比成功，但数量不匹配";
                }
            }

            // Filling column 2 marks the row as checked; upload_Click sends only rows where it is
            // not empty.
            item.SubItems[2].Text = barText;
            item.SubItems[9].Text = wd.GetScanVal("spcode", barText);
            opType = 0;
            statusBar.Text = msg;

        }

        private void button1_Click(object sender, EventArgs e)
        {

            DialogResult rs = MessageBox.Show("确定要清空扫描数据吗?", "数据清零",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (rs == DialogResult.Yes)
            {
                ClearData();
            }
        }

        /// <summary>
        /// Resets counts, rows, remark and WmData. Once an outbound order is chosen the user must
        /// pick again; otherwise the stored customer, ISI 2 and scan rule are applied again.
        /// </summary>
        protected void ClearData()
        {
            //出库统计
            scnCount = 0;
            scnItems = 0;

            //清空扫描信息
            lvScanInfo.Items.Clear();
            txtRemark.Text = string.Empty;
            statusBar.Text = string.Empty;
            UpStats();
            opType = 0;
            GC.Collect();
            wd.Init();
            if (wiid > 0)
            {
                initSel(false);
            }
            else
            {
                wd.CUID = cuid;
                wd.WIID = wiid;
                wd.ISI = 2;
                wd.SetScanRule(scRule);
            }
        }

		private void VerifyForm_Closing(object sender, CancelEventArgs e)
		{
			// The form stays open if rows exist and the user declines; the scanner is closed only
			// when the form really closes.
			if(scnItems > 0 &&
				MessageBox.Show("当前有未上传的数据，确定要退出？","提示",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1) != DialogResult.Yes)
			{
				e.Cancel = true;
				return;
			}
			closeScanner();
			e.Cancel = false;
        }

		/// <summary>
		/// Each checked row is added as ",[pid,qty,sn,bar,pkbar,spcode]" with pid and qty unquoted
		/// and the rest passed through JsonString.
		/// </summary>
		private void upload_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			for(int i=0; i < lvScanInfo.Items.Count; i++)
			{
				if(!lvScanInfo.Items[i].SubItems[2].Text.Equals(string.Empty))
				{
					sb.Append(string.Format(",[{0},{1},{2},{3},{4},{5}]",
						lvScanInfo.Items[i].SubItems[0].Text,  //PID
						lvScanInfo.Items[i].SubItems[5].Text, //QTY
						TLocal.JsonString(lvScanInfo.Items[i].SubItems[1].Text), //SN
						TLocal.JsonString(lvScanInfo.Items[i].SubItems[2].Text), //BAR
						TLocal.JsonString(lvScanInfo.Items[i].SubItems[3].Text),  //PKBAR
						TLocal.JsonString(lvScanInfo.Items[i].SubItems[9].Text))); //spcode
				}
			}
			if(sb.Length == 0)
			{
				MessageBox.Show("没有数据要上传！", "提示",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			try 
			{
				frmWaittingHelp.Show("正在上传数据，请稍候...");
				// Drops the first comma and wraps the result: ",[1,..],[2,..]" becomes
				// "[[1,..],[2,..]]".
				sb.Remove(0,1).Insert(0,"[").Append("]");
				// Serial, ids, the URL-encoded row array, the remark and the start time are posted
				// as form fields to WmsVer.
				string pm = string.Format("sn={0}&cuid={1}&wiid={2}&d={3}&mk={4}&stime={5}",
					wd.Serial,cuid,wiid,TLocal.UrlEncode(sb.ToString()),TLocal.UrlEncode(txtRemark.Text),wd.StartT);
				es = new ErpService();
				JsonObject jo = new JsonObject(es.post("WmsVer",pm));
				frmWaittingHelp.Dispose();
				// Status "1" means the upload succeeded; any info text is shown whatever the
				// status.
				if(jo["status"].Value.Equals("1"))
				{
					DialogResult rs = MessageBox.Show("上传数据成功，需要清空已上传的数据吗?", "数据清零",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if (rs == DialogResult.Yes)
					{
						ClearData();
					}
				}
				if(!jo["info"].Value.Equals(string.Empty))
				{
					MessageBox.Show(jo["info"].Value, "提示",
						MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception ex)
			{
                frmWaittingHelp.Dispose();
				MessageBox.Show("发生错误，请情：\n" + ex.Message , "错误",
					MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			es = null;
		}

		/// <summary>
		/// Shows pnlSel over the tabs and loads the customer or order list for lsMode. betip only
		/// enables the notice for an empty result, which blocks the UI thread for three seconds.
		/// </summary>
		private void initSel(bool betip)
		{
			this.Text = "标签校验—选择客户/出库单";
			pnlSel.Visible = true;
			lvSel.Items.Clear();
			// In customer mode the name column is widened to 275.
			columnCuname.Width = lsMode == 0 ? 275 : 75;
			tabControl1.SelectedIndex = 0;
			try
			{
				frmWaittingHelp.Show("正在加载，请稍后...");
				es = new ErpService();
				JsonObject jo = new JsonObject(es.post("WmsVer/sel", "tp=" + lsMode.ToString()));
				frmWaittingHelp.Dispose();
				if(jo["status"].Value.Equals("1"))
				{
					JsonProperty jp = jo["data"];
					for(int i=0; i < jp.Count; i++)
					{
						// Each data row holds eight values, in lvSel column order: CUID, WIID,
						// PDREG, customer, receiver, date, count and order number.
						lvSel.Items.Add(new ListViewItem(new string[]{
							jp[i][0].Value,jp[i][1].Value,jp[i][2].Value,
							jp[i][3].Value,jp[i][4].Value,jp[i][5].Value,jp[i][6].Value,jp[i][7].Value}));
					}
				}
				else if(!jo["info"].Value.Equals(string.Empty))
				{
					MessageBox.Show(jo["info"].Value, "提示");
				}
                else if (betip)
                {
                    frmWaittingHelp.Show("查询结果为零！！");
                    Thread.Sleep(3000);
                    frmWaittingHelp.Dispose();
                }
			}
			catch(Exception ex)
			{
				frmWaittingHelp.Dispose();
				MessageBox.Show("加载信息失败：" + ex.Message,"提示");
			}
			es = null;
		}

		private void setSel()
		{
			if(lvSel.SelectedIndices.Count <= 0)
			{
				MessageBox.Show("请选择项目！","提示",
					MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				return;
			}
			ListViewItem.ListViewSubItemCollection item = lvSel.Items[lvSel.SelectedIndices[0]].SubItems;
			// WmData is reset before the new ids and rule are set. If SetScanRule throws, pnlSel
			// stays visible so the user can pick again.
			wd.Init();
			wd.CUID = cuid = TLocal.IntVal(item[0].Text);
			wd.WIID = wiid = TLocal.IntVal(item[1].Text);
			wd.ISI = 2;
			lblCu.Text  = item[3].Text;
			lblRec.Text = item[4].Text;
			lblIono.Text = item[7].Text;
			try
			{
				scRule = item[2].Text;
				wd.SetScanRule(scRule);
			}
			catch(Exception ex)
			{
				MessageBox.Show("初始化扫码规则失败：" + ex.Message, "提示"); 
				return;
			}
			this.Text = "标签校验";
			pnlSel.Visible = false;
		}

		private void lvSel_ItemActivate(object sender, EventArgs e)
		{
			setSel();
		}
		private void rdo_CheckedChanged(object sender, EventArgs e)
		{
			// Bound to GotFocus, not CheckedChanged; the list reloads only when the button's Tag
			// differs from the current lsMode.
			int c = TLocal.IntVal(((RadioButton)sender).Tag);
			if(lsMode != c)
			{
				lsMode = c;
				initSel(true);
			}
		}

        protected void UpStats()
        {
            lblMount.Text = scnCount.ToString();
            lblItems.Text = scnItems.ToString();
        }

        private void mInput_Click(object sender, EventArgs e)
        {
            // The typed code from TLocal.InputBar goes through ScanHandler, so it follows the same
            // opType order as a real scan.
            InputWindow iw = new InputWindow();
            DialogResult rs = iw.ShowDialog();
            if (rs == DialogResult.OK)
            {
                ScanHandler(TLocal.InputBar);
            }
        }
    }
}
