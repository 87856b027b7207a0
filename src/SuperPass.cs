/*
 * Modal password dialog. Enter or the OK button copies the masked text into TLocal.IfSuper and
 * closes the dialog with DialogResult.OK. Escape or the Cancel button closes it with
 * DialogResult.Cancel and leaves TLocal.IfSuper untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Asks for the super password before the settings open; OK hands it to TLocal.IfSuper.
    /// </summary>
    public class SuperPass : Form
    {
        private Label lblPass;
        private TextBox txtPass;
        private Button btnOK;
        private Button btnCancel;

        public SuperPass()
        {
            this.lblPass = new Label();
            this.txtPass = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblPass.Location = new Point(8, 10);
            this.lblPass.Size = new Size(222, 18);
            this.lblPass.Text = "请输入超级密码：";
            this.txtPass.Location = new Point(8, 30);
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new Size(222, 23);
            this.btnOK.Location = new Point(40, 62);
            this.btnOK.Size = new Size(72, 24);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // Cancel needs no Click handler. A button with a DialogResult closes a modal form with
            // that result when clicked, and CancelButton below makes Escape do the same.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(126, 62);
            this.btnCancel.Size = new Size(72, 24);
            this.btnCancel.Text = "取消";
            // Enter presses btnOK, so it runs btnOK_Click and stores the text just as a click
            // does.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(238, 96);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "超级密码";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The text is stored exactly as typed, empty included, with no check here.
            TLocal.IfSuper = txtPass.Text;
            // On a form shown with ShowDialog, setting DialogResult closes it. The store comes
            // first, so the caller sees the new password once ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
