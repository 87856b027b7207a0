namespace TalnoVan
{
    partial class OutcuForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TabPage tabPageScanStat;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.TabPage tabPageScanInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ListView lvScanStat;
        private System.Windows.Forms.ColumnHeader columnHeaderLoc;
        private System.Windows.Forms.ColumnHeader columnHeaderPnm;
        private System.Windows.Forms.ColumnHeader columnHeaderMnt;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.ListView lvScanInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button upload;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader columnHeaderPno;
        private System.Windows.Forms.Button mInput;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.Button btnPos;
        private System.Windows.Forms.Label txtName;
        private System.Windows.Forms.Label txtCode;
        private System.Windows.Forms.Label txtSpec;
        private System.Windows.Forms.Panel pnlSel;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ListView lvSel;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.Label txtPdno;
        private System.Windows.Forms.ColumnHeader columnHeaderPcd;
        private System.Windows.Forms.ColumnHeader columnHeaderPsp;
        private System.Windows.Forms.ColumnHeader columnHeaderPid;
        private System.Windows.Forms.LinkLabel lnkLocal;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeaderLot;
        private System.Windows.Forms.ColumnHeader columnHeaderMdt;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ColumnHeader columnHeaderCap;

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

        #region Windows Form 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>		
        private void InitializeComponent()
        {
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tabPageScanStat = new System.Windows.Forms.TabPage();
            this.lvScanStat = new System.Windows.Forms.ListView();
            this.columnHeaderPid = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLoc = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMnt = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPno = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPnm = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPcd = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPsp = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLot = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMdt = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCap = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.tabPageScanInfo = new System.Windows.Forms.TabPage();
            this.lnkLocal = new System.Windows.Forms.LinkLabel();
            this.txtSpec = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.Label();
            this.txtPdno = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.Label();
            this.lvScanInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.mInput = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnPos = new System.Windows.Forms.Button();
            this.lblCu = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.upload = new System.Windows.Forms.Button();
            this.pnlSel = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lvSel = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.tabPageScanStat.SuspendLayout();
            this.tabPageScanInfo.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.pnlSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 245);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(238, 24);
            this.statusBar.Text = "请扫描条码";
            // 
            // tabPageScanStat
            // 
            this.tabPageScanStat.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanStat.Controls.Add(this.lvScanStat);
            this.tabPageScanStat.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanStat.Name = "tabPageScanStat";
            this.tabPageScanStat.Size = new System.Drawing.Size(230, 218);
            this.tabPageScanStat.Text = "本次扫描";
            // 
            // lvScanStat
            // 
            this.lvScanStat.Columns.Add(this.columnHeaderPid);
            this.lvScanStat.Columns.Add(this.columnHeaderLoc);
            this.lvScanStat.Columns.Add(this.columnHeaderMnt);
            this.lvScanStat.Columns.Add(this.columnHeaderPno);
            this.lvScanStat.Columns.Add(this.columnHeaderPnm);
            this.lvScanStat.Columns.Add(this.columnHeaderPcd);
            this.lvScanStat.Columns.Add(this.columnHeaderPsp);
            this.lvScanStat.Columns.Add(this.columnHeaderLot);
            this.lvScanStat.Columns.Add(this.columnHeaderMdt);
            this.lvScanStat.Columns.Add(this.columnHeaderCap);
            this.lvScanStat.FullRowSelect = true;
            this.lvScanStat.Location = new System.Drawing.Point(-4, 0);
            this.lvScanStat.Name = "lvScanStat";
            this.lvScanStat.Size = new System.Drawing.Size(235, 219);
            this.lvScanStat.TabIndex = 1;
            this.lvScanStat.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderPid
            // 
            this.columnHeaderPid.Text = "Pid";
            this.columnHeaderPid.Width = 0;
            // 
            // columnHeaderLoc
            // 
            this.columnHeaderLoc.Text = "货位";
            this.columnHeaderLoc.Width = 80;
            // 
            // columnHeaderMnt
            // 
            this.columnHeaderMnt.Text = "数量";
            this.columnHeaderMnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderMnt.Width = 42;
            // 
            // columnHeaderPno
            // 
            this.columnHeaderPno.Text = "产品编码";
            this.columnHeaderPno.Width = 100;
            // 
            // columnHeaderPnm
            // 
            this.columnHeaderPnm.Text = "产品名称";
            this.columnHeaderPnm.Width = 100;
            // 
            // columnHeaderPcd
            // 
            this.columnHeaderPcd.Text = "产品代码";
            this.columnHeaderPcd.Width = 80;
            // 
            // columnHeaderPsp
            // 
            this.columnHeaderPsp.Text = "规格";
            this.columnHeaderPsp.Width = 70;
            // 
            // columnHeaderLot
            // 
            this.columnHeaderLot.Text = "批号";
            this.columnHeaderLot.Width = 80;
            // 
            // columnHeaderMdt
            // 
            this.columnHeaderMdt.Text = "生产日期";
            this.columnHeaderMdt.Width = 75;
            // 
            // columnHeaderCap
            // 
            this.columnHeaderCap.Text = "收容数";
            this.columnHeaderCap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderCap.Width = 60;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "ColumnHeader";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "ColumnHeader";
            // 
            // tabPageScanInfo
            // 
            this.tabPageScanInfo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tabPageScanInfo.Controls.Add(this.lnkLocal);
            this.tabPageScanInfo.Controls.Add(this.txtSpec);
            this.tabPageScanInfo.Controls.Add(this.txtCode);
            this.tabPageScanInfo.Controls.Add(this.txtPdno);
            this.tabPageScanInfo.Controls.Add(this.txtName);
            this.tabPageScanInfo.Controls.Add(this.lvScanInfo);
            this.tabPageScanInfo.Controls.Add(this.label6);
            this.tabPageScanInfo.Controls.Add(this.label5);
            this.tabPageScanInfo.Controls.Add(this.label7);
            this.tabPageScanInfo.Controls.Add(this.mInput);
            this.tabPageScanInfo.Controls.Add(this.label4);
            this.tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
            this.tabPageScanInfo.Name = "tabPageScanInfo";
            this.tabPageScanInfo.Size = new System.Drawing.Size(230, 218);
            this.tabPageScanInfo.Text = "扫描信息";
            // 
            // lnkLocal
            // 
            this.lnkLocal.ForeColor = System.Drawing.Color.DarkGreen;
            this.lnkLocal.Location = new System.Drawing.Point(125, 47);
            this.lnkLocal.Name = "lnkLocal";
            this.lnkLocal.Size = new System.Drawing.Size(104, 16);
            this.lnkLocal.TabIndex = 0;
            this.lnkLocal.TabStop = false;
            this.lnkLocal.Click += new System.EventHandler(this.lnkLocal_Click);
            // 
            // txtSpec
            // 
            this.txtSpec.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtSpec.Location = new System.Drawing.Point(159, 26);
            this.txtSpec.Name = "txtSpec";
            this.txtSpec.Size = new System.Drawing.Size(70, 16);
            // 
            // txtCode
            // 
            this.txtCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtCode.Location = new System.Drawing.Point(34, 47);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(92, 16);
            // 
            // txtPdno
            // 
            this.txtPdno.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtPdno.Location = new System.Drawing.Point(34, 5);
            this.txtPdno.Name = "txtPdno";
            this.txtPdno.Size = new System.Drawing.Size(146, 16);
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtName.Location = new System.Drawing.Point(34, 26);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(92, 16);
            // 
            // lvScanInfo
            // 
            this.lvScanInfo.Columns.Add(this.columnHeader1);
            this.lvScanInfo.Columns.Add(this.columnHeader2);
            this.lvScanInfo.Columns.Add(this.columnHeader9);
            this.lvScanInfo.Columns.Add(this.columnHeader3);
            this.lvScanInfo.Columns.Add(this.columnHeader4);
            this.lvScanInfo.Columns.Add(this.columnHeader5);
            this.lvScanInfo.FullRowSelect = true;
            this.lvScanInfo.Location = new System.Drawing.Point(-1, 65);
            this.lvScanInfo.Name = "lvScanInfo";
            this.lvScanInfo.Size = new System.Drawing.Size(235, 155);
            this.lvScanInfo.TabIndex = 0;
            this.lvScanInfo.View = System.Windows.Forms.View.Details;
            this.lvScanInfo.ItemActivate += new System.EventHandler(this.lvScanInfo_ItemActivate);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "货位";
            this.columnHeader1.Width = 105;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "可用";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 52;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "扫描";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 52;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "批号";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "生产日期";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "收容数";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 52;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(0, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 16);
            this.label6.Text = "名称：";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(0, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 16);
            this.label5.Text = "代码：";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(125, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 16);
            this.label7.Text = "规格：";
            // 
            // mInput
            // 
            this.mInput.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.mInput.Location = new System.Drawing.Point(189, 2);
            this.mInput.Name = "mInput";
            this.mInput.Size = new System.Drawing.Size(39, 20);
            this.mInput.TabIndex = 4;
            this.mInput.TabStop = false;
            this.mInput.Text = "手输";
            this.mInput.Click += new System.EventHandler(this.mInput_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(0, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 17);
            this.label4.Text = "编码：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageScanInfo);
            this.tabControl1.Controls.Add(this.tabPageScanStat);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(238, 247);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.btnNew);
            this.tabPageData.Controls.Add(this.btnPos);
            this.tabPageData.Controls.Add(this.lblCu);
            this.tabPageData.Controls.Add(this.label3);
            this.tabPageData.Controls.Add(this.txtRemark);
            this.tabPageData.Controls.Add(this.label1);
            this.tabPageData.Controls.Add(this.upload);
            this.tabPageData.Location = new System.Drawing.Point(4, 25);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(230, 218);
            this.tabPageData.Text = "数据管理";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(15, 63);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 25);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "重新开始";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPos
            // 
            this.btnPos.Location = new System.Drawing.Point(135, 63);
            this.btnPos.Name = "btnPos";
            this.btnPos.Size = new System.Drawing.Size(80, 25);
            this.btnPos.TabIndex = 5;
            this.btnPos.Text = "清除库位";
            this.btnPos.Click += new System.EventHandler(this.btnPos_Click);
            // 
            // lblCu
            // 
            this.lblCu.Location = new System.Drawing.Point(47, 13);
            this.lblCu.Name = "lblCu";
            this.lblCu.Size = new System.Drawing.Size(168, 23);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 23);
            this.label3.Text = "客户：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(44, 110);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(179, 23);
            this.txtRemark.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 17);
            this.label1.Text = "备注:";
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
            // OutcuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(238, 269);
            this.Controls.Add(this.pnlSel);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutcuForm";
            this.Text = "拣货出库【无单模式】";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OutcuForm_Closing);
            this.tabPageScanStat.ResumeLayout(false);
            this.tabPageScanInfo.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.pnlSel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
