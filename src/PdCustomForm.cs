/*
 * Loads a customer list from the ERP service into a three-column list view as soon as the form is
 * built, and reloads it on refresh. Choosing a row opens a product form for that customer and then
 * closes this form with an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
	public class PdCustomForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mItemScan;
		private System.Windows.Forms.ListView lvCu;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.MenuItem mItemRefresh;
		
		private ErpService es ;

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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.lvCu = new System.Windows.Forms.ListView();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mItemScan = new System.Windows.Forms.MenuItem();
			this.mItemRefresh = new System.Windows.Forms.MenuItem();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvCu
			// 
			this.lvCu.Columns.Add(this.columnHeader1);
			this.lvCu.Columns.Add(this.columnHeader2);
			this.lvCu.Columns.Add(this.columnHeader3);
			this.lvCu.FullRowSelect = true;
			this.lvCu.Location = new System.Drawing.Point(0, 26);
			this.lvCu.Name = "lvCu";
			this.lvCu.Size = new System.Drawing.Size(238, 243);
			this.lvCu.TabIndex = 0;
			this.lvCu.View = System.Windows.Forms.View.Details;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mItemScan);
			this.mainMenu1.MenuItems.Add(this.mItemRefresh);
			// 
			// mItemScan
			// 
			this.mItemScan.Text = "选择客户";
			this.mItemScan.Click += new System.EventHandler(this.mItemScan_Click);
			// 
			// mItemRefresh
			// 
			this.mItemRefresh.Text = "刷新数据";
			this.mItemRefresh.Click += new System.EventHandler(this.mItemRefresh_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "仓库";
			this.columnHeader1.Width = 75;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "客户";
			this.columnHeader2.Width = 90;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "客户号";
			this.columnHeader3.Width = 55;
			// 
			// PdCustomForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.ClientSize = new System.Drawing.Size(238, 269);
			this.Controls.Add(this.lvCu);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "PdCustomForm";
			this.Text = "产品管理－选择客户";
			this.ResumeLayout(false);

		}
		#endregion

		public PdCustomForm()
		{
			InitializeComponent();
			InitData();
		}

		
		/// <summary>
		/// Clears the list first, so a refresh replaces the rows instead of appending. Any status
		/// other than "1" leaves the list empty. Each data entry is read by position, with entries
		/// 0 to 2 becoming the three columns.
		/// </summary>
		private void InitData(){
			try
			{
				frmWaittingHelp.Show("正在加载客户列表，请稍后...");
				lvCu.Items.Clear();
				es = new ErpService();
				String res=es.post("Product/custom","");
				frmWaittingHelp.Dispose();
				JsonObject jo=new JsonObject(res);
				if(jo["status"].Value.Equals("1")){
					JsonProperty jcus=jo["data"];
					for(int i=0;i<jcus.Count;i++){
						lvCu.Items.Add(new ListViewItem(new string[]{jcus[i][0].Value,jcus[i][1].Value,jcus[i][2].Value}));
					}
				}else{
					MessageBox.Show("没有找到客户信息","提示");	
				}
			}
			catch (Exception err)
			{
				MessageBox.Show("加载客户信息失败：" + err.Message,"提示"); 
			}	
			finally
			{
				// Runs on success and on failure, so a post or parse that throws still dismisses
				// the wait indicator.
				es=null;
				frmWaittingHelp.Dispose();
			}
		}


		private void mItemScan_Click(object sender, System.EventArgs e)
		{
			
			if(lvCu.SelectedIndices.Count<=0){
				MessageBox.Show("请先选择客户！","提示", MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
				return;
			}
			ListViewItem.ListViewSubItemCollection sub=lvCu.Items[lvCu.SelectedIndices[0]].SubItems;
			PdbarForm pdbar=new PdbarForm(sub[0].Text,sub[1].Text,sub[2].Text);
			pdbar.ShowDialog();
			pdbar.Dispose();
			// Set only after a row was picked and the product form closed. Setting it ends this
			// form when it was opened with ShowDialog.
			DialogResult=DialogResult.OK;
		}

		private void mItemRefresh_Click(object sender, System.EventArgs e)
		{
			InitData();	
		}
		
	}
}
