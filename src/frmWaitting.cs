using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// The small box that shows m_message while the program waits, through frmWaittingHelp.
    /// </summary>
    public class frmWaitting : Form
    {
        private Label lblMessage;

        public frmWaitting()
        {
            this.lblMessage = new Label();
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.lblMessage);
            this.BackColor = SystemColors.Info;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(200, 60);
            this.Text = "请稍候";
        }

        /// <summary>
        /// The screen underneath keeps the focus, so the trigger key still reaches it afterwards.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void WndProc(ref Message m)
        {
            // Close() sends WM_CLOSE, which Mono ignores while a modal screen is the active form;
            // the wait box goes away all the same.
            if (m.Msg == 0x0010)
            {
                Dispose();
                return;
            }
            base.WndProc(ref m);
        }

        public string m_message
        {
            get { return this.lblMessage.Text; }
            set { this.lblMessage.Text = value; }
        }
    }
}
