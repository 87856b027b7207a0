/*
 * Builds a small fixed dialog in code with one text box and two buttons; the second constructor
 * can prefill the box. OK or Enter trims the text into the shared TLocal.InputBar and closes with
 * OK. Cancel or Escape closes with Cancel and leaves that value as it was, so callers must check
 * the result before reading it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Manual entry of a barcode or a number. OK leaves the typed text in TLocal.InputBar.
    /// </summary>
    public class InputWindow : Form
    {
        private TextBox txtInput;
        private Button btnOK;
        private Button btnCancel;

        public InputWindow() : this(string.Empty)
        {
        }

        public InputWindow(string initial)
        {
            this.txtInput = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtInput.Location = new Point(8, 10);
            this.txtInput.Size = new Size(222, 23);
            this.txtInput.Text = initial;
            this.btnOK.Location = new Point(40, 42);
            this.btnOK.Size = new Size(72, 24);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(126, 42);
            this.btnCancel.Size = new Size(72, 24);
            this.btnCancel.Text = "取消";
            // Cancel needs no click handler: its DialogResult alone closes the modal dialog.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(238, 76);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "手工输入";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stored before DialogResult is set. Surrounding spaces are dropped, so an all-blank
            // entry gives an empty string.
            TLocal.InputBar = this.txtInput.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }
    }
}
