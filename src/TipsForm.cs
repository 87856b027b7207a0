using System.Drawing;
using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// A tip shown over the scanning screen without taking the focus: shows message for stay
    /// seconds, height pixels high (0 fits the text), then hides itself.
    /// </summary>
    public class TipsForm : Form
    {
        public string message = string.Empty;
        public int stay = 10;
        public int height = 0;

        private Label lblMessage;
        private Timer timer;

        public TipsForm()
        {
            this.lblMessage = new Label();
            this.lblMessage.Dock = DockStyle.Fill;
            this.Controls.Add(this.lblMessage);
            this.timer = new Timer();
            this.timer.Tick += (s, e) => { this.timer.Stop(); this.Hide(); };
            this.BackColor = SystemColors.Info;
            this.FormBorderStyle = FormBorderStyle.None;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Width = 238;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void WndProc(ref Message m)
        {
            // Close() sends WM_CLOSE, which Mono ignores while a modal screen is the active form.
            if (m.Msg == 0x0010)
            {
                Dispose();
                return;
            }
            base.WndProc(ref m);
        }

        public new void Show()
        {
            this.lblMessage.Text = message;
            this.Height = height > 0 ? height : TextRenderer.MeasureText(message, this.Font, new Size(this.Width, 0), TextFormatFlags.WordBreak).Height + 6;
            Form owner = Form.ActiveForm;
            if (owner != null && owner != this)
            {
                this.Location = new Point(owner.Left, owner.Bottom - this.Height);
            }
            this.timer.Stop();
            this.timer.Interval = stay * 1000;
            this.timer.Start();
            base.Show();
        }
    }
}
