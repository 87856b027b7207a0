using System.Windows.Forms;

namespace TalnoVan
{
    partial class DeoutForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageScanInfo = new System.Windows.Forms.TabPage();
            this.txtBar = new System.Windows.Forms.TextBox();
            this.txtSpec = new System.Windows.Forms.Label();
            this.txtPdno = new System.Windows.Forms.Label();
            this.txtUnit = new System.Windows.Forms.Label();
            this.txtSize = new System.Windows.Forms.Label();
            this.txtColor = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.Label();
            this.nudMount = new System.Windows.Forms.NumericUpDown();
            this.nudSubs = new System.Windows.Forms.NumericUpDown();
            this.lblBar = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMdate = new System.Windows.Forms.TextBox();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.txtLotno = new System.Windows.Forms.TextBox();
            this.txtPkbar = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.lblLocal = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblPdno = new System.Windows.Forms.Label();
            this.btnLocal = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.tabPageScanStat = new System.Windows.Forms.TabPage();
            this.btnDel = new System.Windows.Forms.Button();
            this.lvScanStat = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.lblRec = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblSb = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblMount = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblPallet = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCu = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnInit = new System.Windows.Forms.Button();
            this.btnCache = new System.Windows.Forms.Button();
            this.lblNo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.upload = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.pnlMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageScanInfo.SuspendLayout();
            this.tabPageScanStat.SuspendLayout();
            this.tabPageData.SuspendLayout();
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
            this.pnlMain.Controls.Add(this.tabControl1);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(238, 268);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageScanInfo);
            this.tabControl1.Controls.Add(this.tabPageScanStat);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(238, 269);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageScanInfo
            // 
            this.tabPageScanInfo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanInfo.Controls.Add(this.txtBar);
            this.tabPageScanInfo.Controls.Add(this.txtSpec);
            this.tabPageScanInfo.Controls.Add(this.txtPdno);
            this.tabPageScanInfo.Controls.Add(this.txtUnit);
            this.tabPageScanInfo.Controls.Add(this.txtSize);
            this.tabPageScanInfo.Controls.Add(this.txtColor);
            this.tabPageScanInfo.Controls.Add(this.txtCode);
            this.tabPageScanInfo.Controls.Add(this.txtName);
            this.tabPageScanInfo.Controls.Add(this.nudMount);
            this.tabPageScanInfo.Controls.Add(this.nudSubs);
            this.tabPageScanInfo.Controls.Add(this.lblBar);
            this.tabPageScanInfo.Controls.Add(this.label7);
            this.tabPageScanInfo.Controls.Add(this.txtMdate);
            this.tabPageScanInfo.Controls.Add(this.txtLocal);
            this.tabPageScanInfo.Controls.Add(this.txtLotno);
            this.tabPageScanInfo.Controls.Add(this.txtPkbar);
            this.tabPageScanInfo.Controls.Add(this.label19);
            this.tabPageScanInfo.Controls.Add(this.lblLocal);
            this.tabPageScanInfo.Controls.Add(this.label12);
            this.tabPageScanInfo.Controls.Add(this.label17);
            this.tabPageScanInfo.Controls.Add(this.label15);
            this.tabPageScanInfo.Controls.Add(this.label14);
            this.tabPageScanInfo.Controls.Add(this.label11);
            this.tabPageScanInfo.Controls.Add(this.label13);
            this.tabPageScanInfo.Controls.Add(this.label10);
            this.tabPageScanInfo.Controls.Add(this.lblCode);
            this.tabPageScanInfo.Controls.Add(this.lblPdno);
            this.tabPageScanInfo.Controls.Add(this.btnLocal);
            this.tabPageScanInfo.Controls.Add(this.lblName);
            this.tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanInfo.Name = "tabPageScanInfo";
            this.tabPageScanInfo.Size = new System.Drawing.Size(230, 240);
            this.tabPageScanInfo.Text = "扫描操作";
            // 
            // txtBar
            // 
            this.txtBar.Location = new System.Drawing.Point(40, 2);
            this.txtBar.MaxLength = 50;
            this.txtBar.Name = "txtBar";
            this.txtBar.ReadOnly = true;
            this.txtBar.Size = new System.Drawing.Size(185, 23);
            this.txtBar.TabIndex = 1;
            this.txtBar.Tag = "bar";
            // 
            // txtSpec
            // 
            this.txtSpec.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSpec.Location = new System.Drawing.Point(40, 130);
            this.txtSpec.Name = "txtSpec";
            this.txtSpec.Size = new System.Drawing.Size(103, 18);
            this.txtSpec.Tag = "spec";
            // 
            // txtPdno
            // 
            this.txtPdno.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPdno.Location = new System.Drawing.Point(40, 105);
            this.txtPdno.Name = "txtPdno";
            this.txtPdno.Size = new System.Drawing.Size(103, 18);
            this.txtPdno.Tag = "pdno";
            // 
            // txtUnit
            // 
            this.txtUnit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUnit.Location = new System.Drawing.Point(183, 130);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(44, 18);
            this.txtUnit.Tag = "punit";
            // 
            // txtSize
            // 
            this.txtSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSize.Location = new System.Drawing.Point(183, 105);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(44, 18);
            this.txtSize.Tag = "size";
            // 
            // txtColor
            // 
            this.txtColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtColor.Location = new System.Drawing.Point(183, 80);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(44, 18);
            this.txtColor.Tag = "color";
            // 
            // txtCode
            // 
            this.txtCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCode.Location = new System.Drawing.Point(40, 80);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(103, 18);
            this.txtCode.Tag = "code";
            // 
            // txtName
            // 
            this.txtName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtName.Location = new System.Drawing.Point(40, 55);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(185, 18);
            this.txtName.Tag = "name";
            // 
            // nudMount
            // 
            this.nudMount.Location = new System.Drawing.Point(175, 181);
            this.nudMount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudMount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMount.Name = "nudMount";
            this.nudMount.Size = new System.Drawing.Size(56, 24);
            this.nudMount.TabIndex = 122;
            this.nudMount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMount.ValueChanged += new System.EventHandler(this.nudMount_ValueChanged);
            // 
            // nudSubs
            // 
            this.nudSubs.Location = new System.Drawing.Point(175, 151);
            this.nudSubs.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudSubs.Name = "nudSubs";
            this.nudSubs.Size = new System.Drawing.Size(56, 24);
            this.nudSubs.TabIndex = 121;
            this.nudSubs.ValueChanged += new System.EventHandler(this.nudSubs_ValueChanged);
            // 
            // lblBar
            // 
            this.lblBar.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblBar.Location = new System.Drawing.Point(1, 5);
            this.lblBar.Name = "lblBar";
            this.lblBar.Size = new System.Drawing.Size(50, 18);
            this.lblBar.TabIndex = 100;
            this.lblBar.Text = "条 码";
            this.lblBar.Click += new System.EventHandler(this.lblBar_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(143, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 18);
            this.label7.Text = "容数";
            // 
            // txtMdate
            // 
            this.txtMdate.Location = new System.Drawing.Point(40, 182);
            this.txtMdate.MaxLength = 10;
            this.txtMdate.Name = "txtMdate";
            this.txtMdate.Size = new System.Drawing.Size(103, 23);
            this.txtMdate.TabIndex = 4;
            this.txtMdate.Tag = "mdate";
            this.txtMdate.LostFocus += new System.EventHandler(this.txtCtrl_Blur);
            // 
            // txtLocal
            // 
            this.txtLocal.Location = new System.Drawing.Point(40, 212);
            this.txtLocal.MaxLength = 25;
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.Size = new System.Drawing.Size(103, 23);
            this.txtLocal.TabIndex = 7;
            // 
            // txtLotno
            // 
            this.txtLotno.Location = new System.Drawing.Point(40, 152);
            this.txtLotno.MaxLength = 30;
            this.txtLotno.Name = "txtLotno";
            this.txtLotno.Size = new System.Drawing.Size(103, 23);
            this.txtLotno.TabIndex = 3;
            this.txtLotno.Tag = "lotno";
            this.txtLotno.LostFocus += new System.EventHandler(this.txtCtrl_Blur);
            // 
            // txtPkbar
            // 
            this.txtPkbar.Location = new System.Drawing.Point(40, 27);
            this.txtPkbar.MaxLength = 100;
            this.txtPkbar.Name = "txtPkbar";
            this.txtPkbar.Size = new System.Drawing.Size(185, 23);
            this.txtPkbar.TabIndex = 2;
            this.txtPkbar.Tag = "pkbar";
            this.txtPkbar.LostFocus += new System.EventHandler(this.txtCtrl_Blur);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(143, 185);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(51, 18);
            this.label19.Text = "件数";
            // 
            // lblLocal
            // 
            this.lblLocal.Location = new System.Drawing.Point(1, 213);
            this.lblLocal.Name = "lblLocal";
            this.lblLocal.Size = new System.Drawing.Size(50, 18);
            this.lblLocal.Text = "库位：";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(1, 185);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 18);
            this.label12.Text = "产日：";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(1, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(50, 18);
            this.label17.Text = "箱码：";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(1, 155);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 18);
            this.label15.Text = "批号：";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(144, 105);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(50, 18);
            this.label14.Text = "尺寸：";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(144, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 18);
            this.label11.Text = "颜色：";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(144, 130);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 18);
            this.label13.Text = "单位：";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(1, 130);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 18);
            this.label10.Text = "规格：";
            // 
            // lblCode
            // 
            this.lblCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCode.Location = new System.Drawing.Point(1, 80);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(50, 18);
            this.lblCode.Text = "代码：";
            // 
            // lblPdno
            // 
            this.lblPdno.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPdno.Location = new System.Drawing.Point(1, 105);
            this.lblPdno.Name = "lblPdno";
            this.lblPdno.Size = new System.Drawing.Size(50, 18);
            this.lblPdno.Text = "编码：";
            // 
            // btnLocal
            // 
            this.btnLocal.Location = new System.Drawing.Point(151, 212);
            this.btnLocal.Name = "btnLocal";
            this.btnLocal.Size = new System.Drawing.Size(71, 23);
            this.btnLocal.TabIndex = 99;
            this.btnLocal.Text = "确 定";
            this.btnLocal.Click += new System.EventHandler(this.btnLocal_Click);
            // 
            // lblName
            // 
            this.lblName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblName.Location = new System.Drawing.Point(1, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(50, 18);
            this.lblName.Text = "品名：";
            // 
            // tabPageScanStat
            // 
            this.tabPageScanStat.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanStat.Controls.Add(this.btnDel);
            this.tabPageScanStat.Controls.Add(this.lvScanStat);
            this.tabPageScanStat.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanStat.Name = "tabPageScanStat";
            this.tabPageScanStat.Size = new System.Drawing.Size(230, 240);
            this.tabPageScanStat.Text = "扫描数据";
            // 
            // btnDel
            // 
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDel.Location = new System.Drawing.Point(0, 221);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(230, 19);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除选中项";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lvScanStat
            // 
            this.lvScanStat.Columns.Add(this.columnHeader14);
            this.lvScanStat.Columns.Add(this.columnHeader16);
            this.lvScanStat.Columns.Add(this.columnHeader3);
            this.lvScanStat.Columns.Add(this.columnHeader5);
            this.lvScanStat.Columns.Add(this.columnHeader15);
            this.lvScanStat.Columns.Add(this.columnHeader12);
            this.lvScanStat.Columns.Add(this.columnHeader13);
            this.lvScanStat.Columns.Add(this.columnHeader18);
            this.lvScanStat.Columns.Add(this.columnHeader19);
            this.lvScanStat.Columns.Add(this.columnHeader17);
            this.lvScanStat.Columns.Add(this.columnHeader1);
            this.lvScanStat.Columns.Add(this.columnHeader4);
            this.lvScanStat.FullRowSelect = true;
            this.lvScanStat.Location = new System.Drawing.Point(-4, -1);
            this.lvScanStat.Name = "lvScanStat";
            this.lvScanStat.Size = new System.Drawing.Size(235, 222);
            this.lvScanStat.TabIndex = 1;
            this.lvScanStat.View = System.Windows.Forms.View.Details;
            this.lvScanStat.ItemActivate += new System.EventHandler(this.lvScanStat_ItemActivate);
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "PID";
            this.columnHeader14.Width = 0;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "STA";
            this.columnHeader16.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "货位";
            this.columnHeader3.Width = 75;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "件数";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 38;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "容数";
            this.columnHeader15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader15.Width = 42;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "产品名称";
            this.columnHeader12.Width = 100;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "编码代码";
            this.columnHeader13.Width = 88;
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
            // columnHeader17
            // 
            this.columnHeader17.Text = "箱码";
            this.columnHeader17.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "产品条码";
            this.columnHeader4.Width = 99;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.lblRec);
            this.tabPageData.Controls.Add(this.label20);
            this.tabPageData.Controls.Add(this.lblSb);
            this.tabPageData.Controls.Add(this.label9);
            this.tabPageData.Controls.Add(this.lblMount);
            this.tabPageData.Controls.Add(this.label8);
            this.tabPageData.Controls.Add(this.lblPallet);
            this.tabPageData.Controls.Add(this.label6);
            this.tabPageData.Controls.Add(this.lblCu);
            this.tabPageData.Controls.Add(this.label3);
            this.tabPageData.Controls.Add(this.btnInit);
            this.tabPageData.Controls.Add(this.btnCache);
            this.tabPageData.Controls.Add(this.lblNo);
            this.tabPageData.Controls.Add(this.label2);
            this.tabPageData.Controls.Add(this.txtRemark);
            this.tabPageData.Controls.Add(this.label1);
            this.tabPageData.Controls.Add(this.upload);
            this.tabPageData.Location = new System.Drawing.Point(4, 25);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(230, 240);
            this.tabPageData.Text = "数据管理";
            // 
            // lblRec
            // 
            this.lblRec.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblRec.Location = new System.Drawing.Point(60, 76);
            this.lblRec.Name = "lblRec";
            this.lblRec.Size = new System.Drawing.Size(158, 18);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(6, 76);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(69, 18);
            this.label20.Text = "收货方：";
            // 
            // lblSb
            // 
            this.lblSb.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblSb.Location = new System.Drawing.Point(60, 54);
            this.lblSb.Name = "lblSb";
            this.lblSb.Size = new System.Drawing.Size(158, 18);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 18);
            this.label9.Text = "客单号：";
            // 
            // lblMount
            // 
            this.lblMount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblMount.Location = new System.Drawing.Point(60, 120);
            this.lblMount.Name = "lblMount";
            this.lblMount.Size = new System.Drawing.Size(158, 18);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 18);
            this.label8.Text = "扫描数：";
            // 
            // lblPallet
            // 
            this.lblPallet.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblPallet.Location = new System.Drawing.Point(60, 98);
            this.lblPallet.Name = "lblPallet";
            this.lblPallet.Size = new System.Drawing.Size(158, 18);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 18);
            this.label6.Text = "箱托数：";
            // 
            // lblCu
            // 
            this.lblCu.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblCu.Location = new System.Drawing.Point(60, 32);
            this.lblCu.Name = "lblCu";
            this.lblCu.Size = new System.Drawing.Size(158, 18);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 18);
            this.label3.Text = "客　户：";
            // 
            // btnInit
            // 
            this.btnInit.Location = new System.Drawing.Point(16, 195);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(75, 23);
            this.btnInit.TabIndex = 12;
            this.btnInit.Text = "初始化";
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnCache
            // 
            this.btnCache.Location = new System.Drawing.Point(77, 170);
            this.btnCache.Name = "btnCache";
            this.btnCache.Size = new System.Drawing.Size(75, 22);
            this.btnCache.TabIndex = 13;
            this.btnCache.Text = "清空缓存";
            this.btnCache.Click += new System.EventHandler(this.btnCache_Click);
            // 
            // lblNo
            // 
            this.lblNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblNo.Location = new System.Drawing.Point(60, 10);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(158, 18);
            this.lblNo.Text = "请扫描出库单";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 18);
            this.label2.Text = "出库单：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(60, 147);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(158, 23);
            this.txtRemark.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 18);
            this.label1.Text = "备　注：";
            // 
            // upload
            // 
            this.upload.Location = new System.Drawing.Point(138, 195);
            this.upload.Name = "upload";
            this.upload.Size = new System.Drawing.Size(75, 23);
            this.upload.TabIndex = 1;
            this.upload.Text = "上传数据";
            this.upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "托盘条码";
            this.columnHeader1.Width = 80;
            // 
            // DeoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(238, 269);
            this.Controls.Add(this.pnlMain);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeoutForm";
            this.Text = "反出库作业";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DeoutForm_Closing);
            this.pnlMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageScanInfo.ResumeLayout(false);
            this.tabPageScanStat.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.ResumeLayout(false);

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
        private ListView lvScanStat;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private TabPage tabPageData;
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



        #region

        private Label txtSpec;
        private Label txtPdno;
        private Label txtColor;
        private Label txtCode;
        private Label txtName;
        private Label txtUnit;
        private Label txtSize;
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

        #endregion

        private NumericUpDown nudSubs;
        private NumericUpDown nudMount;
        private Button btnDel;
        private LinkLabel lblBar;
        private Label lblName;
        private Label lblRec;
        private Label label20;
        private ColumnHeader columnHeader1;
    }
}
