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
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(200, 60);
            this.Text = "请稍候";
        }

        public string m_message
        {
            get { return this.lblMessage.Text; }
            set { this.lblMessage.Text = value; }
        }
    }
}
