/*
 * Runs outbound picking on a scanner form. Orders come from WmsOut/sel into the selection panel,
 * or are found by scanning an order number. Choosing one loads its pick lines from WmsOut/scan
 * into lvScanStat and hides the panel. ScanHandler then routes each barcode: a location sets
 * posCode and indexes that location's lines in bufCode, and a product is parsed by wd and booked
 * by setProduct against a line with the same lot and room left, adding a row to lvScanInfo.
 * delete_Click reverses a booking, and upload_Click sends per-line totals to WmsOut/save.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
namespace TalnoVan
{
    /// <summary>
    /// Every barcode arrives through the ScanHandler override; the scanner is opened in the
    /// constructor and closed in the Closing handler once closing is allowed.
    /// </summary>
    public class OutboundForm : ScanForm
    {
        /// <summary>
        /// Location currently being picked from. When it is empty, only lines whose location text
        /// is empty can accept scans, because setLocal indexes rows by exact equality with this
        /// value.
        /// </summary>
        private string posCode = string.Empty;
        /// <summary>
        /// Maps pid to an ArrayList of lvScanStat row indices whose location equals posCode, in row
        /// order. Every setLocal call rebuilds it from scratch, so the indices are valid only while
        /// lvScanStat rows keep their order.
        /// </summary>
        private Hashtable bufCode = new Hashtable();
        /// <summary>
        /// Maps pid to the summed required quantity over all pick lines of the loaded order.
        /// setProduct uses it to reject products outside the order. Only ClearData empties it.
        /// </summary>
        private Hashtable bufData = new Hashtable();
        /// <summary>
        /// Per-order state kept by WmData: the order and customer IDs, the scan rule set in setSel,
        /// and the values upload_Click sends (Serial, EncodeBox, EncodePallet, StartT). Init resets
        /// it when a new order is chosen.
        /// </summary>
        private WmData wd = new WmData();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// pnlMain and pnlSel cover the same area. pnlSel's Visible flag switches the form between
        /// order selection and scanning, and ScanHandler reads that flag to decide how to treat a
        /// barcode.
        /// </summary>
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TabPage tabPageScanStat;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.TabPage tabPageScanInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ListView lvScanStat;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.Button button1;
        private Button delete;
        private Button mInput;
        private ListView lvScanInfo;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button upload;
        private TextBox txtRemark;
        private Label label1;
        private Label lblPos;
        private Label label3;
        private Label label2;
        private Label lblRec;
        private Label lblNo;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Button btnPos;
        private Panel pnlSel;
        private ListView lvSel;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private Button btnRefresh;
        private Label lblCu;
        private Label label4;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader26;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader28;
        private ColumnHeader columnHeader29;
        private ColumnHeader columnHeader30;
        private Label lblScan;
        private Label label6;

        /// <summary>
        /// scaned is the sum of pieces booked into lvScanInfo, and bescan is the sum of required
        /// pieces of the loaded order. UpStats shows them, upload_Click compares them, and Closing
        /// warns while scaned is above zero.
        /// </summary>
        private int scaned = 0, bescan = 0;
        /// <summary>
        /// Created for each request and set back to null afterwards, so it holds a service only
        /// while a call is in progress.
        /// </summary>
        private ErpService es;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageScanStat = new System.Windows.Forms.TabPage();
            this.lvScanStat = new System.Windows.Forms.ListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.tabPageScanInfo = new System.Windows.Forms.TabPage();
            this.lblPos = new System.Windows.Forms.Label();
            this.mInput = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.lvScanInfo = new System.Windows.Forms.ListView();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.lblScan = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCu = new System.Windows.Forms.Label();
            this.lblRec = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.upload = new System.Windows.Forms.Button();
            this.btnPos = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.pnlSel = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lvSel = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.pnlMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageScanStat.SuspendLayout();
            this.tabPageScanInfo.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.pnlSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControl1);
            this.pnlMain.Controls.Add(this.statusBar);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(238, 268);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageScanStat);
            this.tabControl1.Controls.Add(this.tabPageScanInfo);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(238, 247);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageScanStat
            // 
            this.tabPageScanStat.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanStat.Controls.Add(this.lvScanStat);
            this.tabPageScanStat.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanStat.Name = "tabPageScanStat";
            this.tabPageScanStat.Size = new System.Drawing.Size(230, 218);
            this.tabPageScanStat.Text = "拣货库位";
            // 
            // lvScanStat
            // 
            this.lvScanStat.Columns.Add(this.columnHeader18);
            this.lvScanStat.Columns.Add(this.columnHeader16);
            this.lvScanStat.Columns.Add(this.columnHeader3);
            this.lvScanStat.Columns.Add(this.columnHeader4);
            this.lvScanStat.Columns.Add(this.columnHeader5);
            this.lvScanStat.Columns.Add(this.columnHeader9);
            this.lvScanStat.Columns.Add(this.columnHeader23);
            this.lvScanStat.Columns.Add(this.columnHeader24);
            this.lvScanStat.Columns.Add(this.columnHeader8);
            this.lvScanStat.Columns.Add(this.columnHeader22);
            this.lvScanStat.Columns.Add(this.columnHeader19);
            this.lvScanStat.Columns.Add(this.columnHeader20);
            this.lvScanStat.FullRowSelect = true;
            this.lvScanStat.Location = new System.Drawing.Point(-4, 0);
            this.lvScanStat.Name = "lvScanStat";
            this.lvScanStat.Size = new System.Drawing.Size(235, 219);
            this.lvScanStat.TabIndex = 1;
            this.lvScanStat.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "SID";
            this.columnHeader18.Width = 0;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "PID";
            this.columnHeader16.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "货位";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "产品编码";
            this.columnHeader4.Width = 125;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "数量";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 42;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "扫描";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 42;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "箱托";
            this.columnHeader23.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader23.Width = 38;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "已拣";
            this.columnHeader24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader24.Width = 38;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "批号";
            this.columnHeader8.Width = 90;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "代码";
            this.columnHeader22.Width = 100;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "品名";
            this.columnHeader19.Width = 100;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "生产日期";
            this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader20.Width = 80;
            // 
            // tabPageScanInfo
            // 
            this.tabPageScanInfo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanInfo.Controls.Add(this.lblPos);
            this.tabPageScanInfo.Controls.Add(this.mInput);
            this.tabPageScanInfo.Controls.Add(this.delete);
            this.tabPageScanInfo.Controls.Add(this.lvScanInfo);
            this.tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanInfo.Name = "tabPageScanInfo";
            this.tabPageScanInfo.Size = new System.Drawing.Size(230, 218);
            this.tabPageScanInfo.Text = "扫描信息";
            // 
            // lblPos
            // 
            this.lblPos.ForeColor = System.Drawing.Color.Green;
            this.lblPos.Location = new System.Drawing.Point(60, 199);
            this.lblPos.Name = "lblPos";
            this.lblPos.Size = new System.Drawing.Size(108, 19);
            this.lblPos.Text = "货位";
            this.lblPos.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mInput
            // 
            this.mInput.Location = new System.Drawing.Point(170, 198);
            this.mInput.Name = "mInput";
            this.mInput.Size = new System.Drawing.Size(60, 20);
            this.mInput.TabIndex = 2;
            this.mInput.Text = "手输";
            this.mInput.Click += new System.EventHandler(this.button2_Click);
            // 
            // delete
            // 
            this.delete.Location = new System.Drawing.Point(0, 198);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(60, 20);
            this.delete.TabIndex = 1;
            this.delete.Text = "删除";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // lvScanInfo
            // 
            this.lvScanInfo.Columns.Add(this.columnHeader21);
            this.lvScanInfo.Columns.Add(this.columnHeader29);
            this.lvScanInfo.Columns.Add(this.columnHeader28);
            this.lvScanInfo.Columns.Add(this.columnHeader2);
            this.lvScanInfo.Columns.Add(this.columnHeader1);
            this.lvScanInfo.Columns.Add(this.columnHeader25);
            this.lvScanInfo.Columns.Add(this.columnHeader26);
            this.lvScanInfo.Columns.Add(this.columnHeader27);
            this.lvScanInfo.Columns.Add(this.columnHeader30);
            this.lvScanInfo.FullRowSelect = true;
            this.lvScanInfo.MultiSelect = false;
            this.lvScanInfo.Location = new System.Drawing.Point(-1, 0);
            this.lvScanInfo.Name = "lvScanInfo";
            this.lvScanInfo.Size = new System.Drawing.Size(235, 197);
            this.lvScanInfo.TabIndex = 0;
            this.lvScanInfo.View = System.Windows.Forms.View.Details;
            this.lvScanInfo.ItemActivate += new System.EventHandler(this.lvScanInfo_ItemActivate);
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "PID";
            this.columnHeader21.Width = 0;
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "Serial";
            this.columnHeader29.Width = 0;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "STP";
            this.columnHeader28.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "货位";
            this.columnHeader2.Width = 75;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "条码";
            this.columnHeader1.Width = 128;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "件数";
            this.columnHeader25.Width = 42;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "箱托";
            this.columnHeader26.Width = 38;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "批号";
            this.columnHeader27.Width = 90;
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = "ColumnHeader";
            this.columnHeader30.Width = 99;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.lblScan);
            this.tabPageData.Controls.Add(this.label6);
            this.tabPageData.Controls.Add(this.lblCu);
            this.tabPageData.Controls.Add(this.lblRec);
            this.tabPageData.Controls.Add(this.lblNo);
            this.tabPageData.Controls.Add(this.label4);
            this.tabPageData.Controls.Add(this.label3);
            this.tabPageData.Controls.Add(this.label2);
            this.tabPageData.Controls.Add(this.txtRemark);
            this.tabPageData.Controls.Add(this.label1);
            this.tabPageData.Controls.Add(this.upload);
            this.tabPageData.Controls.Add(this.btnPos);
            this.tabPageData.Controls.Add(this.button1);
            this.tabPageData.Location = new System.Drawing.Point(4, 25);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(230, 218);
            this.tabPageData.Text = "数据管理";
            // 
            // lblScan
            // 
            this.lblScan.Location = new System.Drawing.Point(74, 74);
            this.lblScan.Name = "lblScan";
            this.lblScan.Size = new System.Drawing.Size(151, 20);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 20);
            this.label6.Text = "扫描数量：";
            // 
            // lblCu
            // 
            this.lblCu.Location = new System.Drawing.Point(74, 8);
            this.lblCu.Name = "lblCu";
            this.lblCu.Size = new System.Drawing.Size(151, 20);
            // 
            // lblRec
            // 
            this.lblRec.Location = new System.Drawing.Point(74, 52);
            this.lblRec.Name = "lblRec";
            this.lblRec.Size = new System.Drawing.Size(151, 20);
            // 
            // lblNo
            // 
            this.lblNo.Location = new System.Drawing.Point(74, 30);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(151, 20);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 20);
            this.label4.Text = "客户名称：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 20);
            this.label3.Text = "收货单位：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 20);
            this.label2.Text = "出库单号：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(46, 136);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(172, 23);
            this.txtRemark.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-3, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 17);
            this.label1.Text = "备注:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // upload
            // 
            this.upload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.upload.Location = new System.Drawing.Point(0, 193);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(230, 25);
            this.upload.TabIndex = 1;
            this.upload.Text = "上传数据";
            this.upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // btnPos
            // 
            this.btnPos.Location = new System.Drawing.Point(11, 97);
            this.btnPos.Name = "btnPos";
            this.btnPos.Size = new System.Drawing.Size(80, 23);
            this.btnPos.TabIndex = 0;
            this.btnPos.Text = "清除货位";
            this.btnPos.Click += new System.EventHandler(this.lblPos_Clear);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(138, 97);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "重新开始";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 244);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(238, 24);
            this.statusBar.Text = "请扫描条码";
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
            this.btnRefresh.Text = "刷    新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lvSel
            // 
            this.lvSel.Activation = System.Windows.Forms.ItemActivation.TwoClick;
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
            this.lvSel.View = System.Windows.Forms.View.Details;
            this.lvSel.ItemActivate += new System.EventHandler(this.lvSel_ItemActivate);
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "WIID";
            this.columnHeader15.Width = 0;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "CUID";
            this.columnHeader17.Width = 0;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "客户";
            this.columnHeader10.Width = 75;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "收货单位";
            this.columnHeader11.Width = 98;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "日期";
            this.columnHeader12.Width = 50;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "件数";
            this.columnHeader13.Width = 60;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "出库单号";
            this.columnHeader14.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "物料名称";
            this.columnHeader6.Width = 152;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "盘点数量";
            this.columnHeader7.Width = 71;
            // 
            // OutboundForm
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
            this.Name = "OutboundForm";
            this.Text = "拣货出库";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OutboundForm_Closing);
            this.pnlMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageScanStat.ResumeLayout(false);
            this.tabPageScanInfo.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.pnlSel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds the controls, starts the scanner and opens the order list without the
        /// empty-result tip.
        /// </summary>
        public OutboundForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            openScanner();
            initSel(false);
        }

        #region 下拉列表界面类事件处理函数
        /// <summary>
        /// Shows the order-selection panel and fills lvSel from WmsOut/sel. Each data row gives
        /// seven values in column order: WIID and CUID (in zero-width columns), customer, receiver,
        /// date, piece count and order number. A status other than "1" shows the server's info
        /// text. When that text is empty, the zero-result tip appears for three seconds only if
        /// betip is true; that is how Refresh differs from the silent load at startup and after
        /// ClearData.
        /// </summary>
        private void initSel(bool betip)
        {
            this.Text = "选择出库单";
            pnlSel.Visible = true;
            lvSel.Items.Clear();
            // Returns to the first tab, so the next order starts on the pick-location list.
            tabControl1.SelectedIndex = 0;
            try
            {
                frmWaittingHelp.Show("正在加载出库单，请稍后...");
                es = new ErpService();
                JsonObject jo = new JsonObject(es.post("WmsOut/sel", ""));
                // The wait dialog is closed before any message box can appear. The catch closes it
                // too, because the exception may come before this line.
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty items = jo["data"];
                    for (int i = 0; i < items.Count; i++)
                    {
                        lvSel.Items.Add(new ListViewItem(new string[] {
                            items[i][0].Value,
                            items[i][1].Value,items[i][2].Value,items[i][3].Value,items[i][4].Value,items[i][5].Value,items[i][6].Value
                        }));
                    }
                }
                else if (!jo["info"].Value.Equals(string.Empty))
                {
                    MessageBox.Show(jo["info"].Value, "提示");
                }
                else if (betip)
                {
                    frmWaittingHelp.Show("查询结果为零！！");
                    System.Threading.Thread.Sleep(3000);
                    frmWaittingHelp.Dispose();
                }
            }
            catch (Exception er)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载出库任务失败：" + er.Message, "提示");
            }
            finally
            {
                es = null;
            }
        }
        /// <summary>
        /// 双击选择确定出库单信息
        /// </summary>
        private void lvSel_ItemActivate(object sender, EventArgs e)
        {
            // lvSel uses TwoClick activation, so this runs when a row is activated rather than
            // merely selected.
            if (lvSel.SelectedIndices.Count <= 0)
            {
                MessageBox.Show("请选择出库单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            ListViewItem.ListViewSubItemCollection items = lvSel.Items[lvSel.SelectedIndices[0]].SubItems;
            // Init clears the previous order's WmData state before the new IDs are set. setSel
            // then loads the lines for wd.WIID.
            wd.Init();
            wd.WIID = TLocal.IntVal(items[0].Text);
            wd.CUID = TLocal.IntVal(items[1].Text);
            lblCu.Text = items[2].Text;
            lblRec.Text = items[3].Text;
            lblNo.Text = items[6].Text;
            setSel();
        }
        /// <summary>
        /// Loads the chosen order's pick lines from WmsOut/scan, which needs wd.WIID to be set
        /// first. Each line adds its required mount to bufData under its pid and to bescan, is
        /// passed raw to wd.AddPd, and becomes a row of lvScanStat. Afterwards the scan rule is
        /// taken from the response info, and setLocal with an empty code indexes lines that have no
        /// location, so those can be picked at once. bufData and bescan are only added to here;
        /// ClearData resets them.
        /// </summary>
        private void setSel()
        {
            lvScanInfo.Items.Clear();
            lvScanStat.Items.Clear();
            this.Text = "出库作业";
            pnlSel.Visible = false;
            try
            {
                frmWaittingHelp.Show("正在加载出库明细，请稍后...");
                es = new ErpService();
                JsonObject jo = new JsonObject(es.post("WmsOut/scan", "id=" + wd.WIID));
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty items = jo["data"];
                    for (int i = 0; i < items.Count; i++)
                    {
                        string pid = items[i]["pid"].Value; //产品
                        string pos = items[i]["location"].Value;  //货位代码
                        int mount = TLocal.IntVal(items[i]["mount"].Value); //应拣数量
                        // Several lines can share a pid, for example at different locations or
                        // lots, so their quantities are summed: lines of 10 and 5 give
                        // bufData[pid] = 15.
                        if (bufData.Contains(pid))
                        {
                            bufData[pid] = Convert.ToInt32(bufData[pid]) + mount;
                        }
                        else
                        {
                            bufData.Add(pid, mount);
                        }
                        // Column layout that the other methods index by number: 0 sid, 1 pid, 2
                        // location, 3 pdno (or code when pdno is empty), 4 required mount, 5
                        // scanned count, 6 pallet, 7 picked pallet count, 8 lot, 9 code, 10 name,
                        // 11 production date. Columns 5 and 7 start at "0" and are changed only by
                        // setProduct and delete_Click.
                        lvScanStat.Items.Add(new ListViewItem(new string[] { 
                            items[i]["sid"].Value,
                            pid,
                            pos,
                            string.IsNullOrEmpty(items[i]["pdno"].Value)?items[i]["code"].Value:items[i]["pdno"].Value,
                            items[i]["mount"].Value,
                            "0",
                            items[i]["pallet"].Value,
                            "0",
                            items[i]["lotno"].Value,
                            items[i]["code"].Value,
                            items[i]["name"].Value,
                            items[i]["mdate"].Value,
                        }));
                        wd.AddPd(items[i]);
                        bescan += mount;
                    }
                    wd.SetScanRule(jo["info"].Value);
                    setLocal(string.Empty);
                    UpStats();
                }
                else
                {
                    MessageBox.Show("加载失败：" + jo["info"].Value, "提示");
                    return;
                }
            }
            catch (Exception er)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("加载扫描数据失败：" + er.Message, "提示");
            }
            finally
            {
                es = null;
            }
        }
        #endregion

        #region 核心 ScanHandler 函数
        /// <summary>
        /// 扫描接收函数
        /// </summary>
        protected override void ScanHandler(string barText)
        {
            // Empty reads are ignored.
            if (barText.Equals(string.Empty)) return;
            // The order of checks matters. While the selection panel is up, every code is treated
            // as an order number. Otherwise a location code only moves posCode, and anything else
            // must parse as a product.
            if (pnlSel.Visible)
            {
                QueryWmno(barText);
                return;
            }
            if (TLocal.IsPos(barText))
            {
                setLocal(barText);
                return;
            }
            // ParseCode returns null on failure and leaves the reason in wd.Error.
            Hashtable ht = wd.ParseCode(barText);
            if (ht == null)
            {
                MessageBox.Show(wd.Error, "提示");
                return;
            }
            // FetchPd can report an error and still return items. The error is shown, and any
            // returned items are still booked.
            List<Hashtable> items = wd.FetchPd(ht);
            if (!string.IsNullOrEmpty(wd.Error))
            {
                MessageBox.Show(wd.Error, "提示");
            }
            if (items.Count == 0)
            {
                return;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ht = items[i];
                // A parsed item can carry its own location. A non-empty one replaces posCode and
                // rebuilds bufCode before booking, just as scanning that location would.
                if (ht.Contains("location"))
                {
                    string pos = Convert.ToString(ht["location"]);
                    if (!string.IsNullOrEmpty(pos))
                    {
                        setLocal(pos);
                    }
                }
                string serial = ht.Contains("serial") ? (string)ht["serial"] : string.Empty;
                string lotno = ht.Contains("lotno") ? (string)ht["lotno"] : string.Empty;
                // A missing mount counts as one piece. With a capacity, mount is a number of
                // containers: mount 2 and capacity 12 book 24 pieces and 2 in the pallet column.
                // Without a capacity, mount 3 books 3 pieces and 0 pallets. The barcode recorded
                // is wd.SCB, together with the current wd.STP.
                int mount = ht.Contains("mount") ? TLocal.IntVal(ht["mount"]) : 1;
                int capacity = ht.Contains("capacity") ? TLocal.IntVal(ht["capacity"]) : 0;
                setProduct((string)ht["pid"], serial, wd.STP.ToString(), wd.SCB, lotno,
                    capacity > 0 ? mount * capacity : mount,
                    capacity > 0 ? mount : 0);
            }
        }
        /// <summary>
        /// 查询出库单明细
        /// </summary>
        /// <param name="barText"></param>
        private void QueryWmno(string barText)
        {
            // Looks up a scanned order number through WmsOut/wmno. On status "1" it sets up the
            // order the same way as choosing it in lvSel: data gives WIID, CUID, customer and
            // receiver in that order, and the scanned text becomes the order number label.
            es = new ErpService();
            try
            {
                frmWaittingHelp.Show("正在查询出库单，请稍后...");
                JsonObject jo = new JsonObject(es.post("WmsOut/wmno", "iono=" + TLocal.UrlEncode(barText)));
                frmWaittingHelp.Dispose();
                if (jo["status"].Value.Equals("1"))
                {
                    JsonProperty items = jo["data"];
                    wd.Init();
                    wd.WIID = TLocal.IntVal(items[0].Value);
                    wd.CUID = TLocal.IntVal(items[1].Value);
                    lblCu.Text = items[2].Value;
                    lblRec.Text = items[3].Value;
                    lblNo.Text = barText;
                    setSel();
                }
                else if (!jo["info"].Value.Equals(string.Empty))
                {
                    MessageBox.Show(jo["info"].Value, "提示");
                }
            }
            catch (Exception er)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("查询出库单失败：" + er.Message, "提示");
            }
            // Runs after both the success and the failure path, because the catch handles every
            // exception.
            es = null;
        }
        /// <summary>
        /// 扫描货位代码
        /// </summary>
        /// <param name="bar"></param>
        private void setLocal(string bar)
        {
            // Called with a scanned location, with a location taken from a parsed product, or with
            // an empty string. Example: rows 0 and 3 at the new location, both with pid 7, give
            // bufCode[7] = [0, 3].
            bufCode.Clear();
            posCode = bar;
            for (int i = 0; i < lvScanStat.Items.Count; i++)
            {
                if (lvScanStat.Items[i].SubItems[2].Text.Equals(posCode))
                {
                    string pid = lvScanStat.Items[i].SubItems[1].Text;
                    bool bo = bufCode.Contains(pid);
                    ArrayList ai = bo ? (ArrayList)bufCode[pid] : new ArrayList();
                    ai.Add(i);
                    if (bo)
                    {
                        bufCode[pid] = ai;
                    }
                    else
                    {
                        bufCode.Add(pid, ai);
                    }
                }
            }
            lblPos.Text = posCode;
            // The status bar changes only for a real location; when the location is cleared, the
            // caller's message stays.
            if (!string.IsNullOrEmpty(posCode))
            {
                statusBar.Text = string.Format("扫描货位号：{0}", posCode);
            }
        }

        /// <summary>
        /// Books one scan of mount pieces against the first lvScanStat row at the current location
        /// with the same pid and an exactly equal lot, provided the row's scanned count plus mount
        /// stays within its required count. On success it adds an lvScanInfo row, raises the row's
        /// scanned and pallet counts, turns the row blue when exactly complete, calls wd.AddSerial,
        /// adds to scaned and beeps. Otherwise it shows one warning and books nothing; a scan is
        /// never split across rows.
        /// </summary>
        private void setProduct(string pid, string serial, string stp,
             string barText, string lotno, int mount, int pallet)
        {
            if (!bufData.Contains(pid))
            {
                MessageBox.Show("扫描错误：扫描产品不是指定的出库产品！", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // bufData holds the summed requirement and is never lowered by scans, so this check
            // stops only products whose order total is zero.
            if (Convert.ToInt32(bufData[pid]) == 0)
            {
                MessageBox.Show("扫描产品超过出库总数量！", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            if (bufCode.Contains(pid))
            {
                ArrayList items = (ArrayList)bufCode[pid];
                bool full = false;
                // Lots are compared as exact text, so an empty lot from the scan matches only rows
                // whose lot column is empty.
                foreach (int i in items)
                {
                    ListViewItem v = lvScanStat.Items[i];
                    if (lotno.Equals(v.SubItems[8].Text))
                    {
                        int app = TLocal.IntVal(v.SubItems[4].Text);
                        int sca = TLocal.IntVal(v.SubItems[5].Text) + mount;
                        // A scan that would exceed the row's quantity goes on to the next row of
                        // the same lot. Nothing is booked partially.
                        if (sca > app)
                        {
                            full = true;
                            continue;
                        }
                        // lvScanInfo columns: 0 pid, 1 serial, 2 STP, 3 location, 4 barcode, 5
                        // pieces, 6 pallets, 7 lot. delete_Click and lvScanInfo_ItemActivate read
                        // them back by these indices.
                        ListViewItem scanItem = lvScanInfo.Items.Add(new ListViewItem(
                            new string[] { pid, serial, stp, posCode, barText, mount.ToString(), pallet.ToString(), lotno }));
                        scanItem.Selected = true;
                        v.SubItems[5].Text = Convert.ToString(sca);
                        v.SubItems[7].Text = Convert.ToString(TLocal.IntVal(v.SubItems[7].Text) + pallet);
                        // Example: required 10, scanned 7 and mount 3 give sca 10, so the row
                        // turns blue. Mount 4 would give 11, and the row would be skipped as full.
                        if (app == sca)
                        {
                            v.ForeColor = Color.Blue;
                        }
                        wd.AddSerial();
                        scaned += mount;
                        statusBar.Text = string.Format("合计{0}件,最后扫描:{1}", scaned, barText);
                        UpStats();
                        // Zeroing mount marks the scan as booked for the checks after the loop.
                        mount = 0;
                        //提示扫描正确
                        ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);
                        break;
                    }
                }
                // A non-zero mount means nothing was booked. full tells apart two cases: a row
                // with the right lot existed but lacked room, or no row at this location had that
                // lot.
                if (mount != 0 && full)
                {
                    MessageBox.Show("当前库位批次产品已经达到出库数量！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (mount != 0)
                {
                    MessageBox.Show("当前产品的批次号不匹配要求！", "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            else
            {
                // The product is in the order but has no line indexed for the current location.
                // With no location set, that means it has no line with an empty location.
                MessageBox.Show("当前库位产品不符要求，本次扫描无效！", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region 界面类事件处理函数

        /// <summary>
        /// Asks before ClearData, which also returns the form to the order list.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            DialogResult result = MessageBox.Show("确定要清空扫描数据吗?", "数据清零",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                ClearData();
                statusBar.Text = "扫描数据已清零";
            }
        }
        /// <summary>
        /// Resets all per-order state (both lists, remark, location, both hashtables, wd and the
        /// counters), then reopens the order list silently through initSel(false). The counters are
        /// reset after initSel, which doesn't read them, and UpStats then shows 0/0件.
        /// </summary>
        protected void ClearData()
        {
            lvScanInfo.Items.Clear();
            lvScanStat.Items.Clear();
            txtRemark.Text = "";
            lblPos.Text = "";
            bufCode.Clear();
            bufData.Clear();
            posCode = "";
            wd.Init();
            System.GC.Collect();
            initSel(false);
            scaned = 0;
            bescan = 0;
            UpStats();
        }
        /// <summary>
        /// For example, 12 booked of 30 required shows "12/30件".
        /// </summary>
        protected void UpStats()
        {
            lblScan.Text = string.Format("{0}/{1}件", scaned, bescan);
        }
        private void OutboundForm_Closing(object sender, CancelEventArgs e)
        {
            // While any pieces are booked, closing needs confirmation. The scanner is released
            // only when the close goes ahead.
            if (scaned > 0 && MessageBox.Show("当前有未上传的数据，确定要退出？", "提示", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            closeScanner();
            e.Cancel = false;
        }
        private void button2_Click(object sender, EventArgs e)
        {
            // The text typed into InputWindow is read back from TLocal.InputBar and handled
            // exactly like a scan. Depending on the current state it can be an order number, a
            // location or a product code.
            InputWindow iw = new InputWindow();
            DialogResult result = iw.ShowDialog();
            if (result == DialogResult.OK)
                ScanHandler(TLocal.InputBar);
        }
        private void delete_Click(object sender, EventArgs e)
        {
            // Reverses the bookings of the selected lvScanInfo rows, walking the indices from last
            // to first so that removing a row doesn't shift ones still to be handled. MultiSelect
            // is off, so there is at most one.
            int j = lvScanInfo.SelectedIndices.Count - 1;
            for (int n = j; n >= 0; n--)
            {
                int i = lvScanInfo.SelectedIndices[n];
                // sid is read from column 2, the scan row's STP value, and is passed to wd.DelPk
                // with the barcode.
                int sid = TLocal.IntVal(lvScanInfo.Items[i].SubItems[2].Text);
                string pid = lvScanInfo.Items[i].SubItems[0].Text;
                string posCode = lvScanInfo.Items[i].SubItems[3].Text;
                string barText = lvScanInfo.Items[i].SubItems[4].Text;
                string lotno = lvScanInfo.Items[i].SubItems[7].Text;
                int mount = TLocal.IntVal(lvScanInfo.Items[i].SubItems[5].Text);
                int palet = TLocal.IntVal(lvScanInfo.Items[i].SubItems[6].Text);
                // Searches from the last row for a pick line with the same pid and lot at the
                // scan's location, or with an empty location. Only the first match is adjusted.
                for (int k = lvScanStat.Items.Count - 1; k >= 0; k--)
                {
                    ListViewItem item = lvScanStat.Items[k];
                    if (item.SubItems[1].Text.Equals(pid) && item.SubItems[8].Text.Equals(lotno))
                    {
                        if (item.SubItems[2].Text.Equals(posCode) || item.SubItems[2].Text.Equals(string.Empty))
                        {
                            int mt = TLocal.IntVal(item.SubItems[5].Text) - mount;
                            int pt = TLocal.IntVal(item.SubItems[7].Text) - palet;
                            item.SubItems[5].Text = Convert.ToString(mt);
                            item.SubItems[7].Text = Convert.ToString(pt);
                            //删除扫描标记
                            if ((mt + mount) == TLocal.IntVal(item.SubItems[4].Text))
                            {
                                // mt + mount is the scanned count before the deletion, so a row
                                // that was exactly complete (blue) goes back to black.
                                item.ForeColor = Color.Black;
                            }
                            break;
                        }
                    }
                }
                // The wd entries are removed before the row, because their keys are read from it.
                wd.DelSerial(lvScanInfo.Items[i].SubItems[1].Text);
                wd.DelPk(sid, lvScanInfo.Items[i].SubItems[4].Text);
                lvScanInfo.Items.Remove(lvScanInfo.Items[i]);
                scaned -= mount;
                UpStats();
                statusBar.Text = string.Format("合计{0}件,最后删除:{1}", scaned, barText);
            }
        }
        private void upload_Click(object sender, EventArgs e)
        {
            // Collects each lvScanStat row with a non-zero scanned count as
            // [pid,location,scanned,pallets], with the location passed through TLocal.JsonString.
            // Rows still at "0" are left out, so an order with nothing scanned has nothing to
            // send.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lvScanStat.Items.Count; i++)
            {
                if (lvScanStat.Items[i].SubItems[5].Text != "0")
                {
                    sb.Append(string.Format(",[{0},{1},{2},{3}]", new object[] {
                        lvScanStat.Items[i].SubItems[1].Text,
                        TLocal.JsonString(lvScanStat.Items[i].SubItems[2].Text),
                        lvScanStat.Items[i].SubItems[5].Text,
                        lvScanStat.Items[i].SubItems[7].Text})
                    );
                }
            }
            if (sb.Length == 0)
            {
                MessageBox.Show("没有数据要上传！", "提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // Incomplete picking is governed by TLocal.S_General.OutCheck: 2 blocks the upload, 1
            // asks first, and any other value uploads without asking.
            if (scaned < bescan)
            { 
                if (TLocal.S_General.OutCheck == 2)
                {
                    MessageBox.Show("拣货未完成，禁止上传！", "提示", MessageBoxButtons.OK,
                   MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                else if (TLocal.S_General.OutCheck == 1 && DialogResult.Yes != MessageBox.Show("拣货尚未完成，\n确定上传数据？", "上传数据",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }
            try
            {
                frmWaittingHelp.Show("正在上传数据，请稍候...");
                es = new ErpService();
                // Drops the leading comma and wraps the list, so ",[a],[b]" becomes "[[a],[b]]".
                sb.Remove(0, 1).Insert(0, "[").Append("]");
                // sn is wd.Serial, d is the URL-encoded line list, mk is the URL-encoded remark,
                // pk and pa are wd.EncodeBox and wd.EncodePallet, and stime is wd.StartT.
                string p = string.Format("sn={0}&wiid={1}&cuid={2}&d={3}&mk={4}&pk={5}&pa={6}&stime={7}",
                    new object[] { wd.Serial, wd.WIID, wd.CUID, TLocal.UrlEncode(sb.ToString()), TLocal.UrlEncode(txtRemark.Text),
                wd.EncodeBox, wd.EncodePallet, wd.StartT});
                JsonObject jo = new JsonObject(es.post("WmsOut/save", p));
                frmWaittingHelp.Dispose();
                statusBar.Text = "数据上传成功";
                // Status "2" means the outbound was executed, and the form resets. Status "1"
                // means the data was stored but not executed, and the user chooses whether to
                // reset. Anything else shows the info text when there is one.
                if (jo["status"].Value.Equals("2"))
                {
                    MessageBox.Show("成功执行出库作业！\n扫描数据已清空！", "操作成功");
                    ClearData();
                }
                else if (jo["status"].Value.Equals("1"))
                {
                    DialogResult result = MessageBox.Show("上传数据成功！\n但未成功执行出库操作！退出当前扫描任务吗?", "上传成功", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        ClearData();
                    }
                }
                else if (!jo["info"].Value.Equals(string.Empty))
                {
                    statusBar.Text = jo["info"].Value;
                    MessageBox.Show(jo["info"].Value, "提示");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("发生错误，请情：\n" + er.Message, "错误",
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                es = null;
                frmWaittingHelp.Dispose();
            }
        }
        private void lblPos_Clear(object sender, EventArgs e)
        {
            // Clearing the location rebuilds bufCode for lines with an empty location, so only
            // those accept product scans until a new location is scanned.
            setLocal(string.Empty);
            statusBar.Text = "货位号已清除";
        }
        /// <summary>
        /// 手动修正做作箱的数量
        /// </summary>
        private void lvScanInfo_ItemActivate(object sender, EventArgs e)
        {
            // Manual quantity entry works only while TLocal.S_General.IsManuMount is set.
            if (!TLocal.S_General.IsManuMount)
                return;
            if (lvScanInfo.SelectedIndices.Count > 0)
            {
                int index = lvScanInfo.SelectedIndices[0];
                // Scan rows whose STP column is 1 are refused.
                if (TLocal.IntVal(lvScanInfo.Items[index].SubItems[2].Text) == 1)
                {
                    MessageBox.Show("不支持箱码扫描的数量修改！");
                    return;
                }
                InputWindow iw = new InputWindow();
                DialogResult result = iw.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int val = 0;
                    try
                    {
                        // A value IntVal throws on becomes 0, and the checks below accept only 1
                        // to 9999.
                        val = TLocal.IntVal(TLocal.InputBar);
                    }
                    catch
                    {
                        val = 0;
                    }
                    if (val <= 0)
                    {
                        MessageBox.Show("数值必须大于零！");
                        return;
                    }
                    if (val > 9999)
                    {
                        MessageBox.Show("最大件数不能超过9999件！");
                        return;
                    }
                    // The entered value is booked as a new scan through setProduct, reusing the
                    // selected row's pid, serial, STP, barcode and lot with zero pallets. The
                    // selected row stays as it was, and the booking goes against the current
                    // posCode, not the row's stored location.
                    setProduct(lvScanInfo.Items[index].SubItems[0].Text,
                        lvScanInfo.Items[index].SubItems[1].Text,
                        lvScanInfo.Items[index].SubItems[2].Text,
                        lvScanInfo.Items[index].SubItems[4].Text,
                        lvScanInfo.Items[index].SubItems[7].Text,
                        val, 0);
                }
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the order list with the zero-result tip enabled.
            initSel(true);
        }
        #endregion
    }
}
