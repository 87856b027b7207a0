/*
 * A modal login dialog: the constructor prefills the user name from TLocal. The login button
 * copies both fields into TLocal and calls the server under a wait notice. It closes with OK only
 * on success, after saving the configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Asks for the user name and password and logs in through ErpService.Login. OK returns once
    /// the server accepts them; Cancel ends the program (MainForm.showLogin).
    /// </summary>
    public class LoginForm : Form
    {
        private Label lblTitle;
        private Label lblUser;
        private Label lblPass;
        private TextBox txtUser;
        private TextBox txtPass;
        private Button btnLogin;
        private Button btnCancel;

        public LoginForm()
        {
            InitializeComponent();
            txtUser.Text = TLocal.UserName;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblUser = new Label();
            this.lblPass = new Label();
            this.txtUser = new TextBox();
            this.txtPass = new TextBox();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.Font = new Font("宋体", 12F, FontStyle.Bold);
            this.lblTitle.Location = new Point(10, 30);
            this.lblTitle.Size = new Size(218, 24);
            this.lblTitle.Text = "用户登录";
            this.lblTitle.TextAlign = ContentAlignment.TopCenter;
            this.lblUser.Location = new Point(10, 83);
            this.lblUser.Size = new Size(60, 20);
            this.lblUser.Text = "用户名：";
            this.txtUser.Location = new Point(72, 80);
            this.txtUser.Size = new Size(150, 23);
            this.txtUser.TabIndex = 0;
            this.lblPass.Location = new Point(10, 120);
            this.lblPass.Size = new Size(60, 20);
            this.lblPass.Text = "密  码：";
            this.txtPass.Location = new Point(72, 117);
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new Size(150, 23);
            this.txtPass.TabIndex = 1;
            this.btnLogin.Location = new Point(40, 165);
            this.btnLogin.Size = new Size(72, 26);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(126, 165);
            this.btnCancel.Size = new Size(72, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(238, 269);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.Text = "登录";
            this.ResumeLayout(false);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The name is trimmed, but the password is passed exactly as typed.
            TLocal.UserName = txtUser.Text.Trim();
            TLocal.Verify = txtPass.Text;
            int state;
            try
            {
                frmWaittingHelp.Show("正在登录，请稍候...");
                state = new ErpService().Login();
                // The wait notice is disposed on both paths, so it does not stay up after a
                // network failure.
                frmWaittingHelp.Dispose();
            }
            catch (Exception ex)
            {
                frmWaittingHelp.Dispose();
                MessageBox.Show("连接网络失败：" + ex.Message, "提示");
                return;
            }
            if (state != 1)
            {
                MessageBox.Show("用户名或密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // Only the password is cleared for retyping; the dialog stays open.
                txtPass.Text = string.Empty;
                return;
            }
            TLocal.saveConfig();
            this.DialogResult = DialogResult.OK;
        }
    }
}
