using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Base of the scanning screens: powers the scanner on and off, and on the scanner's trigger
    /// key reads the barcode and hands it to ScanHandler. Other keys go to onKeyDown. Screens set
    /// KeyPreview so that the form sees the keys first.
    /// </summary>
    public class ScanForm : Form, IMessageFilter
    {
        /// <summary>
        /// The handheld's scan trigger key.
        /// </summary>
        public const Keys TriggerKey = Keys.F12;

        protected void openScanner()
        {
            Device.OpenScan();
            Application.AddMessageFilter(this);
        }

        protected void closeScanner()
        {
            Application.RemoveMessageFilter(this);
            Device.CloseScan();
        }

        /// <summary>
        /// The trigger key scans while this screen is the active one, whichever control holds the
        /// focus (Mono leaves the key with a list that a screen has just hidden).
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != 0x0100 || (Keys)(int)m.WParam != TriggerKey || Form.ActiveForm != this) return false;
            Scan();
            return true;
        }

        private void Scan()
        {
            string code = Device.ReadScan();
            if (code.Length > 0)
            {
                ScanHandler(code);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == TriggerKey)
            {
                e.Handled = true;
                Scan();
            }
            else
            {
                onKeyDown(e);
            }
            base.OnKeyDown(e);
        }

        protected virtual void ScanHandler(string barText)
        {
        }

        protected virtual void onKeyDown(KeyEventArgs e)
        {
        }
    }
}
