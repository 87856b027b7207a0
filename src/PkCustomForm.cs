/*
 * Customer picker for box-code collection. InitData posts to the ERP service's Pkbar/custom
 * endpoint when the form is built and when the refresh menu is used, and fills a details list.
 * Each row carries the zero-width bcregx and pkregx columns next to the visible customer name and
 * number. Picking a row from the menu or by activating it opens PkbarForm modally with that row's
 * four values, then ends this form with DialogResult OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalnoVan
{
	/// <summary>
	/// 箱码客户选择
	/// </summary>
	public class PkCustomForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mItemScan;
		private System.Windows.Forms.ListView lvCu;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.MenuItem mItemRefresh;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private ErpService es;
		
		protected override void Dispose(bool disposing)
		{
			if( disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mItemScan = new System.Windows.Forms.MenuItem();
			this.mItemRefresh = new System.Windows.Forms.MenuItem();
			this.lvCu = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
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
			// lvCu
			// 
			this.lvCu.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.lvCu.Columns.Add(this.columnHeader4);
			this.lvCu.Columns.Add(this.columnHeader1);
			this.lvCu.Columns.Add(this.columnHeader2);
			this.lvCu.Columns.Add(this.columnHeader3);
			this.lvCu.FullRowSelect = true;
			this.lvCu.Location = new System.Drawing.Point(0, 26);
			this.lvCu.Name = "lvCu";
			this.lvCu.Size = new System.Drawing.Size(238, 243);
			this.lvCu.TabIndex = 0;
			this.lvCu.View = System.Windows.Forms.View.Details;
			this.lvCu.ItemActivate += new System.EventHandler(this.mItemScan_Click);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "bcregx";
			this.columnHeader4.Width = 0;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "pkregx";
			this.columnHeader1.Width = 0;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "客户";
			this.columnHeader2.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "客户号";
			this.columnHeader3.Width = 60;
			// 
			// PkCustomForm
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
			this.Name = "PkCustomForm";
			this.Text = "箱码采集－选择客户";
			this.ResumeLayout(false);
		}
		
		public PkCustomForm()
		{
			this.InitializeComponent();
			this.InitData();
		}

		private void InitData()
		{
			try
			{
				// The wait dialog is disposed again in finally, so it also closes when the post or
				// the JSON parsing throws.
				frmWaittingHelp.Show("正在加载客户列表，请稍后...");
				lvCu.Items.Clear();
				es=new ErpService();
				JsonObject res=new JsonObject(es.post("Pkbar/custom", ""));
				frmWaittingHelp.Dispose();
				if(res["status"].Value.Equals("1"))
				{
					JsonProperty jp=res["data"];
					for(int i=0;i<jp.Count;i++)
					{
						// Array positions 0 to 3 must follow the column order set in
						// InitializeComponent: bcregx, pkregx, name, number.
						lvCu.Items.Add(new ListViewItem(new string[]{jp[i][0].Value,jp[i][1].Value,jp[i][2].Value,jp[i][3].Value}));
					}
				}else{MessageBox.Show("没有找到客户信息","提示");}
			}
			catch(Exception ex){MessageBox.Show("加载客户信息失败："+ex.Message,"提示");}
			finally{es=null;frmWaittingHelp.Dispose();}
		}
		
		/// <summary>
		/// 确认
		/// </summary>
		private void mItemScan_Click(object sender, System.EventArgs e)
		{
			if(this.lvCu.SelectedIndices.Count<=0)
			{
				MessageBox.Show("请先选择客户！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				return;
			}
			ListViewItem.ListViewSubItemCollection lvi=this.lvCu.Items[this.lvCu.SelectedIndices[0]].SubItems;
			// Column 1 holds pkregx; a customer with an empty value there cannot go on to
			// PkbarForm.
			if(lvi[1].Text==""){
				MessageBox.Show("请先设置当前客户的箱码规则！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				return;
			}
			PkbarForm af=new PkbarForm(lvi[0].Text,lvi[1].Text,lvi[2].Text,lvi[3].Text);
			// Setting DialogResult after PkbarForm closes ends this form, whatever happened inside
			// PkbarForm, when this form was opened with ShowDialog.
			af.ShowDialog();af.Dispose();this.DialogResult=DialogResult.OK;
		}
		private void mItemRefresh_Click(object sender, System.EventArgs e)
		{
			this.InitData();
		}
	}
}
