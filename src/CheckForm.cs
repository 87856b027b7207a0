/*
 * Runs a stock count on a handheld scanner form. The user first picks a mode on the selection
 * panel: count sheet, customer or location. initSel loads the choices from the server, and setSel
 * fixes wiid, cuid and the scan rule; in count-sheet mode it also preloads the planned locations.
 * ScanHandler takes location barcodes, which set posCode, and item barcodes, which wd parses and
 * addPd adds to a detail row in lvScanInfo and a total in lvScanStat. bufPos and bufCode hold row
 * indices into lvScanStat, so delete_Click must shift them when a row goes; upload_Click posts the
 * non-zero rows to "Check/save".
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalnoVan {
	public class CheckForm : ScanForm {
		// 1 盘点单 2 客户 3 库位
		private string[] ostr=new string[]{String.Empty,"盘点单","客户","库位"};
		/// <summary>
		/// Index into ostr for the current mode (1, 2 or 3); it starts at 2 to match rdoCu, which
		/// the designer checks initially.
		/// </summary>
		private int otyp=2;
		
		/// <summary>
		/// Taken from column 0 of the chosen selection row, and set to 0 in location mode; a
		/// non-zero value turns on the planned-location check in ScanHandler.
		/// </summary>
		private int wiid;
		private int cuid;
		/// <summary>
		/// Running piece total: each item adds capacity×mount, or just mount when capacity is 0. A
		/// value above 0 makes closing ask for confirmation.
		/// </summary>
		private int scnCount=0;
		/// <summary>
		/// Current location; while empty, ScanHandler refuses item barcodes.
		/// </summary>
		private string posCode=String.Empty;
		/// <summary>
		/// Maps "pid#capacity" keys to lvScanStat row indices, but only for rows of the current
		/// location; it is rebuilt on every location scan.
		/// </summary>
		private Hashtable bufCode=new Hashtable();
		/// <summary>
		/// Maps a location code to the index of its first lvScanStat row.
		/// </summary>
		private Hashtable bufPos=new Hashtable();
		private WmData wd=new WmData();
		
		private string scRule=String.Empty;
		/// <summary>
		/// Key format shared by ScanHandler, addPd and delete_Click, so all three must build it the
		/// same way: pid "15" with capacity 12 gives "15#12".
		/// </summary>
		private string pkFmt="{0}#{1}";
		// 物料id#容数
		private ErpService es;
		private IContainer components;
	    private StatusBar statusBar;
	    private TabPage tabPageScanStat;
	    private TabPage tabPageScanInfo;
	    private TabControl tabScan;
	    private ListView lvScanStat;
	    private ColumnHeader columnHeader3;
	    private TabPage tabPageData;
	    private Button btnInit;
	    private ListView lvScanInfo;
	    private ColumnHeader columnHeader1;
	    private ColumnHeader columnHeader2;
	    private ColumnHeader columnHeader6;
	    private ColumnHeader columnHeader7;
	    private Button mInput;
	    private Button delete;
	    private Button upload;
	    private TextBox txtRemark;
	    private Label label1;
	    private Label lblPos;
	    private Label label2;
	    private Label lblNo;
	    private ColumnHeader columnHeader18;
	    private ColumnHeader columnHeader8;
	    private ColumnHeader columnHeader9;
	    private Panel pnlMain;
	    private Panel pnlSel;
	    private RadioButton rdoLocal;
	    private RadioButton rdoCu;
	    private RadioButton rdoWi;
	    private Label label4;
	    private ListView lvSel;
	    private ColumnHeader columnHeader4;
	    private ColumnHeader columnHeader5;
	    private ColumnHeader columnHeader10;
	    private ColumnHeader columnHeader11;
	    private ColumnHeader columnHeader12;
	    private ColumnHeader columnHeader14;
	    private ColumnHeader columnHeader13;
	    private Label lblCu;
	    private Label label3;
	    private ColumnHeader columnHeader15;
	    private ColumnHeader columnHeader16;
	    private ColumnHeader columnHeader17;
	    private ColumnHeader columnHeader19;
	    private ColumnHeader columnHeader20;
	    private ColumnHeader columnHeader21;
	    
		/// <summary>
		/// CheckForm 构造函数
		/// </summary>
		public CheckForm() {
			InitializeComponent();
			
			openScanner();
			
			// 设置选择列表标记
			ImageList il=new ImageList();
			// A 1-pixel-wide, 20-pixel-high image list sets the row height of lvSel without
			// showing an icon.
			il.ImageSize=new Size(1, 20);
			lvSel.SmallImageList=il;
			
			// Loads the choices for the default mode; false suppresses the "zero results" notice.
			initSel(false);
		}

		protected override void ScanHandler(String barText) {
			if (barText.Equals(String.Empty)) return;
			
			if (TLocal.IsPos(barText)) {
				// 判断当前库位是否包括于计划内
				if (!bufPos.Contains(barText)&&wiid!=0) {
					MessageBox.Show("当前货位未在盘点任务中，系统拒绝接受！","错误",MessageBoxButtons.OK,
					    MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				    return;
				}
				
				// bufCode indexes only the current location, so it is emptied before switching.
				bufCode.Clear();
				posCode=barText;
				// Revisiting a location rebuilds bufCode from each lvScanStat row whose location
				// column matches, keyed by pid (column 0) and capacity (column 4).
				if (bufPos.Contains(barText)) {
					// 已存在货位，放入数量集合
					for (int j=0;j<lvScanStat.Items.Count;j++) {
						// PID#收容数
						if (lvScanStat.Items[j].SubItems[1].Text.Equals(barText))
							bufCode.Add(String.Format(pkFmt,lvScanStat.Items[j].SubItems[0].Text,lvScanStat.Items[j].SubItems[4].Text),j);
					}
				} else {
					// 盘点库位未接货位
					bufPos.Add(barText,lvScanStat.Items.Count);
					
					// New location: its index (the count before adding) was stored in bufPos, and
					// a placeholder row is added with pid "0" and count "0".
					lvScanStat.Items.Add(new ListViewItem(new String[]{"0",posCode,String.Empty,
					    "0",String.Empty,String.Empty}));
				}
				lblPos.Text=posCode;
				statusBar.Text=String.Format("扫描货位号：{0}",barText);
			} else {
				// Item barcodes are counted against a location, so one must be scanned first.
				if (posCode.Equals(String.Empty)) {
					MessageBox.Show("请先扫描货位！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning,
					    MessageBoxDefaultButton.Button1);
					return;
				}
				
				// A null result means the code could not be parsed; wd.Error holds the message.
				Hashtable htPd=wd.ParseCode(barText);
				if (htPd==null) {
					MessageBox.Show(wd.Error,"提示");
					return;
				}
				
				// One barcode can yield several items, and each is accumulated separately before
				// AddSerial runs once.
				List<Hashtable> al=wd.FetchPd(htPd);
				if (al.Count==0) {
					MessageBox.Show(wd.Error,"提示");
					return;
				}
				
				for (int i=0;i<al.Count;i++) {
					addPd(al[i]);
				}
				wd.AddSerial();
				
				statusBar.Text=String.Format("合计{0}件,最后扫描:{1}",Convert.ToString(scnCount),wd.SCB);
			}
		}
		
		/// <summary>
		/// Records one item at posCode. Missing capacity gives 0 and missing mount gives 1. With
		/// capacity 12 and mount 3, the rows show count 3 but scnCount grows by 36.
		/// </summary>
		void addPd(Hashtable htPd) {
			int cap=htPd.ContainsKey("capacity")?TLocal.IntVal(htPd["capacity"]):0;
			int qty=htPd.ContainsKey("mount")?TLocal.IntVal(htPd["mount"]):1;
			int pkgQty=(cap>0)?cap*qty:qty;
			// The code shown is wd.SCB when STP is 0, otherwise the item's pdno.
			string orgCode=wd.STP==0?wd.SCB:(string)htPd["pdno"];
			string pid=(string)htPd["pid"];
			string pkg=String.Format(pkFmt,pid,cap);
			
			// 包括收容数分类显示
			// PID,唯一码,库位,数量,收容数
			ListViewItem li=lvScanInfo.Items.Add(
			    new ListViewItem(new String[]{pid,orgCode,posCode,qty.ToString(),cap.ToString()}));
			li.Selected=true;
			
			// Same pid and capacity already at this location: add mount to that row's count
			// column.
			if (bufCode.Contains(pkg)) {
				// 存在,改行进行累计(PID-GID作为索引记录行)
			    int pos=(int)bufCode[pkg];
			    ListViewItem li1=lvScanStat.Items[pos];
			    li1.SubItems[3].Text=Convert.ToString(TLocal.IntVal(li1.SubItems[3].Text)+qty);
			} else {
				// 不存在(先找到当前库位行，再看是否放接货位，否则新研究)
				int pos=(int)bufPos[posCode];
			    // The first item at a location fills its placeholder row (pid "0") and colours it
			    // green; later items get appended rows in orange-red. delete_Click relies on these
			    // colours.
			    if (lvScanStat.Items[pos].SubItems[0].Text.Equals("0")) {
			    	// 库位行已经接货位
			    	lvScanStat.Items[pos].SubItems[0].Text=pid;
					lvScanStat.Items[pos].SubItems[2].Text=orgCode;
					lvScanStat.Items[pos].SubItems[3].Text=qty.ToString();
					lvScanStat.Items[pos].SubItems[4].Text=cap.ToString();
					lvScanStat.Items[pos].SubItems[5].Text=(string)htPd["name"];
					lvScanStat.Items[pos].ForeColor=Color.Green;
				} else {
					// Index of the row about to be appended, stored in bufCode below.
					pos=lvScanStat.Items.Count;
					ListViewItem li1=lvScanStat.Items.Add(
					    new ListViewItem(new String[]{pid,posCode,orgCode,qty.ToString(),cap.ToString(),(string)htPd["name"]}));
					li1.ForeColor=Color.OrangeRed;
			    }
			    
			    bufCode.Add(pkg,pos);
			}
			ToolBeep.play(ToolBeep.AUDIO_SUCCESS,false);
			scnCount+=pkgQty;
		}

		private void btnInit_Click(object sender, EventArgs e) {
			DialogResult dr=MessageBox.Show("确定要清空扫描数据重新开始？","初始化",MessageBoxButtons.YesNo,
			    MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			if (dr==DialogResult.Yes) {
				ClearData();
			}
		}
		
		/// <summary>
		/// Resets counts, lists and indices. Count-sheet mode returns to the selection panel; other
		/// modes keep cuid and the scan rule and apply them again to wd after wd.Init.
		/// </summary>
		protected void ClearData() {
			scnCount=0;
			lvScanInfo.Items.Clear();
			lvScanStat.Items.Clear();
			txtRemark.Text=String.Empty;
			lblPos.Text=String.Empty;
			
			// 清空扫描记录
			posCode=String.Empty;
			bufCode.Clear();
			bufPos.Clear();
			
			statusBar.Text=String.Empty;
			wd.Init();
			
			GC.Collect();
			
			if (otyp==1) {
				// 盘点单
				initSel(false);
			} else {
				// 客户
				wd.CUID=cuid;
				wd.SetScanRule(scRule);
			}
			tabScan.SelectedIndex=0;
		}

		private void CheckForm_Closing(object sender, CancelEventArgs e) {
			// Asks only when unsent pieces exist; declining cancels the close.
			if (scnCount>0) {
				DialogResult dr=MessageBox.Show("当前有未上传的数据，确定要退出？","提示",
				    MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			    if (dr!=DialogResult.Yes) {
				    e.Cancel=true;
				    return;
			    }
		    }
			closeScanner();
		    e.Cancel=false;
		}
		
		private void button2_Click(object sender, EventArgs e) {
			// 输入
		    InputWindow iw=new InputWindow();
		    DialogResult dr=iw.ShowDialog();
		    if (dr==DialogResult.OK) {
			    // Manual entry goes through the same path as a scan.
			    ScanHandler(TLocal.InputBar);
		    }
		}

		private void delete_Click(object sender, EventArgs e) {
			// Walks the selected indices from last to first, so removing a row does not shift
			// indices still to be visited; MultiSelect is off, so there is at most one.
			int len=lvScanInfo.SelectedIndices.Count-1;
			for (int i=len;i>=0;i--) {
				int idx=lvScanInfo.SelectedIndices[i];
				int qty=TLocal.IntVal(lvScanInfo.Items[idx].SubItems[3].Text);
				string pid=lvScanInfo.Items[idx].SubItems[0].Text;
				string loca=lvScanInfo.Items[idx].SubItems[2].Text;
				string cap=lvScanInfo.Items[idx].SubItems[4].Text;
				string pkg=String.Format(pkFmt,pid,cap);
				
				// Finds the total row matching pid, location and capacity, searching from the
				// bottom.
				for (int j=lvScanStat.Items.Count-1;j>=0;j--) {
					ListViewItem li=lvScanStat.Items[j];
					// 先确定物料所在行
					if (li.SubItems[0].Text.Equals(pid)&&li.SubItems[1].Text.Equals(loca)
					    &&li.SubItems[4].Text.Equals(cap)) {
				    	// 更新(先累减，再判断合并位置)
				    	int nq=TLocal.IntVal(li.SubItems[3].Text)-qty;
				    	li.SubItems[3].Text=nq.ToString();
				    	
				    	// Count still positive: the row stays and every index stays valid.
				    	if (nq>0) {
				    		// 扫描返回仍 >0,不用清空
				    		break;
				   		}
				    	
				    	// At zero, an appended orange-red row is removed. A green placeholder row
				    	// turns back into an empty black location row with pid "0", so no indices
				    	// move.
				    	if (li.ForeColor==Color.OrangeRed) {
				    		// 扫描返回 =0，必须清空当前行
				    		lvScanStat.Items.Remove(li);
				    	} else {
				    		// 扫描返回 =0，恢复成库位行
				    		li.SubItems[0].Text="0";
				    		li.ForeColor=Color.Black;
				    		// 移除索引(只有当前库位的行在索引中)
				    		if (posCode==loca) bufCode.Remove(pkg);
				    		// 不用移动行，只需改回可用状态
				    		break;
				    	}
				    	
				    	// 必须移除，否则继续读时，会连错行了
				    	if (posCode==loca) {
				    		bufCode.Remove(pkg);
					    }
				    	
				    	// 下边的索引值全>-1
				    	for (int k=j;k<lvScanStat.Items.Count;k++) {
				    		if (lvScanStat.Items[k].SubItems[1].Text.Equals(posCode)) {
				    			pkg=String.Format(pkFmt,lvScanStat.Items[k].SubItems[0].Text,lvScanStat.Items[k].SubItems[4].Text);
				    			// 未接货物的库位行不在索引中
				    			if (bufCode.Contains(pkg)) bufCode[pkg]=(int)bufCode[pkg]-1;
				    		}
				    	}
				    	// 后面库位行的索引同样前移
				    	foreach (string p in new ArrayList(bufPos.Keys)) {
				    		if ((int)bufPos[p]>j) bufPos[p]=(int)bufPos[p]-1;
				    	}
					    break;
				    }
				}
					
				lvScanInfo.Items.Remove(lvScanInfo.Items[idx]);
				// Reverses the scnCount change made in addPd, using the same capacity×count rule.
				scnCount-=(TLocal.IntVal(cap)>0)?TLocal.IntVal(cap)*qty:qty;
				statusBar.Text=String.Format("合计{0}件,最后删除:{1}件",
				    Convert.ToString(scnCount),qty.ToString());
    			
    			// 如果>0，行保持不变-不用管，如果=0，上边已经变化.
			}
		}

		private void upload_Click(object sender, EventArgs e) {
			// 分析盘点库位的信息
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			// Rows with count "0" are unfilled placeholders and are skipped. Each other row
			// becomes [location as JSON string, pid, count, capacity].
			for (int i=0;i<lvScanStat.Items.Count;i++) {
				if (!lvScanStat.Items[i].SubItems[3].Text.Equals("0")) {
					// 如果>0，表示盘点物料
				    sb.Append(String.Format(",[{0},{1},{2},{3}]",
				        TLocal.JsonString(lvScanStat.Items[i].SubItems[1].Text),lvScanStat.Items[i].SubItems[0].Text,
					    lvScanStat.Items[i].SubItems[3].Text,lvScanStat.Items[i].SubItems[4].Text));
				}
			}
			if (sb.Length==0) {
				MessageBox.Show("没有数据要上传！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning,
				    MessageBoxDefaultButton.Button1);
				return;
			}
			
		    // Drops the leading comma and wraps the list: ",[a],[b]" becomes "[[a],[b]]".
		    sb.Remove(0,1).Insert(0,"[").Append("]");
		    
		    string param=String.Format("sn={0}&cuid={1}&wiid={2}&d={3}&mk={4}&stime={5}",wd.Serial,cuid.ToString(),wiid.ToString(),
		        TLocal.UrlEncode(sb.ToString()),TLocal.UrlEncode(txtRemark.Text),wd.StartT);
		    
		    try {
				frmWaittingHelp.Show("正在上传数据，请稍候...");
		    	es=new ErpService();
		    	JsonObject json=new JsonObject(es.post("Check/save",param));
		    	frmWaittingHelp.Dispose();
		    	// Status "2" clears at once, "1" asks first, and any other status shows info when
		    	// it is non-empty.
		    	if (json["status"].Value.Equals("2")) {
		    		// 接受：提示信息并返回
		    		MessageBox.Show("成功上传盘点数据！\n扫描数据已清空！","操作成功");
		    		ClearData();
				} else if (json["status"].Value.Equals("1")) {
		    		// 上传成功：询问是否开始新的盘点
		    		DialogResult dr=MessageBox.Show("上传数据成功，\n开始新的盘点操作吗？","数据清零",
				        MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
    		    	if (dr==DialogResult.Yes) {
	     		        ClearData();
		    		}
				} else {
					if (!String.IsNullOrEmpty(json["info"].Value)) {
		    		    MessageBox.Show(json["info"].Value,"提示",MessageBoxButtons.OK,
					        MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
					}
				}
		    } catch (Exception ex) {
				frmWaittingHelp.Dispose();
				MessageBox.Show("发生错误，请情：\n"+ex.Message,"错误",
				    MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		    es=null;
		}
		
		/// <summary>
		/// 初始化下拉列表
		/// </summary>
		private void initSel(bool betip) {
			// Shows the selection panel, titled by mode, and fills lvSel from "Check/sel" with ot
			// set to the current mode.
			this.Text="选择"+ostr[otyp];
			pnlSel.Visible=true;
			
			lvSel.Items.Clear();
			
			tabScan.SelectedIndex=0;
			
			try {
				frmWaittingHelp.Show("正在加载，请稍后...");
				es=new ErpService();

				JsonObject json=new JsonObject(es.post("Check/sel","ot="+otyp.ToString()));
				frmWaittingHelp.Dispose();
				// Each data entry supplies eight values in lvSel column order; the first three
				// (WIID, CUID, SOPT) sit in zero-width columns.
				if (json["status"].Value.Equals("1")) {
					JsonProperty jp=json["data"];
					for (int i=0;i<jp.Count;i++) {
						lvSel.Items.Add(new ListViewItem(new string[]{jp[i][0].Value,
							jp[i][1].Value,jp[i][2].Value,jp[i][3].Value,
							jp[i][4].Value,jp[i][5].Value,jp[i][6].Value,
							jp[i][7].Value}));
					}
				} else if (!json["info"].Value.Equals(String.Empty)) {
					MessageBox.Show(json["info"].Value,"提示");
				} else if (betip) { 
					frmWaittingHelp.Show("查询结果为零！！"); 
					System.Threading.Thread.Sleep(3000);
					frmWaittingHelp.Dispose();
				}
			} catch (Exception e) { 
				frmWaittingHelp.Dispose(); 
				MessageBox.Show("加载"+ostr[otyp]+"失败："+e.Message,"提示");
			}
			es=null;
		}

		private void lvSel_ItemActivate(object sender, EventArgs e) {
			setSel();
		}
		
		/// <summary>
		/// Applies the chosen row: columns 0 and 1 are ids, 2 is the scan rule, 3 is the number and
		/// 4 is the customer.
		/// </summary>
		private void setSel() {
			if (lvSel.SelectedIndices.Count<=0) {
				MessageBox.Show("请选择项目！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning,
				    MessageBoxDefaultButton.Button1);
				return;
			}
			ListViewItem.ListViewSubItemCollection li=lvSel.Items[lvSel.SelectedIndices[0]].SubItems;
			wiid=TLocal.IntVal(li[0].Text);
			cuid=TLocal.IntVal(li[1].Text);
			lblCu.Text=li[4].Text;
			lblNo.Text=(otyp==1)?li[3].Text:"";
			
			// 标题
			this.Text="盘点作业";
			
			// 设置扫描模式
			scRule=li[2].Text;
			
			wd.Init();
			wd.CUID=cuid;
			wd.SetScanRule(scRule);
			
			pnlSel.Visible=false;
			
			// In count-sheet mode, each planned location from "Check/scan" becomes a placeholder
			// row, with its loop index stored in bufPos.
			if (otyp==1) {
				try {
					// 先清空当前信息
					frmWaittingHelp.Show("正在加载扫描数据，请稍后...");
					es=new ErpService();
					JsonObject json=new JsonObject(es.post("Check/scan", "id="+wiid.ToString()));
					frmWaittingHelp.Dispose();
					if (json["status"].Value.Equals("1")) {
						JsonProperty jp=json["data"];
						for (int i=0;i<jp.Count;i++) {
							// [LOCA,IID]
							lvScanStat.Items.Add(new ListViewItem(new String[]{"0",jp[i][0].Value,"","0",String.Empty,String.Empty}));
							bufPos.Add(jp[i][0].Value,i);
						}
					} else {
						// If loading fails, the user goes back to choosing a count sheet.
						MessageBox.Show("加载盘点单失败："+json["info"].Value,"提示");
						// 重新选择盘点单
						initSel(false);
						return;
					}
				} catch (Exception e) {
					frmWaittingHelp.Dispose();
					MessageBox.Show("加载扫描数据失败："+e.Message,"提示");
					initSel(false);
					return;
				}
				es=null;
			}
		}

		private void rdoWi_CheckedChanged(object sender, EventArgs e) {
		    // CheckedChanged fires both when a button is checked and when it is unchecked; the
		    // otyp guard reloads only on a real mode change.
		    if (otyp!=1) {
				otyp=1;
				initSel(true);
			}
		}

		private void rdoCu_CheckedChanged(object sender, EventArgs e) {
			if (otyp!=2) {
				otyp=2;
				initSel(true);
			}
		}

		private void rdoLocal_CheckedChanged(object sender, EventArgs e) {
			// Location mode needs no server list, so it clears the ids and goes straight to
			// scanning.
			if (!rdoLocal.Checked) return;
			otyp=3;
			
			wiid=0;
			cuid=0;
			lblCu.Text="";
			lblNo.Text="库位盘点";
			this.Text="盘点作业";
			
			pnlSel.Visible=false;
			
			// A rule whose single pattern ".*" maps every code to "barcode".
			scRule="{\".*\":\"barcode\"}";
			wd.SetScanRule(scRule);
		}
		
		/// <summary>
		/// Disposes the designer components before the base form.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		    this.statusBar = new System.Windows.Forms.StatusBar();
		    this.tabPageScanStat = new System.Windows.Forms.TabPage();
		    this.lvScanStat = new System.Windows.Forms.ListView();
		    this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
		    this.tabPageScanInfo = new System.Windows.Forms.TabPage();
		    this.lblPos = new System.Windows.Forms.Label();
		    this.mInput = new System.Windows.Forms.Button();
		    this.delete = new System.Windows.Forms.Button();
		    this.lvScanInfo = new System.Windows.Forms.ListView();
		    this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
		    this.tabScan = new System.Windows.Forms.TabControl();
		    this.tabPageData = new System.Windows.Forms.TabPage();
		    this.lblCu = new System.Windows.Forms.Label();
		    this.lblNo = new System.Windows.Forms.Label();
		    this.label3 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.txtRemark = new System.Windows.Forms.TextBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.upload = new System.Windows.Forms.Button();
		    this.btnInit = new System.Windows.Forms.Button();
		    this.pnlMain = new System.Windows.Forms.Panel();
		    this.pnlSel = new System.Windows.Forms.Panel();
		    this.lvSel = new System.Windows.Forms.ListView();
		    this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
		    this.rdoLocal = new System.Windows.Forms.RadioButton();
		    this.rdoCu = new System.Windows.Forms.RadioButton();
		    this.rdoWi = new System.Windows.Forms.RadioButton();
		    this.label4 = new System.Windows.Forms.Label();
		    this.tabPageScanStat.SuspendLayout();
		    this.tabPageScanInfo.SuspendLayout();
		    this.tabScan.SuspendLayout();
		    this.tabPageData.SuspendLayout();
		    this.pnlMain.SuspendLayout();
		    this.pnlSel.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // statusBar
		    // 
		    this.statusBar.Location = new System.Drawing.Point(0, 244);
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
		    this.tabPageScanStat.Text = "盘点库位";
		    // 
		    // lvScanStat
		    // 
		    this.lvScanStat.Columns.Add(this.columnHeader16);
		    this.lvScanStat.Columns.Add(this.columnHeader3);
		    this.lvScanStat.Columns.Add(this.columnHeader8);
		    this.lvScanStat.Columns.Add(this.columnHeader9);
		    this.lvScanStat.Columns.Add(this.columnHeader20);
		    this.lvScanStat.Columns.Add(this.columnHeader17);
		    this.lvScanStat.FullRowSelect = true;
		    this.lvScanStat.Location = new System.Drawing.Point(-4, 0);
		    this.lvScanStat.Name = "lvScanStat";
		    this.lvScanStat.Size = new System.Drawing.Size(235, 219);
		    this.lvScanStat.TabIndex = 1;
		    this.lvScanStat.View = System.Windows.Forms.View.Details;
		    // 
		    // columnHeader16
		    // 
		    this.columnHeader16.Text = "PID";
		    this.columnHeader16.Width = 0;
		    // 
		    // columnHeader3
		    // 
		    this.columnHeader3.Text = "货位";
		    this.columnHeader3.Width = 75;
		    // 
		    // columnHeader8
		    // 
		    this.columnHeader8.Text = "编码代码";
		    this.columnHeader8.Width = 105;
		    // 
		    // columnHeader9
		    // 
		    this.columnHeader9.Text = "件数";
		    this.columnHeader9.Width = 42;
		    // 
		    // columnHeader20
		    // 
		    this.columnHeader20.Text = "容数";
		    this.columnHeader20.Width = 38;
		    // 
		    // columnHeader17
		    // 
		    this.columnHeader17.Text = "品名";
		    this.columnHeader17.Width = 100;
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
		    this.lvScanInfo.Columns.Add(this.columnHeader18);
		    this.lvScanInfo.Columns.Add(this.columnHeader1);
		    this.lvScanInfo.Columns.Add(this.columnHeader2);
		    this.lvScanInfo.Columns.Add(this.columnHeader19);
		    this.lvScanInfo.Columns.Add(this.columnHeader21);
		    this.lvScanInfo.FullRowSelect = true;
		    this.lvScanInfo.MultiSelect = false;
		    this.lvScanInfo.Location = new System.Drawing.Point(-1, 0);
		    this.lvScanInfo.Name = "lvScanInfo";
		    this.lvScanInfo.Size = new System.Drawing.Size(235, 197);
		    this.lvScanInfo.TabIndex = 0;
		    this.lvScanInfo.View = System.Windows.Forms.View.Details;
		    // 
		    // columnHeader18
		    // 
		    this.columnHeader18.Text = "PID";
		    this.columnHeader18.Width = 0;
		    // 
		    // columnHeader1
		    // 
		    this.columnHeader1.Text = "编码代码";
		    this.columnHeader1.Width = 90;
		    // 
		    // columnHeader2
		    // 
		    this.columnHeader2.Text = "货位";
		    this.columnHeader2.Width = 85;
		    // 
		    // columnHeader19
		    // 
		    this.columnHeader19.Text = "件数";
		    this.columnHeader19.Width = 38;
		    // 
		    // columnHeader21
		    // 
		    this.columnHeader21.Text = "收容数";
		    this.columnHeader21.Width = 60;
		    // 
		    // tabScan
		    // 
		    this.tabScan.Controls.Add(this.tabPageScanStat);
		    this.tabScan.Controls.Add(this.tabPageScanInfo);
		    this.tabScan.Controls.Add(this.tabPageData);
		    this.tabScan.Location = new System.Drawing.Point(0, 0);
		    this.tabScan.Name = "tabScan";
		    this.tabScan.SelectedIndex = 0;
		    this.tabScan.Size = new System.Drawing.Size(238, 247);
		    this.tabScan.TabIndex = 0;
		    // 
		    // tabPageData
		    // 
		    this.tabPageData.Controls.Add(this.lblCu);
		    this.tabPageData.Controls.Add(this.lblNo);
		    this.tabPageData.Controls.Add(this.label3);
		    this.tabPageData.Controls.Add(this.label2);
		    this.tabPageData.Controls.Add(this.txtRemark);
		    this.tabPageData.Controls.Add(this.label1);
		    this.tabPageData.Controls.Add(this.upload);
		    this.tabPageData.Controls.Add(this.btnInit);
		    this.tabPageData.Location = new System.Drawing.Point(4, 25);
		    this.tabPageData.Name = "tabPageData";
		    this.tabPageData.Size = new System.Drawing.Size(230, 218);
		    this.tabPageData.Text = "数据管理";
		    // 
		    // lblCu
		    // 
		    this.lblCu.Location = new System.Drawing.Point(78, 57);
		    this.lblCu.Name = "lblCu";
		    this.lblCu.Size = new System.Drawing.Size(146, 23);
		    // 
		    // lblNo
		    // 
		    this.lblNo.Location = new System.Drawing.Point(78, 19);
		    this.lblNo.Name = "lblNo";
		    this.lblNo.Size = new System.Drawing.Size(146, 23);
		    // 
		    // label3
		    // 
		    this.label3.Location = new System.Drawing.Point(5, 57);
		    this.label3.Name = "label3";
		    this.label3.Size = new System.Drawing.Size(84, 23);
		    this.label3.Text = "盘点客户：";
		    // 
		    // label2
		    // 
		    this.label2.Location = new System.Drawing.Point(5, 19);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(84, 23);
		    this.label2.Text = "盘点单号：";
		    // 
		    // txtRemark
		    // 
		    this.txtRemark.Location = new System.Drawing.Point(45, 121);
		    this.txtRemark.Name = "txtRemark";
		    this.txtRemark.Size = new System.Drawing.Size(179, 23);
		    this.txtRemark.TabIndex = 3;
		    // 
		    // label1
		    // 
		    this.label1.Location = new System.Drawing.Point(5, 126);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(52, 17);
		    this.label1.Text = "备注：";
		    // 
		    // upload
		    // 
		    this.upload.Location = new System.Drawing.Point(140, 172);
		    this.upload.Name = "upload";
		    this.upload.Size = new System.Drawing.Size(75, 22);
		    this.upload.TabIndex = 1;
		    this.upload.Text = "上传数据";
		    this.upload.Click += new System.EventHandler(this.upload_Click);
		    // 
		    // btnInit
		    // 
		    this.btnInit.Location = new System.Drawing.Point(11, 172);
		    this.btnInit.Name = "btnInit";
		    this.btnInit.Size = new System.Drawing.Size(75, 22);
		    this.btnInit.TabIndex = 0;
		    this.btnInit.Text = "数据清零";
		    this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
		    // 
		    // pnlMain
		    // 
		    this.pnlMain.Controls.Add(this.statusBar);
		    this.pnlMain.Controls.Add(this.tabScan);
		    this.pnlMain.Location = new System.Drawing.Point(0, 0);
		    this.pnlMain.Name = "pnlMain";
		    this.pnlMain.Size = new System.Drawing.Size(238, 268);
		    // 
		    // pnlSel
		    // 
		    this.pnlSel.Controls.Add(this.lvSel);
		    this.pnlSel.Controls.Add(this.rdoLocal);
		    this.pnlSel.Controls.Add(this.rdoCu);
		    this.pnlSel.Controls.Add(this.rdoWi);
		    this.pnlSel.Controls.Add(this.label4);
		    this.pnlSel.Location = new System.Drawing.Point(0, 0);
		    this.pnlSel.Name = "pnlSel";
		    this.pnlSel.Size = new System.Drawing.Size(238, 269);
		    // 
		    // lvSel
		    // 
		    this.lvSel.Activation = System.Windows.Forms.ItemActivation.TwoClick;
		    this.lvSel.Columns.Add(this.columnHeader14);
		    this.lvSel.Columns.Add(this.columnHeader15);
		    this.lvSel.Columns.Add(this.columnHeader13);
		    this.lvSel.Columns.Add(this.columnHeader4);
		    this.lvSel.Columns.Add(this.columnHeader5);
		    this.lvSel.Columns.Add(this.columnHeader10);
		    this.lvSel.Columns.Add(this.columnHeader11);
		    this.lvSel.Columns.Add(this.columnHeader12);
		    this.lvSel.FullRowSelect = true;
		    this.lvSel.Location = new System.Drawing.Point(0, 0);
		    this.lvSel.Name = "lvSel";
		    this.lvSel.Size = new System.Drawing.Size(238, 243);
		    this.lvSel.TabIndex = 9;
		    this.lvSel.View = System.Windows.Forms.View.Details;
		    this.lvSel.ItemActivate += new System.EventHandler(this.lvSel_ItemActivate);
		    // 
		    // columnHeader14
		    // 
		    this.columnHeader14.Text = "WIID";
		    this.columnHeader14.Width = 0;
		    // 
		    // columnHeader15
		    // 
		    this.columnHeader15.Text = "CUID";
		    this.columnHeader15.Width = 0;
		    // 
		    // columnHeader13
		    // 
		    this.columnHeader13.Text = "SOPT";
		    this.columnHeader13.Width = 0;
		    // 
		    // columnHeader4
		    // 
		    this.columnHeader4.Text = "编号";
		    this.columnHeader4.Width = 85;
		    // 
		    // columnHeader5
		    // 
		    this.columnHeader5.Text = "客户";
		    this.columnHeader5.Width = 90;
		    // 
		    // columnHeader10
		    // 
		    this.columnHeader10.Text = "日期";
		    this.columnHeader10.Width = 50;
		    // 
		    // columnHeader11
		    // 
		    this.columnHeader11.Text = "件数";
		    this.columnHeader11.Width = 60;
		    // 
		    // columnHeader12
		    // 
		    this.columnHeader12.Text = "描述";
		    this.columnHeader12.Width = 100;
		    // 
		    // rdoLocal
		    // 
		    this.rdoLocal.Location = new System.Drawing.Point(179, 247);
		    this.rdoLocal.Name = "rdoLocal";
		    this.rdoLocal.Size = new System.Drawing.Size(63, 20);
		    this.rdoLocal.TabIndex = 6;
		    this.rdoLocal.TabStop = false;
		    this.rdoLocal.Text = "库位";
		    this.rdoLocal.CheckedChanged += new System.EventHandler(this.rdoLocal_CheckedChanged);
		    // 
		    // rdoCu
		    // 
		    this.rdoCu.Checked = true;
		    this.rdoCu.Location = new System.Drawing.Point(125, 247);
		    this.rdoCu.Name = "rdoCu";
		    this.rdoCu.Size = new System.Drawing.Size(77, 20);
		    this.rdoCu.TabIndex = 7;
		    this.rdoCu.Text = "客户";
		    this.rdoCu.CheckedChanged += new System.EventHandler(this.rdoCu_CheckedChanged);
		    // 
		    // rdoWi
		    // 
		    this.rdoWi.Location = new System.Drawing.Point(56, 247);
		    this.rdoWi.Name = "rdoWi";
		    this.rdoWi.Size = new System.Drawing.Size(77, 20);
		    this.rdoWi.TabIndex = 5;
		    this.rdoWi.TabStop = false;
		    this.rdoWi.Text = "盘点单";
		    this.rdoWi.CheckedChanged += new System.EventHandler(this.rdoWi_CheckedChanged);
		    // 
		    // label4
		    // 
		    this.label4.Location = new System.Drawing.Point(2, 248);
		    this.label4.Name = "label4";
		    this.label4.Size = new System.Drawing.Size(74, 18);
		    this.label4.Text = "盘点按：";
		    // 
		    // CheckForm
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
		    this.Name = "CheckForm";
		    this.Text = "库存盘点";
		    this.Closing += new System.ComponentModel.CancelEventHandler(this.CheckForm_Closing);
		    this.tabPageScanStat.ResumeLayout(false);
		    this.tabPageScanInfo.ResumeLayout(false);
		    this.tabScan.ResumeLayout(false);
		    this.tabPageData.ResumeLayout(false);
		    this.pnlMain.ResumeLayout(false);
		    this.pnlSel.ResumeLayout(false);
		    this.ResumeLayout(false);
		}
		#endregion
	}
}
