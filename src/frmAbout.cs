using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalnoVan
{
	/// <summary>
	/// frmAbout 的摘要说明。
	/// </summary>
    public class frmAbout : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
		public frmAbout()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // These labels exist only after InitializeComponent has run, so the assignments must
            // follow it.
            lblAppName.Text = string.Format("{0}", TLocal.AppName);
            lblVersion.Text = string.Format("版本号：V{0}", TLocal.S_General.Version);
            lblSerialCode.Text = string.Format("设备编号：{0}", TLocal.S_General.DeviceID);
            lblUserName.Text = string.Format("当前用户：{0}", TLocal.UserName);
            lblRealName.Text = string.Format("用户姓名：{0}", TLocal.RealName);
            lblServer.Text = string.Format("系统网址：{0}", TLocal.S_General.ServiceAddress);
            // The year is taken from the device clock at construction and appended to the designer
            // text "版权所有(C) ", whose trailing space separates the two.
            lblCopy.Text += DateTime.Now.ToString("yyyy");
		}

        #region 按键调用
        private void btnYes_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 窗体代码
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.lblCopy = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblAppName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblSerialCode = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRealName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCopy
            // 
            this.lblCopy.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblCopy.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblCopy.Location = new System.Drawing.Point(6, 214);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(150, 15);
            this.lblCopy.Text = "版权所有(C) ";
            // 
            // btnYes
            // 
            this.btnYes.BackColor = System.Drawing.SystemColors.Window;
            this.btnYes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
            this.btnYes.Location = new System.Drawing.Point(165, 232);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(66, 23);
            this.btnYes.TabIndex = 8;
            this.btnYes.Text = "确定";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.OrangeRed;
            this.label4.Location = new System.Drawing.Point(6, 232);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(187, 15);
            this.label4.Text = "示例软件股份公司";
            // 
            // lblVersion
            // 
            this.lblVersion.ForeColor = System.Drawing.Color.Gray;
            this.lblVersion.Location = new System.Drawing.Point(101, 29);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(107, 15);
            this.lblVersion.Text = "版本号：";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblAppName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblAppName.Location = new System.Drawing.Point(70, 10);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(166, 16);
            this.lblAppName.Text = "智能仓储条码系统";
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(59, 95);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(7, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(272, 83);
            this.label5.Text = "警告:本计算机程序受版权法保护。\r\n未经授权擅自复制或传播本程序的部分或\r\n全部，可能遭受严厉的民事及刑事制裁，\r\n并将在法律许可的范围内受到最大可能的" +
                "\r\n起诉。";
            // 
            // lblUserName
            // 
            this.lblUserName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblUserName.Location = new System.Drawing.Point(72, 69);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(161, 20);
            this.lblUserName.Text = "当前用户";
            // 
            // lblSerialCode
            // 
            this.lblSerialCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblSerialCode.Location = new System.Drawing.Point(72, 51);
            this.lblSerialCode.Name = "lblSerialCode";
            this.lblSerialCode.Size = new System.Drawing.Size(161, 19);
            this.lblSerialCode.Text = "设备编号";
            // 
            // lblServer
            // 
            this.lblServer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblServer.Location = new System.Drawing.Point(7, 105);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(222, 20);
            this.lblServer.Text = "系统网址";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(6, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 15);
            this.label1.Text = "服务热线 40-0000-0000";
            // 
            // lblRealName
            // 
            this.lblRealName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblRealName.Location = new System.Drawing.Point(72, 87);
            this.lblRealName.Name = "lblRealName";
            this.lblRealName.Size = new System.Drawing.Size(161, 20);
            this.lblRealName.Text = "用户姓名";
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(238, 269);
            this.Controls.Add(this.lblRealName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.lblSerialCode);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblCopy);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.Text = "关于本产品";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label lblCopy;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblSerialCode;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRealName;
        #endregion
	}
}
