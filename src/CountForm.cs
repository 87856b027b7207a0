/*
 * Runs a counting session: the user picks a customer from a list loaded from the ERP service, then
 * scans or types barcodes that are parsed against that customer's scan rule. Each scan adds one
 * detail row per matched product to lvScanInfo. It also folds the quantity into an aggregated
 * lvScanStat row keyed by product id, STP, barcode and capacity. scnCount and scnBoxes keep
 * running totals. Delete and edit must adjust the same aggregated row and totals, so the key
 * columns must match across addPd, delete_Click and lvScanInfo_ItemActivate. Upload posts the
 * aggregated rows, and clearing resets everything and reopens customer selection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Text;

namespace TalnoVan
{
	/// <summary>
	/// 点数入库处理主窗体
	/// </summary>
	public class CountForm : ScanForm	{
		#region 类自定义变量
		/// <summary>
		/// Cleared for the rest of the form's life once the user answers No to a product-lookup
		/// message; ClearData does not set it back.
		/// </summary>
		private bool tipNopd = true;
		// 扫描处理模块
		private WmData wd = new WmData();
		// 扫描数量统计
		private int scnCount, scnBoxes;
		// 服务对象
		private ErpService es;
		#endregion
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.TabPage tabPageScanStat;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TabPage tabPageScanInfo;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		/// <summary>
		/// Aggregated rows: 0 pid, 1 STP, 2 barcode, 3 summed quantity, 4 capacity, 5 product
		/// number, 6 code, 7 name.
		/// </summary>
		private System.Windows.Forms.ListView lvScanStat;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.TabPage tabPageData;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// One row per added product: 0 pid, 1 serial, 2 STP, 3 barcode, 4 quantity, 5 capacity, 6
		/// product number, 7 code, 8 name.
		/// </summary>
		private System.Windows.Forms.ListView lvScanInfo;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button mInput;
		private System.Windows.Forms.Button upload;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlSel;
		private System.Windows.Forms.Button btnRefresh;
		/// <summary>
		/// Customer rows: 0 customer id, 1 name, 2 scan rule in a zero-width column read by setSel.
		/// </summary>
		private System.Windows.Forms.ListView lvSel;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.Label lblCu;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.Label lblPallet;
		private System.Windows.Forms.Label lblMount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.ColumnHeader columnHeader22;

		public CountForm()
		{
			InitializeComponent();
			openScanner();

			// A 1x20 small image list sets the customer list's row height to 20 pixels.
			ImageList imgList = new ImageList();
			imgList.ImageSize = new Size(1, 20);
			lvSel.SmallImageList = imgList;
			
			wd.ISI = 1;
			// The selection panel covers the tabs, so no scanning happens until a customer is
			// chosen in setSel.
			initSel(false);
		}

		/// <summary>
		/// 扫描完成处理函数
		/// </summary>
		protected override void ScanHandler(string barText)	{
			// Manual input reaches this method too, so an empty entry is dropped here.
			if(barText.Equals(string.Empty)) return;
			// 解析扫描条码
			Hashtable nodt = wd.ParseCode(barText);
			if(nodt==null){
				MessageBox.Show(wd.Error,"提示");
				return;
			}
			// 获取扫描的盒型
			List<Hashtable> pddts = wd.FetchPd(nodt);
			// A lookup message is shown even when products were found, because only wd.Error is
			// checked.
			if(tipNopd && !string.IsNullOrEmpty(wd.Error)){
				DialogResult dgr = MessageBox.Show(string.Format("{0}\n不再提示本消息，请按否",
				                               wd.Error),"提示",
				                               MessageBoxButtons.YesNo,
				                               MessageBoxIcon.Asterisk,
				                               MessageBoxDefaultButton.Button1);
				if(dgr== DialogResult.No) tipNopd = false;
			}
			// With no product match the scan is still recorded, under placeholder pid "0" and
			// capacity "0".
			if(pddts.Count==0) addPd(null,nodt);
			else{
				for(int i=0;i<pddts.Count;i++)
					addPd(pddts[i], nodt);
			}
			// Runs once per scan, after all rows for it have been added.
			wd.AddSerial();
			UpStats();    // 更新统计信息
			statusBar.Text = string.Format("合计{0}件,最后扫描:{1}",scnCount,wd.SCB);
		}

		/// <summary>
		/// 扫描信息添加，htPd 为NULL时为无盒号处理，ndt为解析出来的数据
		/// </summary>
		private void addPd(Hashtable htPd, Hashtable ndt)	{
			// Layout of p: 0 pid, 1 name, 2 product number, 3 code, 4 capacity, 5 barcode.
			string[] p= (htPd!=null) ? new string[]{(string)htPd["pid"],(string)htPd["name"],(string)htPd["pdno"],(string)htPd["code"],(string)htPd["capacity"],wd.SCB}:
										new string[]{"0","","","","0",wd.SCB};
			string stp = Convert.ToString(wd.STP);
			bool addflag = true;
			// 临时计算出扫描的数量
			int ntScan =0;
			// Quantity defaults to 1. Capacity comes from the barcode if present, otherwise from
			// the product.
			int nScanCu = ndt.ContainsKey("mount") ? TLocal.IntVal(ndt["mount"]) : 1,
			nCapacity = ndt.ContainsKey("capacity") ? TLocal.IntVal(ndt["capacity"]) : TLocal.IntVal(p[4]);
			// Pieces are quantity times capacity when capacity exceeds 1, e.g. 3 cases of 12 give
			// 36; otherwise 3 scanned gives 3.
			ntScan += nCapacity>1 ? nCapacity*nScanCu : nScanCu;

			ListViewItem lvi = lvScanInfo.Items.Add(
									new ListViewItem(new string[] { p[0], ndt.Contains("serial")?(string)ndt["serial"]:"",
											stp, p[5],nScanCu.ToString(),nCapacity.ToString(),p[2],p[3],p[1]}));
			lvi.Selected = true;
			scnCount += ntScan;
			// Boxes count only when capacity is positive or STP is nonzero, so a placeholder row
			// with STP 0 adds pieces but no boxes.
			scnBoxes += (nCapacity>0 || wd.STP >0) ? nScanCu : 0;

			for(int ii=0;ii<lvScanStat.Items.Count;ii++){
				ListViewItem tmpItem = lvScanStat.Items[ii];
				if(tmpItem.SubItems[0].Text.Equals(p[0]) && tmpItem.SubItems[1].Text.Equals(stp) && 
				   tmpItem.SubItems[2].Text.Equals(p[5]) && tmpItem.SubItems[4].Text.Equals(nCapacity.ToString())){
					tmpItem.SubItems[3].Text = Convert.ToString( TLocal.IntVal(tmpItem.SubItems[3].Text) + nScanCu);
					addflag = false;	break;
				}
			}
			if(addflag) lvScanStat.Items.Add(new ListViewItem(new string[] {p[0],stp,p[5],nScanCu.ToString(),nCapacity.ToString(),p[2],p[3],p[1]}));
			ToolBeep.play(ToolBeep.AUDIO_SUCCESS, false);	// 扫描成功的语音提示
		}

		#region 界面事件处理函数段
		// 数据清零
		private void button1_Click(object sender, EventArgs e){
			DialogResult dgr = MessageBox.Show("确定要清空扫描数据吗?","数据清零",
			                 MessageBoxButtons.YesNo,
			                 MessageBoxIcon.Question,
			                 MessageBoxDefaultButton.Button1);
			if(dgr== DialogResult.Yes) ClearData();
		}
		
		/// <summary>
		/// 清除所有的扫描数据
		/// </summary>
		protected void ClearData(){
			scnCount =0;  scnBoxes = 0;
			lvScanInfo.Items.Clear();
			lvScanStat.Items.Clear();
			UpStats();
			txtRemark.Text = string.Empty;
			statusBar.Text = string.Empty;
			// 扫描数据处理类初始化
			wd.Init();
			GC.Collect();
			initSel(false);
		}
		
		// 窗口关闭事件
		private void CountForm_Closing(object sender, CancelEventArgs e){
			// Confirmation is asked only while pieces are counted; the scanner is closed only if
			// closing goes ahead.
			if(scnCount>0 &&  MessageBox.Show("当前有未上传的数据，确定要退出？","提示",
			                                  MessageBoxButtons.YesNo,
			                                  MessageBoxIcon.Question,
			                                  MessageBoxDefaultButton.Button1) != DialogResult.Yes){
				e.Cancel = true;	return;
			}
			closeScanner();
			e.Cancel = false;
		}
		
		// 手工录入数据
		private void button2_Click(object sender, EventArgs e)	{
			InputWindow iw = new InputWindow();
			DialogResult dr = iw.ShowDialog();
			if(dr == DialogResult.OK){
				// Typed codes go through the same path as scanned ones.
				ScanHandler(TLocal.InputBar);
			}
		}
		
		// 删除扫描信息
		private void delete_Click(object sender, EventArgs e)	{
			int i = lvScanInfo.SelectedIndices.Count-1;
			// Removing from the highest selected index down keeps the lower indices still to be
			// handled valid.
			for(;i>=0;i--){		// 逆序循环为了兼容所有选择循环
				int si = lvScanInfo.SelectedIndices[i];
				string pid=lvScanInfo.Items[si].SubItems[0].Text;
				// Here stp holds the STP column (index 2), bar holds the barcode, ncp holds the
				// mount and cu holds the capacity. Together they match the statistics key used in
				// addPd.
				string stp=lvScanInfo.Items[si].SubItems[2].Text;
				string bar=lvScanInfo.Items[si].SubItems[3].Text;
				string cu = lvScanInfo.Items[si].SubItems[5].Text;
				int ncp = TLocal.IntVal(lvScanInfo.Items[si].SubItems[4].Text), cuVal = TLocal.IntVal(cu);

				// 删除相应的统计信息
				for(int ii=lvScanStat.Items.Count-1;ii>=0;ii--){
					if(lvScanStat.Items[ii].SubItems[0].Text.Equals(pid) && lvScanStat.Items[ii].SubItems[1].Text.Equals(stp) &&
					   lvScanStat.Items[ii].SubItems[2].Text.Equals(bar) && lvScanStat.Items[ii].SubItems[4].Text.Equals(cu)){
						// Subtracts the deleted quantity, e.g. 5 minus 2 leaves 3; at zero or
						// below the aggregated row is removed.
						int v = TLocal.IntVal(lvScanStat.Items[ii].SubItems[3].Text) - ncp;
						if( v<= 0) {
							lvScanStat.Items.Remove(lvScanStat.Items[ii]);
							break;
						}
						lvScanStat.Items[ii].SubItems[3].Text = Convert.ToString(v);
						break;
					}
				}
				wd.DelSerial(lvScanInfo.Items[si].SubItems[1].Text);
				wd.DelPk(TLocal.IntVal(stp), lvScanInfo.Items[si].SubItems[3].Text);
				lvScanInfo.Items.Remove(lvScanInfo.Items[si]);
				// Reverses addPd's piece and box arithmetic for this row.
				scnCount -= cuVal>0 ? ncp*cuVal : ncp;   // 计算已扫描的数量
				scnBoxes -= (cuVal >0 || TLocal.IntVal(stp)>0) ? ncp : 0;
				UpStats();    // 更新统计信息
				statusBar.Text = string.Format("合计{0}件,最后删除:{1}",scnCount,bar);
			}
		}
		
		// 上传扫描数据
		private void upload_Click(object sender, EventArgs e)	{
			// 准备数据
			StringBuilder sb = new StringBuilder();
			for(int i=0;i<lvScanStat.Items.Count;i++){
				ListViewItem lvi = lvScanStat.Items[i];
				sb.Append(string.Format(",[{0},{1},{2},{3},{4}]",
				                        TLocal.JsonString(lvi.SubItems[2].Text), lvi.SubItems[3].Text, lvi.SubItems[4].Text, lvi.SubItems[0].Text, lvi.SubItems[1].Text));
			}
			// With no aggregated rows nothing is sent.
			if(sb.Length ==0)	{
				MessageBox.Show("没有数据要上传！","提示",
				                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			// 开始上传
			try{
				frmWaittingHelp.Show("正在上传数据，请稍候...");
				// Drops the leading comma and wraps the list, so ",[a],[b]" becomes "[[a],[b]]";
				// each element is barcode, quantity, capacity, pid, STP.
				sb.Remove(0, 1).Insert(0,"[").Append("]");
				string parms = string.Format("sn={0}&cuid={1}&d={2}&mk={3}&stime={4}",
				                             wd.Serial, wd.CUID, TLocal.UrlEncode(sb.ToString()), TLocal.UrlEncode(txtRemark.Text), wd.StartT);
				es = new ErpService();
				JsonObject jo = new JsonObject(es.post("WmsCount",parms));
				frmWaittingHelp.Dispose();
				// Only status "1" offers to clear the data; the info message is shown whether or
				// not the upload succeeded.
				if(jo["status"].Value.Equals("1")){
					// 询问是否要数据清零
					DialogResult dgr = MessageBox.Show("上传数据成功，需要清空已上传的数据吗?","数据清零",
					                                   MessageBoxButtons.YesNo,
					                                   MessageBoxIcon.Question,
					                                   MessageBoxDefaultButton.Button1);
					if(dgr== DialogResult.Yes) ClearData();
				}
				if(!string.IsNullOrEmpty(jo["info"].Value))
					MessageBox.Show(jo["info"].Value,"提示",
					                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}catch(Exception err){
				frmWaittingHelp.Dispose();
				MessageBox.Show("发生错误，请情：\n"+err.Message,"错误",
				                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
			es = null;
		}
		
		/// <summary>
		/// 修改扫描数量
		/// </summary>
		private void lvScanInfo_ItemActivate(object sender, EventArgs e)	{
			// Quantity editing requires the manual-count permission.
			if(!TLocal.S_General.IsManuMount)	return;		// 权限检查
			if(lvScanInfo.SelectedIndices.Count>0){
				// 获取条码相关数据
				int si = lvScanInfo.SelectedIndices[0];
				string pid=lvScanInfo.Items[si].SubItems[0].Text;
				string stp=lvScanInfo.Items[si].SubItems[2].Text;
				string bar=lvScanInfo.Items[si].SubItems[3].Text;
				string cu = lvScanInfo.Items[si].SubItems[5].Text;
				int ncp = TLocal.IntVal(lvScanInfo.Items[si].SubItems[4].Text), cuVal=TLocal.IntVal(cu);
				
				// Only rows with STP 0 can be edited, which is why the box update below ignores
				// STP.
				if(TLocal.IntVal(stp)!=0) return;
				
				InputWindow iw = new InputWindow(ncp.ToString());
				DialogResult dr = iw.ShowDialog();
				if(dr == DialogResult.OK){
					int n = 0;
					try{ n=TLocal.IntVal(TLocal.InputBar);
					}catch{
						MessageBox.Show("输入的数值不合法，本次修改无效！");return;
					}
					// Accepted values are 1 to 99999.
					if(n<= 0) {
						MessageBox.Show("数值必须大于零！");return;
					}
					if(n>99999){
						MessageBox.Show("最大件数不能超过99999件！");	return;
					}
					
					// The detail row and totals change only when a matching aggregated row is
					// found.
					for(int i=0;i<lvScanStat.Items.Count;i++){
						if(lvScanStat.Items[i].SubItems[0].Text.Equals(pid) && lvScanStat.Items[i].SubItems[1].Text.Equals(stp) &&
						   lvScanStat.Items[i].SubItems[2].Text.Equals(bar) && lvScanStat.Items[i].SubItems[4].Text.Equals(cu)){
							// Applies the difference, e.g. aggregated 5, row 2 edited to 4, gives
							// 7.
							lvScanStat.Items[i].SubItems[3].Text = Convert.ToString( TLocal.IntVal(lvScanStat.Items[i].SubItems[3].Text) + n - ncp );
							lvScanInfo.Items[si].SubItems[4].Text = n.ToString();
							scnCount += cuVal>0? (n-ncp)*cuVal : n - ncp;
							scnBoxes += cuVal>0 ? n - ncp : 0;
							break;
						}
					}
					UpStats();  // 更新统计信息
				}
			}
		}
		#endregion

		/// <summary>
		/// 显示客户选择框架
		/// </summary>
		private void initSel(bool	betip)	{
			this.Text = "点数—选择客户";
			pnlSel.Visible = true;
			lvSel.Items.Clear();
			// Returns to the first tab so a new session starts on the scan list.
			tabControl1.SelectedIndex =0;
			try{
				frmWaittingHelp.Show("正在加载客户信息，请稍后...");
				es = new ErpService();
				JsonObject jo = new JsonObject(es.post("WmsCount/custom",""));
				frmWaittingHelp.Dispose();
				if(jo["status"].Value.Equals("1")){
					JsonProperty jp = jo["data"];
					// Each data entry supplies id, name and scan rule, in the order lvSel expects.
					for(int i=0;i<jp.Count;i++)
						lvSel.Items.Add(new ListViewItem(new string[]{jp[i][0].Value,jp[i][1].Value,jp[i][2].Value}));
				}else if(!jo["info"].Value.Equals(string.Empty)) MessageBox.Show(jo["info"].Value,"提示");
				else if(betip)	{
					frmWaittingHelp.Show("查询结果为零！！");
					Thread.Sleep(millisecondsTimeout: 3000);	frmWaittingHelp.Dispose();
				}
			}catch(Exception err){
				frmWaittingHelp.Dispose();
				MessageBox.Show("加载客户信息失败："+err.Message,"提示");
			}finally{
				es = null;
			}
		}
		
		// 设置选择客户
		private void setSel()	{
			if(lvSel.SelectedIndices.Count <=0) {
				MessageBox.Show("请选择客户！","提示",
				                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			ListViewItem.ListViewSubItemCollection subs = lvSel.Items[lvSel.SelectedIndices[0]].SubItems;
			// Scan state is reset before the new customer id and rule are set. If the rule fails,
			// the panel stays up and no scanning can start.
			wd.Init();
			wd.CUID = TLocal.IntVal(subs[0].Text);		lblCu.Text = subs[1].Text;
			try{
				wd.SetScanRule(subs[2].Text);
			}catch(Exception e){
				MessageBox.Show("初始货扫码规则失败："+e.Message,"提示");
				return;
			}
			this.Text="点数作业";
			pnlSel.Visible = false;
		}
		
		void lvSel_ItemActivate(object sender, EventArgs e){
			setSel();
		}
		
		void btnRefresh_Click(object sender, EventArgs e)	{
			initSel(betip: true);
		}
		
		/// <summary>
		/// 更新统计信息
		/// </summary>
		protected void UpStats(){
			// lblMount shows pieces and lblPallet shows boxes.
			lblMount.Text = scnCount.ToString();
			lblPallet.Text = scnBoxes.ToString();
		}
		
		/// <summary>
		/// 用资源清理器清理所有正在使用的资源
		/// </summary>
		protected override void Dispose(bool disposing)	{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tabPageScanStat = new System.Windows.Forms.TabPage();
			this.lvScanStat = new System.Windows.Forms.ListView();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.tabPageScanInfo = new System.Windows.Forms.TabPage();
			this.mInput = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.lvScanInfo = new System.Windows.Forms.ListView();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageData = new System.Windows.Forms.TabPage();
			this.lblPallet = new System.Windows.Forms.Label();
			this.lblMount = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.lblCu = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.upload = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.pnlSel = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.lvSel = new System.Windows.Forms.ListView();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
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
			this.tabPageScanStat.Text = "扫描统计";
			// 
			// lvScanStat
			// 
			this.lvScanStat.Columns.Add(this.columnHeader17);
			this.lvScanStat.Columns.Add(this.columnHeader22);
			this.lvScanStat.Columns.Add(this.columnHeader3);
			this.lvScanStat.Columns.Add(this.columnHeader5);
			this.lvScanStat.Columns.Add(this.columnHeader19);
			this.lvScanStat.Columns.Add(this.columnHeader4);
			this.lvScanStat.Columns.Add(this.columnHeader14);
			this.lvScanStat.Columns.Add(this.columnHeader16);
			this.lvScanStat.FullRowSelect = true;
			this.lvScanStat.Location = new System.Drawing.Point(-4, 0);
			this.lvScanStat.Name = "lvScanStat";
			this.lvScanStat.Size = new System.Drawing.Size(235, 219);
			this.lvScanStat.TabIndex = 1;
			this.lvScanStat.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader17
			// 
			this.columnHeader17.Text = "PID";
			this.columnHeader17.Width = 0;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "条码";
			this.columnHeader3.Width = 130;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "件数";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader5.Width = 38;
			// 
			// columnHeader19
			// 
			this.columnHeader19.Text = "容数";
			this.columnHeader19.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader19.Width = 50;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "编码";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader4.Width = 130;
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "代码";
			this.columnHeader14.Width = 120;
			// 
			// columnHeader16
			// 
			this.columnHeader16.Text = "品名";
			this.columnHeader16.Width = 120;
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
			this.tabPageScanInfo.Controls.Add(this.mInput);
			this.tabPageScanInfo.Controls.Add(this.delete);
			this.tabPageScanInfo.Controls.Add(this.lvScanInfo);
			this.tabPageScanInfo.Location = new System.Drawing.Point(4, 25);
			this.tabPageScanInfo.Name = "tabPageScanInfo";
			this.tabPageScanInfo.Size = new System.Drawing.Size(230, 218);
			this.tabPageScanInfo.Text = "扫描信息";
			// 
			// mInput
			// 
			this.mInput.Location = new System.Drawing.Point(148, 198);
			this.mInput.Name = "mInput";
			this.mInput.Size = new System.Drawing.Size(80, 20);
			this.mInput.TabIndex = 2;
			this.mInput.Text = "手工输入";
			this.mInput.Click += new System.EventHandler(this.button2_Click);
			// 
			// delete
			// 
			this.delete.Location = new System.Drawing.Point(1, 198);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(80, 20);
			this.delete.TabIndex = 1;
			this.delete.Text = "删除选中";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// lvScanInfo
			// 
			this.lvScanInfo.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.lvScanInfo.Columns.Add(this.columnHeader18);
			this.lvScanInfo.Columns.Add(this.columnHeader20);
			this.lvScanInfo.Columns.Add(this.columnHeader21);
			this.lvScanInfo.Columns.Add(this.columnHeader1);
			this.lvScanInfo.Columns.Add(this.columnHeader8);
			this.lvScanInfo.Columns.Add(this.columnHeader2);
			this.lvScanInfo.Columns.Add(this.columnHeader9);
			this.lvScanInfo.Columns.Add(this.columnHeader10);
			this.lvScanInfo.Columns.Add(this.columnHeader13);
			this.lvScanInfo.FullRowSelect = true;
			this.lvScanInfo.MultiSelect = false;
			this.lvScanInfo.Location = new System.Drawing.Point(-1, 0);
			this.lvScanInfo.Name = "lvScanInfo";
			this.lvScanInfo.Size = new System.Drawing.Size(235, 197);
			this.lvScanInfo.TabIndex = 0;
			this.lvScanInfo.View = System.Windows.Forms.View.Details;
			this.lvScanInfo.ItemActivate += new System.EventHandler(this.lvScanInfo_ItemActivate);
			// 
			// columnHeader18
			// 
			this.columnHeader18.Text = "PID";
			this.columnHeader18.Width = 0;
			// 
			// columnHeader20
			// 
			this.columnHeader20.Text = "Serial";
			this.columnHeader20.Width = 0;
			// 
			// columnHeader21
			// 
			this.columnHeader21.Text = "STP";
			this.columnHeader21.Width = 0;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "条码";
			this.columnHeader1.Width = 130;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "件数";
			this.columnHeader8.Width = 38;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "容数";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 50;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "产品编码";
			this.columnHeader9.Width = 130;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "产品代码";
			this.columnHeader10.Width = 120;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "品名";
			this.columnHeader13.Width = 120;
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
			this.tabPageData.Controls.Add(this.lblPallet);
			this.tabPageData.Controls.Add(this.lblMount);
			this.tabPageData.Controls.Add(this.label3);
			this.tabPageData.Controls.Add(this.label4);
			this.tabPageData.Controls.Add(this.txtRemark);
			this.tabPageData.Controls.Add(this.lblCu);
			this.tabPageData.Controls.Add(this.label2);
			this.tabPageData.Controls.Add(this.label1);
			this.tabPageData.Controls.Add(this.upload);
			this.tabPageData.Controls.Add(this.button1);
			this.tabPageData.Location = new System.Drawing.Point(4, 25);
			this.tabPageData.Name = "tabPageData";
			this.tabPageData.Size = new System.Drawing.Size(230, 218);
			this.tabPageData.Text = "数据管理";
			// 
			// lblPallet
			// 
			this.lblPallet.ForeColor = System.Drawing.Color.Green;
			this.lblPallet.Location = new System.Drawing.Point(40, 75);
			this.lblPallet.Name = "lblPallet";
			this.lblPallet.Size = new System.Drawing.Size(75, 16);
			this.lblPallet.Text = "0";
			// 
			// lblMount
			// 
			this.lblMount.ForeColor = System.Drawing.Color.Green;
			this.lblMount.Location = new System.Drawing.Point(40, 45);
			this.lblMount.Name = "lblMount";
			this.lblMount.Size = new System.Drawing.Size(75, 16);
			this.lblMount.Text = "0";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 17);
			this.label3.Text = "箱托：";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 17);
			this.label4.Text = "数量：";
			// 
			// txtRemark
			// 
			this.txtRemark.Location = new System.Drawing.Point(39, 118);
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(186, 23);
			this.txtRemark.TabIndex = 3;
			// 
			// lblCu
			// 
			this.lblCu.Location = new System.Drawing.Point(39, 15);
			this.lblCu.Name = "lblCu";
			this.lblCu.Size = new System.Drawing.Size(182, 17);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 17);
			this.label2.Text = "客户：";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 122);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 17);
			this.label1.Text = "备注：";
			// 
			// upload
			// 
			this.upload.Location = new System.Drawing.Point(136, 172);
			this.upload.Name = "upload";
			this.upload.Size = new System.Drawing.Size(75, 22);
			this.upload.TabIndex = 1;
			this.upload.Text = "上传数据";
			this.upload.Click += new System.EventHandler(this.upload_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 172);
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
			// columnHeader22
			// 
			this.columnHeader22.Text = "STP";
			this.columnHeader22.Width = 0;
			// 
			// CountForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.ClientSize = new System.Drawing.Size(238, 269);
			this.Controls.Add(this.pnlSel);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusBar);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CountForm";
			this.Text = "点数作业";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CountForm_Closing);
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
