/*
 * Edits the settings held in TLocal.S_General. On Load it copies the three barcode regex strings,
 * two yes/no options, the out-mode and out-check choices and the auto-login flag into text boxes,
 * combo boxes and a checkbox. On Save it copies them back, calls TLocal.saveConfig, sets
 * DialogResult.OK and closes. Index 1 stands for true in the yes/no combo boxes, so Load and Save
 * depend on the item order given by the designer's Items.Add calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// frmSetting 的摘要说明。
    /// </summary>
    public class frmSetting : System.Windows.Forms.Form
    {

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose's null check skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public frmSetting()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void frmSetting_Load(object sender, System.EventArgs e)
        {
            // Any exception here, such as an out-of-range SelectedIndex, is swallowed, and the
            // lines after the one that threw are skipped.
            try
            {
                txtPosRegex.Text = TLocal.S_General.PosRegex;
                txtPalletRegex.Text = TLocal.S_General.PalletRegex;
                txtBoxRegex.Text = TLocal.S_General.BoxRegex;
                cmbPosTip.SelectedIndex = TLocal.S_General.IsUsePosTip ? 1 : 0;
                cmbManuMount.SelectedIndex = TLocal.S_General.IsManuMount ? 1 : 0;
                // A stored OutMode of 1 selects the second item; any other value, such as 2 or -1,
                // shows as index 0.
                cmbOutMode.SelectedIndex = TLocal.S_General.OutMode == 1 ? 1 : 0;
                // OutCheck is used directly as the index into three items. Values 0, 1 and 2
                // select them and negatives fall to 0. A value such as 3 makes SelectedIndex
                // throw, so the catch skips chkLoginState and it keeps its designer state.
                cmbOutCheck.SelectedIndex = TLocal.S_General.OutCheck > 0 ? TLocal.S_General.OutCheck : 0;
                chkLoginState.Checked = TLocal.S_General.LoginState;
            }
            catch { }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The regex texts are trimmed before saving, so spaces typed at either end are
            // dropped.
            TLocal.S_General.PosRegex = txtPosRegex.Text.Trim();
            TLocal.S_General.PalletRegex = txtPalletRegex.Text.Trim();
            TLocal.S_General.BoxRegex = txtBoxRegex.Text.Trim();
            TLocal.S_General.IsUsePosTip = cmbPosTip.SelectedIndex == 1;
            TLocal.S_General.IsManuMount = cmbManuMount.SelectedIndex == 1;
            // OutMode and OutCheck store the raw combo index, which is the same mapping Load reads
            // back.
            TLocal.S_General.OutMode = cmbOutMode.SelectedIndex;
            TLocal.S_General.OutCheck = cmbOutCheck.SelectedIndex;
            TLocal.S_General.LoginState = chkLoginState.Checked;
            // Settings are saved before the dialog closes, and the confirmation box below appears
            // only after Close has already run.
            TLocal.saveConfig();
            this.DialogResult = DialogResult.OK;
            this.Close();
            System.Windows.Forms.MessageBox.Show("已保存并应用成功！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        private bool IsValidIp(string ip)
        {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^http://([\w-]+\.)+[\w-]+(/[\w-./]*)?$");
            return r.IsMatch(ip);
        }


        private void frmSetting_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void frmSetting_Click(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.panelNet = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPalletRegex = new System.Windows.Forms.TextBox();
            this.chkLoginState = new System.Windows.Forms.CheckBox();
            this.txtPosRegex = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbOutMode = new System.Windows.Forms.ComboBox();
            this.cmbPosTip = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbManuMount = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBoxRegex = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOutCheck = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panelNet
            // 
            this.panelNet.Location = new System.Drawing.Point(0, 0);
            this.panelNet.Name = "panelNet";
            this.panelNet.Size = new System.Drawing.Size(100, 100);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnSave.Location = new System.Drawing.Point(155, 242);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 22);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(10, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(213, 15);
            this.label2.Text = "托盘条码规则（正则，非专勿动）";
            // 
            // txtPalletRegex
            // 
            this.txtPalletRegex.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtPalletRegex.Location = new System.Drawing.Point(10, 58);
            this.txtPalletRegex.Name = "txtPalletRegex";
            this.txtPalletRegex.Size = new System.Drawing.Size(213, 21);
            this.txtPalletRegex.TabIndex = 3;
            // 
            // chkLoginState
            // 
            this.chkLoginState.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.chkLoginState.Location = new System.Drawing.Point(10, 242);
            this.chkLoginState.Name = "chkLoginState";
            this.chkLoginState.Size = new System.Drawing.Size(95, 21);
            this.chkLoginState.TabIndex = 6;
            this.chkLoginState.Text = "自动登录";
            // 
            // txtPosRegex
            // 
            this.txtPosRegex.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtPosRegex.Location = new System.Drawing.Point(10, 19);
            this.txtPosRegex.Name = "txtPosRegex";
            this.txtPosRegex.Size = new System.Drawing.Size(213, 21);
            this.txtPosRegex.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(10, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(210, 15);
            this.label3.Text = "库位编码规则（正则，非专勿动）";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(10, 199);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 15);
            this.label4.Text = "出库模式";
            // 
            // cmbOutMode
            // 
            this.cmbOutMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbOutMode.Items.Add("按出库单出库");
            this.cmbOutMode.Items.Add("无出库单出库");
            this.cmbOutMode.Location = new System.Drawing.Point(10, 214);
            this.cmbOutMode.Name = "cmbOutMode";
            this.cmbOutMode.Size = new System.Drawing.Size(113, 21);
            this.cmbOutMode.TabIndex = 5;
            // 
            // cmbPosTip
            // 
            this.cmbPosTip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbPosTip.Items.Add("停用提示");
            this.cmbPosTip.Items.Add("提示库位");
            this.cmbPosTip.Location = new System.Drawing.Point(10, 136);
            this.cmbPosTip.Name = "cmbPosTip";
            this.cmbPosTip.Size = new System.Drawing.Size(113, 21);
            this.cmbPosTip.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(10, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 15);
            this.label5.Text = "入库上架库位提示";
            // 
            // cmbManuMount
            // 
            this.cmbManuMount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbManuMount.Items.Add("禁止手输");
            this.cmbManuMount.Items.Add("允许手输");
            this.cmbManuMount.Location = new System.Drawing.Point(10, 175);
            this.cmbManuMount.Name = "cmbManuMount";
            this.cmbManuMount.Size = new System.Drawing.Size(113, 21);
            this.cmbManuMount.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(10, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 15);
            this.label6.Text = "允许手动输入件数";
            // 
            // txtBoxRegex
            // 
            this.txtBoxRegex.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txtBoxRegex.Location = new System.Drawing.Point(10, 97);
            this.txtBoxRegex.Name = "txtBoxRegex";
            this.txtBoxRegex.Size = new System.Drawing.Size(213, 21);
            this.txtBoxRegex.TabIndex = 27;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(10, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(210, 15);
            this.label1.Text = "装箱箱号规则（正则，非专勿动）";
            // 
            // cmbOutCheck
            // 
            this.cmbOutCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbOutCheck.Items.Add("不提示");
            this.cmbOutCheck.Items.Add("提示确认");
            this.cmbOutCheck.Items.Add("禁止上传");
            this.cmbOutCheck.Location = new System.Drawing.Point(128, 214);
            this.cmbOutCheck.Name = "cmbOutCheck";
            this.cmbOutCheck.Size = new System.Drawing.Size(95, 21);
            this.cmbOutCheck.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(128, 199);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 15);
            this.label7.Text = "出库数量不一致";
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(238, 269);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbOutCheck);
            this.Controls.Add(this.txtBoxRegex);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPalletRegex);
            this.Controls.Add(this.cmbManuMount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbPosTip);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbOutMode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPosRegex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkLoginState);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting";
            this.Text = "参数设置";
            this.Load += new System.EventHandler(this.frmSetting_Load);
            this.Click += new System.EventHandler(this.frmSetting_Click);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSetting_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panelNet;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPalletRegex;
        private System.Windows.Forms.CheckBox chkLoginState;
        private System.Windows.Forms.TextBox txtPosRegex;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbOutMode;
        private System.Windows.Forms.ComboBox cmbPosTip;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbManuMount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBoxRegex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbOutCheck;
        private System.Windows.Forms.Label label7;
    }
}
